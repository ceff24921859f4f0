namespace DTMAwareness
{
	/// <remarks>
	/// DTMInterface provides an interface to the rest of the entire DTM functionality like - LookUp for url, MetaData ... 
	/// </remarks>
    public class DTMInterface
    {
        /// <summary>
        /// Lazy singleton. The campaign manager adds lookups through this instance, so it must be
        /// the same object that InitDTM set up.
        /// </summary>
        private static DTMInterface _instance;
        private DTMFacade _facade;

        public static DTMInterface Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DTMInterface();
                return _instance;
            }
        }

        /// <summary>
        /// Called to initialize DTM at the time QBFC is initialized.
        /// </summary>
        public void InitDTM()
        {
            DebugLogger.Instance.LogInfo("DTMInterface.cs", "Initializing DTM");

            // Create and Init Facade
            _facade = new DTMFacade();
            // The facade is assigned before InitFacade because the campaign fetch started there
            // calls AddLookUp on this instance, which does nothing while _facade is null.
            _facade.InitFacade();
        }

        /// <summary>
        /// Called when the application is exiting
        /// </summary>
        public void DestroyDTM()
        {
            DebugLogger.Instance.LogInfo("DTMInterface.cs", "Destroying DTM");

            // After this, every call here is a no-op, and lookups from a campaign fetch still in
            // progress are dropped.
            _facade = null;
        }

        /// <summary>
        /// Called to inform about an action on a window.
        /// </summary>
        /// <param name="FormID"></param>
        /// <param name="ActionID"></param>
        public void NotifyAction(long FormID, long ActionID)
        {
            if (_facade != null)
            {
                // A campaign is shown only in READY; before InitDTM or after DestroyDTM nothing
                // happens.
                if (_facade.IsEngineReady())
                {
                    _facade.ShowCampaign(FormID, ActionID);
                }
            }
        }

        //Check Engine State
        public bool IsEngineOn()
        {
            bool bRet = false;

            if (_facade != null)
            {
                bRet = _facade.IsEngineOn();
            }

            return bRet;
        }

        public bool IsEngineReady()
        {
            // Unlike IsEngineOn, this returns true when DTM has not been initialized.
            bool bRet = true;

            if (_facade != null)
            {
                bRet = _facade.IsEngineReady();
            }

            return bRet;
        }

        public void SwitchOffDTM(bool state)
        {
            if (_facade != null)
            {
                _facade.SwitchOffDTM(state);
            }
        }

        // Called to setup the look up table for url for a particular window and particualr action
        public void AddLookUp(long lWindowId, long lActionId, string strUrl)
        {
            // Read once: DestroyDTM may clear _facade while a campaign fetch is adding lookups.
            DTMFacade facade = _facade;
            if (facade != null)
            {
                facade.AddLookUp(lWindowId, lActionId, strUrl); 
            }
        }

        // Called to setup the look up table for url for a particular window and particualr action
        public void RemoveLookUp(long lWindowId, long lActionId)
        {
            if (_facade != null)
            {
                _facade.RemoveLookUp(lWindowId, lActionId);
            }
        }

        // Called to get the look up url for a particual window action combination.
        public string LookUp(long lWindowId, long lActionId)
        {
            // An empty string means no campaign for the pair; DTMListener relies on this value.
            string ret = string.Empty;
            if (_facade != null)
            {
                ret = _facade.LookUp(lWindowId, lActionId);
            }
            return ret;
        }

        public void UpdateDoNotShow(long lWindowId, long lActionId)
        {
            if (_facade != null)
            {
                _facade.UpdateDoNotShow(lWindowId, lActionId);
            }
        }

    }
}
