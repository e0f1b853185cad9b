/*
 * Keeps one analytics component alive across scene loads. While it is enabled, it listens for
 * GAEventManager.SendEventInfo calls and turns each event number into a record from the assigned
 * event asset.
 */
using UnityEngine;

namespace GAManager.Analytics
{
    public class GAManager : MonoBehaviour
    {
        public GAAssetManager analyticsAsset;
        public GASettings analyticsSettingsAsset;

        public static GAManager instance;

        void OnEnable ()
        {
            GAEventManager.OnSendGAEventInfo += GAEventManager_OnSendGAEventInfo ;
        }

        void OnDisable ()
        {
            GAEventManager.OnSendGAEventInfo -= GAEventManager_OnSendGAEventInfo ;
        }

        void Awake ()
        {
            // A second copy destroys its own GameObject and returns early, so only the first
            // instance survives.
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
                return;
            }

            SetupAnalytics();

            DontDestroyOnLoad(this) ;
        }

        void SetupAnalytics()
        {
            if(analyticsSettingsAsset == null)
            {
                Debug.LogError("Analytics settings was null.");
                return;
            }
        }

        void GAEventManager_OnSendGAEventInfo (int eventIndex)
        {
            SetAnalyticsEvent(GetEventInfo(eventIndex));
        }

        GAEventInfo GetEventInfo(int index)
        {
            // Event numbers are one-based: index 1 reads element 0, so index 0 or a number above
            // the array length throws IndexOutOfRangeException.
            return analyticsAsset.analyticsEvents[index-1];
        }

        void SetAnalyticsEvent(GAEventInfo eventInfo)
        {
        }
    }
}
