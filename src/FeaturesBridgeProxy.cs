/*
 * Declares P/Invoke entry points into a native bridge library, through which the DTM code reads
 * the server configuration, fact values and company preference, and writes the preference back.
 */
namespace DTMAwareness
{
    using System;
    using System.Runtime.InteropServices;
    using ManagedCommon.Utils.Tracing;

    internal class FeaturesBridgeProxy
    {
        #region DLLInteropGlue

        [DllImport("FeaturesBridge.DLL")]
        public static extern string GetOCDableDTMServerConfiguration();

        /// <summary>
        /// Marshals the native return as a one-byte boolean rather than the default four-byte Win32
        /// BOOL.
        /// </summary>
        [DllImport("FeaturesBridge.DLL")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IsDontShow();

        [DllImport("FeaturesBridge.DLL")]
        public static extern string GetCompanyPreference();

        [DllImport("FeaturesBridge.DLL")]
        public static extern void SetCompanyPreference(string pref);

        [DllImport("FeaturesBridge.DLL")]
        public static extern string GetFactValueForDTM(string factName);

        [DllImport("FeaturesBridge.dll")]
		public static extern IntPtr GetQBMainWindow();

        [DllImport("FeaturesBridge.DLL")]
        public static extern int GetQBDataPrivateProfileInt(string KeySection, string KeyName);

        #endregion
    }
}
