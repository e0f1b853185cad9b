/*
 * Describes one map episode as read from the Episodes JSON. Name, number, image, display name and
 * map position are fixed once constructed. The required and trigger ID lists and the unlocked flag
 * stay writable, so MapService.UnlockEpisode can set IsUnlocked before persisting the pool.
 */
using System.Collections.Generic;

namespace com.ralsabex.map
{
    public class Episode : IEpisode
    {
        /// <summary>
        /// Newtonsoft fills the private-set properties through this constructor, matching JSON
        /// names to its parameter names.
        /// </summary>
        public Episode(string name, int episodeNumber, string image, string displayName, float posX, float posY, List<string> requiredID, List<string> triggerID, bool isUnlocked)
        {
            this.Name = name;
            this.EpisodeNumber = episodeNumber;
            this.Image = image;
            this.DisplayName = displayName;
            this.PosX = posX;
            this.PosY = posY;
            this.RequiredID = requiredID;
            this.TriggerID = triggerID;
            this.IsUnlocked = isUnlocked;
        }

        public string Name { get; private set; }
        public int EpisodeNumber { get; private set; }
        public string Image { get; private set; }
        public string DisplayName { get; private set; }
        public float PosX { get; private set; }
        public float PosY { get; private set; }
        public List<string> RequiredID { get; set; }
        public List<string> TriggerID { get; set; }
        public bool IsUnlocked { get; set; }
    }
}
