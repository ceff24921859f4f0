/*
 * Defines the XML body posted with fact values: a Facts root holding one Fact element per
 * key/value pair, each with Key and Value children.
 */
namespace DTMAwareness.DTMFactPostRequest.Serializer
{
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;


    [XmlRoot("Facts")] // YOU WILL HAVE TO NAME IT AS Facts>when you POST
    public class DTMFactPostRequest
    {


        /// <summary>
        /// Serialized as repeated Fact elements directly under the root, with no wrapping list
        /// element.
        /// </summary>
        [XmlElement("Fact")]
        public List<Facts> Facts
        {
            get { return _facts; }
            set { _facts = value; }
        }
        private List<Facts> _facts = new List<Facts>();
  

    }




    public class Facts
    {


        private string _key;

        [XmlElement("Key")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        



        private string _value;

        [XmlElement("Value")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        
        

    }
}
