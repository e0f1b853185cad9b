/*
 * Collects four fragments to unlock a character for free. Start and the reset event load the
 * fragment coin prefabs from Resources into a four-slot array. Each CollectSpecialItem event
 * advances a counter and shows the next fragment indicator. On the fourth fragment, it picks a
 * random locked shop character, saves it as unlocked, shows a three-second message and resets the
 * counter. When no locked characters remain, it stores a completion flag.
 */
using System.Collections;
using System.Collections.Generic;
using Apxor;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;


public class FreeCharacterUnlockSystem : MonoBehaviour
{
    public SpecialCoinForUnlock[] specialCoins;
    public SpecialCoinForUnlock currentSpecialCoin;
    public GameObject[] specialItemGameObjects = new GameObject[4];
    public static FreeCharacterUnlockSystem Instace => _instance;
    public GameObject Special;
    public GameObject Special1;
    public GameObject Special2;
    public GameObject Special3;
    public GameObject CharUnlockedText;
    public TextMeshProUGUI CharUnlockedTextfrag;
    private static FreeCharacterUnlockSystem _instance;
    public ShopAssetManager shopAssetManager;

    /// <summary>
    /// Shop item indices from 3 upward whose PlayerPrefs key Char_&lt;index&gt; reads 0. Rebuilt by
    /// PopulateLockedCharacters; it is left untouched when shopAssetManager or its items are null.
    /// </summary>
    public int[] lockedCharacters;

    /// <summary>
    /// Fragments picked up in the current cycle; reaching 4 unlocks a character and sets it back to
    /// 0.
    /// </summary>
    private int collectedCount;
    /// <summary>
    /// StartCoroutine runs Charunlocked up to its first yield at once, so the message is built from
    /// this value before it is drawn again.
    /// </summary>
    private int randomChar;
    void OnEnable()
    {
        GameEventManager.ResetFreeCharacterCollectionItems += GameEventManager_ResetFreeCharacterCollectionItems;
        GameEventManager.CollectSpecialItem += GameEventManager_CollectSpecialItem;
    }

    /// <summary>
    /// Order matters: the old coin instances are destroyed and fresh ones loaded by Initialize
    /// before SetRandomLockCharacter searches the new array.
    /// </summary>
    private void GameEventManager_ResetFreeCharacterCollectionItems()
    {
        collectedCount = 0;
        PopulateLockedCharacters();
        for (int i = 0; i < specialCoins.Length; i++)
        {
            // Each coin sits on the first child of its prefab instance, so destroying the parent
            // removes the whole instance.
            Destroy(specialCoins[i].transform.parent.gameObject);
        }
        Initialize();
        SetRandomLockCharacter();
        ResetCharacterUnlockUI();
    }
    void ResetCharacterUnlockUI()
    {
        Debug.Log("UI Reset");
        Special.SetActive(false);
        Special1.SetActive(false);
        Special2.SetActive(false);
        Special3.SetActive(false);
    }

    void OnDisable()
    {
        GameEventManager.ResetFreeCharacterCollectionItems -= GameEventManager_ResetFreeCharacterCollectionItems;
        GameEventManager.CollectSpecialItem -= GameEventManager_CollectSpecialItem;
    }

