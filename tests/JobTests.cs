/*
 * Plays jobs that start in the Splash, Tutorial, Shop and Extras scenes through the command
 * runner. The assertions read console output captured by HostTest, recorded notifications and
 * activities, audio sources, pools and scene objects. Start either lets the tutorial be skipped
 * into GamePlay or stops right after setup at Splash. Static lists and counters that outlive a
 * test are cleared in the constructor.
 */
using System;
using System.IO;
using System.Linq;
using GAManager.Analytics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;
using Object = UnityEngine.Object;

// One test a job of JOBS.md started in the host's scenes 0, 1, 3 and Extras, driven through the
// host's commands as a player would.
public class JobTests : HostTest
{
    public JobTests()
    {
        // The scheduled notifications and the session count are static, so earlier tests would
        // leave theirs behind.
        EtceteraAndroid.Scheduled.Clear();
        GameData.sessionCount = 0;
    }

    string Out => output.ToString();

    /// <summary>Starts the host; with the tutorial seen ("Help" set) it goes on to GamePlay.</summary>
    static void Start(bool help = true)
    {
        if (help)
        {
            StartInGamePlay();
            return;
        }
        // Without Help set, one frame after setup leaves the host in Splash, where Job01 checks
        // it.
        Commands.Setup();
        Engine.Frame();
    }

    [Fact]
    public void Job01_StartUpLoadsTextsReadsPrefsAndGoesToTheTutorial()
    {
        // An old notification is scheduled before startup, so the empty list checked below shows
        // that startup cancels it.
        EtceteraAndroid.scheduleNotification(60, "Old", "reminder", "", "", "", "", 4);
        // With Sound at 0, the background music starts muted.
        PlayerPrefs.SetInt("Sound", 0);
        Start(false);
        Assert.Equal("Splash", Engine.ActiveSceneName);
        Assert.True(MainDriver.Instance.LocalizedData.TutorialData.Count >= 9);
        Assert.Empty(EtceteraAndroid.Scheduled);
        Assert.True(MainDriver.Instance.audioSourceBgMusic.mute);
        Run("wait 1.5");
        Assert.True(MainDriver.Instance.GLlogo.activeSelf);
        // After 1.5 s the logo shows. Half a second later, with Help unset, the host moves to
        // Tutorial.
        Assert.StartsWith("Tutorial", Run("wait 0.5"));
        Assert.Contains("not signed in", Out);
        MainDriver first = MainDriver.Instance;
        Run("load Splash");
        Run("frames 1");
        // Loading Splash again leaves only the first MainDriver.
        Assert.Same(first, Object.FindObjectsOfType<MainDriver>().Single());
    }

    [Fact]
    public void Job02_PauseAndQuitScheduleSevenRemindersOnlyWhenOn()
    {
        Start();
        Run("pause");
        // In seconds these are 3 h, 8 h, 1 day, 3, 7 and 14 days, and 30 days, in that order.
        long[] delays = { 10800, 28800, 86400, 259200, 604800, 1209600, 2592000 };
        Assert.Equal(delays, EtceteraAndroid.Scheduled.Select(r => r.SecondsFromNow));
        PlayerPrefs.SetInt("Notif", 0);
        // Notif is switched off before quit, so the second start finds it at 0.
        Assert.Equal("bye", Run("quit"));
        EtceteraAndroid.Scheduled.Clear();
        Engine.Reset();
        Start();
        Run("pause");
        Run("quit");
        // With Notif at 0, neither pause nor quit schedules anything.
        Assert.Empty(EtceteraAndroid.Scheduled);
    }

