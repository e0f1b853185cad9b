/*
 * Declares an internal persistable contract that exposes a quest pool, a last-completion time, an
 * update time and an open flag.
 */
using com.ralsabex.common;
using System;

namespace com.ralsabex.quest
{
    interface IActiveQuests:IPersistable
    {
        QuestPool Unlock { get; }
        DateTime LastQuestCompletedTime { get; }
        int QuestUpdateTime { get; }
        bool IsQuestOpen { get; }
    }
}
