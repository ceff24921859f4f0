/*
 * Tests DTMInterface's lookup table, switch-off, notification, do-not-show records and teardown
 * through the files the host bridge reads. Start writes FeaturesBridge.cfg, replaces
 * CompanyPreference.xml and calls InitDTM; every test begins with it, mostly with an empty config,
 * so pairs come only from AddLookUp.
 */
using System.IO;
using DTMAwareness;
using DTMAwareness.ViewModel;
using Xunit;

// The tests share the DTMInterface singleton and the host bridge's files.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DTMAwareness.Tests
{
    public class DTMInterfaceTests
    {
        private readonly DTMInterface _dtm = DTMInterface.Instance;

        /// <summary>
        /// Writes the host bridge's files (no preference file when preference is null) and starts
        /// DTM as the host does.
        /// </summary>
        internal static void Start(string config, string preference = null)
        {
            File.WriteAllText("FeaturesBridge.cfg", config);
            // Deleting first keeps do-not-show pairs from an earlier test out of this one;
            // File.Delete does nothing when the file is missing.
            File.Delete("CompanyPreference.xml");
            if (preference != null)
            {
                File.WriteAllText("CompanyPreference.xml", preference);
            }
            DTMInterface.Instance.InitDTM();
        }

        [Fact]
        public void LookUpTableKeepsFirstUrlAndTurnsNotReadyWhenEmptied()
        {
            Start("");
            Assert.False(_dtm.IsEngineReady());
            // The second AddLookUp for 1,2 is ignored, so the first URL stays.
            _dtm.AddLookUp(1, 2, "http://first");
            _dtm.AddLookUp(1, 2, "http://second");
            Assert.Equal("http://first", _dtm.LookUp(1, 2));
            Assert.Equal("", _dtm.LookUp(1, 3));
            Assert.True(_dtm.IsEngineReady());

            // Removing the only pair empties the table, making the engine not ready while it stays
            // on.
            _dtm.RemoveLookUp(1, 2);
            Assert.Equal("", _dtm.LookUp(1, 2));
            Assert.False(_dtm.IsEngineReady());
            Assert.True(_dtm.IsEngineOn());
        }

        [Fact]
        public void SwitchOffHoldsThroughAddLookUpAndSwitchOnRegeneratesState()
        {
            Start("");
            _dtm.AddLookUp(1, 2, "http://campaign");
            _dtm.SwitchOffDTM(true);
            // While off, adding 3,4 leaves the engine off and not ready; switching on with false
            // restores both.
            _dtm.AddLookUp(3, 4, "http://campaign");
            Assert.False(_dtm.IsEngineOn());
            Assert.False(_dtm.IsEngineReady());

            _dtm.SwitchOffDTM(false);
            Assert.True(_dtm.IsEngineOn());
            Assert.True(_dtm.IsEngineReady());
        }

        [Fact]
        public void NotifyActionShowsMappedCampaignAndRecordsDoNotShow()
        {
            Start("");
            // DTMViewModel is a singleton, so a URL from another test would otherwise remain.
            DTMViewModel.Instance.CampaignURL = null;
            _dtm.AddLookUp(5, 6, "http://campaign");

            // Action 7 has no mapping, so no URL is set and no record is written.
            _dtm.NotifyAction(5, 7);
            Assert.Null(DTMViewModel.Instance.CampaignURL);
            Assert.False(File.Exists("CompanyPreference.xml"));

            _dtm.NotifyAction(5, 6);
            Assert.Equal("http://campaign", DTMViewModel.Instance.CampaignURL);
            Assert.Contains("<windowId>5</windowId>", File.ReadAllText("CompanyPreference.xml"));
        }

        [Fact]
        public void DoNotShowPairsPersistAndAreNotRegisteredAtNextStart()
        {
            Start("", "<DTMPref><windowList><window><windowId>7</windowId><actionId>8</actionId>"
                + "<learnMore>1/1/2026</learnMore></window></windowList></DTMPref>");
            // Adds 7,9 beside 7,8; InitDTM is then called directly, not through Start, so the file
            // is kept and reread.
            _dtm.UpdateDoNotShow(7, 9);

            _dtm.InitDTM();
            _dtm.AddLookUp(7, 8, "http://campaign");
            _dtm.AddLookUp(7, 9, "http://campaign");
            _dtm.AddLookUp(7, 10, "http://campaign");
            Assert.Equal("", _dtm.LookUp(7, 8));
            Assert.Equal("", _dtm.LookUp(7, 9));
            Assert.Equal("http://campaign", _dtm.LookUp(7, 10));
            // The old entry's learnMore element survives the rewrite.
            Assert.Contains("<learnMore>1/1/2026</learnMore>", File.ReadAllText("CompanyPreference.xml"));
        }

        [Fact]
        public void AfterDestroyEveryCallDoesNothing()
        {
            Start("");
            _dtm.AddLookUp(1, 2, "http://campaign");
            DTMViewModel.Instance.CampaignURL = null;
            // Destroy clears the table too: 1,2 was added before it yet looks up empty afterwards.
            _dtm.DestroyDTM();

            _dtm.AddLookUp(3, 4, "http://campaign");
            _dtm.NotifyAction(1, 2);
            _dtm.UpdateDoNotShow(1, 2);
            Assert.Equal("", _dtm.LookUp(1, 2));
            Assert.Null(DTMViewModel.Instance.CampaignURL);
            // Start deleted the preference file, so its absence shows UpdateDoNotShow wrote
            // nothing.
            Assert.False(File.Exists("CompanyPreference.xml"));
            Assert.False(_dtm.IsEngineOn());
        }
    }
}
