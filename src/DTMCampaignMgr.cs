/*
 * Fetches a list of fact names from a configured server, fills in their values from the host,
 * posts them back, and turns the matching campaigns in the reply into window/action-to-URL
 * lookups. init reads a three-part server configuration and runs fetchFacts on a background task.
 * That task's continuation passes the built request to fetchCampaign, so both HTTP calls and every
 * lookup addition happen off the calling thread. fetchCampaign stores the reply in profileList and
 * calls processCampaigns, which decodes each campaign's metadata and hands it to processLookUp.
 * Failures are caught and logged along the way, ending the chain without reaching init's caller.
 */
namespace DTMAwareness
{
	using System;
    using System.Security.Cryptography.X509Certificates;
    using System.Net;
    using System.Net.Security;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Data;
    using System.Text;
    using System.Xml;
    using System.IO;

    using DTMAwareness.DTMFacts.Serializer;
    using DTMAwareness.DTMPref.Serializer;
    using DTMAwareness.DTMFactPostRequest.Serializer;
    using DTMAwareness.DTMProfile.Serializer;

    using ManagedCommon.Utils.Tracing;

	///<summary>
	///    This class takes care of initial fetch of facts list, and manages the retrieval and
	///    processing of dtm campaign history from the cms server.
	///</summary>
    internal class DTMCampaignMgr
    {
        /// <summary>
        /// Compared only with the campaign reply's StatusCode in processCampaigns; any other code
        /// means no lookups are added.
        /// </summary>
        public const Int16 STATUS_CODE_SUCCESS = 200;
        /// <summary>
        /// The configuration string must split on commas into exactly this many parts (server, fact
        /// path, campaign path); any other count makes init do nothing.
        /// </summary>
        public const Int16 SERVER_CONFIG_STRING_COUNT = 3;

        private const string DTM_TEST_INI_SECTION = "DTMTEST";
        private const string DTM_TEST_INI_SSL = "DTMDISABLESSL";

        /// <summary>
        /// Used as HttpWebRequest.Timeout, in milliseconds, for both the facts GET and the campaign
        /// POST.
        /// </summary>
        public const int iHttpTimeout = 60000; //1min.
        
        //Data Members

        // Server Configuration
        public string server { get; set; }
        /// <summary>
        /// Appended directly to server with no separator, so it must carry any leading slash
        /// itself; server "A" plus factApi "/f" gives "A/f".
        /// </summary>
        public string factApi { get; set; }
        /// <summary>
        /// Joined to server the same way as factApi, forming the POST address in fetchCampaign.
        /// </summary>
        public string campaignApi { get; set; }

        // Facts Data Structure
        public DTMAwareness.DTMFacts.Serializer.Response factsList { get; protected set; }

        // Process Campaign List
        public DTMAwareness.DTMProfile.Serializer.Response profileList { get; protected set; }

        // Methods

