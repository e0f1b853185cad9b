/*
 * Runs the daily sign-in reward screen. On Start it gets the rule table from DailyBonusService and
 * compares the last claim time with the refresh and reset periods, then shows the reward strip or
 * hides itself. Progress lives in PlayerPrefs: daycount is the 1-based streak day,
 * BonusInitialized marks that the BonusType_n and BonusValue_n keys were filled for this cycle,
 * Char_n marks unlocked characters, and Coins holds the food total. OK rolls today's concrete
 * reward, grants it, stamps LastClaimedTime and persists. Close rolls the day counter back so the
 * same day is offered again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using com.ralsabex.common;

namespace com.ralsabex.bonus
{
    public class DailyBonusPopup : MonoBehaviour
    {

        #region public data members
        /// <summary>
        /// Its dailyBonusData is read in Start, right after DailyBonus() makes sure it is loaded.
        /// </summary>
        public DailyBonusService DailyBonusService;
        [HideInInspector]
        public DailyBonusData DailyBonusData;
        public PersistanceService PersistanceService;
        /// <summary>
        /// RewardSprites, RewardCompletedSprites and RewardValues are indexed by day slot from 0,
        /// so each needs an entry for every day in allDaysBonus.
        /// </summary>
        public Image[] RewardSprites;
        public GameObject[] RewardCompletedSprites;
        public Text[] RewardValues;
        public Text DayCountText;
        public GameObject DailyBouns;
        public GameObject RewardPopUp;
        public Text RewardText;
        public Image RewardImage;
        public Text Description;
        /// <summary>
        /// Labelled in list order with the localized Day word plus 1, 2, 3 and so on.
        /// </summary>
        public List<Text> Days;
        public Text SignInCountText;
        public Text BannerText;
        public Text CollectButtonText;
        /// <summary>
        /// Its shopItems array is indexed by character id, the same number used in Char_n keys and
        /// in BonusValue_n for character rewards.
        /// </summary>
        public ShopAssetManager shopAssetManager;
        #endregion public data members

        #region private data members
        /// <summary>
        /// The current 1-based streak day. It is read from PlayerPrefs only when a bonus is
        /// available, so it stays 0 while the popup is hidden.
        /// </summary>
        private int daycount;
        [HideInInspector]
        public int[] lockedCharacters;
        LocalizationModel Data;
        #endregion private data members

        #region private member functions
        void Start()
        {
            Data = MainDriver.Instance.LocalizedData;
            SignInCountText.text = Data.DailyRewardClaimedTimesText;
            for (int i = 0; i < Days.Count; i++)
            {
                Days[i].text = Data.Day + (i + 1);
            }
            CollectButtonText.text = Data.CollectBonusText;
            DailyBonusService.DailyBonus();
            DailyBonusData = DailyBonusService.dailyBonusData;
            DateTime lastBonusClaimTime = DailyBonusData.LastClaimedTime;
            int bonusAvailableDiffInSeconds = DailyBonusData.RefreshTime_Seconds;
            int timeToReset = DailyBonusData.ResetTime_Seconds;
            // CheckForDailyBonus writes daycount and may clear BonusInitialized, so it must run
            // before daycount is read below.
            bool bonusIsAvailable = CheckForDailyBonus(lastBonusClaimTime, bonusAvailableDiffInSeconds, timeToReset);

            if (bonusIsAvailable)
            {
                // The default of 1 covers a first launch with no saved key.
                daycount = PlayerPrefs.GetInt("daycount", 1);

                // The streak starts over after the last day. After day 7 is claimed, the next
                // check raises daycount to 8, which is set back to 1 and marks the rewards for
                // rebuilding.
                if (daycount > 7)
                {
                    PlayerPrefs.SetInt("daycount", 1);
                    daycount = 1;
                    PlayerPrefs.SetInt("BonusInitialized", 0);
                }

                // This fills the per-day keys only once per cycle and deactivates the object;
                // UpdateView on the next line activates it again.
                InitializePlayerPrefsWithBonusSettings(DailyBonusData);
                UpdateView(DailyBonusData.allDaysBonus.Length);

            }
            else
            {
                gameObject.SetActive(false);
            }

            // Shows 0 when no bonus was available, since daycount was never read in that case.
            DayCountText.text = daycount + string.Empty;
        }

        /// <summary>
        /// Writes a type and value for every day slot so UpdateView can draw the strip before any
        /// reward is rolled. The BonusInitialized guard keeps values rolled by earlier claims in
        /// the same cycle.
        /// </summary>
        void InitializePlayerPrefsWithBonusSettings(DailyBonusData dailyBonusData)
        {
            if (PlayerPrefs.GetInt("BonusInitialized", 0) == 0)
            {
                PlayerPrefs.SetInt("BonusInitialized", 1);

                var allDaysBonus = DailyBonusData.allDaysBonus;

                for (int day = 0, len = DailyBonusData.allDaysBonus.Length; day < len; day++)
                {
                    var drop = allDaysBonus[day];
                    List<BonusRuleSet> drops = drop.BonusRuleSet;

                    // A day with one rule takes that rule's type. A day with several rules becomes
                    // "Multi_" plus its 1-based number: index 2 gives "Multi_3", which UpdateView
                    // shows as a surprise.
                    string bonusType = (drops.Count == 1) ? drops[0].Type : "Multi_" + (day + 1);
                    // Only a single Food rule gets a preview value, its MinValue. Every other case
                    // stores -1, which for characters means none has been chosen yet.
                    int bonusValue = (drops.Count == 1) ? ((bonusType.Equals(ItemType.Food.ToString())) ? drops[0].MinValue : -1) : -1;

                    PlayerPrefs.SetString("BonusType_" + day, bonusType);
                    PlayerPrefs.SetInt("BonusValue_" + day, bonusValue);
                }

                gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Returns whether a claim is due and advances the saved streak as a side effect. With a
        /// refresh of 86400 and a reset of 172800: a 90000 s gap adds one to daycount, a 200000 s
        /// gap restarts at day 1 and clears BonusInitialized, and a 3600 s gap returns false with
        /// no change.
        /// </summary>
        public bool CheckForDailyBonus(DateTime lastBonusClaimTime, int bonusAvailableDiffInSeconds, int timeToReset)
        {
            double diff = CommonUtils.SecDifference(lastBonusClaimTime, System.DateTime.Now);

            // The reset test comes first, because a gap long enough for both tests would otherwise
            // only advance the streak.
            if (diff >= timeToReset)
            {
                PlayerPrefs.SetInt("daycount", 1);
                PlayerPrefs.SetInt("BonusInitialized", 0);
                return true;
            }

            if (diff >= bonusAvailableDiffInSeconds)
            {
                PlayerPrefs.SetInt("daycount", PlayerPrefs.GetInt("daycount", 0) + 1);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Hands the current data, including the new LastClaimedTime, to PersistanceService to
        /// save.
        /// </summary>
        private void Persist()
        {
            PersistanceService.DailyBonusData = DailyBonusData;

            PersistanceService.Persist();
        }
        /// <summary>
        /// Maps the 1-based day to a table index with wrap-around: daycount 3 with 7 days gives
        /// index 2, and daycount 8 gives 0. daycount must be at least 1, because C#'s % keeps the
        /// sign and 0 would yield -1.
        /// </summary>
        List<BonusRuleSet> GetTodayBonus(int daycount)
        {
            int n = DailyBonusData.allDaysBonus.Length;
            int todayIndex = (daycount - 1) % n;

            RulesPool drop = DailyBonusData.allDaysBonus[todayIndex];
            List<BonusRuleSet> drops = drop.BonusRuleSet;

            return drops;
        }
        /// <summary>
        /// Rolls today's concrete reward into the keys for slot currentDay - 1, trying rules in
        /// list order and stopping at the first one that yields a reward. A Char rule with no
        /// locked character in its range leaves the keys unchanged and falls through to the next
        /// rule.
        /// </summary>
        void UpdateBonusAttributes(int currentDay, List<BonusRuleSet> bonusRulesSet)
        {
            for (int i = 0; i < bonusRulesSet.Count; i++)
            {
                BonusRuleSet bonusRuleSet = bonusRulesSet[i];
                if (bonusRuleSet.Type.Equals(ItemType.Char.ToString()))
                {
                    // Reuses a character already stored for today; -1 means none has been picked
                    // yet.
                    int valueFromDailyBonus = PlayerPrefs.GetInt("BonusValue_" + (currentDay - 1), -1);
                    int charToUnlock = valueFromDailyBonus;
                    if (valueFromDailyBonus == -1)
                    {
                        charToUnlock = findCharToUnlock(bonusRuleSet.MinValue, bonusRuleSet.MaxValue);
                    }
                    if (charToUnlock != -1)
                    {
                        PlayerPrefs.SetString("BonusType_" + (currentDay - 1), bonusRuleSet.Type);
                        PlayerPrefs.SetInt("BonusValue_" + (currentDay - 1), charToUnlock);
                        break;
                    }

                }

                else if (bonusRuleSet.Type.Equals(ItemType.Food.ToString()))
                {
                    // Random.Range with ints excludes its upper bound, so the +1 makes MaxValue
                    // reachable: Min 10 and Max 20 draw from 10 to 20.
                    int randomValue = UnityEngine.Random.Range(bonusRuleSet.MinValue, bonusRuleSet.MaxValue + 1);

                    PlayerPrefs.SetString("BonusType_" + (currentDay - 1), bonusRuleSet.Type);
                    PlayerPrefs.SetInt("BonusValue_" + (currentDay - 1), randomValue);
                    break;
                }

            }
        }

        /// <summary>
        /// Collects the ids of shop characters whose Char_n key is 0 or missing and whose health
        /// lies in the inclusive range, then picks one at random. Returns -1 when none qualify.
        /// </summary>
        int findCharToUnlock(int minHealth, int maxHealth)
        {
            List<int> lockedChars = new List<int>();
            for (int i = 0; i < shopAssetManager.shopItems.Length; i++)
            {
                if (PlayerPrefs.GetInt("Char_" + i) == 0 && shopAssetManager.shopItems[i].health >= minHealth
                    && shopAssetManager.shopItems[i].health <= maxHealth)
                {
                    Debug.Log(i + " Locked IN Bonus");
                    lockedChars.Add(i);
                }
            }
            if (lockedChars.Count > 0)
            {
                int randomChar = UnityEngine.Random.Range(0, lockedChars.Count);
                return lockedChars[randomChar];
            }
            return -1;
        }

        /// <summary>
        /// Redraws each day slot from the stored keys. Surprise days get their Multi_n sprite,
        /// characters get the sprite named after their shop item, and food gets a shared sprite.
        /// Text appears only for values above 0, so character id 0 shows its sprite without a name.
        /// </summary>
        private void UpdateView(int maxBonusDays)
        {
            string chars = "Characters/";
            string bonus = "Bonus/";
            for (int i = 0; i < maxBonusDays; i++)
            {
                string bonusType = PlayerPrefs.GetString("BonusType_" + i);
                int bonusValue = PlayerPrefs.GetInt("BonusValue_" + i);
                if (bonusType.Equals("Multi_" + (i + 1)))
                {
                    RewardSprites[i].sprite = Resources.Load<Sprite>(bonus + "Multi_" + (i + 1));
                    RewardValues[i].text = "Surprise";
                }
                else if (bonusType.Equals(ItemType.Char.ToString()) && bonusValue != -1)
                {
                    string itemName = shopAssetManager.shopItems[bonusValue].itemName;
                    RewardSprites[i].sprite = Resources.Load<Sprite>(chars + itemName);
                    if (bonusValue > 0)
                    {
                        RewardValues[i].text = itemName;
                    }
                }
                else if (bonusType == ItemType.Food.ToString())
                {
                    RewardSprites[i].sprite = Resources.Load<Sprite>(bonus + "SprFoodDialyBonus");
                    if (bonusValue > 0)
                    {
                        RewardValues[i].text = bonusValue.ToString();
                    }
                }
            }

            // Marks the days already claimed: with daycount 4, slots 0 to 2 get their completed
            // marker.
            for (int i = 0; i < daycount - 1; i++)
            {
                RewardCompletedSprites[i].SetActive(true);
            }

            gameObject.SetActive(true);
        }

        #endregion private member functions

        #region public member functions

        /// <summary>
        /// Undoes the increment that CheckForDailyBonus made without touching LastClaimedTime. The
        /// next check therefore raises daycount to this same day and offers it again.
        /// </summary>
        public void OnCloseClick()
        {
            MainDriver.Instance.PlayButtonSound();
            PlayerPrefs.SetInt("daycount", PlayerPrefs.GetInt("daycount", 0) - 1);
            DailyBouns.SetActive(false);
        }

        /// <summary>
        /// Claims today's reward: rolls it, redraws the strip, grants it from the stored keys,
        /// stamps the claim time and saves, then shows the reward popup if anything was won.
        /// </summary>
        public void OnOKClick()
        {
            MainDriver.Instance.PlayButtonSound();
            List<BonusRuleSet> bonusRulesSet = GetTodayBonus(daycount);

            // A day with an empty rule list keeps the values stored when the cycle was
            // initialized.
            if (bonusRulesSet != null && bonusRulesSet.Count >= 1)
            {
                UpdateBonusAttributes(daycount, bonusRulesSet);
                UpdateView(DailyBonusData.allDaysBonus.Length);
            }
            this.gameObject.SetActive(false);

            string todayBonusType = PlayerPrefs.GetString("BonusType_" + (daycount - 1));
            int todayBonusValue = PlayerPrefs.GetInt("BonusValue_" + (daycount - 1));
            if (todayBonusType.Equals(ItemType.Food.ToString()))
            {
                // Food is credited to the Coins preference. GameData.totalCoins is refreshed from
                // that preference first so the two agree.
                GameData.totalCoins = PlayerPrefs.GetInt("Coins");
                GameData.totalCoins += todayBonusValue;
                PlayerPrefs.SetInt("Coins", GameData.totalCoins);
            }
            else if (todayBonusType.Equals(ItemType.Char.ToString()) && todayBonusValue != -1)
            {
                PlayerPrefs.SetInt("Char_" + todayBonusValue, 1);
            }
            // Set before Persist so the saved data starts the next refresh period from now.
            DailyBonusData.LastClaimedTime = DateTime.Now;
            Persist();
            // No character was left to unlock: nothing is won.
            if (todayBonusType.Equals(ItemType.Char.ToString()) && todayBonusValue == -1)
            {
                return;
            }
            string chars = "Characters/";
            string bonus = "Bonus/";
            // Character rewards show the character's sprite and the localized unlock text. The
            // other branch shows the food sprite and the amount.
            if (todayBonusType.Equals(ItemType.Char.ToString()))
            {
                string itemName = shopAssetManager.shopItems[todayBonusValue].itemName;
                RewardImage.sprite = Resources.Load<Sprite>(chars + itemName);
                RewardText.text = Data.Unlock + itemName;
            }
            else
            {
                RewardImage.sprite = Resources.Load<Sprite>(bonus + "SprFoodDialyBonus");
                RewardText.text = "You won " + todayBonusValue + " food";
            }
            RewardPopUp.SetActive(true);
        }

        public void OnRewardPopClose()
        {
            MainDriver.Instance.PlayButtonSound();
            RewardPopUp.SetActive(false);
        }


        void OnApplicationQuit()
        {
            // Seconds left until the next bonus: with a refresh of 86400 and a claim 3600 s ago,
            // this gives 82800.
            int nextBonusIn = DailyBonusData.RefreshTime_Seconds - (int)(System.DateTime.Now - DailyBonusData.LastClaimedTime).TotalSeconds;
            String notificationBody = "A FREE Reward Awaits You";

        }
        #endregion public member functions
    }
}
