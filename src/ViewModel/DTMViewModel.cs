namespace DTMAwareness.ViewModel
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Presents a campaign to the user by opening its URL in the default browser.
    /// </summary>
    internal class DTMViewModel
    {
        static DTMViewModel _instance;
        protected DTMViewModel() { }
        public static DTMViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DTMViewModel();
                return _instance;
            }
        }

        public string CampaignURL { get; set; }

        /// <summary>
        /// A browser that fails to start is logged, not thrown.
        /// </summary>
        public void ShowCampaign()
        {
            try
            {
                Process.Start(new ProcessStartInfo(CampaignURL) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                DebugLogger.Instance.LogError("DTMViewModel.cs:ShowCampaign", ex.Message);
            }
        }
    }
}
