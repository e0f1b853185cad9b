/*
 * Defines an asset, creatable from Unity's Create menu, that stores a list of analytics event
 * records, each with category, action, label, value and index.
 */
using UnityEngine;

namespace GAManager.Analytics
{
    [CreateAssetMenu(menuName = "Google Analytics Asset")]
    public class GAAssetManager : ScriptableObject
    {
        public GAEventInfo[] analyticsEvents ;
    }

    [System.Serializable]
    public class GAEventInfo
    {
        public string eventCategory ;
        public string eventAction ;
        public string eventLabel ;
        public int eventValue ;
        public int eventIndex ;
    }
}