    /// <summary>
    /// Each call moves the fragment UI one step, hiding the previous indicator and showing the
    /// next. At most one of the four is active at a time.
    /// </summary>
    private void GameEventManager_CollectSpecialItem()
    {
        Debug.Log("Hurray");
        collectedCount++;
        if (collectedCount == 1)
        {
            print("frag1 collected");
            Special.SetActive(true);

            if (GameData.IsSoundOn)
            {
                AudioManager.instance.Play("CharUnlock");
            }
        }
        else if (collectedCount == 2)
        {
            Special.SetActive(false);
            Special1.SetActive(true);

            print("frag2 collected");

            if (GameData.IsSoundOn)
            {
                AudioManager.instance.Play("CharUnlock");
            }
        }
        else if (collectedCount == 3)
        {
            Special1.SetActive(false);
            Special2.SetActive(true);

            print("frag3 collected");

            if (GameData.IsSoundOn)
            {
                AudioManager.instance.Play("CharUnlock");
            }
        }
        else if (collectedCount == 4)
        {
            if (GameData.IsSoundOn)
            {
                AudioManager.instance.Play("CharUnlock");
            }

            Special2.SetActive(false);
            Special3.SetActive(true);
            Dictionary<string, string> eventParams = new Dictionary<string, string>();
            eventParams["Char Unlock"] = "By 4 collectibles";
            eventParams["DeviceId"] = SystemInfo.deviceUniqueIdentifier;
            ApxorBinding.LogAppEvent("CharUnlockby4collectibles");
            currentSpecialCoin = null;
            collectedCount = 0;
            // Example: with lockedCharacters {3, 5}, say 5 is drawn; Char_5 becomes 1, and the
            // rebuild below leaves only {3}.
            randomChar = GetRandomLockedCharacter();
            if (randomChar != -1)
            {
                PlayerPrefs.SetInt("Char_" + randomChar, 1);

                Debug.Log("Character is Ready to unlocked" + randomChar);

                StartCoroutine(Charunlocked());

            }

            // The second draw only tests whether any locked character remains. A result of -1
            // means none is left, so the completion flag is saved.
            PopulateLockedCharacters();
            randomChar = GetRandomLockedCharacter();

            if (randomChar == -1)
            {
                GameData.isCharUnlockedWithFrags = 1;
                PlayerPrefs.SetInt("Upgraded with special object", GameData.isCharUnlockedWithFrags);
            }

        }
    }

    IEnumerator Charunlocked()
    {
        CharUnlockedTextfrag.text = shopAssetManager.shopItems[randomChar].itemName + " Unlocked";

        CharUnlockedText.SetActive(true);
        yield return new WaitForSeconds(3f);
        CharUnlockedText.SetActive(false);
    }

    void Start()
    {
        _instance = this;
        collectedCount = 0;
        PopulateLockedCharacters();
        Initialize();
        // specialCoins always has four slots; any slot beyond the number of loaded prefabs stays
        // null.
        currentSpecialCoin = specialCoins[0];

    }

    void Initialize()
    {
        // Each loaded prefab is instantiated under this object with its local pose kept and starts
        // inactive.
        specialCoins = new SpecialCoinForUnlock[4];
        GameObject[] obj = Resources.LoadAll<GameObject>("Prefab/FreeCharacterCollectables 2/Char_1/");
        for (int i = 0; i < obj.Length; i++)
        {
            var go = Instantiate(obj[i]);
            go.transform.SetParent(this.transform, false);
            go.SetActive(false);
            specialCoins[i] = go.transform.GetChild(0).GetComponent<SpecialCoinForUnlock>();
        }
    }

    /// <summary>
    /// Picks the first coin in array order whose isCollected is false. If every coin is collected,
    /// currentSpecialCoin keeps its old value.
    /// </summary>
    public void SetRandomLockCharacter()
    {
        for (int i = 0; i < specialCoins.Length; i++)
        {
            if (!specialCoins[i].isCollected)
            {
                currentSpecialCoin = specialCoins[i];
                break;
            }
        }
    }

    public SpecialCoinForUnlock GetSpecialItem()
    {

        return currentSpecialCoin;
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so every entry can be drawn. The
    /// method returns -1 when the list is null or empty.
    /// </summary>
    public int GetRandomLockedCharacter()
    {
        if (lockedCharacters == null)
        {
            return -1;
        }

        if (lockedCharacters.Length == 0)
        {
            return -1;
        }

        int random = lockedCharacters[UnityEngine.Random.Range(0, lockedCharacters.Length)];
        print("random value:" + random);

        return random;


    }

    void PopulateLockedCharacters()
    {
        List<int> lockedCharacterIds = new List<int>();
        if (shopAssetManager != null)
        {
            if (shopAssetManager.shopItems != null)
            {
                // The loop starts at 3, so the first three shop items are never candidates. GetInt
                // returns 0 for a missing key, so characters never saved count as locked.
                for (int i = 3; i < shopAssetManager.shopItems.Length; i++)
                {
                    if (PlayerPrefs.GetInt("Char_" + i) == 0)
                    {
                        Debug.Log(i +" Locked");
                        lockedCharacterIds.Add(i);
                    }
                }

                lockedCharacters = new int[lockedCharacterIds.Count];
                int j = 0;
                foreach (var item in lockedCharacterIds)
                {
                    lockedCharacters[j] = item;
                    j++;
                }
            }
        }

    }
}
