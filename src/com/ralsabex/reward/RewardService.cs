/*
 * Reloads coins from the "Coins" pref, defaulting to 0. It adds the count only for "Food" rewards,
 * saves the total and returns the reward.
 */
using com.ralsabex.quest;
using UnityEngine;

namespace com.ralsabex.reward {
	public class RewardService : MonoBehaviour, IRewardService {

		public Reward ConsumeReward( Reward reward ) {
			GameData.totalCoins = PlayerPrefs.GetInt("Coins");
			if (reward.Name.Equals("Food"))
            {
                GameData.totalCoins += reward.Count;
            }
            PlayerPrefs.SetInt("Coins", GameData.totalCoins);
			return reward;
		}
	}
}
