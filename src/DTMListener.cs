namespace DTMAwareness
{
    using DTMAwareness.ViewModel;

    /// <summary>
    /// This class listens on call backs from QB and if there are any campaign urls mapped 
    /// to those actions, it presents it to the user.
    /// </summary>
    internal class DTMListener
    {

        /// <summary>
        /// An empty lookup result means no campaign and nothing happens. The pair is recorded as
        /// don't-show only after the campaign has been shown.
        /// </summary>
        public void ShowCampaign(long FormID, long ActionID)
        {
            string url = DTMInterface.Instance.LookUp(FormID, ActionID);
            if (url != string.Empty)
            {
                // set @URL.
                DTMViewModel.Instance.CampaignURL = url;
                // Call ShowCampaign
                DTMViewModel.Instance.ShowCampaign();
                // Update DoNotShow
                DTMInterface.Instance.UpdateDoNotShow(FormID, ActionID);
            }
        }
    }
}
