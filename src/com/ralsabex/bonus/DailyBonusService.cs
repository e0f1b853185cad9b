/*
 * Loads the daily bonus rules and timing, and defines the types that hold them. Awake uses
 * Json.NET to deserialize the JSON that FileIO.GetJSON returns for DailyBonus. If that throws, it
 * logs the error and falls back to the DailyBonus text asset in Resources. DailyBonus(), which the
 * popup calls in Start, goes through a lazy getter that reads the persistent file only when
 * nothing is loaded yet. DailyBonusData groups the day pools with the refresh period, the reset
 * period and the last claim time.
 */
using com.ralsabex.bonus;
using com.ralsabex.common;
using Newtonsoft.Json;
using System;
using UnityEngine;


namespace com.ralsabex.bonus
{
    public class DailyBonusService : MonoBehaviour
    {
        [HideInInspector]
        public DailyBonusData dailyBonusData = null;
        /// <summary>
        /// Awake runs before any Start in the scene, so the popup normally finds the data already
        /// loaded.
        /// </summary>
        void Awake()
        {
            dailyBonusData = Initialize();
        }

        public DailyBonusData Initialize()
        {
            string jsonData;
            try
            {
                jsonData = FileIO.GetJSON("DailyBonus");
                dailyBonusData = JsonConvert.DeserializeObject<DailyBonusData>(jsonData);
                return dailyBonusData;
            }
            catch (Exception e)
            {
                // The fallback has no guard of its own, so a missing or malformed resource throws
                // to the caller.
                Debug.LogError("exception caught:" + e);
                jsonData = Resources.Load<TextAsset>("DailyBonus").text;
                dailyBonusData = JsonConvert.DeserializeObject<DailyBonusData>(jsonData);
                return dailyBonusData;
            }
        }



        /// <summary>
        /// Reads the saved file from Application.persistentDataPath through FileIO, with the same
        /// Resources fallback as Initialize.
        /// </summary>
        private DailyBonusData loadDailyBonusData()
        {
            try
            {
                string FileName = "DailyBonus";
                string FilePath = Application.persistentDataPath;
                string stringData = com.ralsabex.common.FileIO.ReadFileAsString(FilePath, FileName);
                Debug.Log(stringData);

                DailyBonusData dailyBonusData = com.ralsabex.common.FileIO.DeserializeWithString<DailyBonusData>(stringData);
                Debug.Log(dailyBonusData);

                return dailyBonusData;

            }
            catch (Exception e)
            {
                Debug.LogError("exception caught:" + e);

                string jsonData = Resources.Load<TextAsset>("DailyBonus").text;
                dailyBonusData = JsonConvert.DeserializeObject<DailyBonusData>(jsonData);
                return dailyBonusData;
            }
        }
        public void CheckForDailyBonus(DateTime lastBonusClaimTime, int dailyCount)
        {

        }

        /// <summary>
        /// Returns the cached data and loads from the persistent file only when the cache is null.
        /// </summary>
        DailyBonusData getDailyBonusData()
        {
            if (dailyBonusData == null)
            {
                dailyBonusData = loadDailyBonusData();
            }
            return dailyBonusData;
        }

        public void DailyBonus()
        {
            DailyBonusData parentObject = getDailyBonusData();

            PlayerRewards data = new PlayerRewards();
        }
    }


    /// <summary>
    /// One reward rule. Type is compared with ItemType names such as Char and Food. MinValue to
    /// MaxValue is an inclusive range, used as a food amount or as character health limits.
    /// </summary>
    public class BonusRuleSet
    {
        public BonusRuleSet(string type, int minValue, int maxValue)
        {
            this.Type = type;
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }
        public string Type { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
    }

    public class DailyBonusData : IPersistable
    {
        /// <summary>
        /// There is no parameterless constructor, so Json.NET calls this one and matches parameter
        /// names to JSON keys. allDaysBonus is therefore built from Day1 to Day7 in order, and the
        /// popup reaches the days through it.
        /// </summary>
        public DailyBonusData(RulesPool day1, RulesPool day2, RulesPool day3, RulesPool day4, RulesPool day5, RulesPool day6, RulesPool day7,
                            BonusRuleSet bonusRuleSet, int refreshTime_Seconds, int resetTime_Seconds, DateTime lastClaimedTime)
        {
            Day1 = day1;
            Day2 = day2;
            Day3 = day3;
            Day4 = day4;
            Day5 = day5;
            Day6 = day6;
            Day7 = day7;
            RefreshTime_Seconds = refreshTime_Seconds;
            ResetTime_Seconds = resetTime_Seconds;
            LastClaimedTime = lastClaimedTime;
            allDaysBonus = new RulesPool[7];
            allDaysBonus[0] = Day1;
            allDaysBonus[1] = Day2;
            allDaysBonus[2] = Day3;
            allDaysBonus[3] = Day4;
            allDaysBonus[4] = Day5;
            allDaysBonus[5] = Day6;
            allDaysBonus[6] = Day7;


        }
        public RulesPool Day1 { get; set; }
        public RulesPool Day2 { get; set; }
        public RulesPool Day3 { get; set; }
        public RulesPool Day4 { get; set; }
        public RulesPool Day5 { get; set; }
        public RulesPool Day6 { get; set; }
        public RulesPool Day7 { get; set; }
        /// <summary>
        /// Index 0 is Day1; the popup uses the array's length as the number of days.
        /// </summary>
        public RulesPool[] allDaysBonus { get; set; }
        public int RefreshTime_Seconds { get; set; }
        public int ResetTime_Seconds { get; set; }
        public DateTime LastClaimedTime { get; set; }
    }


}
