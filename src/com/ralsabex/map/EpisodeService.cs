using UnityEngine;

namespace com.ralsabex.map
{
    public class EpisodeService : MonoBehaviour
    {
        //Storing the Episode Number in the Player Prefs
        public void LoadEpisode(Episode episode)
        {
            // The key "P_ID" must match wherever the chosen episode is read back.
            PlayerPrefs.SetInt("P_ID", episode.EpisodeNumber);
        }
    }
}
