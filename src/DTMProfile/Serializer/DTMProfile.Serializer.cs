using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System;

namespace DTMAwareness.DTMProfile.Serializer
{
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Response
    {

        private string messageField;

        private string statusField;

        private short statusCodeField;

        private ResponseData dataField;

        /// <remarks/>
        public string Message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }

        /// <remarks/>
        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <remarks/>
        public short StatusCode
        {
            get
            {
                return this.statusCodeField;
            }
            set
            {
                this.statusCodeField = value;
            }
        }

        /// <remarks/>
        public ResponseData Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ResponseData
    {

        private ResponseDataMatchingCampaign[] matchingCampaignsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MatchingCampaign", IsNullable = false)]
        public ResponseDataMatchingCampaign[] MatchingCampaigns
        {
            get
            {
                return this.matchingCampaignsField;
            }
            set
            {
                this.matchingCampaignsField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ResponseDataMatchingCampaign
    {

        private string cMSUrlField;

        private string metaDataField;

        /// <remarks/>
        public string CMSUrl
        {
            get
            {
                return this.cMSUrlField;
            }
            set
            {
                this.cMSUrlField = value;
            }
        }

        /// <remarks/>
        public string MetaData
        {
            get
            {
                return this.metaDataField;
            }
            set
            {
                this.metaDataField = value;
            }
        }
}
}
