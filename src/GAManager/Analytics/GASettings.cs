/*
 * Defines an asset that holds analytics configuration: per-platform tracking codes, app identity
 * fields, and defaults for dispatch, sampling, logging and sessions.
 */
using UnityEngine;

namespace GAManager.Analytics
{
    /// <summary>
    /// This is the initial setting of the google analytics.
    /// </summary>
    [CreateAssetMenu(menuName = "Analytics Settings")]
    public class GASettings : ScriptableObject
    {
        public GASettingsInfo analyticsSettings ;
    }

    [System.Serializable]
    public class GASettingsInfo
    {
        /// <summary>
        /// These initializers only seed newly created assets; an existing asset keeps whatever
        /// values were serialized into it.
        /// </summary>
        public int dispatchPeriod = 5;
        public int sampleFrequency = 100;
        public DebugMode logLevel = DebugMode.WARNING;
        public string androidTrackingCode;
        public string IOSTrackingCode;
        public string otherTrackingCode;
        public string productName;
        public string bundleIdentifier;
        public string bundleVersion;
        public bool anonymizeIP = false;
        public bool UncaughtExceptionReporting = false;
        public bool sendLaunchEvent = false;
        public int sessionTimeout = 1800;
        public bool dryRun = false;

        /// <summary>
        /// Levels are declared from ERROR to VERBOSE, so their underlying values run from 0 to 3.
        /// </summary>
        public enum DebugMode
        {
            ERROR,
            WARNING,
            INFO,
            VERBOSE
        }
    }
}
