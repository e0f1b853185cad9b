/*
 * Declares a contract whose ConsumeReward takes a Reward and returns a Reward.
 */
using UnityEngine;
using UnityEngine.Analytics;
using com.ralsabex.quest;

namespace com.ralsabex.reward
{
    public interface IRewardService
    {
        Reward ConsumeReward(Reward reward);
    }
}
