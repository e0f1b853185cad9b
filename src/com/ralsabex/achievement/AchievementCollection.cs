/*
 * Builds the achievement panel from the achievements that AchievementsService lists as in progress
 * or claimable, cloning one card from the AchievementsItemView template per entry and checking
 * each entry against counters saved in PlayerPrefs and GameData. An achievement whose target is
 * met is finished through the service, which saves it as completed and claimable. After such a
 * pass every card is destroyed and the build runs again, and only a pass that finishes nothing
 * sets the counter text. Cards call Claim from their buttons, and on Android or iOS the back key
 * closes the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.ralsabex.common;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

namespace com.ralsabex.achievement
    {
    public class AchievementCollection : MonoBehaviour
    {
        public RectTransform ContainerTransform;
        public AchievementsItem AchievementsItemView;
        [HideInInspector]
        public List<AchievementsItem> AchievementsItemViews;
        public Text AchievementsCompleted;

        [HideInInspector]
        public AchievementData AchievementData;

        private AchievementsService AchievementsService;

        public ShopAssetManager shopAssetManager;



        public GameObject AchievementObject;

        private void Start()
            {
            Initialize();
            }

        /// <summary>
        /// Looks up the service on this GameObject and runs a build; SetAchievements calls this
        /// again to rebuild, so the loop ends only on a pass that finishes nothing.
        /// </summary>
        public void Initialize()
            {
            AchievementsService = GetComponent<AchievementsService>();
            SetAchievements(AchievementData);
            }
        void Update()
        {

                 
            // On Android and iOS the system back key arrives as Escape; it closes the panel only
            // while the panel is active in the hierarchy.
            if (Application.platform == RuntimePlatform.Android || 
              Application.platform == RuntimePlatform.IPhonePlayer)
              {
                  if (Input.GetKeyDown(KeyCode.Escape))
                  {               
                  if(AchievementObject.activeInHierarchy){ 
                  MainDriver.Instance.PlayButtonSound();
                   AchievementObject.SetActive(false);
                  }
                  }
              }
        }

        /// <summary>
        /// Example: with five listed and one meeting its target, that one is saved as completed,
        /// all five cards are destroyed and the build repeats. The repeat lists it again as
        /// claimable without rechecking it, since it is no longer in progress, and it also lists
        /// and checks any achievements its completion moved to in progress.
        /// </summary>
        internal void SetAchievements(AchievementData achievementsData) {

            List<Achievement> achievements = AchievementsService.ListAchievements();
            int totalAchievements = achievements.Count;
            bool showNewCard = false;
            for (int i = 0; i < totalAchievements; i++)
            {
                bool showCard = ShowAchievement(achievements[i]);
                if (showCard)
                {
                    showNewCard = true;
                }
            }
            if (showNewCard)
            {
                if (AchievementsItemViews != null && AchievementsItemViews.Count > 0)
                {
                    foreach (var item in AchievementsItemViews)
                    {
                        if (item != null)
                        {
                            // Destroy takes effect at the end of the frame, so deactivating first
                            // hides the old cards at once.
                            item.gameObject.SetActive(false);
                            Destroy(item.gameObject);
                        }
                    }
                }
                AchievementsItemViews.Clear();
                // The rebuild lists the cards and sets the count.
                Initialize();
                return;
            }

            // The numerator counts every completed achievement in the saved list, claimed or not,
            // while the denominator is only the listed count. Example: two claimed, two completed
            // but unclaimed and one in progress give 4/3.
            GameData.NoOfAchievementsCompleted = AchievementsService.LoadAchievements().AchievementsList.Count(a => a.AchievementState == AchievementState.Completed);
            AchievementsCompleted.text = $"{GameData.NoOfAchievementsCompleted}/{totalAchievements}";
        }

        /// <summary>
        /// The card is filled before the progress check, so a card for an achievement finished here
        /// shows its old claim state until the rebuild replaces it. Returns whether the check
        /// finished the achievement.
        /// </summary>
        private bool ShowAchievement(Achievement achievement)
        {
            AchievementsItem achievementitem = Instantiate(AchievementsItemView);
            achievementitem.Initialize(achievement);
            bool achievementCompleted = CheckAchievementProgress(achievement);
            

            achievementitem.transform.SetParent(ContainerTransform, false);
            achievementitem.gameObject.SetActive(true);
            AchievementsItemView.gameObject.SetActive(false);
            AchievementsItemViews.Add(achievementitem);
            return achievementCompleted;
        }

        /// <summary>
        /// Returns the first shop index whose itemName occurs inside name and whose Char_&lt;id&gt;
        /// flag is 1, or -1 when none matches.
        /// </summary>
        int UnlockedCharacterIndex(string name)
        {
            for (int j = 0; j < shopAssetManager.shopItems.Length; j++)
            {
                if (name.Contains(shopAssetManager.shopItems[j].itemName) && PlayerPrefs.GetInt("Char_" + shopAssetManager.shopItems[j].id) == 1)
                {

                    return j;
                }

            }
            return -1;
        }





      


        /// <summary>
        /// Only InProgress achievements are checked. The branch is picked by the type's enum name
        /// and, for some types, by Name, and each branch compares a saved counter with Value. A met
        /// target finishes the achievement and returns true; any other type, name or state returns
        /// false.
        /// </summary>
        private bool CheckAchievementProgress(Achievement achievement)
        {

            string type =  achievement.AchievementType.ToString();
            bool result = false;


            if (type.Equals("Unlock") && achievement.AchievementState == AchievementState.InProgress)
            {

                List<string> UnlockedCharacters = new List<string>();
                // Counts shop items from index 1 onward whose Char_<id> flag is 1, so index 0 is
                // never counted.
                for (int i = 1; i < shopAssetManager.shopItems.Length; i++)
                {
                  
                    if (PlayerPrefs.GetInt("Char_" + shopAssetManager.shopItems[i].id, 0) == 1)
                    {
                        UnlockedCharacters.Add("Char_" + shopAssetManager.shopItems[i].id);
                    }
                }
            

                // At least one unlocked character is needed even when Value is 0. Example: Value 2
                // with items 1 and 3 unlocked counts 2 and completes.
                if (UnlockedCharacters != null && UnlockedCharacters.Count != 0 && UnlockedCharacters.Count >= achievement.Value)
                {
               
                    CompleteAchievement(achievement);
            
                    result = true;

                }
            

            }else if (type.Equals("Avoid") && achievement.AchievementState == AchievementState.InProgress &&  achievement.Name != "Sherekhan")
            {
                // Every Avoid achievement except Sherekhan uses GameData.avoidedObstacles;
                // Sherekhan reads the Sherekhanvoidcount PlayerPrefs key in the next branch
                // instead.
                int value = achievement.Value;
                int obstacleCount = GameData.avoidedObstacles;
                if (obstacleCount >= value)
                {
                    CompleteAchievement(achievement);
                    result = true;
                   
                }

             }else if (type.Equals("Avoid") && achievement.AchievementState == AchievementState.InProgress && achievement.Name == "Sherekhan")
            {
                int value = achievement.Value;
                int sherekhanAvoidCount = PlayerPrefs.GetInt("Sherekhanvoidcount", 0);
                if (sherekhanAvoidCount >= value)
                {
                   
                   
                    CompleteAchievement(achievement);
                    result = true;
                    
                }


            }

            else if (type.Equals("Collect") && achievement.AchievementState == AchievementState.InProgress && achievement.Name == "Fruits")
            {
                int value = achievement.Value;
                // Collect matches only the names Fruits and Meat, which read the Fruit and Meat
                // PlayerPrefs counters with 0 as the default.
                int fruitCount = PlayerPrefs.GetInt("Fruit",0);
                if (fruitCount >= value)
                {

                    CompleteAchievement(achievement);
                    result = true;
                   
                   
                }

            }else if (type.Equals("Collect") && achievement.AchievementState == AchievementState.InProgress && achievement.Name == "Meat")
            {
                int value = achievement.Value;
               int meatCount = PlayerPrefs.GetInt("Meat",0);
                if (meatCount >= value)
                {
                   
                    CompleteAchievement(achievement);
                    result = true;
                    
                }

            }

            else if (type.Equals("Reach") && achievement.AchievementState == AchievementState.InProgress && achievement.Name == "Reach")
            {
               
                // Each shop item whose CharactersDistanc_<id> value exceeds 1000 joins the one
                // list picked by Value being 1, 3 or 10; any other Value fills no list and never
                // completes. Example: Value 3 with two items over 1000 counts 2, which is short of
                // 3.
                List<string> ReachedCharacters = new List<string>();
                List<string> ReachedCharacter500 = new List<string>();
                List<string> ReachedCharacter1000 = new List<string>();
                for (int i = 0; i < shopAssetManager.shopItems.Length; i++)
                {
                    if (PlayerPrefs.GetInt("CharactersDistanc_" + shopAssetManager.shopItems[i].id, 0) > 1000 && achievement.Value == 1 )
                    {
                        ReachedCharacters.Add("Char_" + shopAssetManager.shopItems[i].id);
                    }
                    if (PlayerPrefs.GetInt("CharactersDistanc_" + shopAssetManager.shopItems[i].id, 0) > 1000 && achievement.Value == 3 )
                    {
                        ReachedCharacter500.Add("Char_" + shopAssetManager.shopItems[i].id);
                    }
                    if (PlayerPrefs.GetInt("CharactersDistanc_" + shopAssetManager.shopItems[i].id, 0) > 1000 && achievement.Value == 10 )
                    {
                        ReachedCharacter1000.Add("Char_" + shopAssetManager.shopItems[i].id);
                    }

                }

                // Value selects a single list, so at most one of these three checks passes and the
                // achievement is finished only once.
                if (ReachedCharacters != null && ReachedCharacters.Count != 0 && ReachedCharacters.Count >= achievement.Value)
                {

                    CompleteAchievement(achievement);
                   
                    result = true;
                   

                }


                if (ReachedCharacter500 != null && ReachedCharacter500.Count != 0 && ReachedCharacter500.Count >= achievement.Value)
                {


                    CompleteAchievement(achievement);

                    
                    
                    result = true;
                    

                }



                if (ReachedCharacter1000 != null && ReachedCharacter1000.Count != 0 && ReachedCharacter1000.Count >= achievement.Value)
                {

                    CompleteAchievement(achievement);
                   
                   

                    
                    result = true;
                    

                }
            }

            else if (type.Equals("Reach") && achievement.AchievementState == AchievementState.InProgress && achievement.Name == "Run")
            {
                int value = achievement.Value;
                int distance = GameData.TotalCoveredRun;
                if (distance >= value)
                {
                    CompleteAchievement(achievement);
                    result = true;
                    
                }

            }

            else if (type.Equals("Quest") && achievement.AchievementState == AchievementState.InProgress)
            {
                int value = achievement.Value;
               int questcompleted = PlayerPrefs.GetInt("questcount", 0);
                if (questcompleted >= value)
                {
                    CompleteAchievement(achievement);
                    result = true;
                    
                }

            }


            return result;
        }

        /// <summary>
        /// FinishAchievement saves the change. The assignment only rebinds the parameter, so the
        /// caller's object keeps its old state, and the panel shows the change through the
        /// rebuild's fresh load.
        /// </summary>
        private void CompleteAchievement(Achievement achievement)
        {
            achievement = AchievementsService.FinishAchievement(achievement.ID);
        }

        /// <summary>
        /// Returns true when the service found the achievement and it is now completed and not
        /// claimable, which also holds for one claimed earlier; ClaimAchievement grants the reward
        /// only on the first claim.
        /// </summary>
        public bool Claim(string id)
        {
            Achievement achievement = AchievementsService.ClaimAchievement(id);
            if (achievement != null && achievement.AchievementState == AchievementState.Completed && achievement.IsClaimable == false)
            {
                return true;
            }
            return false;

        }

        public void OnCloseClick()
            {
          MainDriver.Instance.PlayButtonSound();
          AchievementObject.SetActive(false);
            }

    }
}
