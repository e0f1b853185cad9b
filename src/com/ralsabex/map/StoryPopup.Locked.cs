using System.Collections.Generic;

namespace com.ralsabex.map
{
    public partial class StoryPopup
    {
        /// <summary>
        /// Shows Story.Locked for an episode not yet unlocked, as ShowIntroStory shows Intro.
        /// </summary>
        private void ShowLockedStory(StoryItem storyItem)
        {
            List<ImageTextPair> _lockedList = storyItem.Story.Locked;
            if (_lockedList.Count == 1)
            {
                SkipButton.gameObject.SetActive(false);
            }
            SetNextStory(_lockedList);
        }
    }
}
