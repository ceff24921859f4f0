namespace DTMAwareness.DTMPref.Serializer
{
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DTMPref
    {

        private string versionField;

        private DTMPrefWindow[] windowListField;

        /// <remarks/>
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("window", IsNullable = false)]
        public DTMPrefWindow[] windowList
        {
            get
            {
                return this.windowListField;
            }
            set
            {
                this.windowListField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class DTMPrefWindow
    {

        private long windowIdField;

        private long actionIdField;

        private string donotShowField;

        private string learnMoreField;

        /// <remarks/>
        public long windowId
        {
            get
            {
                return this.windowIdField;
            }
            set
            {
                this.windowIdField = value;
            }
        }

        /// <remarks/>
        public long actionId
        {
            get
            {
                return this.actionIdField;
            }
            set
            {
                this.actionIdField = value;
            }
        }

        /// <remarks/>
        public string donotShow
        {
            get
            {
                return this.donotShowField;
            }
            set
            {
                this.donotShowField = value;
            }
        }

        /// <remarks/>
        public string learnMore
        {
            get
            {
                return this.learnMoreField;
            }
            set
            {
                this.learnMoreField = value;
            }
        }
    }
}