        public void init()
        {
            string serverName = string.Empty;

            try
            {
                // A null result throws at Split below and is logged by the catch.
                serverName = FeaturesBridgeProxy.GetOCDableDTMServerConfiguration();

                var serverInfolist = serverName.Split(',').ToList();
                if (serverInfolist.Count == SERVER_CONFIG_STRING_COUNT)
                {
                    // The first part loses only surrounding double quotes, while the other two are
                    // trimmed of spaces first so a value after ", " still loses its quotes; "A",
                    // "/f", "/c" gives server A, factApi /f and campaignApi /c.
                    server = serverInfolist[0].Trim(new char[]{'"'});
                    factApi = serverInfolist[1].Trim(new char[] { ' ' }).Trim(new char[] { '"' });
                    campaignApi = serverInfolist[2].Trim(new char[] { ' ' }).Trim(new char[] { '"' });

                    // The task is created unstarted and started at the end, so init returns at
                    // once while fetchFacts runs on a pool thread.
                    var fetchFactsTask = new Task<DTMFactPostRequest.Serializer.DTMFactPostRequest>(() => { return fetchFacts(); });

                    fetchFactsTask.ContinueWith((antecedent) =>
                    {
                        // fetchFacts catches its own errors and returns null instead of throwing,
                        // so Result does not rethrow here, and a null stops the chain before any
                        // POST.
                        DTMFactPostRequest.Serializer.DTMFactPostRequest FactsToBeSent = antecedent.Result;
                        if (FactsToBeSent != null)
                        {
                            fetchCampaign(FactsToBeSent);
                        }
                    });
                    fetchFactsTask.Start();
                }
            }
            catch (Exception ex)
            {
                // Only configuration or task-setup failures land here; errors inside the
                // background requests are logged by fetchFacts and fetchCampaign.
                TraceMessage.Error("DTMCmpaignMgr.cs : Init failed " + ex.Message);
            }
        }

        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None, logging the errors
        /// otherwise, which makes the request fail with an exception its caller catches.
        /// </summary>
        public bool ValidateCertifications(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors != SslPolicyErrors.None)
            {
                TraceMessage.Error("DTMCamaignMgr: Remote SSL Certificate Error:" + sslPolicyErrors.ToString());
                return false;
            }

            return true;
        }



