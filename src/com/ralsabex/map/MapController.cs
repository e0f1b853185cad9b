/*
 * Builds the scrollable map. In Start it clones the scene object named Area once per episode from
 * MapService, places each clone under RectTransform and initializes it, then hides the template
 * and highlights visible areas. While enabled it listens to GameEventManager.MapControllerCall and
 * re-initializes the area whose episode number matches the received id. Escape on Android or in
 * the Windows editor, like OnBackClick, hides the map and returns to the game manager's menu
 * panel.
 */
using com.ralsabex.map;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace com.ralsabex.map
{
    public class MapController : MonoBehaviour
    {
       [HideInInspector]
        public List<Area> Areas;
        public UILineConnector footRenderer;
        public ScrollRect ScrollRect;
        public Image MapContent;
        Area Area;
        public RectTransform RectTransform;
        MapService MapService;
        public GameManager gameManager;
        List<RectTransform> visibleAreaTransforms = new List<RectTransform>();


        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable keeps a single handler while the object
        /// is active, even when it is toggled repeatedly.
        /// </summary>
        public void OnEnable()
        {
            GameEventManager.MapControllerCall += MapControl;
            
        }
        public void OnDisable()
        {            
            GameEventManager.MapControllerCall -= MapControl;
        }
        void MapControl (int CharID)
        {
            for (int i = 0; i < Areas.Count; i++)
            {
                if(Areas[i].Episode.EpisodeNumber == CharID)
                {
                    // Re-reads the Char_n key, so the lock icon and alpha reflect the new state.
                    Areas[i].InitializeNewEpisode(Areas[i].Name);
                }
            }
        }

        void Start()
        {
            MapService = GetComponent<MapService>();
            // GameObject.Find only finds active objects, so the scene must contain an active
            // object named Area when this runs.
            Area = GameObject.Find("Area").GetComponent<Area>();            
            Areas = new List<Area>();
            CheckEpisodeAvailability();
        }

        void CheckEpisodeAvailability()
        {
            List<Episode> episodeList = MapService.GetEpisodesList();           

            for (int i = 0; i < episodeList.Count; i++)
            {
                Area area = CreateArea(episodeList[i]);
                Areas.Add(area);
            }

            // Instantiate copies the active state of its source, so the template is hidden only
            // after all clones exist.
            Area.gameObject.SetActive(false);
            // FocusArea replaces RectTransform with an area's position, so highlighting must come
            // after every clone is parented under the original container.
            HighlightArea();
        }

        private Area CreateArea(Episode Episode)
        {
            Area myArea = Instantiate(Area);
            // Name must be set before InitializeNewEpisode uses it to fetch the episode; name
            // titles the GameObject.
            myArea.Name = Episode.Name;
            myArea.name = Episode.Name;
            // Passing false keeps local values, so the localPosition set by InitializeNewEpisode
            // is measured in the container's space.
            myArea.transform.SetParent(RectTransform.transform, false);
            myArea.InitializeNewEpisode(myArea.Name);

            return myArea;
        }

        public void Update()
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    if (gameObject.activeInHierarchy)
                    {
                        OnBackClick();
                    }
                }             
            }            
        }

        private void HighlightArea()
        {           
            foreach (Area area in Areas)
            {
                if (area.IsVisible)
                {
                    area.SetAlpha(Constants.FULL_ALPHA);
                    area.gameObject.SetActive(true);
                    // With several visible areas, the last one processed decides the scroll
                    // position.
                    FocusArea(area);
                    area.gameObject.GetComponent<Button>().interactable =true;
                    visibleAreaTransforms.Add(area.gameObject.GetComponent<RectTransform>());
                }
                else
                {
                    // Non-visible areas are also shown at full alpha; they only skip the focus and
                    // the recorded transform.
                    area.SetAlpha(Constants.FULL_ALPHA);
                    area.gameObject.SetActive(true);
                }
            }
        }

        
        public void OnBackClick()
        {
            MainDriver.Instance.PlayButtonSound();
            gameObject.SetActive(false);
            gameManager.menuPnl.SetActive(true);
            gameManager.HelpPanel.SetActive(false);
        }

        public void FocusArea(Area area)
        {          
            RectTransform = area.Position;
            
            float contentWidth = MapContent.rectTransform.rect.width;
            float contentHeight = MapContent.rectTransform.rect.height;

            // The normalized scroll position is the anchored position divided by the content size:
            // x 500 in content 2000 wide gives 0.25. ScrollRect reads 0 as left or bottom and 1 as
            // right or top.
            float horizontal = RectTransform.anchoredPosition.x / contentWidth;
            float vertical = RectTransform.anchoredPosition.y / contentHeight;

            Vector2 vector = new Vector2(horizontal, vertical);
            ScrollRect.normalizedPosition = vector;
        }
    }
}
