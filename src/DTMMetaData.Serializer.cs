using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class DTMMetaData
{

    private DTMMetaDataDTMTheme dTMThemeField;

    private DTMMetaDataWindow[] windowListField;

    private long lockoutPeriodField;

    /// <remarks/>
    public DTMMetaDataDTMTheme DTMTheme
    {
        get
        {
            return this.dTMThemeField;
        }
        set
        {
            this.dTMThemeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("window", IsNullable = false)]
    public DTMMetaDataWindow[] windowList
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

    /// <remarks/>
    public long lockoutPeriod
    {
        get
        {
            return this.lockoutPeriodField;
        }
        set
        {
            this.lockoutPeriodField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class DTMMetaDataDTMTheme
{

    private string nameField;

    private long nrpField;

    /// <remarks/>
    public string name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    /// <remarks/>
    public long nrp
    {
        get
        {
            return this.nrpField;
        }
        set
        {
            this.nrpField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class DTMMetaDataWindow
{

    private string windowNameField;

    private long windowIdField;

    private DTMMetaDataWindowAction[] actionListField;

    /// <remarks/>
    public string windowName
    {
        get
        {
            return this.windowNameField;
        }
        set
        {
            this.windowNameField = value;
        }
    }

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
    [System.Xml.Serialization.XmlArrayItemAttribute("action", IsNullable = false)]
    public DTMMetaDataWindowAction[] actionList
    {
        get
        {
            return this.actionListField;
        }
        set
        {
            this.actionListField = value;
        }
    }


}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class DTMMetaDataWindowAction
{

    private string actionNameField;

    private long actionIdField;

    /// <remarks/>
    public string actionName
    {
        get
        {
            return this.actionNameField;
        }
        set
        {
            this.actionNameField = value;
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
}
