/*
 * Shows one quest row and handles claiming it. initialize stores the quest ID, fills the texts,
 * and loads an icon from Resources/CharacterRunIcons/<quest Name>. It enables the claim button
 * only for claimable quests. A click plays the sound if enabled, asks the parent collection's
 * QuestData to claim by ID, and hides the row when the claim took effect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.ralsabex.quest
{
    public class QuestItemView : MonoBehaviour
    {
        public QuestCollection QuestCollection;
        public Text Name;
        public Text Description;
        public Text Reward;
        public Button Claim;
        public Image PlayerIconSprites;
        public Image ClaimImage;
        [HideInInspector]
        public string ID;

        void Start()
        {

        }

        public void initialize(Quest quest)
        {
            this.ID = quest.ID;
            Name.text = quest.DisplayName;
            Description.text = quest.Description;
            // Only the reward's count is shown, not its name.
            Reward.text = quest.Reward.Count.ToString();
            PlayerIconSprites.sprite = Resources.Load<Sprite>("CharacterRunIcons/" + quest.Name);
            if (quest.IsClaimable)
            {

                // Claimable quests get full opacity; other quests get half alpha as a disabled
                // look.
                ClaimImage.color = new Color(1f,1f, 1f, 1f);
                Claim.gameObject.SetActive(true);
                Claim.interactable = true;
            }
            else
            {
                Claim.interactable = false;
                ClaimImage.color = new Color(1f, 1f, 1f, 0.5f);
            }
        }

        public void OnClaimButtonClick()
        {
            if (GameData.IsSoundOn)
            {
                AudioManager.instance.Play("Claim");
            }
            OnClaim(ID);
        }
        public void OnClaim(string id)
        {
            bool claimed = ClaimQuest(id);
            if (claimed)
            {
                Claim.gameObject.SetActive(false);
                HideQuest();
            }

        }
        public bool ClaimQuest(string id)
        {
            QuestData questData = QuestCollection.QuestData;
            Quest quest = questData.FetchQuestData(id);
            quest = questData.ClaimQuest(id);
            Debug.Log(quest);

            // A claim counts as done only if the quest is now Completed and no longer claimable;
            // otherwise the row stays visible.
            if (quest.QuestState == QuestState.Completed && !quest.IsClaimable)
            {
                return true;
            }
            else
            {
                return false;
            }
           
        }
      
        private void HideQuest()
        {
            gameObject.SetActive(false);

            Destroy(this);
        }

    }
}
