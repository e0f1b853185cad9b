/*
 * Drives one map node for a character episode. It draws the episode's name, sprite and position,
 * shows whether the character is locked, and opens a popup to play it or unlock it. The episode
 * number doubles as the character id, the Char_n key and the index into shopItems; itemValue is
 * parsed there as the coin price. PlayerUnlock saves the id in ReadyForUnlock, and CharUnlock
 * reads it back, spends Coins and marks Char_n. InitializeNewEpisode must run before the click
 * handlers, which use the Episode and Data it sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using com.ralsabex.map;
using com.ralsabex.common;

namespace com.ralsabex.map
{
    public class Area : MonoBehaviour
    {
        /// <summary>
        /// MapController fills this and passes it to InitializeNewEpisode, both at creation and
        /// when it refreshes the node after an unlock.
        /// </summary>
        [HideInInspector]
        public string Name;
        public ShopAssetManager shopAssetManager;
        public Episode Episode;
        Text Text;
        Image Image;
        public RectTransform Position;
        public CanvasGroup CanvasGroup;
        public MapService MapService;
        /// <summary>
        /// MapController's HighlightArea scrolls the view to areas with this set.
        /// </summary>
        [HideInInspector]
        public bool IsVisible;
        public EpisodeService EpisodeService;
        public Button AreaButton;
        public GameManager gameManager;
        public GameObject PopupPanel;
        public Image PopupImage;
        public Text PlayerName;
        public GameObject OKBtn, BuyBtn, UnlockCharBtn;
        public GameObject LockImage;
        LocalizationModel Data;
        public Text UnlockPrice;
        public void InitializeNewEpisode(string name)
        {
            Data = MainDriver.Instance.LocalizedData;
            Image = GetComponent<Image>();
            Text = GetComponentInChildren<Text>();
            Episode = MapService.FetchEpisode(name);
            string image = "Characters/" + Episode.Image;
            Text.text = name;
            Image.sprite = Resources.Load<Sprite>(image);
            Position.localPosition = new Vector2(Episode.PosX, Episode.PosY);

            int CharID = Episode.EpisodeNumber;            
          
              // A missing key reads as 0, so characters start locked.
              int Unlocked = PlayerPrefs.GetInt("Char_" + CharID, 0);
             if (Unlocked == 1)
             {
                AreaButton.interactable = true;
                LockImage.SetActive(false);
                Image.color = new Color(1f, 1f, 1f, 1f);                
             }
          else
            {
               // Locked areas stay clickable so a tap can open the unlock popup; only the lock
               // icon and the 0.7 alpha mark them as locked.
               AreaButton.interactable =true;
                LockImage.SetActive(true);
                Image.color = new Color(1f, 1f, 1f, 0.7f);
            }
        }

        public void OnEpisodeClick()
        {
            MainDriver.Instance.PlayButtonSound();
            int CharID = Episode.EpisodeNumber;           
            if (PlayerPrefs.GetInt("Char_" + CharID, 0) == 1)
            {                
                // An unlocked character loads its episode into EpisodeService and shows the Play
                // popup with only the OK button.
                EpisodeService.LoadEpisode(Episode);                
                PopupPanel.SetActive(true);
                OKBtn.SetActive(true);
                BuyBtn.SetActive(false);
                UnlockCharBtn.SetActive(false);
                string image = "Characters/" + Episode.Image;
                PlayerName.text = "Play with " + Episode.Name;
                PopupImage.sprite = Resources.Load<Sprite>(image);
            }
            else
            {
                PlayerUnlock();
            }            
        }
        public void PlayerUnlock()
        {
            MainDriver.Instance.PlayButtonSound();
            PopupPanel.SetActive(true);
            string image = "Characters/" + Episode.Image;
            PopupImage.sprite = Resources.Load<Sprite>(image);
            OKBtn.SetActive(false);
            int currentCoins = PlayerPrefs.GetInt("Coins");            
            // itemValue is the price as text, and int.Parse throws if it is not a whole number. A
            // price of 300 with 250 coins shows the required-currency message and the Buy button,
            // which opens the Shop scene.
            if (currentCoins < int.Parse(shopAssetManager.shopItems[Episode.EpisodeNumber].itemValue))
            {
                PlayerName.text = (int.Parse(shopAssetManager.shopItems[Episode.EpisodeNumber].itemValue)) + Data.RequiredCurrency + (shopAssetManager.shopItems[Episode.EpisodeNumber].itemName);
                BuyBtn.SetActive(true);
                UnlockCharBtn.SetActive(false);
            }
            else
            {
                PlayerName.text = Data.Unlock + shopAssetManager.shopItems[Episode.EpisodeNumber].itemName + "?";
                BuyBtn.SetActive(false);
                UnlockCharBtn.SetActive(true);
                UnlockPrice.text = string.Empty + (int.Parse(shopAssetManager.shopItems[Episode.EpisodeNumber].itemValue));
            }
            // Remembers which character the popup is about, for CharUnlock to read.
            PlayerPrefs.SetInt("ReadyForUnlock", Episode.EpisodeNumber);
        }
        public void CharUnlock()
        {
            MainDriver.Instance.PlayButtonSound();
            // -1 is the default when no unlock was prepared.
            int CharID = PlayerPrefs.GetInt("ReadyForUnlock", -1);
          
             if (CharID != -1)           
             {
                int totalCurrency = PlayerPrefs.GetInt("Coins");
                string key = "Char_" + CharID;
                bool isUnlocked = false;
                // ReadyForUnlock is not cleared after a purchase, so this check is what stops a
                // second tap from charging again.
                if (PlayerPrefs.GetInt(key, 0) == 1)
                {
                    isUnlocked = true;
                }
               if (isUnlocked == false)
                {
                    if (totalCurrency >= int.Parse(shopAssetManager.shopItems[CharID].itemValue))
                      {
                         // Example: 500 coins and a price of 300 leave 200.
                         totalCurrency = totalCurrency - int.Parse(shopAssetManager.shopItems[CharID].itemValue);
                          PlayerPrefs.SetInt("Coins", totalCurrency);
                          PlayerPrefs.SetInt(key, 1);
                          LockImage.SetActive(false);
                          PopupPanel.SetActive(false);
                          MapService.UnlockEpisode(shopAssetManager.shopItems[CharID].itemName);
                          GameEventManager.MapControllCall(CharID);
                      }
                     else
                      {
                          // With too few coins the popup stays open and shows the localized locked
                          // text.
                          PlayerName.text = Data.LockedText;
                      }
                 }
             }
       }

        public void OnBuyClick()
        {
            MainDriver.Instance.PlayButtonSound();
            SceneManager.LoadScene("Shop");
        }
        public void OnPopupButtonClick()
        {
            gameManager.ShootmodeBtn();
        }
        /// <summary>
        /// Fades the whole node, children included, through its CanvasGroup.
        /// </summary>
        public void SetAlpha(float value)
        {
            CanvasGroup.alpha = value;
        }
        public void OnClose()
        {
            MainDriver.Instance.PlayButtonSound();
            PopupPanel.SetActive(false);
        }
    }
}
