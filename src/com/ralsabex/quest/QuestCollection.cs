/*
 * Builds the quest list screen. It clones a QuestItemView template for each quest from QuestData
 * under ContainerTransform. It then checks each quest's progress against per-character counters
 * stored in PlayerPrefs. If any quest is finished during a pass, every spawned view is destroyed
 * and the list is rebuilt through initialize, so the rows show the new quest states. The rebuild
 * repeats for as long as a pass finishes a quest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace com.ralsabex.quest
{
    public class QuestCollection : MonoBehaviour
    {
        public ShopAssetManager shopAssetManager;
        public QuestItemView QuestItemView;
        public Button FillQuestsButton;
        [HideInInspector]
        public ActiveQuests ActiveQuests;
        [HideInInspector]
        public List<QuestItemView> QuestItems;
        [HideInInspector]
        public CompletedQuests CompletedQuests;
        public RectTransform ContainerTransform;
        public QuestData QuestData;
        public GameObject QuestObject;

        void Start()
        {
            initialize();

        }

        public void initialize() {
            // ActiveQuests is kept in a field, but the rows below are built from
            // QuestData.ListQuests.
            ActiveQuests = QuestData.LoadActiveQuests();
            SetActiveQuests();
        }
        private void SetActiveQuests()
        {
            List<Quest> quests = QuestData.ListQuests();
            int count = quests.Count;
            // Every quest is shown before the rebuild decision, so one finished quest still lets
            // the rest of the pass build its rows.
            bool IS_RESET = false;
            for (int i = 0; i < count; i++)
            {
                bool isReset = ShowQuest(quests[i]);
                if(isReset)
                {
                    IS_RESET = true;
                }
            }

            // Rows were filled before their quest was finished, so they are discarded and rebuilt.
            // The recursion through initialize ends once a pass finishes no quest.
            if(IS_RESET)
            {
                if(QuestItems != null && QuestItems.Count > 0)
                {
                    foreach(var q in QuestItems)
                    {
                        if(q != null)
                        {
                            // Destroy only takes effect at the end of the frame, so deactivating
                            // first hides the old row at once while replacements are added in the
                            // same frame.
                            q.gameObject.SetActive(false);
                            Destroy(q.gameObject);
                        }
                    }

                  
                }
                QuestItems.Clear();
                initialize();
            }
            
        }
      
        private void Update()
        {
            // The Escape key is how the Android back button arrives, so on mobile it closes
            // QuestObject if it is showing.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    if (QuestObject.activeInHierarchy == true)
                    {
                        QuestObject.SetActive(false);
                    }

                }

               
            }
        }
        /// <summary>
        /// Progress is checked after the row is filled, so the returned flag tells the caller that
        /// this row may show a stale state. The parent is set with worldPositionStays false so the
        /// clone keeps its local layout values inside the container.
        /// </summary>
        private bool ShowQuest(Quest quest)
        {
            QuestItemView questItem = Instantiate(QuestItemView);

            questItem.initialize(quest);
            bool isResetQuest = CheckQuestProgress(quest);

            questItem.transform.SetParent(ContainerTransform, false);
            questItem.gameObject.SetActive(true);

            QuestItems.Add(questItem);

            // This hides the template itself; only the explicitly activated clones stay visible.
            QuestItemView.gameObject.SetActive(false);
            return isResetQuest;
        }

        /// <summary>
        /// Returns the shop index, not the item id, of the first item whose itemName occurs in the
        /// quest name and whose "Char_&lt;id&gt;" pref is 1. Otherwise it returns -1. For example,
        /// a matching unlocked item at index 2 gives 2, and that index keys the counter prefs read
        /// below.
        /// </summary>
        private int UnlockedCharacterIndex(string name)
        {
            for(int i = 0; i < shopAssetManager.shopItems.Length; i++)
            {
                if(name.Contains(shopAssetManager.shopItems[i].itemName))
                {
                    if(PlayerPrefs.GetInt("Char_" + shopAssetManager.shopItems[i].id, 0) == 1)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        private bool CheckQuestProgress(Quest quest)
        {
            
            // The quest type is compared by its enum name; a type that matches no branch leaves
            // resetQuest false.
            string type = quest.QuestType.ToString();
            
            int unlockedCharIndex = UnlockedCharacterIndex(quest.Name);
            bool resetQuest = false;
            // An Unlock quest needs no counter; owning the matching character finishes it.
            if (type == "Unlock")
            {
                if (unlockedCharIndex != -1 && quest.QuestState == QuestState.InProgress)
                {
                        CompleteQuest(quest);
                        resetQuest = true;
                }
            }
            else if(type == "Avoid")
            {
                if(unlockedCharIndex != -1 && quest.QuestState == QuestState.InProgress)
                {
                    int enemyAvoid = quest.Value;
                    // The quest finishes when the stored counter reaches Value. For example, with
                    // Value 50 a stored 50 finishes it and 49 does not.
                    int completedEnemyAvoid = PlayerPrefs.GetInt("CharactersEnemiesAvoided_" + unlockedCharIndex, 0);

                    if(completedEnemyAvoid >= enemyAvoid)
                    {
                        CompleteQuest(quest);
                        resetQuest = true;
                    }
                }

            }
            else if(type == "Collect")
            {
                if(unlockedCharIndex != -1 && quest.QuestState == QuestState.InProgress)
                {
                    int foodCollectNeed = quest.Value;
                    int foodCollectCompleted = PlayerPrefs.GetInt("CharactersFoodCollected_" + unlockedCharIndex, 0);

                    if(foodCollectCompleted >= foodCollectNeed)
                    {
                        CompleteQuest(quest);
                        resetQuest = true;
                    }
                }
            }
            else if( type == "Reach")
            {
                if(unlockedCharIndex != -1 && quest.QuestState == QuestState.InProgress)
                {
                    int charDistanceReach = quest.Value;
                    // This key string must match exactly the one the distance counter is saved
                    // under.
                    int charDistanceCompleted = PlayerPrefs.GetInt("CharactersDistanc_" + unlockedCharIndex, 0);

                    if(charDistanceCompleted >= charDistanceReach)
                    {
                        CompleteQuest(quest);
                        resetQuest = true;
                    }


                }
            }

            return resetQuest;
        }
        private void CompleteQuest(Quest quest)
        {
            // QuestData records the finish by quest ID.
            quest = QuestData.FinishQuest(quest.ID);
        }

        /// <summary>
        /// This plays the button sound and then hides the whole quest panel.
        /// </summary>
        public void OnBackClick()
        {
            MainDriver.Instance.PlayButtonSound();
            this.gameObject.SetActive(false);
        }
    }

}
