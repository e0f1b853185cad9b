/*
 * Shows one achievement as a UI card and routes its claim button to the AchievementCollection set
 * on it. Initialize copies the ID, texts and reward count into the card and styles the button by
 * IsClaimable. A click plays the claim sound when sound is on, asks the collection to claim the
 * stored ID, and destroys the card when that succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.ralsabex.achievement
{
    public class AchievementsItem : MonoBehaviour
    {
        public Text AchievementName;

        public Text AchievementDescription;

        public Text AchievementReward;

        public Button AchievementClaimButton;

       [HideInInspector]
        public string ID;

        public AchievementCollection AchievementCollection;

      public Image ClaimBgImage;

        void Start()
        {

        }

        public void Initialize(Achievement achievement)
        {
          ID = achievement.ID;
            AchievementName.text = achievement.DisplayName;
            AchievementDescription.text = achievement.Description;
            AchievementReward.text = achievement.Reward.Count.ToString();
            // Claimable cards get an opaque background and an active, clickable button; other
            // cards disable the button without changing whether it is shown and draw the
            // background at half alpha.
            if (achievement.IsClaimable)
            {

              ClaimBgImage.color = new Color(1f, 1f, 1f, 1f);
              AchievementClaimButton.gameObject.SetActive(true);
              AchievementClaimButton.interactable = true;
                

            }
            else
            {
                AchievementClaimButton.interactable = false;
                
              ClaimBgImage.color = new Color(1f, 1f, 1f, 0.5f);
            }

          
        }

        public void OnClaimButtonClick()
        {
          if(GameData.IsSoundOn)
          {
            AudioManager.instance.Play("Claim");
          }
         OnClaim(ID);
        }

        public void OnClaim(string id)
        {
            var claimed = AchievementCollection.Claim(id);
            if (claimed)
            {
                AchievementClaimButton.gameObject.SetActive(false);
                HideItem();
            }
        }

        private void HideItem()
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }

        /// <summary>
        /// Hides the card without destroying it, unlike HideItem.
        /// </summary>
        internal void DeactivateThisCard()
        {


            gameObject.SetActive(false);

        }

    }
}
