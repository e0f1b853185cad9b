using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Controller of the game scene: the menu, the start of a run, what the run collects, the HUD,
/// pause, game over with its saves, and the sound and reminder settings.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject menuPnl;
    public GameObject HelpPanel;
    public GameObject mapPnl;
    public GameObject hudPnl;
    public GameObject pausePnl;
    public GameObject gameOverPnl;
    public GameObject trophiesPnl;

    public Text playText, shopText;
    public Text scoreText, foodText;
    public Text distanceText, foodCollectedText, avoidedText, totalScoreText;
    public Text retryText, homeText, shopBtnText, revivePromptText;

    public PlayerController player;
    public ObstaclesManager obstaclesManager;
    /// <summary>The ten character assets, by shop index (P_ID).</summary>
    public PlayerCharacterAssetManager[] characters;

    private LocalizationModel Data;
    private bool isRunning;
    /// <summary>
    /// What this run has already added to the saved stats, so a game over after a revive adds
    /// only what came after it.
    /// </summary>
    private int savedRun, savedFood, savedAvoided;

    /// <summary>
    /// The player runs as the chosen character: set before any script of the scene starts.
    /// </summary>
    void Awake()
    {
        player.Player = characters[PlayerPrefs.GetInt(Constants.CURRENT_SELECTED_CHARACTER)];
    }

    void OnEnable()
    {
        GameEventManager.GameOver += GameOver;
        GameEventManager.CollectCoin += CollectCoin;
        GameEventManager.specialMeatScoreEvent += CollectMeat;
        GameEventManager.ObstacleAvoided += ObstacleAvoided;
        GameEventManager.CollectAnItem += CollectAnItem;
        GameEventManager.DisablePowerUpEvent += DisablePowerUp;
    }

    void OnDisable()
    {
        GameEventManager.GameOver -= GameOver;
        GameEventManager.CollectCoin -= CollectCoin;
        GameEventManager.specialMeatScoreEvent -= CollectMeat;
        GameEventManager.ObstacleAvoided -= ObstacleAvoided;
        GameEventManager.CollectAnItem -= CollectAnItem;
        GameEventManager.DisablePowerUpEvent -= DisablePowerUp;
    }

    void Start()
    {
        Data = MainDriver.Instance.LocalizedData;
        playText.text = Data.MainMenuPlay;
        shopText.text = Data.MainMenuShop;
        retryText.text = Data.RetryBTNText;
        homeText.text = Data.HomeBTNText;
        shopBtnText.text = Data.ShopBTNText;
        revivePromptText.text = Data.RevivePromptText;
        // The first character is free, as the shop has it.
        PlayerPrefs.SetInt("Char_" + 0, 1);
        // The achievements read the saved total distance from GameData.
        GameData.TotalCoveredRun = PlayerPrefs.GetInt(Constants.TOTAL_DISTANCE);
        GameData.QuestCompleteCount = PlayerPrefs.GetInt(Constants.QUESTCOMPLETECOUNT);
        GameData.SherekhanAvoided = PlayerPrefs.GetInt(Constants.AVOIDSHEREKHAN);

        // Once every script of the scene has started, the level is laid out for the scene's run,
        // and the menu platforms move under the runner until the run starts.
        Invoke("LayOutLevel", 0f);
        // Retry reloads this scene; the new run starts once every script of the scene has started.
        if (GameData.isRetried)
        {
            Invoke("ShootmodeBtn", 0f);
        }
        else
        {
            MainDriver.Instance.PlayMenuBgMusic();
        }
    }

    void Update()
    {
        if (isRunning)
        {
            scoreText.text = "" + GameData.actualScore;
            foodText.text = "" + GameData.coinsCollectedInCurrentGame;
        }
    }

    #region Menu

    public void PlayBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        menuPnl.SetActive(false);
        mapPnl.SetActive(true);
        HelpPanel.SetActive(true);
    }

    public void ShopBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        SceneManager.LoadScene("Shop");
    }

    public void SoundBtn()
    {
        GameData.IsSoundOn = !GameData.IsSoundOn;
        PlayerPrefs.SetInt(Constants.IS_SOUND, GameData.IsSoundOn ? 1 : 0);
        MainDriver.Instance.PauseMusic(!GameData.IsSoundOn);
        MainDriver.Instance.PlayButtonSound();
    }

    public void NotificationBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        GameData.isNotifcationON = (GameData.isNotifcationON == 1) ? 0 : 1;
        PlayerPrefs.SetInt(Constants.IS_NOTIFICATION, GameData.isNotifcationON);
    }

    #endregion

    #region Run

    /// <summary>
    /// The listeners of GameStart lay out the level; the last run's distance no longer counts.
    /// </summary>
    void LayOutLevel()
    {
        GameData.coveredRun = 0;
        GameEventManager.TriggerGameStart();
    }

    /// <summary>
    /// Starts a run on the level laid out for this scene: the per-run counters go back to zero
    /// (GameData outlives the scene) and the player starts running. Every script of the scene
    /// reads the chosen character when it starts, so another character reloads the scene, as
    /// Retry does.
    /// </summary>
    public void ShootmodeBtn()
    {
        if (player.Player != characters[PlayerPrefs.GetInt(Constants.CURRENT_SELECTED_CHARACTER)])
        {
            RetryBtn();
            return;
        }
        MainDriver.Instance.PlayButtonSound();
        MainDriver.Instance.gameMode = EGameMode.ShootMode;

        GameData.isRetried = false;
        GameData.isplayerRevived = false;
        GameData.isEnemyHitBullet = false;
        GameData.ISBalooPowerupCollected = false;
        GameData.ISBagheeraPowerupCollected = false;
        GameData.coveredRun = 0;
        GameData.actualScore = 0;
        GameData.coinsCollectedInCurrentGame = 0;
        GameData.avoidedObstacles = 0;
        GameData.waterBottleCount = 0;
        GameData.medicineCount = 0;
        GameData.megnetCount = 0;
        GameData.burgerCount = 0;
        GameData.foodCaneCount = 0;
        GameData.enemyKilledCount = 0;
        // Five arrows a run unless the shop has saved more.
        GameData.shotCount = PlayerPrefs.GetInt("ShotCount", 5);
        savedRun = savedFood = savedAvoided = 0;

        menuPnl.SetActive(false);
        HelpPanel.SetActive(false);
        mapPnl.SetActive(false);
        gameOverPnl.SetActive(false);
        hudPnl.SetActive(true);
        isRunning = true;

        GameEventManager.TriggerResetFreeCharacterItems();
        player.PlayerStart();
        GameEventManager.TriggerStartBG();
        MainDriver.Instance.PlayGameBgMusic();
    }

    void CollectCoin()
    {
        AddFood(1, Constants.FRUIT);
    }

    void CollectMeat(int score)
    {
        AddFood(score, Constants.MEAT);
    }

    /// <summary>
    /// Food counts for this run, goes to the saved total at once, and to the saved fruit or meat
    /// count that the achievements read.
    /// </summary>
    void AddFood(int food, string key)
    {
        GameData.coinsCollectedInCurrentGame += food;
        GameData.totalCoins = PlayerPrefs.GetInt(Constants.TOTAL_COIN) + food;
        PlayerPrefs.SetInt(Constants.TOTAL_COIN, GameData.totalCoins);
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + food);
    }

    void ObstacleAvoided()
    {
        GameData.avoidedObstacles++;
    }

    /// <summary>
    /// Counts a collected item by its tag; Moving is an enemy shot by an arrow. The companion
    /// pickups protect the player until their power-up ends.
    /// </summary>
    void CollectAnItem(string tag)
    {
        switch (tag)
        {
            case Constants.TAG_BOTTLE:
                GameData.waterBottleCount++;
                break;
            case Constants.TAG_MEDICINE:
                GameData.medicineCount++;
                break;
            case Constants.TAG_MAGNET:
                GameData.megnetCount++;
                break;
            case Constants.TAG_BURGER:
                GameData.burgerCount++;
                break;
            case Constants.TAG_FOODCANE:
            case Constants.TAG_FOODCANE1:
            case Constants.TAG_FOODCANE2:
            case Constants.TAG_FOODCANE3:
                GameData.foodCaneCount++;
                break;
            case Constants.TAG_MOVING:
                GameData.enemyKilledCount++;
                break;
            case Constants.TAG_SHOTCOUNT:
            case Constants.TAG_QUIVERCOUNT:
                GameData.shotCount++;
                break;
            case Constants.TAG_BALOOINVINCIBLE:
                GameData.ISBalooPowerupCollected = true;
                GameEventManager.TriggerPowerUp(PowerupTypes.BalooInvincible);
                break;
            case Constants.TAG_BHAGHEERAINVISIBLE:
                GameData.ISBagheeraPowerupCollected = true;
                GameEventManager.TriggerPowerUp(PowerupTypes.BhageeraInvisible);
                break;
        }
    }

    void DisablePowerUp(PowerupTypes powerUpType)
    {
        GameData.ISBalooPowerupCollected = false;
        GameData.ISBagheeraPowerupCollected = false;
    }

    public void PauseBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        pausePnl.SetActive(true);
        Time.timeScale = 0f;
        GameEventManager.TriggerGamePaused();
    }

    public void ResumeBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        pausePnl.SetActive(false);
        Time.timeScale = 1f;
        GameEventManager.TriggerGameResumed();
    }

    #endregion

    #region Game Over

    /// <summary>
    /// Shows the run's results, adds them to the stats saved for the selected character (keyed by
    /// its shop index, as the quests read them) and to the total distance, then lets the trophies
    /// check the level's tasks.
    /// </summary>
    void GameOver()
    {
        if (!isRunning)
            return;
        isRunning = false;
        GameData.ISBalooPowerupCollected = false;
        GameData.ISBagheeraPowerupCollected = false;

        hudPnl.SetActive(false);
        gameOverPnl.SetActive(true);
        trophiesPnl.SetActive(true);
        distanceText.text = Data.DistanceSurvivedText + " " + GameData.coveredRun;
        foodCollectedText.text = Data.FoodCollectedText + " " + GameData.coinsCollectedInCurrentGame;
        avoidedText.text = Data.ObstaclesAvoidedText + " " + GameData.avoidedObstacles;
        totalScoreText.text = Data.TotalScore + " " + GameData.actualScore;

        int character = PlayerPrefs.GetInt(Constants.CURRENT_SELECTED_CHARACTER);
        AddToPref("CharactersDistanc_" + character, GameData.coveredRun - savedRun);
        AddToPref("CharactersFoodCollected_" + character, GameData.coinsCollectedInCurrentGame - savedFood);
        AddToPref("CharactersEnemiesAvoided_" + character, GameData.avoidedObstacles - savedAvoided);
        GameData.TotalCoveredRun = AddToPref(Constants.TOTAL_DISTANCE, GameData.coveredRun - savedRun);
        savedRun = GameData.coveredRun;
        savedFood = GameData.coinsCollectedInCurrentGame;
        savedAvoided = GameData.avoidedObstacles;

        GameEventManager.TriggerTrophyShowAuto();
        MainDriver.Instance.PostScoreToLeaderBoard(GameData.actualScore, Constants.LEADER_BOARD_ID);
        MainDriver.Instance.PlayGameOverMusic();
    }

    int AddToPref(string key, int value)
    {
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + value);
        return PlayerPrefs.GetInt(key);
    }

    public void RetryBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        GameData.isRetried = true;
        SceneManager.LoadScene("GamePlay");
    }

    public void HomeBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Clears what stands around the player, puts it back on the bottom platform with full health
    /// and goes on with the run.
    /// </summary>
    public void ReviveBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        GameData.isplayerRevived = true;
        gameOverPnl.SetActive(false);
        trophiesPnl.SetActive(false);
        hudPnl.SetActive(true);
        isRunning = true;

        obstaclesManager.RemoveObstacles();
        player.gameObject.SetActive(true);
        player.playerHealth = player.Player.playerCharacter.playerHealth;
        player.SetPlayerStateOnRevive();
        player.isGamerunning = true;
        GameEventManager.TriggerStartBG();
        MainDriver.Instance.PlayGameBgMusic();
    }

    public void ShareBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        MainDriver.Instance.ShareUniversal(GameData.actualScore);
    }

    public void TrophiesBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        trophiesPnl.SetActive(true);
        GameEventManager.TriggerTrophyShow();
    }

    public void TrophiesBackBtn()
    {
        MainDriver.Instance.PlayButtonSound();
        trophiesPnl.SetActive(false);
    }

    #endregion
}
