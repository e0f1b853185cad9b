/*
 * Declares a get-only quest contract covering identity, text, type, state, numeric counters,
 * rewards and ID lists, plus three enums whose values are implicit from zero.
 */
using System.Collections.Generic;

namespace com.ralsabex.quest
{
    public interface IQuest
    {
        string Name { get; }
        string DisplayName { get; }
        string ID { get; }
        string Description { get; }
        QuestType QuestType { get;  }
        QuestState QuestState { get;  }
        int Value { get; }
        int Count { get; }
        int MaxCount { get; }
        int Increment { get; }
        Reward Reward { get; }
        Reward RewardIncrement { get;  }
        List<string> RequiredID { get; }
        List<string> TriggerID { get; }
		bool IsDynamic { get; }
    }
    /// <summary>
    /// Default is the last member, with value 4, so default(QuestType) is Avoid and not Default.
    /// </summary>
    public enum QuestType
    {
        Avoid,
        Collect,
        Reach,
        Unlock,
        Default,
    }

    public enum QuestState
    {
        Locked,
        InProgress,
        Completed
    }
    public enum ItemState
    {
        Locked,
        Unlocked,
    }
}
