/*
 * Holds one achievement's definition and saved progress: its texts, the target Value that progress
 * counters are compared with, its Reward, type and state, whether its reward can still be claimed,
 * and the IDs of achievements that FinishAchievement moves to InProgress when this one completes.
 */
using com.ralsabex.common;
using com.ralsabex.quest;
using System.Collections.Generic;

namespace com.ralsabex.achievement
{
    public class Achievement : IPersistable
    {
        /// <summary>
        /// With no parameterless constructor, Json.NET builds instances through this one, matching
        /// JSON fields to parameter names, which is how Name and DisplayName get filled despite
        /// their private setters.
        /// </summary>
        public Achievement(string name, string displayName, string id, string description, int value, Reward reward,
            AchievementType achievementType, AchievementState achievementState, List<string> requiredID, List<string> triggerID, bool isClaimable)
        {
            Name = name;
            DisplayName = displayName;
            ID = id;
            Description = description;
            Value = value;
            Reward = reward;
            AchievementType = achievementType;
            AchievementState = achievementState;
            RequiredID = requiredID;
            TriggerID = triggerID;
            IsClaimable = isClaimable;
        }

        public string Name {get; private set;}
        public string DisplayName {get; private set;}
        public string ID { get; set; }
        public string Description {get;set;}
        public int Value { get; set; }
        public Reward Reward { get; set; }
        public AchievementType AchievementType { get; set; }
        public AchievementState AchievementState { get; set; }
        public List<string> RequiredID { get; set; }
        public List<string> TriggerID { get; set; }
        public bool IsClaimable { get; set; }
    }
}
