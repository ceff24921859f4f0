// Stand-in for the campaign (CMS) server, which can't be had here. It serves, on 127.0.0.1, the
// campaigns of a file:
//   <Campaigns><Campaign CMSUrl="..."><Fact name="..." value="..."/>...<DTMMetaData>...</DTMMetaData></Campaign>...</Campaigns>
// GET FactPath answers the distinct fact names of all campaigns, in file order. POST CampaignPath
// answers every campaign whose facts all equal the posted values, its MetaData being the Base64 of
// its DTMMetaData element.
namespace CmsServer
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    using DTMAwareness.DTMFactPostRequest.Serializer;

    public class CampaignServer
    {
        public const string FactPath = "/facts";
        public const string CampaignPath = "/campaigns";

        private readonly HttpListener _listener = new HttpListener();
        private readonly XElement _campaigns;

        public CampaignServer(int port, string campaignsFile)
        {
            _campaigns = XElement.Load(campaignsFile);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            new CampaignServer(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine("Campaign server listening on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                using (HttpListenerResponse response = context.Response)
                {
                    try
                    {
                        object answer = Answer(context.Request);
                        if (answer == null)
                        {
                            response.StatusCode = 404;
                            continue;
                        }
                        response.ContentType = "application/xml";
                        new XmlSerializer(answer.GetType()).Serialize(response.OutputStream, answer);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("CampaignServer: " + ex.Message);
                        response.StatusCode = 400;
                    }
                }
            }
        }

        private object Answer(HttpListenerRequest request)
        {
            if (request.HttpMethod == "GET" && request.Url.AbsolutePath == FactPath)
            {
                var names = _campaigns.Elements("Campaign").Elements("Fact").Select(fact => (string)fact.Attribute("name")).Distinct();
                return new DTMAwareness.DTMFacts.Serializer.Response
                {
                    StatusCode = 200,
                    Data = new DTMAwareness.DTMFacts.Serializer.ResponseData
                    {
                        Facts = names.Select(name => new DTMAwareness.DTMFacts.Serializer.ResponseDataFact { name = name }).ToArray()
                    }
                };
            }
            if (request.HttpMethod == "POST" && request.Url.AbsolutePath == CampaignPath)
            {
                var posted = (DTMFactPostRequest)new XmlSerializer(typeof(DTMFactPostRequest)).Deserialize(request.InputStream);
                var values = posted.Facts.ToDictionary(fact => fact.key, fact => fact.value);
                var matching = _campaigns.Elements("Campaign").Where(campaign => campaign.Elements("Fact").All(fact =>
                    values.TryGetValue((string)fact.Attribute("name"), out string value) && value == (string)fact.Attribute("value")));
                return new DTMAwareness.DTMProfile.Serializer.Response
                {
                    StatusCode = 200,
                    Data = new DTMAwareness.DTMProfile.Serializer.ResponseData
                    {
                        MatchingCampaigns = matching.Select(campaign => new DTMAwareness.DTMProfile.Serializer.ResponseDataMatchingCampaign
                        {
                            CMSUrl = (string)campaign.Attribute("CMSUrl"),
                            MetaData = Convert.ToBase64String(Encoding.UTF8.GetBytes(campaign.Element("DTMMetaData").ToString()))
                        }).ToArray()
                    }
                };
            }
            return null;
        }
    }
}
