/*
 * Runs DTM against the campaign server on loopback and checks which pairs it registers.
 * StartServer writes the campaigns file, binds a free port and starts serving; each server test
 * then starts DTM with a Server line naming that port and stops the server in a finally block.
 */
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using CmsServer;
using Xunit;

namespace DTMAwareness.Tests
{
    public class DTMCampaignMgrTests
    {
        /// <summary>
        /// If Edition=Pro and Country=US are posted, the rule that every fact must equal a posted
        /// value matches the first, third and fourth campaigns; the third has windowId abc.
        /// </summary>
        private const string Campaigns = @"<Campaigns>
  <Campaign CMSUrl='http://matching'><Fact name='Edition' value='Pro'/>
    <DTMMetaData><windowList><window><windowId>10</windowId><actionList>
      <action><actionId>1</actionId></action><action><actionId>2</actionId></action>
    </actionList></window></windowList></DTMMetaData></Campaign>
  <Campaign CMSUrl='http://other'><Fact name='Edition' value='Enterprise'/>
    <DTMMetaData><windowList><window><windowId>20</windowId><actionList>
      <action><actionId>1</actionId></action></actionList></window></windowList></DTMMetaData></Campaign>
  <Campaign CMSUrl='http://broken'><Fact name='Country' value='US'/>
    <DTMMetaData><windowList><window><windowId>abc</windowId></window></windowList></DTMMetaData></Campaign>
  <Campaign CMSUrl='http://last'><Fact name='Edition' value='Pro'/><Fact name='Country' value='US'/>
    <DTMMetaData><windowList><window><windowId>30</windowId><actionList>
      <action><actionId>1</actionId></action></actionList></window></windowList></DTMMetaData></Campaign>
</Campaigns>";

        private readonly DTMInterface _dtm = DTMInterface.Instance;

        /// <summary>
        /// Starts the campaign server stand-in on a free loopback port and returns that port.
        /// </summary>
        private static CampaignServer StartServer(out int port)
        {
            // Port 0 lets the system pick a free port; the probe is stopped so the server can bind
            // it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The file must exist before the constructor, which loads it at once.
            File.WriteAllText("campaigns.xml", Campaigns);
            var server = new CampaignServer(port, "campaigns.xml");
            server.Start();
            return server;
        }

        [Fact]
        public void InitDTMRegistersMatchingCampaignsExceptDoNotShowAndUnparseable()
        {
            CampaignServer server = StartServer(out int port);
            try
            {
                // Window 10 action 2 is a do-not-show pair, so only action 1 of the matching
                // campaign may be registered.
                DTMInterfaceTests.Start("Server=http://127.0.0.1:" + port + ",/facts,/campaigns\nFact.Edition=Pro\nFact.Country=US\n",
                    "<DTMPref><windowList><window><windowId>10</windowId><actionId>2</actionId></window></windowList></DTMPref>");
                // Polls up to 200 times at 50 ms, about ten seconds, for the last campaign's pair
                // 30,1.
                for (int wait = 0; wait < 200 && _dtm.LookUp(30, 1) == ""; wait++)
                {
                    Thread.Sleep(50);
                }

                Assert.True(_dtm.IsEngineReady());
                Assert.Equal("http://last", _dtm.LookUp(30, 1));
                Assert.Equal("http://matching", _dtm.LookUp(10, 1));
                Assert.Equal("", _dtm.LookUp(10, 2));
                // Window 20 belongs only to the Enterprise campaign, which Edition=Pro does not
                // match.
                Assert.Equal("", _dtm.LookUp(20, 1));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ServerLineNotInThreePartsAsksNoServer()
        {
            CampaignServer server = StartServer(out int port);
            try
            {
                // The fourth comma part, /extra, breaks the three-part form; otherwise Edition=Pro
                // would give 10,1 a URL.
                DTMInterfaceTests.Start("Server=http://127.0.0.1:" + port + ",/facts,/campaigns,/extra\nFact.Edition=Pro\n");
                // Nothing should ever arrive, so a fixed wait replaces polling.
                Thread.Sleep(1000);
                Assert.False(_dtm.IsEngineReady());
                Assert.Equal("", _dtm.LookUp(10, 1));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ValidateCertificationsRejectsAnySslPolicyError()
        {
            var campaignMgr = new DTMCampaignMgr();
            // Sender, certificate and chain are null; only SslPolicyErrors.None gives true.
            Assert.True(campaignMgr.ValidateCertifications(null, null, null, SslPolicyErrors.None));
            Assert.False(campaignMgr.ValidateCertifications(null, null, null, SslPolicyErrors.RemoteCertificateNotAvailable));
            Assert.False(campaignMgr.ValidateCertifications(null, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
            Assert.False(campaignMgr.ValidateCertifications(null, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
        }
    }
}
