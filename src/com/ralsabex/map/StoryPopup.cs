/*
 * Fills a popup with an episode's story. initialize looks up the episode and its story by the same
 * name. It then picks the intro or locked panels from the episode's unlocked flag. SetNextStory
 * shows the panel at CurrentIndex and hides the skip button once the last panel is reached.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace com.ralsabex.map
{
    public partial class StoryPopup : MonoBehaviour
    {

        public Text CharacterName;
        public Image CharacterImage;
        public Text NextButtonText;
        public Button SkipButton;
        public MapService MapService;

        /// <summary>
        /// Position within the panel list being shown; SetNextStory reads it, and Reset sets it
        /// back to 0.
        /// </summary>
        private int CurrentIndex { get; set; }
        private void Reset()
        {
            CurrentIndex = 0;
            NextButtonText.text = "Next";
            SkipButton.gameObject.SetActive(true);
        }

        private void Show()
        {
        }

        public void initialize(string episodeName)
        {
            Episode _episode = MapService.FetchEpisode(episodeName);
            var _story = MapService.FetchEpisodeStory(episodeName);
            // Both lookups must find an entry. When the two episode numbers differ, nothing is
            // shown.
            if (_story.EpisodeNumber == _episode.EpisodeNumber)
            {
                if (_episode.IsUnlocked)
                {
                    //Go to Story 
                    ShowIntroStory(_story);
                }
                else if (!_episode.IsUnlocked)
                {
                    //ShowLocked Story
                    ShowLockedStory(_story);
                }
            }

        }

        private void ShowIntroStory(StoryItem storyItem)
        {
            List<ImageTextPair> _introList = storyItem.Story.Intro;
            // A single-panel intro has nothing to skip, so the skip button is hidden up front.
            if (_introList.Count == 1)
            {
                SkipButton.gameObject.SetActive(false);
            }
            SetNextStory(_introList);

        }
        private bool SetNextStory(List<ImageTextPair> ImageTextPairList)
        {
            // For a list of 3 with CurrentIndex 2, skip is hidden and the third text is shown,
            // returning true. With CurrentIndex 3 it returns false and the display is left
            // unchanged.
            if (CurrentIndex == (ImageTextPairList.Count - 1))
            {
                SkipButton.gameObject.SetActive(false);
            }
            if (CurrentIndex < ImageTextPairList.Count)
            {
                // Only the pair's Text is used, placed in the CharacterName label. CharacterImage
                // is not touched here.
                CharacterName.text = ImageTextPairList[CurrentIndex].Text;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
