/*
 * Loads the company preference XML from the host into a dictionary keyed by (window id, action
 * id), and writes the whole dictionary back whenever a pair is marked not to be shown again. init
 * fills prefLookUp when the engine starts. UpdateDoNotShow adds or updates one entry, stamps it
 * with today's date and serializes every entry into a new DTMPref document. The engine only checks
 * whether a key exists, so the stored dates are carried but never interpreted.
 */
namespace DTMAwareness
{
	using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Net.Security;
    using System.Xml.Serialization;


    using DTMAwareness.DTMPref.Serializer;

    using ManagedCommon.Utils.Tracing;

    /// <summary>
    /// One stored preference entry; both dates are kept as the strings read from or written to the
    /// XML.
    /// </summary>
    internal class DTMPreference
    {
        public String dont_showDate;
        public String learn_moreDate;

        public DTMPreference()
        {
        }
    }

    /// <summary>
    /// The company preference: the window and action pairs already shown, read from and written
    /// back to the host as DTMPref XML.
    /// </summary>
    internal class DTMPreferences
    {
        /// <summary>
        /// The presence of a key alone blocks a campaign lookup in DTMEngine.AddLookUp.
        /// </summary>
        public Dictionary<Tuple<long, long>, DTMPreference> prefLookUp = new Dictionary<Tuple<long, long>, DTMPreference>();

        public void init()
        {
            try
            {
                string pref = FeaturesBridgeProxy.GetCompanyPreference();
                // An empty company preference means no pair has been shown yet.
                if (string.IsNullOrEmpty(pref))
                {
                    return;
                }

                var serializer = new XmlSerializer(typeof(DTMPref.Serializer.DTMPref));
                using (StringReader reader = new StringReader(pref))
                {
                    var dtmPref = (DTMPref.Serializer.DTMPref)serializer.Deserialize(reader);
                    if (dtmPref.windowList != null)
                    {
                        foreach (var win in dtmPref.windowList)
                        {
                            var preference = new DTMPreference();
                            preference.dont_showDate = win.donotShow;
                            preference.learn_moreDate = win.learnMore;
                            // The indexer overwrites, so if the XML lists the same pair twice, the
                            // later window element wins.
                            prefLookUp[new Tuple<long, long>(win.windowId, win.actionId)] = preference;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error("DTMPreference.cs : init failed " + ex.Message);
            }
        }

        public void UpdateDoNotShow(long lWindowId, long lActionId)
        {
            try
            {
                Tuple<long, long> tuple = new Tuple<long, long>(lWindowId, lActionId);
                DTMPreference preference;
                if (!prefLookUp.TryGetValue(tuple, out preference))
                {
                    preference = new DTMPreference();
                    prefLookUp.Add(tuple, preference);
                }
                // ToShortDateString follows the current culture, so the saved text format depends
                // on the machine's settings.
                preference.dont_showDate = DateTime.Now.ToShortDateString();

                var dtmPref = new DTMPref.Serializer.DTMPref();
                // The whole table is rewritten each time: with (1,2) loaded and (3,4) marked, the
                // saved XML holds two window elements.
                dtmPref.windowList = prefLookUp.Select(entry => new DTMPrefWindow
                {
                    windowId = entry.Key.Item1,
                    actionId = entry.Key.Item2,
                    donotShow = entry.Value.dont_showDate,
                    learnMore = entry.Value.learn_moreDate
                }).ToArray();

                var serializer = new XmlSerializer(typeof(DTMPref.Serializer.DTMPref));
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, dtmPref);
                    FeaturesBridgeProxy.SetCompanyPreference(writer.ToString());
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error("DTMPreference.cs : UpdateDoNotShow failed " + ex.Message);
            }
        }
    }
}
