/*
 * Plays the game's jobs through the command runner in GamePlay and checks the outcome in GameData,
 * PlayerPrefs, UI texts and object positions. The helpers share the runner, its x position and the
 * scene's ObstaclesManager. Play enters a run with Bagheera. Put activates an object at an offset
 * ahead of the runner. Pooled and Enemy pick inactive members of the scene's pools. Die ends a run
 * with a rock hit at health 1. Most steps then wait real frames so that physics, timers and
 * spawning can act before anything is asserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.ralsabex.achievement;
using com.ralsabex.bonus;
using com.ralsabex.common;
using com.ralsabex.map;
using com.ralsabex.quest;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One test a job of JOBS.md played in the host's GamePlay scene (jobs 7-17, 19-21), driven through the
// host's commands as a player would. What a run brings by chance (enemies, food, items) is put just
// ahead of the runner from the scene's own pools, after clearing the ones the run laid.
public class GamePlayJobTests : HostTest
{
    public GamePlayJobTests()
    {
        // GameData is static and outlives a test, so the coin total is cleared before the host
        // starts.
        GameData.totalCoins = 0;
        StartInGamePlay();
    }

    /// <summary>
    /// GameObject.Find returns null for a missing or inactive object, so Get throws instead of
    /// returning a component.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static bool Shown(string name) => GameObject.Find(name) != null;
    static PlayerController Runner => PlayerController.instance;
    static float X => Runner.transform.position.x;
    /// <summary>
    /// The manager is looked up on every use, so the helpers follow the new scene after Retry or
    /// Home reloads it.
    /// </summary>
    static ObstaclesManager Obstacles => Object.FindObjectOfType<ObstaclesManager>();
    static string Text(string name) => Get<Text>(name).text;

    /// <summary>Menu Play, the character's area on the map, then its popup's OK; the runner is made
    /// sturdy so that chance hits don't end the run.</summary>
    static void Play()
    {
        Run("press GameManager PlayBtn");
        Run("press Bagheera OnEpisodeClick");
        Run("press Bagheera OnPopupButtonClick");
        // Health is set after the popup, when the run has already set up the runner.
        Runner.playerHealth = 100;
    }

    /// <summary>Brings g out at dx ahead of the runner, at height y.</summary>
    static GameObject Put(GameObject g, float dx, float y = -3.7f)
    {
        g.SetActive(true);
        // The default height of -3.7 is the runner's lower level; Job08 reads PosY at -3.7 before
        // any move up.
        g.transform.position = new Vector3(X + dx, y, 0);
        return g;
    }

    /// <summary>A free pooled object of the run holding a T (food, companion pickup) in its place.</summary>
    static GameObject Pooled<T>() where T : Component
    {
        Transform t = Obstacles.transform;
        // Only direct children of the manager are searched. A child counts if it carries T itself
        // or holds it at its own origin. First throws if every such child is already in use.
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject)
            .First(g => !g.activeSelf && g.GetComponentsInChildren<T>(true).Any(c => c.gameObject == g || c.transform.localPosition == Vector3.zero));
    }

    /// <summary>An enemy of a type (0 a rock, 1 a walker) on the runner's level, the run's others cleared
    /// (one that was beaten keeps its body off); the pool's last free one, which the run hands out last.</summary>
    static GameObject Enemy(int type, float dx, float y = -3.5f)
    {
        Obstacles.StopAllanimation();
        // Child 0 is the enemy's body. Job10 shows a kill turns it off, so requiring it active
        // skips one that was beaten.
        GameObject e = Obstacles.spawnedEnemyLists[type].Last(g => !g.activeSelf && g.transform.GetChild(0).gameObject.activeSelf);
        // The enemy is renamed to its type number, as Job12 does for the one it places by hand.
        e.name = "" + type;
        return Put(e, dx, y);
    }

    static void Die()
    {
        // Job09 shows each rock hit takes 1 health, so at 1 the next hit ends the run. Half a
        // second is enough for the collision and the game-over panel.
        Runner.playerHealth = 1;
        Enemy(0, 1.5f);
        Run("wait 0.5");
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void Job07_RunStartsFromTheMapPopupLaysPlatformsScoresFollowsAndScrolls()
    {
        Transform menuPlatform = GameObject.Find("MenuPlatform1").transform;
        float menuX = menuPlatform.position.x;
        Run("wait 1");
        // The menu platform already scrolls before Play.
        Assert.True(menuPlatform.position.x < menuX - 3);
        Play();
        menuX = menuPlatform.position.x;
        Run("frames 5");
        // Once the run starts, the menu platform stops moving for these five frames.
        Assert.Equal(menuX, menuPlatform.position.x);
        Assert.True(Shown("HudPanel"));
        Assert.False(Shown("MapPanel"));
        Color sky = Camera.main.backgroundColor;
        float milestone = GameObject.Find("Milestone").transform.position.x;
        Run("wait 25");
        // After 25 s of running, the loop waits for the speed to pass 6, showing that the speed
        // grows during a run.
        Until(() => Runner.playerSpeed > 6);
        Assert.True(GameData.coveredRun > 10 && GameData.actualScore >= GameData.coveredRun);
        Assert.Equal("" + GameData.actualScore, Text("Score"));
        // The camera stays 5 units ahead of the runner, compared to 2 decimal places.
        Assert.Equal(X + 5, Camera.main.transform.position.x, 2);
        // Colliders on layer 8 are the ground pieces. The check needs ground laid behind the
        // runner but within 30 units of it, and more than 20 units ahead of it.
        float[] ground = Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.gameObject.layer == 8).Select(b => b.transform.position.x).ToArray();
        Assert.True(ground.Min() > X - 30 && ground.Max() > X + 20);
        // A positive texture offset on the ground layer's material shows the background has
        // scrolled.
        Assert.True(BGScrollManager.Instance.groundLayer.GetComponent<MeshRenderer>().sharedMaterial.GetTextureOffset("_MainTex").x > 0);
        Assert.NotEqual(sky, Camera.main.backgroundColor);
        Assert.False(Shown("MenuPlatform1"));
        Assert.True(GameObject.Find("Milestone").transform.position.x > milestone);

        // Items and the companion pickup are laid on every level, the top one too (taken away as
        // they come; a fast runner for a short test).
        GameObject companion = Obstacles.gameObject.GetComponentsInChildren<Collectibles>(true).Single().gameObject;
        bool topItem = false, topCompanion = false;
        // The loop stops at 20000 frames or once both kinds have been seen above y = 1, above both
        // running heights that Job08 reads.
        for (int i = 0; i < 20000 && !(topItem && topCompanion); i++)
        {
            // Speed and health are set again on every frame, because the run changes them as it
            // goes.
            Runner.playerSpeed = 100;
            Runner.playerHealth = 100;
            foreach (GameObject g in Obstacles.spwanPowerUps.Append(companion).Where(g => g.activeSelf))
            {
                topItem |= g != companion && g.transform.position.y > 1;
                topCompanion |= g == companion && g.transform.position.y > 1;
                // Each one seen is switched off so that the run can lay it again at another
                // height.
                g.SetActive(false);
            }
            Engine.Frame();
        }
        Assert.True(topItem && topCompanion);
    }

    [Fact]
    public void Job08_SwipesMoveUpOnlyUnderAPlatformAndDropBack()
    {
        Play();
        Run("swipe up");
        // With no platform overhead, swipe up leaves the runner at the lower level, to one decimal
        // place.
        Assert.Equal(-3.7, Runner.PosY, 1);
        // Casts 2.5 units upward from the lower level against layer 9 only (mask 1 << 9). Layer 9
        // holds the upper platforms.
        Func<float, bool> above = dx => Physics2D.Raycast(new Vector2(X + dx, -3.7f), new Vector2(0, 1), 2.5f, 1 << 9);
        // Waits until a platform is above both the runner and 4 units ahead, so the platform is
        // still there when the move ends.
        Until(() => above(0) && above(4));
        Run("swipe up");
        Run("wait 0.3");
        // -0.6 is the upper level.
        Assert.Equal(-0.6, Runner.PosY, 1);
        Run("swipe down");
        Run("wait 0.3");
        Assert.Equal(-3.7, Runner.PosY, 1);
    }

    [Fact]
    public void Job09_EnemiesMoveWhenNearHurtAndCountAsAvoidedOnceTheyPass()
    {
        // The big one's saved count goes on after a restart.
        GameData.SherekhanAvoided = 0;
        PlayerPrefs.SetInt("Sherekhanvoidcount", 5);
        Run("press GameManager HomeBtn");
        Run("frames 2");
        // Going Home and back reloads the scene, so the saved count of 5 is read again on the way
        // in.
        Play();
        Run("wait 20");
        // The text is found in the console output that HostTest captures.
        Assert.Contains("Before Enemy pos Index", output.ToString());
        // A type-3 enemy is placed 22 units ahead on the upper level. Its passing is what raises
        // Sherekhanvoidcount in this test.
        GameObject walker = Enemy(3, 22, -0.5f);
        float x = walker.transform.position.x;
        int avoided = GameData.avoidedObstacles;
        Run("frames 5");
        // While it is far from the runner, the enemy stays still.
        Assert.Equal(x, walker.transform.position.x);
        // The loop waits until the enemy is gone or has fallen 3 units behind the runner.
        Until(() => !walker.activeSelf || walker.transform.position.x < X - 3);
        Assert.True(GameData.avoidedObstacles > avoided);
        Assert.True(PlayerPrefs.GetInt("Sherekhanvoidcount") > 5);

        Runner.playerHealth = 4;
        Enemy(1, 2);
        Run("wait 0.5");
        // A walker takes 1 health: 4 becomes 3.
        Assert.Equal(3, Runner.playerHealth);
        float speed = Runner.playerSpeed;
        Enemy(0, 2);
        Run("wait 0.5");
        Assert.Equal(2, Runner.playerHealth);
        Assert.Equal("Stumble", Runner.playerAnim.CurrentState);
        // A rock also takes 1 health, plays the Stumble animation and slows the runner.
        Assert.True(Runner.playerSpeed < speed);
        // A second rock while slowed down: the speed still comes back.
        Enemy(0, 2);
        Run("wait 3");
        Assert.Equal(1, Runner.playerHealth);
        // The third rock leaves 1 health. Three seconds later the speed is back to at least its
        // earlier value.
        Assert.True(Runner.playerSpeed >= speed);
        Enemy(0, 2);
        Run("wait 0.5");
        // At 1 health the next rock ends the run and the runner is switched off.
        Assert.False(Runner.gameObject.activeSelf);
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void Job10_ArrowsSpendBloodArrowsFirstAndAKillScoresFive()
    {
        Play();
        // Waits until the run has covered some distance before shooting.
        Until(() => GameData.coveredRun > 0);
        GameData.bloodArrowCount = 1;
        GameObject e = Enemy(1, 6);
        Run("press FireBtn click");
        // With one blood arrow held, the first shot uses it.
        Assert.Equal(GameData.ArrowType.BloodArrow, GameData.TypeArrow);
        int distance = GameData.coveredRun;
        Run("wait 0.4");
        Assert.False(e.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Killed"));
        Assert.Equal(1, GameData.enemyKilledCount);
        // The kill adds at least 5 to the score on top of the distance read just before it.
        Assert.True(GameData.actualScore >= distance + 5);
        Assert.Equal(5, GameData.shotCount);
        Run("press FireBtn click");
        // shotCount reads 5 after the first shot and drops by one with the second, once no blood
        // arrow is left.
        Assert.Equal(4, GameData.shotCount);
    }

    [Fact]
    public void Job11_FoodCountsTheMagnetPullsItInAndItemsCount()
    {
        Play();
        Run("wait 3");
        Obstacles.StopAllanimation();
        int food = GameData.coinsCollectedInCurrentGame, coins = PlayerPrefs.GetInt("Coins");
        // The food is placed slightly below the lower level, at -3.9, 2 units ahead.
        GameObject meat = Put(Pooled<Coin>(), 2, -3.9f);
        Run("wait 0.5");
        Assert.False(meat.activeSelf);
        Assert.True(GameData.coinsCollectedInCurrentGame > food);
        // The Coins pref rises by exactly the food gained in this run.
        Assert.Equal(coins + GameData.coinsCollectedInCurrentGame - food, PlayerPrefs.GetInt("Coins"));
        Assert.True(PlayerPrefs.GetInt("Meat") > 0);
        food = GameData.coinsCollectedInCurrentGame;
        // Food placed 1.2 above the runner is still taken.
        GameObject high = Put(Pooled<Coin>(), 2, Runner.PosY + 1.2f);
        Run("wait 0.5");
        Assert.False(high.activeSelf);
        Assert.True(GameData.coinsCollectedInCurrentGame > food);
        // Starts at 1 because index 0 is the FireStick (Job12), which would change the run.
        for (int i = 1; i < Obstacles.spwanPowerUps.Length; i++)
        {
            Put(Obstacles.spwanPowerUps[i], 2);
            Run("wait 0.5");
        }
        // Each item is counted once. The arrows end at 7.
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 7 }, new[] { GameData.waterBottleCount, GameData.medicineCount, GameData.megnetCount, GameData.burgerCount, GameData.foodCaneCount, GameData.shotCount });
    }

    [Fact]
    public void Job12_FireStickPushesWalkersAwayAndCompanionsShieldUntilTheyEnd()
    {
        Play();
        Run("wait 3");
        Put(Obstacles.spwanPowerUps[0], 2);
        Run("wait 0.5");
        Assert.Equal(PowerupTypes.FireStick, Runner.GetCurrentPowerUp());
        int avoided = GameData.avoidedObstacles;
        GameObject walker = Enemy(1, 5);
        // One on the level above, near enough to walk, turns and runs off when the stick meets the first.
        GameObject fleeing = Put(Obstacles.spawnedEnemyLists[2].First(g => !g.activeSelf), 12, -0.5f);
        fleeing.name = "2";
        float x = fleeing.transform.position.x;
        Run("wait 1");
        Assert.False(walker.activeSelf);
        // The walker that meets the stick disappears and counts as avoided, and health stays at
        // 100.
        Assert.Equal(avoided + 1, GameData.avoidedObstacles);
        Assert.Equal(100, Runner.playerHealth);
        // The enemy on the upper level runs away, more than 5 units ahead of where it stood.
        Assert.True(fleeing.transform.position.x > x + 5);
        // Checked in the frame the power-up ends, before the run can spawn the hidden one again.
        Run("wait 13");
        for (int i = 0; i < 120 && Runner.GetCurrentPowerUp() != PowerupTypes.None; i++)
            Run("frames 1");
        Assert.Equal(PowerupTypes.None, Runner.GetCurrentPowerUp());
        Assert.False(Obstacles.spwanPowerUps[0].activeSelf);
        Assert.False(fleeing.activeSelf);
        // The walker the stick met comes back from the pool walking at the runner.
        x = Put(walker, 10, -3.5f).transform.position.x;
        Run("frames 10");
        // Brought back from the pool, the walker moves toward the runner again instead of running
        // off.
        Assert.True(walker.transform.position.x < x);
        // A rock ends FireStick early.
        Put(Obstacles.spwanPowerUps[0], 2);
        Run("wait 5");
        Enemy(0, 2);
        Run("wait 0.5");
        // Five seconds into a second FireStick, a rock hit ends it.
        Assert.Equal(PowerupTypes.None, Runner.GetCurrentPowerUp());

        // A companion pickup, and a second one 5 s later: both end 15 s after the first.
        Put(Pooled<Collectibles>(), 2);
        Run("wait 0.5");
        Assert.True(GameData.ISBagheeraPowerupCollected);
        int health = Runner.playerHealth;
        Enemy(0, 2);
        // A rock taken during the companion power-up costs no health.
        Run("wait 4.5");
        Assert.Equal(health, Runner.playerHealth);
        Put(Pooled<Collectibles>(), 2);
        Run("wait 7");
        Assert.NotEqual(PowerupTypes.None, Runner.GetCurrentPowerUp());
        Run("wait 4");
        // Worked times: the first pickup lands at about 0.5 s and the second at about 5 s. The
        // power-up is still on at about 12 s and off at about 16 s, so it ends 15 s after the
        // first.
        Assert.Equal(PowerupTypes.None, Runner.GetCurrentPowerUp());
        Assert.False(GameData.ISBagheeraPowerupCollected);
    }

    [Fact]
    public void Job13_FourSpecialItemsUnlockARandomLockedCharacter()
    {
        Play();
        Run("wait 3");
        for (int i = 0; i < 4; i++)
        {
            // Four unlockable items are laid at the bottom level, 2 units ahead, half a second
            // apart.
            Obstacles.CreateUnlockableItems(X + 2, ObstacleHeight.Bottom, 0);
            Run("wait 0.5");
        }
        // Range(3, 7) covers indices 3 to 9. Single asserts that exactly one of them was unlocked
        // by the four items.
        int unlocked = Enumerable.Range(3, 7).Single(c => PlayerPrefs.GetInt("Char_" + c) == 1);
        Assert.Equal(Assets.Names[unlocked] + " Unlocked", Object.FindObjectOfType<FreeCharacterUnlockSystem>().CharUnlockedTextfrag.text);
        Assert.True(Shown("Special3"));
        Run("wait 3");
        // The unlock text is hidden again after 3 s.
        Assert.False(Shown("CharUnlockedText"));
    }

    [Fact]
    public void Job14_GameOverShowsTheRunSavesItsStatsAndOffersReviveRetryHomeShopShare()
    {
        Play();
        Run("wait 8");
        Die();
        LocalizationModel data = MainDriver.Instance.LocalizedData;
        Assert.Equal(data.DistanceSurvivedText + " " + GameData.coveredRun, Text("Distance"));
        Assert.Equal(data.FoodCollectedText + " " + GameData.coinsCollectedInCurrentGame, Text("FoodCollected"));
        Assert.Equal(data.ObstaclesAvoidedText + " " + GameData.avoidedObstacles, Text("Avoided"));
        Assert.Equal(data.TotalScore + " " + GameData.actualScore, Text("TotalScore"));
        // Bagheera's stats land in the _0 keys, so Bagheera is index 0.
        Assert.Equal(GameData.coinsCollectedInCurrentGame, PlayerPrefs.GetInt("CharactersFoodCollected_0"));
        Assert.Equal(GameData.avoidedObstacles, PlayerPrefs.GetInt("CharactersEnemiesAvoided_0"));
        Run("press ShareBtn click");
        Run("frames 3");
        Assert.Contains("I survived " + GameData.actualScore + " meters", output.ToString());
        Run("press ReviveBtn click");
        Assert.True(Runner.gameObject.activeSelf && Shown("HudPanel") && GameData.isplayerRevived);
        // After a revive, no enemy is active anywhere from 10 units behind the runner onward.
        Assert.DoesNotContain(Obstacles.spawnedEnemyLists.SelectMany(l => l), e => e.activeSelf && e.transform.position.x > X - 10);
        Run("wait 3");
        Die();
        Assert.True(GameData.coveredRun > 0);
        Assert.Equal(GameData.coveredRun, PlayerPrefs.GetInt("CharactersDistanc_0"));
        // The saved totals equal the final distance, not the sum of both deaths, so a revived run
        // is counted only once.
        Assert.Equal(GameData.coveredRun, PlayerPrefs.GetInt("TotalDistance"));
        Run("press RetryBtn click");
        Run("frames 2");
        Assert.True(Shown("HudPanel") && Runner.isGamerunning);
        Run("press GameManager HomeBtn");
        Run("frames 2");
        Assert.True(Shown("MenuPanel"));
        Run("press GameManager ShopBtn");
        // ShopBtn leaves GamePlay for the Shop scene.
        Assert.Equal("Shop", Engine.ActiveSceneName);
    }

    [Fact]
    public void Job15_PauseStopsTheRunAndListsTheTasksUntilResumed()
    {
        Play();
        Run("wait 2");
        Run("press PauseBtn click");
        Assert.True(Shown("PausePanel"));
        TrophiesManager trophies = Object.FindObjectOfType<TrophiesManager>();
        Assert.Equal("LEVEL 1", trophies.pauseLeveno.text);
        Assert.All(trophies.pauseTasks, t => Assert.NotEmpty(t.text));
        float x = X;
        Run("wait 1");
        // While paused, the runner does not move for a full second.
        Assert.Equal(x, X);
        Run("press ResumeBtn click");
        Run("wait 1");
        // After Resume the runner covers more than 3 units in a second.
        Assert.True(X > x + 3);
        Assert.False(Shown("PausePanel"));
    }

    [Fact]
    public void Job16_MeetingTheLevelsTasksFillsTheStarsAndMovesToTheNextLevel()
    {
        Play();
        TrophiesManager trophies = Object.FindObjectOfType<TrophiesManager>();
        Assert.Equal("LEVEL 1", trophies.lvlNo.text);
        for (int i = 0; i < 5; i++)
        {
            // Five food items are placed on the lower level before the distance target is reached.
            Put(Pooled<Coin>(), 2, -3.9f);
            Run("wait 0.3");
        }
        Until(() => GameData.coveredRun >= 10);
        Die();
        // The level moves on some time after game over, so the loop waits for it.
        Until(() => PlayerPrefs.GetInt("Level") == 2);
        Assert.All(trophies.stars, s => Assert.True(s.fillAmount > 0.9f));
        // All three task prefs start again from 0 for level 2.
        Assert.Equal(new[] { 0, 0, 0 }, new[] { PlayerPrefs.GetInt("Task1"), PlayerPrefs.GetInt("Task2"), PlayerPrefs.GetInt("Task3") });
        Run("press RetryBtn click");
        Run("frames 2");
        trophies = Object.FindObjectOfType<TrophiesManager>();
        Assert.Equal("LEVEL 2", trophies.lvlNo.text);
        Assert.All(trophies.taskList, t => Assert.NotEmpty(t.text));
        Die();
        Run("wait 8");
        // Dying at once on level 2 meets no tasks, so the level stays 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void TrophyTaskShownAsDoneStaysDoneAndTasksReadTheChosenCharacter()
    {
        // Level 7's third task: a character other than the first chosen.
        PlayerPrefs.SetInt("Level", 7);
        // Character 1 is unlocked so that Baloo can be chosen on the map.
        PlayerPrefs.SetInt("Char_1", 1);
        Run("press GameManager PlayBtn");
        Run("press Baloo OnEpisodeClick");
        Run("press Baloo OnPopupButtonClick");
        Run("frames 2");
        Die();
        Run("wait 8");
        // Only the third task's pref is marked, with 2.
        Assert.Equal(new[] { 0, 0, 2 }, new[] { PlayerPrefs.GetInt("Task1"), PlayerPrefs.GetInt("Task2"), PlayerPrefs.GetInt("Task3") });
        Run("press RetryBtn click");
        Run("frames 2");
        TrophiesManager trophies = Object.FindObjectOfType<TrophiesManager>();
        // On Retry the third task's text is empty, so a task shown as done stays done.
        Assert.Empty(trophies.taskList[2].text);
        Die();
        Run("wait 3");
        Assert.Equal(1f, trophies.stars[0].fillAmount);
        Assert.Equal(0f, trophies.stars[1].fillAmount);
        // Only one of the stars is full, so the level stays at 7.
        Assert.Equal(7, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void Job17_MapUnlocksWithEnoughFoodChoosesACharacterAndTellsStories()
    {
        PlayerPrefs.SetInt("Coins", 600);
        Run("press GameManager PlayBtn");
        Assert.Equal(10, Object.FindObjectsOfType<Area>().Length);
        // The locked Kaa area is dimmed to alpha 0.7.
        Assert.Equal(0.7, Get<Image>("Kaa").color.a, 2);
        Run("press Hathi OnEpisodeClick");
        // A locked area asks for currency and offers BuyBtn.
        Assert.Contains(MainDriver.Instance.LocalizedData.RequiredCurrency, Text("PlayerName"));
        Assert.True(Shown("BuyBtn"));
        Run("press Mowgli OnEpisodeClick");
        Run("press UnlockCharBtn click");
        Assert.Equal(1, PlayerPrefs.GetInt("Char_2"));
        // Unlocking Mowgli costs 100: 600 becomes 500. The area's alpha then goes back to 1.
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, Get<Image>("Mowgli").color.a, 2);
        Run("press Mowgli OnEpisodeClick");
        // Clicking an unlocked area chooses it, so P_ID becomes 2.
        Assert.Equal(2, PlayerPrefs.GetInt("P_ID"));
        MapService map = Object.FindObjectOfType<MapService>();
        Run("press StoryPopup initialize Mowgli");
        // An unlocked character's popup shows the intro story, and a locked one shows the locked
        // story.
        Assert.Equal(map.FetchEpisodeStory("Mowgli").Story.Intro[0].Text, Text("CharacterName"));
        Run("press StoryPopup initialize Hathi");
        Assert.Equal(map.FetchEpisodeStory("Hathi").Story.Locked[0].Text, Text("CharacterName"));
        Run("wait 1");
        // The episodes listed are names 1 to 5 of Assets.Names, in that order.
        Assert.Equal(Assets.Names.Skip(1).Take(5), Object.FindObjectsOfType<EpisodeCollection>().Select(e => e.name));
        Run("key escape");
        Assert.True(Shown("MenuPanel") && !Shown("HelpPanel") && !Shown("MapPanel"));
        Run("press GameManager PlayBtn");
        Run("press Mowgli OnEpisodeClick");
        // The scene started with the first character: the run starts with the chosen one, its
        // health and its food (fruit), and Sherkhan comes in.
        Run("press OKBtn click");
        Run("wait 2");
        Assert.True(Shown("HudPanel") && Runner.isGamerunning);
        Assert.Equal("Mowgli", Runner.Player.playerCharacter.playerName);
        Assert.Equal(Constants.PLAYER_MAX_HEALTH, Runner.playerHealth);
        // Every food under the manager carries the coin tag.
        Assert.All(Obstacles.gameObject.GetComponentsInChildren<Coin>(true), c => Assert.Equal(Constants.TAG_COIN, c.tag));
    }

    [Fact]
    public void Job19_QuestsCompleteFromSavedStatsPayOnceAndSpawnFollowUps()
    {
        PlayerPrefs.SetInt("Coins", 50);
        PlayerPrefs.SetInt("Char_3", 1);
        PlayerPrefs.SetInt("Char_1", 1);
        // Character 1 has saved food of 30, which is what Baloo's quest value reads.
        PlayerPrefs.SetInt("CharactersFoodCollected_1", 30);
        // The saved count of completed quests goes on after a restart.
        GameData.QuestCompleteCount = 0;
        PlayerPrefs.SetInt("questcount", 10);
        Run("press GameManager HomeBtn");
        Run("frames 2");
        Run("press QuestsBtn click");
        QuestItemView kaa = Object.FindObjectsOfType<QuestItemView>().Single(v => v.ID == "Quest_1");
        Assert.True(kaa.Claim.interactable);
        kaa.OnClaimButtonClick();
        Assert.False(kaa.gameObject.activeSelf);
        // Claiming Quest_1 pays 100: 50 becomes 150.
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        QuestData data = Object.FindObjectOfType<QuestData>();
        data.ClaimQuest("Quest_1");
        // A second claim of the same quest pays nothing.
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        // The follow-up quest becomes InProgress.
        Assert.Equal(QuestState.InProgress, data.FetchQuestData("Quest_2").QuestState);
        Assert.Contains(data.ListQuests(), q => q.Name == "Baloo" && q.Value > 25);
        // The saved count of 10 grows.
        Assert.True(PlayerPrefs.GetInt("questcount") > 10);
    }

    [Fact]
    public void Job20_AchievementsCompleteFromStatsCountAndPayOnce()
    {
        PlayerPrefs.SetInt("Fruit", 60);
        // Three characters unlocked: the follow-up goal is listed too.
        for (int c = 1; c <= 3; c++)
            PlayerPrefs.SetInt("Char_" + c, 1);
        Run("press AchievementsBtn click");
        AchievementsItem fruits = Object.FindObjectsOfType<AchievementsItem>().Single(a => a.ID == "Ach_5");
        Assert.True(fruits.AchievementClaimButton.interactable);
        // The label counts 2 achievements completed out of every item listed.
        Assert.Equal("2/" + Object.FindObjectsOfType<AchievementsItem>().Length, Text("Completed"));
        fruits.OnClaimButtonClick();
        Assert.False(fruits.gameObject.activeSelf);
        Object.FindObjectOfType<AchievementCollection>().Claim("Ach_5");
        // Coins reads 100 after both claims, so the second claim paid nothing.
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void Job21_DailyBonusPaysTheDaysFoodOnceADayAndRestartsAfterTheResetTime()
    {
        DailyBonusPopup popup = Get<DailyBonusPopup>("DailyBonusPopup");
        // A first start shows day 1.
        Assert.Equal("1", Text("DayCount"));
        Run("press CollectBtn click");
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.True(Shown("RewardPopup"));
        Assert.Contains("50", popup.RewardText.text);
        // LastClaimedTime is pushed back 1, 25 and then 49 hours. Going Home makes the popup read
        // it again.
        foreach (int hours in new[] { 1, 25, 49 })
        {
            // The saved bonus is read from its JSON, backdated and written back through a new
            // PersistanceService object.
            DailyBonusData bonus = JsonConvert.DeserializeObject<DailyBonusData>(FileIO.GetJSON("DailyBonus"));
            bonus.LastClaimedTime = DateTime.Now.AddHours(-hours);
            new GameObject("Save").AddComponent<PersistanceService>().PersistData(bonus, "DailyBonus");
            Run("press GameManager HomeBtn");
            Run("frames 2");
            // The popup comes back only once more than a day has passed, so not after 1 hour.
            Assert.Equal(hours > 1, Shown("DailyBonusPopup"));
            if (hours > 1)
            {
                // At 25 h the count goes on to day 2. At 49 h, past 48, it starts again at day 1.
                Assert.Equal(hours < 48 ? "2" : "1", Text("DayCount"));
                Run("press CollectBtn click");
            }
        }
        // Worked total: day 1 pays 50, day 2 pays 75, and the restarted day 1 pays 50 again,
        // giving 175.
        Assert.Equal(50 + 75 + 50, PlayerPrefs.GetInt("Coins"));

        // A week whose first day is only a character: the day's character is drawn at the claim
        // and unlocked; with every character unlocked, the claim wins nothing.
        for (int round = 0; round < 2; round++)
        {
            DailyBonusData week = JsonConvert.DeserializeObject<DailyBonusData>(FileIO.GetJSON("DailyBonus"));
            // Day 1 now holds only a "Char" rule.
            week.allDaysBonus[0].BonusRuleSet = new List<BonusRuleSet> { new BonusRuleSet("Char", 0, 100) };
            // Three days back is past 48 hours, so the claim lands on day 1.
            week.LastClaimedTime = DateTime.Now.AddDays(-3);
            new GameObject("Save").AddComponent<PersistanceService>().PersistData(week, "DailyBonus");
            // In round 1 every character is already unlocked before the claim.
            if (round == 1)
                for (int c = 0; c < Assets.Names.Length; c++)
                    PlayerPrefs.SetInt("Char_" + c, 1);
            Run("press GameManager HomeBtn");
            Run("frames 2");
            popup = Get<DailyBonusPopup>("DailyBonusPopup");
            Run("press CollectBtn click");
            Assert.Equal(round == 0, Shown("RewardPopup"));
            if (round == 0)
            {
                // The reward text is the localized Unlock text followed by a name. Single asserts
                // that exactly one name matches.
                string won = Assets.Names.Single(n => popup.RewardText.text == MainDriver.Instance.LocalizedData.Unlock + n);
                Assert.Equal(1, PlayerPrefs.GetInt("Char_" + Array.IndexOf(Assets.Names, won)));
                popup.OnRewardPopClose();
            }
        }
        // With nothing left to unlock, no Char_-1 key gets written.
        Assert.False(PlayerPrefs.HasKey("Char_-1"));
        Assert.Equal(50 + 75 + 50, PlayerPrefs.GetInt("Coins"));
    }
}
