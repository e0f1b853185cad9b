/*
 * In its Start, a panel collects the episodes numbered 1 to 5 from MapService's pool, in number
 * order. A number with no matching episode adds null, because List.Find returns the default.
 * AreaCollection reads the template's Episodes one frame later.
 */
using com.ralsabex.map;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.ralsabex.map
{
    public class EpisodeCollection : MonoBehaviour
    {
        public Text Name;
        [HideInInspector]
       public  List<Episode> Episodes;

        public Episode Episode;
        public MapService MapService;

        void Start()
        {
            Episodes = new List<Episode>();
            Episode = MapService.FetchEpisode(Name.text);
            for (int i = 1; i <= 5; i++)
            {
                // The pool is fetched again on every pass of the loop.
                Episode episode = MapService.LoadEpisodePool().Episodes.Find(e => e.EpisodeNumber == i);
                Episodes.Add(episode);

            }
        }
        public void OnClick()
        {
            
        }
    }
    
}