    [Fact]
    public void Job03_SignInLeaderboardAndAchievementsGoThroughTheSignInStandIn()
    {
        Start();
        Run("press MainDriver SignIn");
        Run("press MainDriver ShowLeaderBoard");
        Run("press MainDriver ShowAcheivementsUI");
        MainDriver.Instance.PostScoreToLeaderBoard(10, Constants.LEADER_BOARD_ID);
        // Four parts mean "Sign-in:" was printed three times across the four calls.
        Assert.Equal(4, Out.Split("Sign-in:").Length);
        Assert.Contains("Not signed so login", Out);
        Assert.Contains("Achievements UI", Out);
        Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void Job04_ShareWritesAScreenshotAndStartsImageAndTextIntents()
    {
        Start();
        Run("press MainDriver ShareUniversal 42");
        Run("frames 3");
        string png = Path.Combine(dir, "MyImage.png");
        // The screenshot file must begin with these four header bytes.
        Assert.Equal(new byte[] { 0x89, 80, 78, 71 }, File.ReadAllBytes(png).Take(4));
        AndroidJavaObject intent = AndroidJavaObject.StartedActivities.Last();
        Assert.Equal("image/*", intent.Type);
        Assert.Contains("42 meters", (string)intent.Extras["android.intent.extra.TEXT"]);
        Assert.Equal("file://" + png, intent.Extras["android.intent.extra.STREAM"].ToString());
        GameData.actualScore = 7;
        Run("load Shop");
        Run("press ShopController ShareBtn");
        intent = AndroidJavaObject.StartedActivities.Last();
        Assert.Equal("text/plain", intent.Type);
        // The Shop shares text only, with the score set just before.
        Assert.Contains("7 meters", (string)intent.Extras["android.intent.extra.TEXT"]);
    }

    [Fact]
    public void Job05_MusicSwitchesWithoutRestartingAndSoundsPlayByName()
    {
        Start();
        MainDriver d = MainDriver.Instance;
        AudioSource bg = d.audioSourceBgMusic;
        Run("press MainDriver PlayMenuBgMusic");
        Assert.Same(d.menuMusic, bg.clip);
        Run("press MainDriver PlayGameBgMusic");
        Assert.Same(d.gameMusic, bg.clip);
        Assert.True(bg.isPlaying);
        bg.Pause();
        // With the game clip already set and paused, asking for it again does not restart it.
        Run("press MainDriver PlayGameBgMusic");
        Assert.False(bg.isPlaying);
        Run("press MainDriver PlayGameOverMusic");
        Assert.Same(d.gameovermusic, bg.clip);
        Run("press MainDriver PauseMusic true");
        Assert.True(bg.mute);
        Run("press MainDriver PauseMusic false");
        Assert.False(bg.mute);

        // Finds a sound's AudioSource by its audioName in the audio asset.
        Func<string, AudioSource> source = n => AudioManager.instance.audioAsset.AudioClips.First(s => s.audioName == n).audioSource;
        Run("press MainDriver PlayButtonSound");
        Assert.Single(source("buttonClick").OneShots);
        Run("press AudioManager Play coin");
        Assert.True(source("coin").isPlaying);
        // The volume is set on both the asset entry and the source, so the check after UnPause
        // sees 0.6.
        AudioManager.instance.audioAsset.AudioClips.First(s => s.audioName == "coin").volume = source("coin").volume = 0.6f;
        Run("press AudioManager Pause coin");
        Assert.False(source("coin").isPlaying);
        Run("press AudioManager UnPause coin");
        Assert.True(source("coin").isPlaying);
        Assert.Equal(0.6f, source("coin").volume);
        Run("press AudioManager PlayOnAwake shoot");
        Assert.True(source("shoot").playOnAwake);
        Run("press AudioManager PlayOneShot hit");
        Assert.Single(source("hit").OneShots);
        Run("press AudioManager Play roar");
        // An unknown sound name is only printed to the output.
        Assert.Contains("No sound roar was found", Out);
    }

    [Fact]
    public void Job06_TutorialStopsForEachSwipeThenLoadsGamePlay()
    {
        Start(false);
        Until(() => Engine.ActiveSceneName == "Tutorial");
        GameTutorial tut = Object.FindObjectOfType<GameTutorial>();
        var data = MainDriver.Instance.LocalizedData.TutorialData;
        // The first three steps join two lines each, and the last two show one line each.
        string[] texts = { data[0] + "\n" + data[1], data[2] + "\n" + data[3], data[4] + "\n" + data[5], data[6], data[7] };
        string[] swipes = { "up", "up", "down", "up", "up" };
        PlayerController player = tut.player[1].GetComponent<PlayerController>();
        for (int i = 0; i < 5; i++)
        {
            Until(() => tut.msgPnl.activeSelf);
            Assert.Equal(texts[i], tut.tutorialMsgText.text);
            Run("frames 30");
            // After 30 frames the player is still stopped, waiting for the swipe.
            Assert.False(player.isGamerunning);
            Assert.Contains("Pressedfingure", Run("show"));
            Run("swipe " + swipes[i]);
            Until(() => player.isGamerunning);
            // Once the swipe is made, the player runs again at full animation speed.
            Assert.Equal(1f, tut.anim1.speed);
        }
        Until(() => !tut.enemy.activeSelf);
        Assert.False(tut.EnemmyOff.activeSelf);
        Assert.Equal(data[8], tut.tutorialMsgText.text);
        Until(() => Engine.ActiveSceneName == "GamePlay");
        // Finishing the tutorial saves Help as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Help"));
    }

    [Fact]
    public void Job18_ShopShowsUnlocksSellsPacksRewardsAndGoesBack()
    {
        Start();
        PlayerPrefs.SetInt("Coins", 50);
        Run("load Shop");
        Run("wait 1");
        ShopController shop = Object.FindObjectOfType<ShopController>();
        Assert.Equal("50", shop.totalCoinText.text);
        Assert.Equal(1f, shop.characters[0].color.r);
        // An unlocked character is shown at full red, and a locked one is dimmed.
        Assert.True(shop.characters[1].color.r < 1f);
        Run("drag Characters -600");
        Run("press ShopController PurchaseBtn");
        Assert.Equal("Not enough food to unlock  Mowgli", shop.unlockText.text);
        Run("press ShopController NoBtn");
        Assert.False(shop.unlockPnl.activeSelf);
        Run("press ShopController OnMowglisFriendFreeBtn");
        // The free friend pack unlocks characters 1, 3 and 9, and then its offer hides.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { 1, 3, 9 }.Select(i => PlayerPrefs.GetInt("Char_" + i)));
        Assert.False(shop.CharUnlockPack.activeSelf);
        GameEventManager.Trigger2KCoinsPurchased();
        GameEventManager.TriggerVideoComopleted();
        // Worked total: 50 + 2000 from the pack + 100 from the video = 2150.
        Assert.Equal("2150", shop.totalCoinText.text);
        Assert.Equal(2150, PlayerPrefs.GetInt("Coins"));
        Run("press ShopController PurchaseBtn");
        Run("press ShopController YesBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("Char_2"));
        // Buying the dragged-to character costs 100: 2150 becomes 2050.
        Assert.Equal("2050", shop.totalCoinText.text);
        Run("network off");
        Run("press ShopController OnBuyClick");
        // With the network off, buying shows the network error.
        Assert.True(shop.NetworkErrortext.activeSelf);
        Run("press ShopController PurchasedBtn");
        Until(() => Engine.ActiveSceneName == "GamePlay");
        // -1 as the default tells a missing P_ID apart from 0.
        Assert.Equal(2, PlayerPrefs.GetInt("P_ID", -1));
        Run("load Shop");
        Run("key escape");
        // Escape in the Shop goes back to GamePlay.
        Assert.Equal("GamePlay", Engine.ActiveSceneName);
        Run("load Shop");
        Assert.StartsWith("GamePlay", Run("press ShopController BackBtn"));
    }

    [Fact]
    public void Job22_AnalyticsEventsByIndexAndApxorEvents()
    {
        // With the session count at 4, startup sends the event that the output check looks for.
        GameData.sessionCount = 4;
        Start();
        Assert.Contains("Apxor event: StaticAdEvent", Out);
        GAManager.Analytics.GAManager ga = GAManager.Analytics.GAManager.instance;
        Run("load Splash");
        Run("frames 1");
        Assert.Same(ga, Object.FindObjectsOfType<GAManager.Analytics.GAManager>().Single());
        int n = GAManager.Analytics.GAManager.instance.analyticsAsset.analyticsEvents.Length;
        // Sends every event index from 1 to n. HostTest's Dispose then asserts that the engine
        // caught no exception.
        for (int i = 1; i <= n; i++)
            GAEventManager.SendEventInfo(i);
    }

    [Fact]
    public void Job23_NativeDialogsShowThroughTheDialogStandIn()
    {
        Start();
        Run("load Extras");
        Run("press NativePopups ShowDialog");
        Run("press NativePopups ShowMessage");
        Run("press NativePopups ShowRateUS");
        Assert.Contains("Dialog: Rate the run: Enjoying the jungle? [Yes] [No]", Out);
        Assert.Contains("Message: Rate the run: Enjoying the jungle? [Ok]", Out);
        Assert.Contains("Rate us: Rate the run: Enjoying the jungle? [Rate app] [Later] [No, thanks]", Out);
    }

    [Fact]
    public void Job24_PoolsHandOutInactiveObjectsGrowAndFreeFinishedParticles()
    {
        Start();
        PoolManager pool = PoolManager.Instance;
        GameObject apple = pool.GetPoolObjectByName("Apple");
        Assert.False(apple.activeSelf);
        apple.SetActive(true);
        apple.GetComponent<ParticleSystem>().Play();
        GameObject apple2 = pool.GetPoolObjectByName("Apple");
        // The first apple is active now, so the pool hands out a different one.
        Assert.NotSame(apple, apple2);
        apple2.SetActive(true);
        int count = pool.transform.childCount;
        GameObject apple3 = pool.GetPoolObjectByName("Apple");
        // With every apple in use, the pool grows by one child.
        Assert.Equal(count + 1, pool.transform.childCount);
        // The new object is placed at index 0.
        Assert.Same(apple3, pool.GetPoolObjectByIndex(0));
        Run("wait 0.5");
        apple2.GetComponent<ParticleSystem>().Play();
        Run("wait 0.6");
        ParticleManager.Instance.MakePoolParticlesAvailable();
        Assert.False(apple.activeSelf);
        // Freeing particles switches off the apple whose effect started about 1.1 s earlier.
        // apple2, restarted 0.6 s before, stays active.
        Assert.True(apple2.activeSelf);

        Run("load Extras");
        for (int i = 0; i < 3; i++)
            Run("press PoolManager GetObjectFrom");
        Transform queue = PoolManager.Instance.transform;
        // After three requests the pool's queue holds two children, and both are active.
        Assert.Equal(2, queue.childCount);
        Assert.True(queue.GetChild(0).gameObject.activeSelf && queue.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void Job25_ExtrasPiecesRun()
    {
        Start();
        int avoided = 0;
        GameEventManager.GameEvent count = () => avoided++;
        // The handler is added to a static event, so it is removed again at 965 before the test
        // ends.
        GameEventManager.ObstacleAvoided += count;
        Run("load Extras");
        Saw saw = Object.FindObjectOfType<Saw>();
        Assert.Same(saw.rotateFrames[0], saw.GetComponent<SpriteRenderer>().sprite);
        Run("wait 0.25");
        // A quarter second moves the saw on to its second frame.
        Assert.Same(saw.rotateFrames[1], saw.GetComponent<SpriteRenderer>().sprite);
        Run("mouse 640 400");
        Run("mouse 640 400 click");
        // A hover and then a click at the same point turn the image red.
        Assert.Equal(new Color(1, 0, 0), GameObject.Find("ColorImage").GetComponent<Image>().color);
        Run("wait 3");
        GameEventManager.ObstacleAvoided -= count;
        // Exactly one obstacle was counted as avoided within those 3 s.
        Assert.Equal(1, avoided);
        Assert.Null(GameObject.Find("Saw"));
        Assert.InRange(GameObject.Find("BGPiece").transform.position.x, -6f, 8f);
        Assert.Null(GameObject.Find("CoinCollect"));
        Assert.Null(GameObject.Find("BombNotification"));
        Assert.Null(GameObject.Find("CollectedAnim"));
        Assert.NotEqual(0f, GameObject.Find("Rotate").transform.eulerAngles.y);
        Assert.InRange(GameObject.Find("LoadingBar").GetComponent<Image>().fillAmount, 0.01f, 1f);
        // Exactly three TextMeshPro texts read "@".
        Assert.Equal(3, Object.FindObjectsOfType<TextMeshPro>().Count(t => t.text == "@"));
        Assert.Contains("Reporter:", Out);
        Accordion accordion = Object.FindObjectOfType<Accordion>();
        Assert.Equal(Accordion.Transition.Tween, accordion.transition);
        Assert.NotNull(accordion.GetComponent<VerticalLayoutGroup>());
        RectTransform from = GameObject.Find("ColorImage").GetComponent<RectTransform>(), to = GameObject.Find("VRTarget").GetComponent<RectTransform>();
        to.anchoredPosition = from.switchToRectTransform(to);
        // Setting the target's anchored position from the conversion puts both at the same world
        // position.
        Assert.Equal(from.position, to.position);
    }
}