        // Methods
        private DTMFactPostRequest.Serializer.DTMFactPostRequest fetchFacts()
        {
            try
            {
                var url = server + factApi;

                var req = WebRequest.Create(url) as HttpWebRequest;
                req.Timeout = iHttpTimeout;
                req.Method = "GET";
                req.ContentType = "application/xml";
                req.Accept = "application/xml";

                // ServicePointManager's callback is process-wide, so this check applies to every
                // later HTTPS request in the process, not only this one.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateCertifications);

                using (WebResponse response = req.GetResponse())
                {
                    using (System.IO.Stream responseStream = response.GetResponseStream())
                    {
                        var factsSerializer = new XmlSerializer(typeof(DTMAwareness.DTMFacts.Serializer.Response));
                        // Kept in factsList as well as converted, so the last fetched fact names
                        // stay readable after the call.
                        factsList = (DTMAwareness.DTMFacts.Serializer.Response)factsSerializer.Deserialize(responseStream);
                        if (factsList != null)
                        {
                            // Any exception lands in the catch and yields null, including a reply
                            // with no Data or Facts element, which throws inside
                            // CreateFactsToBeSent.
                            return CreateFactsToBeSent(factsList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error("DTMCmpaignMgr.cs : Facts: Fetch Facts failed" + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Builds one Key/Value pair per fact name in the server's list, asking the host for each
        /// value; names "a" and "b" give two Fact entries in that order.
        /// </summary>
        private DTMFactPostRequest.Serializer.DTMFactPostRequest CreateFactsToBeSent(DTMAwareness.DTMFacts.Serializer.Response factslist)
        {
            var FactsToBeSent = new DTMFactPostRequest.Serializer.DTMFactPostRequest();
            DTMAwareness.DTMFactPostRequest.Serializer.Facts factposted;
            foreach (DTMAwareness.DTMFacts.Serializer.ResponseDataFact fact in factslist.Data.Facts)
            {
                factposted = new DTMAwareness.DTMFactPostRequest.Serializer.Facts();
                factposted.key = fact.name;
                factposted.value = FeaturesBridgeProxy.GetFactValueForDTM(factposted.key);
                FactsToBeSent.Facts.Add(factposted);
            }
            return FactsToBeSent;
        }

        private void fetchCampaign(DTMFactPostRequest.Serializer.DTMFactPostRequest FactsToBeSent)
        {
            if (FactsToBeSent == null)
            {
                return;
            }

            try
            {
                var url = server + campaignApi;

                var req = WebRequest.Create(url) as HttpWebRequest;
                req.Timeout = iHttpTimeout;
                req.Method = "POST";
                req.ContentType = "application/xml";
                req.Accept = "application/xml";

                // The body is written and both streams disposed before GetResponse; disposing the
                // StreamWriter flushes the serialized XML into the request stream, which must be
                // complete before the response is read.
                using (Stream poststream = req.GetRequestStream())
                {
                    using (StreamWriter streamWriter = new StreamWriter(poststream))
                    {
                        var postSerializer = new XmlSerializer(typeof(DTMFactPostRequest.Serializer.DTMFactPostRequest));
                        postSerializer.Serialize(streamWriter, FactsToBeSent);
                    }
                }


             
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateCertifications);

                using (WebResponse response = req.GetResponse())
                {
                    using (System.IO.Stream responseStream = response.GetResponseStream())
                    {
                        var profileSerializer = new XmlSerializer(typeof(DTMProfile.Serializer.Response));
                        // processCampaigns reads profileList rather than taking a parameter, so
                        // this assignment must come before that call.
                        profileList = (DTMAwareness.DTMProfile.Serializer.Response)profileSerializer.Deserialize(responseStream);
                        processCampaigns();
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Error("DTMCmpaignMgr.cs : Campaign: fetch Campaign failed " + ex.Message);
            }
        }

        /// <summary>
        /// Turns Base64 text into a UTF-8 string; invalid Base64 or a null input is logged and
        /// gives an empty string.
        /// </summary>
        private string Base64Decode(string base64EncodedData)
        {
            string ret = "";
            try
            {
                var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
                ret = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
            }
            catch (Exception ex)
            {
                TraceMessage.Error("DTMCampaignMgr:ProcessCampaignerror decoding base64 meta data : " + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Registers every non-null action of every non-null window under campaignUrl; a window 5
        /// with actions 1 and 2 adds keys (5,1) and (5,2), both mapping to the same URL.
        /// </summary>
        private void processLookUp(DTMMetaData tmpMetadata, string campaignUrl)
        {
            if (campaignUrl == null || tmpMetadata == null)
            {
                return;
            }

            if (tmpMetadata.windowList != null)
            {
                foreach (var win in tmpMetadata.windowList)
                {
                    if (win != null)
                    {
                        if (win.actionList != null)
                        {
                            foreach (var act in win.actionList)
                            {
                                if (act != null)
                                {
                                    // Goes through the singleton interface, so nothing is added
                                    // once the facade has been destroyed; the engine ignores pairs
                                    // already mapped or already present in the preferences.
                                    DTMInterface.Instance.AddLookUp(win.windowId, act.actionId, campaignUrl);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void processCampaigns()
        {
            // A missing Data or MatchingCampaigns element throws before any campaign is handled
            // and is logged by fetchCampaign's catch.
            if (profileList != null && profileList.StatusCode == DTMCampaignMgr.STATUS_CODE_SUCCESS)
            {
                foreach (var item in profileList.Data.MatchingCampaigns)
                {
                    DTMMetaData tmpMetadata;
                    XmlSerializer deserializer = new XmlSerializer(typeof(DTMMetaData));
                    // Each campaign's MetaData is Base64-encoded XML, decoded to text and read as
                    // one DTMMetaData document.
                    using (StringReader stringReader = new StringReader(Base64Decode(item.MetaData)))
                    {
                        using (XmlReader reader = XmlReader.Create(stringReader))
                        {
                            try
                            {
                                tmpMetadata = (DTMMetaData)deserializer.Deserialize(reader);
                            }
                            catch (Exception ex)
                            {
                                DebugLogger.Instance.LogError("DTMCampaignMgr:ProcessCampaign", "error deserializing meta data");
                                DebugLogger.Instance.LogError("DTMCampaignMgr:ProcessCampaign", ex.Message);
                                // A campaign whose metadata cannot be read is skipped, and the
                                // loop moves on to the next one.
                                continue;
                            }

                            // CMSUrl becomes the address the engine returns for every
                            // window/action pair in this campaign.
                            processLookUp(tmpMetadata, item.CMSUrl);

                        }
                    }
                }

            }
        }
    }
}
