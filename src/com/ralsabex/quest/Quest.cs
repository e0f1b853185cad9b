/*
 * Represents one quest: its texts, state, progress counters, rewards and links to other quests by
 * ID. The constructor stores each argument, except that a null or empty display name or
 * description is rebuilt from the original text by GetCorrectedQuestAttribute. That helper
 * replaces a $Value$ token with the quest value and, for names only, appends the count when the
 * quest has more than one step.
 */
using System;
using System.Collections.Generic;

namespace com.ralsabex.quest
{
	public class Quest : IQuest
	{
		public Quest (string name,
		              string originalDisplayName,
		              string displayName,
		              string id,
		              string originalDescription,
		              string description,
		              QuestType questType,
		              QuestState questState,
		              int value,
		              int count,
		              int maxCount,
		              int increment,
		              int multiplier,
		              Reward reward,
		              Reward rewardIncrement,
		              List<string> requiredID,
		              List<string> triggerID,
		              bool isDynamic,
		              bool isClaimable)
		{
			this.Name = name;
			this.OriginalDisplayName = originalDisplayName;
			// Names get the count suffix, e.g. "Win Games" with count 2 and maxCount 5 becomes
			// "Win Games 2".
			this.DisplayName = (displayName == null || displayName.Equals (string.Empty))
				? GetCorrectedQuestAttribute (originalDisplayName, value + string.Empty, count, maxCount)
				: displayName;
			this.ID = id;
			this.OriginalDescription = originalDescription;
			this.QuestType = questType;
			this.QuestState = questState;
			this.Value = value;
			// Passing 1 and 1 means descriptions never get a count suffix, only the value
			// substitution.
			this.Description = (description == null || description.Equals (string.Empty))
				? GetCorrectedQuestAttribute (originalDescription, value + string.Empty, 1, 1)
				: description;
			this.Count = count;
			this.MaxCount = maxCount;
			this.Increment = increment;
			this.Multiplier = multiplier;
			this.Reward = reward;
			this.RewardIncrement = rewardIncrement;
			this.RequiredID = requiredID;
			this.TriggerID = triggerID;
			this.IsDynamic = isDynamic;
			this.IsClaimable = isClaimable;
		}

		public string Name { get; set; }

		public string DisplayName { get; set; }

		public string OriginalDisplayName	{ get; set; }

		public string ID { get; set; }

		public string Description { get; set; }

		public string OriginalDescription	{ get; set; }

		public QuestType QuestType { get; set; }

		public QuestState QuestState { get; set; }

		/// <summary>
		/// Number substituted for $Value$ and grown by Increment or Multiplier in each follow-up
		/// quest.
		/// </summary>
		public int Value { get; set; }

		public int Count { get; set; }

		public int MaxCount { get; set; }

		public int Increment { get; set; }

		public int Multiplier { get; set; }

		public Reward Reward { get; set; }

		public Reward RewardIncrement { get; set; }

		/// <summary>
		/// IDs of quests that must come first; follow-ups list the quest they came from.
		/// </summary>
		public List<string> RequiredID { get; set; }

		/// <summary>
		/// IDs of quests set InProgress when this one is finished.
		/// </summary>
		public List<string> TriggerID { get; set; }

		public bool IsDynamic { get; set; }

		public bool IsClaimable { get; set; }

		/// <summary>
		/// Returns null or empty input unchanged; text without $ gets a count suffix; text with $
		/// has its $Value$ token replaced and all $ removed.
		/// </summary>
		private string GetCorrectedQuestAttribute (string inputAttribute, string attributeValueToUpdateWith, int count, int maxCount)
		{
			if (string.IsNullOrEmpty (inputAttribute)) {
				return inputAttribute;
			}

			if (!inputAttribute.Contains ("$")) {
				// Suffix only for multi-step quests still in range: "Win" with 3 of 5 gives "Win
				// 3", with 6 of 5 gives "Win".
				if (maxCount > 1 && count <= maxCount) {
					return inputAttribute + " " + count;
				} else {
					return inputAttribute;
				}
			}

			string[] splitAttrib = inputAttribute.Split (new char[]{ '$' });

			// 0: JustText, 1: $Value, 2: JustText otherWise there is no $Value
			// $Value is mostly between two texts, as: "Complete " + $Value + " Level " (Complete x Level x)
			// therefore this condition is needed.
			if (splitAttrib.Length == 3) {
				// Only exactly two $ with "Value" between them is replaced, e.g. "Complete $Value$
				// Levels" with 10 splits into "Complete ", "Value", " Levels" and becomes
				// "Complete 10 Levels".
				string initval = splitAttrib [1];

				if (initval.Equals ("Value")) {
					splitAttrib [1] = attributeValueToUpdateWith + string.Empty;
				}
			}

			string rebuildAttrib = string.Empty;

			// Joining the pieces drops every $, so other patterns such as "a$b" come back as "ab"
			// with no substitution.
			for (int ii = 0; ii < splitAttrib.Length; ii++) {
				// removing the $.
				rebuildAttrib += splitAttrib [ii];
			}

			return rebuildAttrib;
		}
	}
}
