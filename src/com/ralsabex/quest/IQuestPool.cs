/*
 * Holds a settable quest list and a refresh interval in hours.
 */
using System.Collections.Generic;

namespace com.ralsabex.quest
{
    public interface IQuestPool
    {
        int RefreshTime_Hours { get; set; }
        List<Quest> QuestList { get; set; }
    }
}
