/*
 * Holds the saved state of unlocked quests: their pool, an open flag, the time of the last claim
 * and an update value. QuestData reads and writes it under the ActiveQuests key.
 */
using System;
using com.ralsabex.common;

namespace com.ralsabex.quest
{
	public class ActiveQuests : IActiveQuests, IPersistable
	{
		public ActiveQuests (QuestPool unlock, 
		                     bool isQuestOpen, 
		                     DateTime lastQuestCompletedTime, 
		                     int questUpdateTime)
		{
			this.Unlock = unlock;
			this.IsQuestOpen = isQuestOpen;
			this.LastQuestCompletedTime = lastQuestCompletedTime;
			this.QuestUpdateTime = questUpdateTime;
		}

		public QuestPool Unlock { get; set; }

		public bool IsQuestOpen { get; set; }

		public DateTime LastQuestCompletedTime { get; set; }

		public int QuestUpdateTime { get; set; }
	}
}
