/*
 * Builds episode panels by cloning an EpisodeCollection template for each episode numbered 5 or
 * less. Each clone is parented under ContainerRectTransform and indexed by episode name in Areas.
 * The work runs as a coroutine that makes one clone per frame and hides the template when done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.ralsabex.map
{
    public class AreaCollection : MonoBehaviour
    {
        public MapService MapService;

        internal IDictionary<string, EpisodeCollection> Areas { get; set; }
        [HideInInspector]
        public List<Episode> Episodes;

        public RectTransform ContainerRectTransform;

        public EpisodeCollection EpisodeCollection;

        public void Start()
        {
            Episodes = new List<Episode>();
            Areas = new Dictionary<string, EpisodeCollection>();
            StartCoroutine(SetEpisodeCollection());                       
        }

        IEnumerator SetEpisodeCollection()
        {
            // The template lists its episodes in its own Start, which may come after this one.
            yield return null;
            Episodes = EpisodeCollection.Episodes;
            foreach (Episode episode in Episodes)
            {
                if (episode.EpisodeNumber <= 5)
                {
                    // Instantiate copies the template's active state, so the template is hidden
                    // only after the loop.
                    var areaView = Instantiate(EpisodeCollection);
                    areaView.name = episode.Name;
                    areaView.Name.text = episode.Name;

                    SetEpisodeView(areaView, episode.Name);
                    yield return null;
                }              
            }

            EpisodeCollection.gameObject.SetActive(false);
        }

        private void SetEpisodeView(EpisodeCollection episodeView, string episodeName)
        {
            episodeView.gameObject.SetActive(true);
            // Passing false keeps the clone's local layout values instead of preserving its world
            // position.
            episodeView.transform.SetParent(ContainerRectTransform, false);         

            // Dictionary.Add throws on a duplicate key, so episode names must be unique.
            Areas.Add(episodeName, episodeView);
        }
    }
}
