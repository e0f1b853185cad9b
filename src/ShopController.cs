/*
 * Runs a character-select shop screen. A horizontally scrolled row of character images snaps to
 * whichever image is nearest a centre marker, and buy, owned and selected buttons switch to match
 * that character. Ownership and the coin balance live in PlayerPrefs under "Char_" plus an index,
 * "Coins" and "P_ID", and are read into purchaseInfo and coinsCount when Start runs outside the
 * GamePlay scene. OnEnable fills localized texts, registers the pack contents and subscribes
 * handlers to GameEventManager's static purchase, price and video events, and OnDisable removes
 * them again. Coin packs add to the balance, a non-consumable pack unlocks its listed characters,
 * and choosing an owned character stores it and fades out to GamePlay.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class ShopController : MonoBehaviour
{
    public ShopAssetManager shopAssetManager;
    const string SKU = "sku";
    const string SKU_UNLOCKALL = "unlockcharacter";
    const string GPS_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    private bool _isInitialized;
    private string _label = string.Empty;
    public RectTransform scrollContent;
    public Image[] characters;
    public RectTransform center;
    public TextMeshProUGUI nameOfChar;
    public Text ShopBanner;    
    public List<TextMeshProUGUI> ShopItemsText;
    public TextMeshProUGUI totalCoinText;
    public TextMeshProUGUI tenCoinaddtext;
    public TextMeshProUGUI unlockText;
    public string[] names;
    public Image transitionImage;
    /// <summary>
    /// Horizontal distance of each character image from the centre marker, rewritten every frame in
    /// Update.
    /// </summary>
    float[] distances;
    bool dragging = false;
    /// <summary>
    /// Pixel spacing between the first two character images; the snap target for index n is -n
    /// times this, so the images must be evenly spaced.
    /// </summary>
    int buttonDistance;
    /// <summary>
    /// Index of the character nearest the centre; currentSelectedChar is the index saved under
    /// "P_ID".
    /// </summary>
    int currentCharacter;
    int currentSelectedChar;
    /// <summary>
    /// Owned flag per character, filled by GetPurchaseStatus; Update reads it every frame when play
    /// is false, so it must be built before then.
    /// </summary>
    bool[] purchaseInfo;
    Color fadedColor, highLightColor;
    int coinsCount;
    public GameObject unlockPnl,yesBtn, noBtn, okBtn,ok2Btn,videoBtn,videoBtn1;
    public GameObject purchaseBtn, purchasedBtn, selectedBtn, arrowbtn;
    public GameObject IAPbtn, IAPBuybtn, IAPbackbtn, IAPpanel;
    bool productConsumed=false;
    /// <summary>
    /// True in the GamePlay scene, where Start skips the carousel setup and Update skips the
    /// carousel logic.
    /// </summary>
    bool play;
    public Text[] ShopPriceText;

	public GameObject InAppPnl;
	public GameObject NetworkErrortext;
	public TextMeshProUGUI purchaseText;
	public Image playerShopIcon;
	public List<Sprite> playShopSprites;
	public GameObject MowglisFriendPackFreeBTN;
	public GameObject MowglisFriendPackActualCostBTN;
    public GameObject CharUnlockPack;
    public com.ralsabex.map.MapService MapService;

    /// <summary>
    /// Maps a non-consumable product id to the character indices that purchase unlocks.
    /// </summary>
    private Dictionary<string, List<int>> NonConsumables;
    public List<int> Packcharacters = new List<int>();
    private LocalizationModel Data;

    public static string CardpackSku = "mowglisfriendspack";

	void OnEnable()
    {
        Data = MainDriver.Instance.LocalizedData;
        ShopBanner.text = Data.ShopBannerText;
        for (int i = 0; i < ShopItemsText.Count; i++)
        {
            ShopItemsText[i].text = Data.ShopItemsText[i];
        }
        // Packcharacters is a field and is not cleared here, so each enable appends 1, 3 and 9
        // again; later loops over it just rewrite the same keys.
        NonConsumables = new Dictionary<string, List<int>>();
        Packcharacters.Add(1);
        Packcharacters.Add(3);
        Packcharacters.Add(9);
        NonConsumables.Add(CardpackSku, Packcharacters);

        // Each subscription has a matching removal in OnDisable, so handlers stop running while
        // the shop is disabled.
        GameEventManager.VideoComopleted += GiveReward;
        GameEventManager.ProductPurchased += OnPurchaseSucceded;
        GameEventManager.Purchase10kCoins += OnTenkCoinsPurchaseSucced;
        GameEventManager.Purchase5kCoins += OnFiveKCoinsPurchaseSucced;
        GameEventManager.Purchase2kCoins += OnTwoKCoinsPurchaseSucced;
        GameEventManager.OnPriceEvent += GameEventManager_OnPriceEvent;
        GameEventManager.purchasedItem += OnProductPurchased;
        // OnEnable runs before Start, so on first enable currentSelectedChar is still its default
        // of 0 here.
        initShop();
    }
   
    /// <summary>
    /// Only non-consumable products whose id is a key of NonConsumables unlock anything. It writes
    /// 1 under "Char_" for each pack index, skipping index 2 with a log only, then OnBuyClick
    /// refreshes the pack panel and hides it once every listed character is owned.
    /// </summary>
    private void OnProductPurchased(Product purchasedItem)
    {
        if (purchasedItem.definition.type == ProductType.NonConsumable)
        {
            if (NonConsumables.ContainsKey(purchasedItem.definition.id))
            {
                for (int i = 0; i < Packcharacters.Count; i++)
                {

                    if (Packcharacters[i] == 2)
                    {
                        print("Mowgli");
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Char_" + Packcharacters[i], 1);
                        print("CHR" + Packcharacters[i]);
                    }
                }
                OnBuyClick();
            }
        }
    }
    /// <summary>
    /// Grants every pack character, including any index 2, without a store purchase, then reuses
    /// OnBuyClick to refresh the pack panel.
    /// </summary>
    public void OnMowglisFriendFreeBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        for (int i = 0; i < Packcharacters.Count; i++)
        {
            PlayerPrefs.SetInt("Char_" + Packcharacters[i], 1);
            print("CHR" + Packcharacters[i]);
        }
        OnBuyClick();
    }
    public void OnBuyClick()
    {
		MainDriver.Instance.PlayButtonSound ();
		// When offline, the network message shows for two seconds and the in-app panel stays
		// closed.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			StartCoroutine (NetTest ());
		} 
		else
		{
            int CharUnlockPackCount = 0;
            // Counts pack characters with a nonzero key; for example, with 1 and 3 owned but not 9
            // the count is 2 of 3, so CharUnlockPack stays visible.
            for (int i = 0; i < Packcharacters.Count; i++)
            {
                string str = "Char_" + Packcharacters[i];
                if (PlayerPrefs.GetInt(str) != 0)
                {
                    CharUnlockPackCount++;;
                }
            }
            if (CharUnlockPackCount == Packcharacters.Count)
            {
                CharUnlockPack.SetActive(false);
            }
            // Unity's overloaded comparison makes this false only for a destroyed component, so a
            // live shop shows the free button and hides the cost button.
            if (this != null)
			{
                MowglisFriendPackFreeBTN.SetActive(true);
                MowglisFriendPackActualCostBTN.SetActive(false);
            }
			else
			{
                MowglisFriendPackFreeBTN.SetActive(false);
                MowglisFriendPackActualCostBTN.SetActive(true);
            }
			InAppPnl.SetActive (true);
		}
    }

    /// <summary>
    /// Shows the network error text for two seconds of scaled time, then hides it.
    /// </summary>
    private IEnumerator NetTest()
    {
        NetworkErrortext.SetActive(true);
        yield return new WaitForSeconds(2f);
        NetworkErrortext.SetActive(false);
    }

    /// <summary>
    /// Prices are matched by position: the nth product fills the nth price text. Products beyond
    /// the array and null slots are skipped while i still advances, so later products keep their
    /// slots.
    /// </summary>
    private void GameEventManager_OnPriceEvent(Product[] products)
    {
        if (ShopPriceText == null || ShopPriceText.Length == 0)
        {
            return;
        }
        int i = 0;
        foreach (var product in products)
        {
            if (i < ShopPriceText.Length && ShopPriceText[i] != null)
            {
                Debug.LogError(product.metadata.localizedTitle);
                Debug.LogError(product.metadata.localizedDescription);
                Debug.LogError(product.metadata.localizedPriceString);
                ShopPriceText[i].text = product.metadata.localizedPriceString;
            }
            i++;
        }
    }

    void OnDisable()
    {
        GameEventManager.VideoComopleted -= GiveReward;
        GameEventManager.ProductPurchased -= OnPurchaseSucceded;
        GameEventManager.Purchase10kCoins -= OnTenkCoinsPurchaseSucced;
        GameEventManager.Purchase5kCoins -= OnFiveKCoinsPurchaseSucced;
        GameEventManager.Purchase2kCoins -= OnTwoKCoinsPurchaseSucced;
        GameEventManager.OnPriceEvent -= GameEventManager_OnPriceEvent;
        GameEventManager.purchasedItem -= OnProductPurchased;
    }

    void OnRewardedVideo()
    {
    }
    
	/// <summary>
	/// Handler for a closed rewarded video; it forwards to GiveReward.
	/// </summary>
	void RewardedVideoAdClosedEvent1()
	{
        Debug.Log ("reward video closed +100 food in shop");
		GiveReward ();
	}

    /// <summary>
    /// Adds 100 coins, saves them, shows the reward text for two seconds, closes the unlock panel
    /// and calls PauseMusic(false) only when sound is on.
    /// </summary>
    void GiveReward()
    {
        tenCoinaddtext.enabled = true;
        coinsCount += 100;
        totalCoinText.text = "" + coinsCount;
        PlayerPrefs.SetInt("Coins", coinsCount);
        StartCoroutine(TextAnim());
		unlockPnl.SetActive (false);
		if (GameData.IsSoundOn) 
		{
			MainDriver.Instance.PauseMusic (false);
		}
    }
    IEnumerator TextAnim()
    {   
        yield return new WaitForSeconds(2f);
        // Resets any scale change before hiding the reward text so it starts at normal size next
        // time.
        tenCoinaddtext.transform.localScale = new Vector3(1f, 1f, 1f);
        tenCoinaddtext.enabled = false;
    }
    /// <summary>
    /// Start is a coroutine so it can run the fade-in below across frames. It first repeats
    /// OnBuyClick's pack check without the button sound.
    /// </summary>
    IEnumerator Start()
    {
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			StartCoroutine (NetTest ());

		}
		else
		{
            int CharUnlockPackCount = 0;
            for (int i = 0; i < Packcharacters.Count; i++)
            {
                string str = "Char_" + Packcharacters[i];
                if (PlayerPrefs.GetInt(str) != 0)
                {
                    CharUnlockPackCount++;
                }
            }
            if (CharUnlockPackCount == Packcharacters.Count)
            {
                CharUnlockPack.SetActive(false);
            }
            if (this != null)
            {
                MowglisFriendPackFreeBTN.SetActive(true);
                MowglisFriendPackActualCostBTN.SetActive(false);
            }
			else
			{
                MowglisFriendPackFreeBTN.SetActive(false);
                MowglisFriendPackActualCostBTN.SetActive(true);
            }
			InAppPnl.SetActive (true);
		}
		// Character 0 is always recorded as owned, every time the shop starts.
		PlayerPrefs.SetInt ("Char_" + 0, 1);
		// The scene name decides play; when play is true, distances and purchaseInfo stay unset
		// and Update leaves the carousel alone.
		if (Application.loadedLevelName == "GamePlay") 
		{
			play = true;
		} 
		else 
		{
			play = false;
		}
        if (!play)
        {
			UnityEngine.Camera.main.aspect = 1.5995717f;
			GameEventManager.TriggerStopBG();
            int charcount = characters.Length;
            distances = new float[charcount];
            purchaseInfo = new bool[charcount];
            // Needs at least two characters. For example, x positions 0 and 300 give a spacing of
            // 300, so index 2 snaps to -600.
            buttonDistance = (int)Mathf.Abs(characters[1].GetComponent<RectTransform>().anchoredPosition.x - characters[0].GetComponent<RectTransform>().anchoredPosition.x);
            
            coinsCount = PlayerPrefs.GetInt("Coins");
            totalCoinText.text = "" + coinsCount;

            currentSelectedChar = 0;
            GetPurchaseStatus();
        }
        // Replaces the 0 set above with the saved choice, defaulting to 0 when no choice has been
        // saved.
        currentSelectedChar = PlayerPrefs.GetInt("P_ID",0);
        Color color = new Color(0f, 0f, 0f, 0f);
		float time = 0;

		// Each frame lerps from the current colour toward transparent, using the accumulated time
		// as the factor, so steps grow; the loop stops after about 0.7 seconds.
		while (time < 0.7f) {
		
			time += Time.deltaTime / 1f;
			transitionImage.color = Color.Lerp (transitionImage.color,color,time);
			yield return null;
		}
		// Both video buttons end hidden once the fade finishes.
		videoBtn.SetActive (false);
		videoBtn1.SetActive (false);
    }

    /// <summary>
    /// Index 0 always counts as owned, and any other index counts as owned when its "Char_" key is
    /// nonzero. Owned images are drawn white and unowned ones grey at 100/255.
    /// </summary>
    void GetPurchaseStatus()
    {
        fadedColor = new Color(100f / 255f, 100f / 255f, 100f / 255f);
        highLightColor = new Color(255f / 255f, 255f / 255f, 255f / 255f);
        string str = "Char_" + 0;
        for (int i = 0; i < characters.Length; i++)
        {
            bool status = true;
			str = "Char_" + i;
            if (i == 0)
            {
                status = true;
            }
            else if((PlayerPrefs.GetInt(str) == 0))
            {
                status = false;
            }
           
            if (status == false)
            {
                characters[i].color = fadedColor;
            }
            else
            {
                characters[i].color = highLightColor;
            }
            purchaseInfo[i] = status;
        }
    }

    void Update()
    {
		// On Android, Escape closes the unlock prompt if it is open; otherwise it loads GamePlay.
		if (Application.platform == RuntimePlatform.Android) 
		{
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
                if (unlockPnl.active == true)
                {
                    NoBtn();
                }
                else if (IAPpanel.active == true)
                {

                    SceneManager.LoadScene("GamePlay");
                }
                else
                {
                    SceneManager.LoadScene("GamePlay");
                }
            }
        }
        
        if (!play)
        {
            // The character nearest the centre is the current one; the row snaps to it when not dragged.
            for (int i = 0; i < characters.Length; i++)
            {
                // Each distance is compared with the stored distance of the current pick, which
                // for a later index still holds last frame's value until the loop reaches it.
                distances[i] = Mathf.Abs(center.position.x - characters[i].transform.position.x);
                if (distances[i] < distances[currentCharacter])
                    currentCharacter = i;
            }
            if (!dragging)
                LerpToButton(-currentCharacter * buttonDistance);
            nameOfChar.text = shopAssetManager.shopItems[currentCharacter].itemName;
            // Exactly one button shows: buy for unowned, select for owned but not chosen, selected
            // for the chosen character.
            purchaseBtn.SetActive(!purchaseInfo[currentCharacter]);
            purchasedBtn.SetActive(purchaseInfo[currentCharacter] && currentCharacter != currentSelectedChar);
            selectedBtn.SetActive(purchaseInfo[currentCharacter] && currentCharacter == currentSelectedChar);
        }
    }

    void LerpToButton(int position)
    {
        // Moves 15 × deltaTime of the remaining gap each frame, about a quarter at 60 fps, so the
        // row eases in rather than moving linearly.
        float newX = Mathf.Lerp(scrollContent.anchoredPosition.x, position, Time.deltaTime * 15f);
        Vector2 newPosition = new Vector2(newX, scrollContent.anchoredPosition.y);
        scrollContent.anchoredPosition = newPosition;
    }
    /// <summary>
    /// Wired to the scroll drag events; while dragging, snapping is off and YesBtn and
    /// OnPurchaseSucceded return early.
    /// </summary>
    public void StartDrag()
    {
        dragging = true;
    }
    public void EndDrag()
    {
        dragging = false;
    }
     
    public void PurchaseBtn()
    {
		MainDriver.Instance.PlayButtonSound ();
        unlockPnl.SetActive(true);
		playerShopIcon.sprite = playShopSprites [currentCharacter];
        // itemValue is parsed with int.Parse, so a non-numeric value throws. For example, a price
        // of 500 with 300 coins shows the not-enough message and the second OK button.
        if (coinsCount < int.Parse(shopAssetManager.shopItems[currentCharacter].itemValue))
        {
            yesBtn.SetActive(false);
            noBtn.SetActive(false);
            unlockText.text = "Not enough food to unlock  " + shopAssetManager.shopItems[currentCharacter].itemName;
            ok2Btn.SetActive(true);
            videoBtn.SetActive(false);
        }
        else
        {
            unlockText.text = "Do you want to unlock  " + shopAssetManager.shopItems[currentCharacter].itemName + "?";
            yesBtn.SetActive(true);
            noBtn.SetActive(true);

            okBtn.SetActive(false);
            videoBtn.SetActive(false);
            ok2Btn.SetActive(false);
        }
    }
    /// <summary>
    /// Re-checks ownership and balance at confirm time; only a stored value of exactly 1 counts as
    /// owned here.
    /// </summary>
    public void YesBtn()
    {
		MainDriver.Instance.PlayButtonSound ();
        if (dragging) return;
        string str = "Char_" + currentCharacter;
        bool oldValue = false;
        if (PlayerPrefs.GetInt(str) == 1)
        {
            oldValue = true;
        }
        if (oldValue == false)
        {
            if ( coinsCount >= int.Parse(shopAssetManager.shopItems[currentCharacter].itemValue))
            {
				characters [currentCharacter].color = highLightColor;
                // Deducts the price and saves both coins and ownership before closing the panel,
                // then unlocks the map episode named after the item.
                coinsCount -= int.Parse(shopAssetManager.shopItems[currentCharacter].itemValue);
                totalCoinText.text = "" + coinsCount;
                PlayerPrefs.SetInt("Coins", coinsCount);
                purchaseInfo[currentCharacter] = true;
                PlayerPrefs.SetInt(str, 1);
				unlockPnl.SetActive (false);
                MapService.UnlockEpisode(shopAssetManager.shopItems[currentCharacter].itemName);
            }

            else
            {
                unlockText.text = "Not Enough Food!";
            }
            
        }
    }
	/// <summary>
	/// Hides the prompt and restores its default question text.
	/// </summary>
	public void NoBtn()
    {
		MainDriver.Instance.PlayButtonSound ();
        unlockPnl.SetActive(false);
        unlockText.text = "Do you want to Unlock?";
    }
    /// <summary>
    /// Increments the session counter before leaving for GamePlay.
    /// </summary>
    public void BackBtn()
    {
		MainDriver.Instance.PlayButtonSound ();
        GameData.sessionCount++;
        SceneManager.LoadScene("GamePlay");
    }
    public void OnIAPbuyClick()
    {
		MainDriver.Instance.PlayButtonSound ();
        IAPpanel.gameObject.SetActive(true);
       
    }
    public void OnIAPbackbtnClick()
    {
		MainDriver.Instance.PlayButtonSound ();
        IAPpanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Saves the centred owned character as the chosen one under "P_ID", then fades out to
    /// GamePlay.
    /// </summary>
    public void PurchasedBtn()
    {
        purchasedBtn.SetActive(false);
        selectedBtn.SetActive(true);
        currentSelectedChar = currentCharacter;
        PlayerPrefs.SetInt("P_ID", currentSelectedChar);
        StartCoroutine(FadeEffect());
    }
    /// <summary>
    /// Only the offline branch does anything: it shows the network message.
    /// </summary>
    public void ShowVideo()
    {
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			StartCoroutine (NetTest ());
		} 
		else 
		{
		}
    }

    public void ShareBtn()
    {
		MainDriver.Instance.PlayButtonSound ();
        MainDriver.Instance.ShareSetting();
    }
    /// <summary>
    /// Fades to black, then loads GamePlay. LoadScene takes effect at the end of the frame, so the
    /// session increment after it still runs. The second loop divides by 2, so that fade is slower.
    /// </summary>
    IEnumerator FadeEffect()
    {
        Color color = new Color(0f, 0f, 0f, 1f);
        float time = 0;

        while (time < 0.7f)
        {

            time += Time.deltaTime / 1f;
            transitionImage.color = Color.Lerp(transitionImage.color, color, time);
            yield return null;
        }


        SceneManager.LoadScene("GamePlay");
        GameData.sessionCount++;

        time = 0;
        color = new Color(0f, 0f, 0f, 0f);

        while (time < 0.7f)
        {

            time += Time.deltaTime / 2f;
            transitionImage.color = Color.Lerp(transitionImage.color, color, time);
            yield return null;
        }
    }


    /// <summary>
    /// Runs only after "iapdone" is set, and hides the IAP button. Each iteration sets the same
    /// three shared buttons, so the last index decides their state; Update overwrites them every
    /// frame when play is false.
    /// </summary>
    public void initShop()
    {
        if (PlayerPrefs.GetInt("iapdone") == 1)
        {
           
            IAPbtn.SetActive(false);

            for (int i = 0; i < characters.Length; i++)
            {

               
                    if (i == currentSelectedChar)
                    {

                        selectedBtn.SetActive(true);

                    }
                    else
                    {
                        selectedBtn.SetActive(false);
                        if (PlayerPrefs.GetInt("Char_" + i) == 0)
                        {
                            purchaseBtn.SetActive(true);
                            purchasedBtn.SetActive(false);

                        }
                        else
                        {
                            purchaseBtn.SetActive(false);
                            purchasedBtn.SetActive(true);

                        }

                    }

               

            }
        }
        else
        {
          
        }
    }

    #region Purchase coins events

    /// <summary>
    /// Each coin pack adds a fixed amount, here 10000, then updates the label and saves the
    /// balance.
    /// </summary>
    void OnTenkCoinsPurchaseSucced()
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues["Purchase"] = "10k coins puchase Success";

        coinsCount += 10000;

        totalCoinText.text = "" + coinsCount;
        
        PlayerPrefs.SetInt("Coins", coinsCount);
    }

    /// <summary>
    /// Same flow as the 10k handler with 5000 coins.
    /// </summary>
    void OnFiveKCoinsPurchaseSucced()
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues["Purchase"] = "5k coins puchase Success";

        coinsCount += 5000;

        totalCoinText.text = "" + coinsCount;

        PlayerPrefs.SetInt("Coins", coinsCount);
    }

    /// <summary>
    /// Same flow with 2000 coins.
    /// </summary>
    void OnTwoKCoinsPurchaseSucced()
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues["Purchase"] = "2k coins puchase Success";

        coinsCount += 2000;

        totalCoinText.text = "" + coinsCount;

        PlayerPrefs.SetInt("Coins", coinsCount);
    }
    void OnMowglisFriendsPackPurchaseSucced()
    {
    }

    /// <summary>
    /// If the user is dragging, it returns before granting anything. Otherwise it flags the centred
    /// character as owned in memory only, writes ownership for indices 0, 1 and 2, sets shot and
    /// quiver counts to 10 and saves them. It then closes the IAP panel and sets "iapdone", so
    /// initShop hides the IAP button on later enables.
    /// </summary>
    void OnPurchaseSucceded()
    {
        productConsumed=true;
        if (productConsumed)
        {
            if (dragging) return;

            string str = "Char_" + currentCharacter;
            bool oldValue = false;
            if (PlayerPrefs.GetInt(str) == 1)
            {
                oldValue = true;
            }

            characters[currentCharacter].color = highLightColor;
            purchaseInfo[currentCharacter] = true;
            PlayerPrefs.SetInt("Char_" + 0, 1);
            PlayerPrefs.SetInt("Char_" + 1, 1);
            PlayerPrefs.SetInt("Char_" + 2, 1);
            unlockPnl.SetActive(false);
            GameData.quiverCount = 10;
            GameData.shotCount = 10;
            PlayerPrefs.SetInt("ShotCount", GameData.shotCount);
            PlayerPrefs.SetInt("QuiverCount", GameData.quiverCount);
            OnIAPbackbtnClick();
            IAPbtn.SetActive(false);
            PlayerPrefs.SetInt("iapdone", 1);
        }
    }
    #endregion
}
