namespace DTMAwareness
{
	using System;
    using System.Windows;
    using System.Net.Security;
    using System.Xml.Serialization;


    using DTMAwareness.DTMPref.Serializer;

    using ManagedCommon.Utils.Tracing;

    /// <summary>
    /// Both dates are stored as raw strings, and this class does no parsing or format checking on
    /// them.
    /// </summary>
    internal class DTMPreference
    {
        public String dont_showDate;
        public String learn_moreDate;

        public DTMPreference()
        {
        }
    }
}
