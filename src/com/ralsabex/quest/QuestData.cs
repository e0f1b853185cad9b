/*
 * Reads quest state from JSON through FileIO and Newtonsoft.Json and drives the quest life cycle
 * on it. Each operation reloads ActiveQuests from storage, changes the loaded objects and writes
 * them back through PersistanceService, so no quest state is kept between calls. FinishQuest marks
 * an in-progress quest completed and claimable, unlocks the quests it triggers and may append a
 * follow-up built by CreateNextQuest. ClaimQuest later moves it into CompletedQuests and hands its
 * reward to RewardService. Both services are looked up on the same GameObject on first use.
 */
using System.Collections.Generic;
using System.Linq;
using com.ralsabex.common;
using com.ralsabex.reward;
using Newtonsoft.Json;
using UnityEngine;

namespace com.ralsabex.quest
{
	/// <summary>
	/// 	Mostly Asset Data stuff - file handling and persistance.
	/// Nothing game rule specific.
	/// </summary>
	public class QuestData : MonoBehaviour
	{

		/// <summary>
		/// Raw JSON from the latest load; it is overwritten by every load.
		/// </summary>
		private string ActiveQuestsJson;
		private string QuestsJson;

		/// <summary>
		/// Fetched with GetComponent the first time FinishQuest or ClaimQuest needs it.
		/// </summary>
		private PersistanceService PersistanceService;
		private RewardService RewardService;

		public QuestData ()
		{
		}

		void Awake ( )
		{
		}

		/// <summary>
		/// Loads the quests.
		/// </summary>
		/// <returns>The quests.</returns>
		/// <param name="quests">Quests.</param>
		public QuestPool LoadQuests (QuestPool quests)
		{
			QuestsJson = FileIO.GetJSON ("Quests");
			// The incoming argument is replaced, so its value never affects the result.
			quests = JsonConvert.DeserializeObject<QuestPool> (QuestsJson);
			return quests;
		}

		/// <summary>
		/// Loads the completed quests.
		/// </summary>
		/// <returns>The completed quests.</returns>
		public CompletedQuests LoadQuests ()
		{
			// Parameterless overload reads the completed pool instead.
			QuestsJson = FileIO.GetJSON ("CompletedQuests");
			CompletedQuests questPool = JsonConvert.DeserializeObject<CompletedQuests> (QuestsJson);
			return questPool;
		}

		public ActiveQuests LoadActiveQuests ()
		{
			ActiveQuestsJson = FileIO.GetJSON ("ActiveQuests");
			ActiveQuests questPool = JsonConvert.DeserializeObject<ActiveQuests> (ActiveQuestsJson);
			return questPool;
		}

		/// <summary>
		/// Quests to show: those still in progress or finished but not yet claimed.
		/// </summary>
		public List<Quest> ListQuests ()
		{
			ActiveQuests aQuests = LoadActiveQuests ();
			List<Quest> returnQuests = new List<Quest> ();
			// Expects the stored ActiveQuests to contain a pool with a non-null list.
			List<Quest> questList = aQuests.Unlock.QuestList;
			int size = questList.Count;
			for (int i = 0; i < size; i++) {
				if (questList [i].QuestState == QuestState.InProgress || questList [i].IsClaimable) {
					returnQuests.Add (questList [i]);
				}
			}
			return returnQuests;
		}

		public Quest FinishQuest (string ID)
		{
			if (PersistanceService == null) {
				PersistanceService = GetComponent<PersistanceService> ();
			}

			ActiveQuests aQuests = LoadActiveQuests ();
			bool persist = false;
			foreach (Quest quest in aQuests.Unlock.QuestList) {
				// Only a matching quest still InProgress is finished; otherwise the method returns
				// null and nothing is saved.
				if (quest.ID == ID && quest.QuestState == QuestState.InProgress) {
					// Assuming challenge is completed...
					quest.QuestState = QuestState.Completed;
					quest.IsClaimable = true;
					persist = true;

					// Refreshing QuestList to see if the current ID is in the Trigger list.
					int size = aQuests.Unlock.QuestList.Count;
					// TriggerID must be non-null here; an empty list skips unlocking.
					if (quest.TriggerID.Count != 0) {
						for (int i = 0; i < size; i++) {
							// If the event is equal to the triggerID then we will make that available for pickup.
							if (quest.TriggerID.Contains (aQuests.Unlock.QuestList [i].ID)) {
								aQuests.Unlock.QuestList [i].QuestState = QuestState.InProgress;
								persist = true;
								GameData.QuestCompleteCount = GameData.QuestCompleteCount + 1;
								PlayerPrefs.SetInt ("questcount", GameData.QuestCompleteCount);
							}
						}
					}

					if (quest.IsDynamic) {
						// A dynamic quest may spawn a follow-up with a larger value, appended to
						// the same active list before saving.
						Quest newQuest = CreateNextQuest (quest, System.DateTime.Now);
						if (newQuest != null && !aQuests.Unlock.QuestList.Contains (newQuest)) {
							aQuests.Unlock.QuestList.Add (newQuest);
							persist = true;
							GameData.QuestCompleteCount = GameData.QuestCompleteCount + 1;
							PlayerPrefs.SetInt ("questcount", GameData.QuestCompleteCount);
						}
					}

					if (persist) {
						// persist quest actions
						PersistanceService.PersistData (aQuests, "ActiveQuests");
					}
					return quest;
				}
			}
			return null;
		}

