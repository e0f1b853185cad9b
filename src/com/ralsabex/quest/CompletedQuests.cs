/*
 * Holds quests already claimed; ClaimQuest appends to QuestList and saves it under
 * CompletedQuests.
 */
using System.Collections.Generic;
using com.ralsabex.common;

namespace com.ralsabex.quest
{
	public class CompletedQuests : IQuestPool, IQuests, IPersistable
	{
		public CompletedQuests (List<Quest> questList)
		{
			this.QuestList = questList;
		}

		public int RefreshTime_Hours { get; set; }

		public List<Quest> QuestList { get; set; }
	}
}
