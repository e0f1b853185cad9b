/*
 * Ties one episode's story content to it by Name and EpisodeNumber, along with its rewards, panel
 * lists, single intro pair and outro. StoryPopup uses an item only when its EpisodeNumber matches
 * the episode fetched under the same name.
 */
using System.Collections.Generic;
using com.ralsabex.quest;
using UnityEngine;

namespace com.ralsabex.map
{

    public class StoryItem
    {
        public StoryItem(string name, int episodeNumber, List<Reward> rewards, Story story, ImageTextPair intro, Outro outro)
        {
            this.Name = name;
            this.EpisodeNumber = episodeNumber;
            this.Rewards = rewards;
            this.Story = story;
            this.Intro = intro;
            this.Outro = outro;
        }
        public string Name { get; set; }
        public int EpisodeNumber { get; set; }
        public List<Reward> Rewards { get; set; }
        public Story Story { get; set; }
        public ImageTextPair Intro { get; set; }
        public Outro Outro { get; set; }

    }
}