		public Quest FetchQuestData (string ID)
		{
			ActiveQuests aQuests = LoadActiveQuests ();
			foreach (Quest quest in aQuests.Unlock.QuestList) {
				if (quest.ID == ID) {
					return quest;
				}
			}

			return null;
		}

		public Quest CreateNextQuest (Quest quest, System.DateTime Completed)
		{
			// Post-increment compares the old Count and then raises it even when null is returned;
			// Count 5 with MaxCount 5 passes here as 6, then fails the next check.
			if (quest.Count++ > quest.MaxCount) {
				return null;
			}

			System.DateTime epoch = System.Convert.ToDateTime ("01/01/2000");
			// Milliseconds from 1 January 2000 to the completion time form the new ID, e.g.
			// "Quest_" plus that number.
			double millisSinceEpoch = CommonUtils.MilliSecDifference (epoch, Completed);
			if (quest.Count < quest.MaxCount) {
				string newName = quest.Name;
				string newID = "Quest_" + millisSinceEpoch;
				if (quest.TriggerID == null) {
					quest.TriggerID = new List<string> ();
				}
				// The source quest gains the new ID as its trigger only if it had none.
				if (quest.TriggerID.Count < 1) {
					quest.TriggerID.Add (newID);
				}
				QuestType newQuestType = quest.QuestType;
				QuestState newState = QuestState.InProgress;
				int newValue = quest.Value;
				// Increment takes priority: Value 10 with Increment 5 gives 15; with Increment 0
				// and Multiplier 2 it gives 20.
				if (quest.Increment != 0) {
					newValue += quest.Increment;
				} else if (quest.Multiplier != 0) {
					newValue *= quest.Multiplier;
				}
				// Both zero, or Multiplier 1, leave the value unchanged, so no follow-up is made.
				if (newValue == quest.Value) {
					// No point in updating.
					return null;
				}
				// Takes Count after the first increment and raises it again, e.g. entering with 3
				// gives newCount 4 and leaves quest.Count at 5.
				int newCount = quest.Count++;
				int newMaxCount = quest.MaxCount;
				// Null texts make the Quest constructor rebuild them from the originals with the
				// new value and count.
				string newDisplayName = null;
				string newDesc = null;
				Reward newIncrementReward = quest.RewardIncrement;
				Reward newReward = quest.Reward;
				// Reward grows only when both rewards share a name, e.g. Gold 100 plus Gold 50
				// becomes Gold 150.
				if (newReward != null && newIncrementReward != null && newReward.Name.Equals (newIncrementReward.Name)) {
					newReward = new Reward (newReward.Name, newReward.Count + newIncrementReward.Count);
				}
				List<string> newRequiredID = new List<string> ();
				newRequiredID.Add (quest.ID);
				List<string> newTriggerID = new List<string> ();
				bool newIsDynamic = quest.IsDynamic;
				// The follow-up starts in progress and becomes claimable only once finished.
				bool newIsClaimable = false;

				Quest q = new Quest (newName,
					quest.OriginalDisplayName,
					newDisplayName, newID,
					quest.OriginalDescription,
					newDesc,
					newQuestType,
					newState, newValue, newCount,
					newMaxCount,
					quest.Increment,
					quest.Multiplier,
					newReward, newIncrementReward,
					newRequiredID,
					newTriggerID,
					newIsDynamic, newIsClaimable);
				return q;
			}

			return null;
		}

		public Quest ClaimQuest (string ID)
		{
			// Using a rewards object.
			if (RewardService == null) {
				RewardService = GetComponent<RewardService> ();
			}

			if (PersistanceService == null) {
				PersistanceService = GetComponent<PersistanceService> ();
			}

			ActiveQuests aQuests = LoadActiveQuests ();
			CompletedQuests cQuests = LoadQuests ();
			int size = aQuests.Unlock.QuestList.Count;
			Quest q = null;
			for (int i = 0; i < size; i++) {
				if (ID == aQuests.Unlock.QuestList [i].ID) {
					q = aQuests.Unlock.QuestList [i];
					// An already-claimed quest is returned without saving or rewarding.
					if (q.IsClaimable == false) {
						// Don't give out rewards since it was already claimed.
						return q;
					}
					q.IsClaimable = false;
					aQuests.LastQuestCompletedTime = System.DateTime.Now;
					cQuests.QuestList.Add (aQuests.Unlock.QuestList [i]);
					// Removing during the loop is followed at once by break, so the shifted
					// indices are never read.
					aQuests.Unlock.QuestList.Remove (aQuests.Unlock.QuestList [i]);
					break;
				}
			}

			// persist quest actions - This might not be the right place.
			PersistanceService.PersistData (aQuests, "ActiveQuests");
			// Both pools are saved even when no quest matched the ID.
			PersistanceService.PersistData (cQuests, "CompletedQuests");

			if (q == null) {
				return null;
			}

			// The reward is consumed only after the claim is saved.
			Reward newReward = q.Reward;
			newReward = RewardService.ConsumeReward (newReward);
				
			return q;
		}

		/// <summary>
		/// Returns the given quest unchanged.
		/// </summary>
		public Quest CheckQuestStatus (Quest quest)
		{
			return quest;
		}
	}
}
