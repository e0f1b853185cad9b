/*
 * Holds whether today's claim and today's wheel reward were collected, plus the spinner slice
 * prices and the daily price texts. The slice array starts empty and the text container starts
 * with default day, message and price strings. A state built with only the two flags still has
 * usable values.
 */
using UnityEngine;

namespace com.ralsabex.bonus
{
    public class DailyRewardsState : MonoBehaviour
    {

        /// <summary>
        /// These variables aggregate the relevant daily reward mechanisms.
        /// </summary>
        [HideInInspector]
        public bool DailyClaimIsCollected;

        [HideInInspector]
        public bool DailyWheelRewardIsCollected;

        public SpinnerOption[] SlicePrices = new SpinnerOption[0];

        public DailyPriceTextContainer DailyPriceText = new DailyPriceTextContainer();

        public DailyRewardsState(bool dailyClaimIsCollected, bool dailyWheelRewardIsCollected)
        {
            DailyClaimIsCollected = dailyClaimIsCollected;
            DailyWheelRewardIsCollected = dailyWheelRewardIsCollected;
        }

        public DailyRewardsState(bool dailyClaimIsCollected, bool dailyWheelRewardIsCollected, SpinnerOption[] slicePrices, DailyPriceTextContainer dailyPriceText)
            : this(dailyClaimIsCollected, dailyWheelRewardIsCollected)
        {
            SlicePrices = slicePrices;
            DailyPriceText = dailyPriceText;
        }


        /// <summary>
        /// Each field keeps its default text unless the three-string constructor replaces it.
        /// </summary>
        public class DailyPriceTextContainer
        {
            public string DayText = "Day 1";
            public string MainText = "Feed Player to release the daily bonus.";
            public string PriceText = "100 Coins";

            public DailyPriceTextContainer()
            {

            }

            public DailyPriceTextContainer(string dayText, string mainText, string priceText)
            {
                this.DayText = dayText;
                this.MainText = mainText;
                this.PriceText = priceText;
            }
        }

        /// <summary>
        /// Builds a container from the three strings, the same as calling its constructor.
        /// </summary>
        public static DailyRewardsState.DailyPriceTextContainer getDailyPriceTextContainer(string dayText, string mainText, string priceText)
        {
            return new DailyRewardsState.DailyPriceTextContainer(dayText, mainText, priceText);
        }

    }



}
