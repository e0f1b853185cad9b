/*
 * Holds a refresh interval in hours and a quest list, empty at construction.
 */
using System.Collections.Generic;

namespace com.ralsabex.quest {
	public class QuestPool:IQuestPool {
		public int RefreshTime_Hours { get; set; }

		public List<Quest> QuestList { get; set; }

		public QuestPool() {
			QuestList = new List<Quest>();
		}
	}
}
