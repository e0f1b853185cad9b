/*
 * Stores the achievement list as JSON under the Achievements key and changes it on request. Each
 * public method except CheckAchievementStatus loads a fresh copy with LoadAchievements, finds
 * entries by ID, edits them and hands the whole list to PersistanceService, so objects returned by
 * earlier calls are not updated by later ones. Claiming also passes the achievement's Reward to
 * RewardService. Both helper services are looked up by Awake on this same GameObject.
 */
using com.ralsabex.common;
using com.ralsabex.reward;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.ralsabex.achievement
{
    public class AchievementsService : MonoBehaviour
    {
        private AchievementData achievementData;
        private string json;
        private PersistanceService PersistanceService;
        private RewardService RewardService;

        private void Awake()
        {
            PersistanceService = GetComponent<PersistanceService>();
            RewardService = GetComponent<RewardService>();
        }

        /// <summary>
        /// Reads the saved JSON through FileIO. If reading or parsing throws, it logs the error and
        /// parses the bundled Achievements TextAsset from Resources instead; a failure there is not
        /// caught.
        /// </summary>
        public AchievementData LoadAchievements()
        {
            try
            {
                json = FileIO.GetJSON("Achievements");
                achievementData = JsonConvert.DeserializeObject<AchievementData>(json);
                return achievementData;
            }
            catch (Exception e)
            {
                Debug.LogError("exception caught:" + e);
                json = Resources.Load<TextAsset>("Achievements").text;
                achievementData = JsonConvert.DeserializeObject<AchievementData>(json);
                return achievementData;
            }
        }

        /// <summary>
        /// Returns only entries that are InProgress or still claimable, so claimed ones and entries
        /// in other states are left out. It also passes the loaded data to PersistData under the
        /// Achievements key.
        /// </summary>
        public List<Achievement> ListAchievements()
        {
          
            AchievementData achievements = LoadAchievements();
            PersistanceService = GetComponent<PersistanceService>();
            List<Achievement> achievementsToDisplay = new List<Achievement>();
            int totalAchievements =   achievements.AchievementsList.Count;
            for (int i = 0; i < totalAchievements; i++)
            {
                // add only the achievements which are in progress or claimable
                if (achievements.AchievementsList[i].AchievementState == AchievementState.InProgress || achievements.AchievementsList[i].IsClaimable)
                {
                    achievementsToDisplay.Add(achievements.AchievementsList[i]);
                }
                
            }

            PersistanceService.PersistData(achievements, "Achievements");
            return achievementsToDisplay;
        }

        /// <summary>
        /// Sets the first entry with this ID to the given state, marks it claimable whatever that
        /// state is, then saves. Returns null without saving when no ID matches.
        /// </summary>
        public Achievement UpdateAchievementState(string ID, AchievementState achievementState)
        {
            AchievementData achievements = LoadAchievements();
            foreach (var achievement in achievements.AchievementsList)
            {
                if (achievement.ID == ID)
                {
                    achievement.AchievementState = achievementState;
                    achievement.IsClaimable = true;
                    PersistanceService.PersistData(achievements, "Achievements");
                    return achievement;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry with this ID after saving the unchanged list, or returns null
        /// without saving.
        /// </summary>
        public Achievement FetchAchievementData(string ID)
        {
            AchievementData achievements = LoadAchievements();
            foreach (var achievement in achievements.AchievementsList)
            {
                if (achievement.ID == ID)
                {
 
                    PersistanceService.PersistData(achievements, "Achievements");
                    return achievement;
                }
            }
            return null;
        }

        /// <summary>
        /// Marks the entry Completed and claimable, and moves every entry whose ID is in its
        /// TriggerID list to InProgress, whatever that entry's state was. It then saves once and
        /// returns the entry. Example: finishing A with TriggerID [B, C] leaves A completed and
        /// claimable and B and C in progress. Returns null when no ID matches.
        /// </summary>
        public Achievement FinishAchievement(string ID)
        {
            AchievementData achievements = LoadAchievements();
            bool updateAchievement = false;
            foreach (var achievement in achievements.AchievementsList)
            {
                if (achievement.ID == ID)
                {
                    achievement.AchievementState = AchievementState.Completed;
                    achievement.IsClaimable = true;
                    updateAchievement = true;
                    int length = achievements.AchievementsList.Count;
                    
                    if (achievement.TriggerID.Count != 0)
                    {
                   
                        for (int i = 0; i < length; i++)
                        {
                        

                            if (achievement.TriggerID.Contains(achievements.AchievementsList[i].ID))
                            {
                                achievements.AchievementsList[i].AchievementState = AchievementState.InProgress;
                                updateAchievement = true;
                            }
                        }
                    }
                    else
                    {
                        updateAchievement = true;
                    }

                }
                // The flag is only set inside the match, so saving and returning happen on the
                // matching entry and not before.
                if (updateAchievement)
                {
                    PersistanceService.PersistData(achievements, "Achievements");
                    return achievement;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the entry by ID. An entry that is already not claimable comes back as it is, with
        /// nothing saved and no reward given. Otherwise it clears IsClaimable, saves, and passes
        /// the Reward to RewardService.ConsumeReward, whose result is not kept. Returns null when
        /// no ID matches.
        /// </summary>
        public Achievement ClaimAchievement(string ID)
        {
            AchievementData achievements = LoadAchievements();
            int totalAchievements = achievements.AchievementsList.Count;
            PersistanceService = GetComponent<PersistanceService>();
            Achievement claimedAchievement = null;
            for (int i = 0; i < totalAchievements; i++)
            {
                if (ID == achievements.AchievementsList[i].ID)
                {
                    claimedAchievement = achievements.AchievementsList[i];
                    if (!claimedAchievement.IsClaimable)
                    {
                        return claimedAchievement;
                    }
                    claimedAchievement.IsClaimable = false;
                    break;
                }
            }
            if (claimedAchievement == null)
            {
                return null;
            }

            PersistanceService.PersistData(achievements, "Achievements");

            var reward = claimedAchievement.Reward;
            reward = RewardService.ConsumeReward(reward);

            return claimedAchievement;
        }

        /// <summary>
        /// Returns the argument unchanged.
        /// </summary>
        public Achievement CheckAchievementStatus(Achievement achievement) {

          

            return achievement;
        }
    }
}
