/*
 * Keeps the table that maps a (window id, action id) pair to a campaign URL, plus a three-state
 * flag saying whether campaigns can be shown. init moves the engine from OFF to NOT_READY and
 * loads the saved preferences. Adding the first lookup moves NOT_READY to READY, and removing the
 * last returns it to NOT_READY. Pairs present in the preferences are never added, so a pair marked
 * through UpdateDoNotShow stays out of tables built by later fetches.
 */
namespace DTMAwareness
{
	using System;
	using System.Collections.Generic;
    using System.Windows;
    using System.Net.Security;
    using System.Xml.Serialization;


    using DTMAwareness;
    using DTMAwareness.DTMFacts.Serializer;
    using DTMAwareness.DTMPref.Serializer;

    using ManagedCommon.Utils.Tracing;

	///<summary>
	///    The DTMEngine class has the role of mapping the window id and action id to a campaign url.
	///</summary>
    internal class DTMEngine
    {
        //Data Members
        protected Dictionary<Tuple<long, long>, string> _urlLookup = new Dictionary<Tuple<long, long>, string>();
        private DTMPreferences _preferences = new DTMPreferences();

        public Dictionary<Tuple<long, long>, string> urlLookUp
        {
            get { return _urlLookup; }
            private set { _urlLookup = value; }
        }

        /// <summary>
        /// The facade also sets this directly to OFF to switch campaigns off.
        /// </summary>
        public ENGINE_STATE currentState
        {
            get;
            set;
        }

        //Methods
        public DTMEngine()
        {
            currentState = ENGINE_STATE.OFF;
        }

        public void init()
        {
            currentState = ENGINE_STATE.NOT_READY;
            _preferences.init();
        }

        public void ReGenerateState()
        {
            // Used when switching back on: READY only if at least one lookup exists.
            if (_urlLookup.Count > 0)
            {
                currentState = ENGINE_STATE.READY;
            }
            else
            {
                currentState = ENGINE_STATE.NOT_READY;
            }
        }

        public void AddLookUp(long lWindowId, long lActionId, string strUrl)
        {
            try
            {
                Tuple<long, long> tuple = new Tuple<long, long>(lWindowId, lActionId);
                if (_preferences.prefLookUp.ContainsKey(tuple))
                {
                    return;
                }
                // Tuple keys compare by value, so a second URL for the same pair makes Add throw;
                // the catch logs it and the first URL is kept.
                _urlLookup.Add(tuple, strUrl);

                // Only NOT_READY is promoted; an engine that is OFF stays OFF when lookups arrive.
                if (currentState == ENGINE_STATE.NOT_READY)
                {
                    currentState = ENGINE_STATE.READY;
                }
            }
            catch
            {
                DebugLogger.Instance.LogError("DTMEngine.cs:AddLookUp", "error multiple url for same window id and action id");
            }
        }

        public void RemoveLookUp(long lWindowId, long lActionId)
        {
            try
            {
                // Removing an absent pair does nothing, and emptying the table sets NOT_READY
                // whatever the prior state, including OFF.
                _urlLookup.Remove(new Tuple<long, long>(lWindowId, lActionId));
                if (_urlLookup.Count == 0)
                {
                    currentState = ENGINE_STATE.NOT_READY;
                }
            }
            catch
            {
                DebugLogger.Instance.LogError("DTMEngine.cs:RemoveLookUp", "error multiple url for same window id and action id");
            }
        }

        public String LookUp(long lWindowId, long lActionId)
        {
            try
            {
                // A missing pair throws KeyNotFoundException, which the catch turns into an empty
                // string after logging.
                return _urlLookup[new Tuple<long, long>(lWindowId, lActionId)];
            }
            catch
            {
                DebugLogger.Instance.LogError("DTMEngine.cs:LookUp", "Campaign not present for given Window Id and Action Id");
                return string.Empty;
            }
        }

        /// <summary>
        /// Records the pair in the preferences only; any lookup already in the table stays there.
        /// </summary>
        public void UpdateDoNotShow(long lWindowId, long lActionId)
        {
            _preferences.UpdateDoNotShow(lWindowId, lActionId);  
        }

    }

    /// <summary>
    /// States of DTMEngine; a campaign is shown only in READY.
    /// </summary>
    internal enum ENGINE_STATE
    {
        OFF,
        NOT_READY,
        READY
    }
}
