namespace DTMAwareness
{
	using System;

	///<summary>
	///This class does the role of a facade.  This class does the role of delegating the tasks to the
	///appropriate entities...
	///</summary>
    internal class DTMFacade
    {
        //Data Members
        private DTMEngine _engine;
        private DTMCampaignMgr _campMgr;
        private DTMListener _listener;

        //constructor
        public DTMFacade()
        {
            _engine = new DTMEngine();
            _campMgr = new DTMCampaignMgr();
            _listener = new DTMListener();
        }

        //Methods
        public void InitFacade()
        {
            // Engine init runs first. It sets NOT_READY and loads preferences, so lookups added by
            // the background campaign fetch are filtered against don't-show and can move the state
            // to READY.
            _engine.init();
            _campMgr.init();
        }

        // Show Campaign Call
        public void ShowCampaign(long FormID, long ActionID)
        {
            _listener.ShowCampaign(FormID, ActionID);
        }

        /// <summary>
        /// true forces OFF. false recomputes the state from the lookup table alone: READY if any
        /// entry exists, otherwise NOT_READY.
        /// </summary>
        public void SwitchOffDTM(bool state)
        {
            if (state == true)
            {
                _engine.currentState = ENGINE_STATE.OFF;
            }
            else
            {
                _engine.ReGenerateState();
            }
        }

        //Check Engine State
        public Boolean IsEngineReady()
        {
            return (_engine.currentState == ENGINE_STATE.READY);
        }

        /// <summary>
        /// Every state except OFF counts as on, including NOT_READY.
        /// </summary>
        public Boolean IsEngineOn()
        {
            Boolean bRet = false;
            if (ENGINE_STATE.OFF == _engine.currentState)
            {
                bRet =  false;
            }
            else
            {
                bRet = true;
            }
            return bRet;
        }

        // Look Up Call
        public void AddLookUp(long lWindowId, long lActionId, string strUrl)
        {
            _engine.AddLookUp(lWindowId, lActionId, strUrl);
        }

        // Look Up Call
        public void RemoveLookUp(long lWindowId, long lActionId)
        {
            _engine.RemoveLookUp(lWindowId, lActionId);
        }

        // Look Up Call
        public string LookUp(long lWindowId, long lActionId)
        {
            return _engine.LookUp(lWindowId, lActionId);
        }

        public void UpdateDoNotShow(long lWindowId, long lActionId)
        {
            _engine.UpdateDoNotShow(lWindowId, lActionId);
        }
    }
}
