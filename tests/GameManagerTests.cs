/*
 * Plays GameManager's rules through the host's commands and checks what they leave behind in
 * GameData, PlayerPrefs and the scene. Each test enters a run with Play, then raises
 * GameEventManager events directly instead of waiting for real collisions. GameData fields and
 * PlayerPrefs are shared static state, so the test classes rely on the assembly-wide attribute
 * that turns off parallel runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// GameManager's rules in the host's GamePlay scene, with Baloo (shop index 1) as the chosen character.
public class GameManagerTests : HostTest
{
    /// <summary>
    /// The base constructor has already pointed the save folder at a new temporary directory and
    /// reset the engine. Char_1 is set before StartInGamePlay so that the scenes find the character
    /// already unlocked when they first read the prefs.
    /// </summary>
    public GameManagerTests()
    {
        PlayerPrefs.SetInt("Char_1", 1);
        StartInGamePlay();
    }

    static void Play()
    {
        // Goes from the menu to the map, picks Baloo's area and confirms the popup. The P_ID check
        // proves index 1 is now the chosen character, so the per-character keys ending in _1 are
        // the ones a run updates.
        Commands.Run("press GameManager PlayBtn");
        Commands.Run("press Baloo OnEpisodeClick");
        Commands.Run("press OKBtn click");
        Assert.Equal(1, PlayerPrefs.GetInt("P_ID"));
    }

    [Fact]
    public void RetryReloadsTheSceneAndStartsAFreshRunWithTheShopsArrows()
    {
        Play();
        // Lets the run get going before any events are raised.
        Commands.Run("wait 3");
        GameEventManager.TriggerCollectCoin();
        GameEventManager.TriggerObstacleAvoided();
        GameEventManager.TriggerCollectionOfItem(Constants.TAG_BOTTLE);
        GameEventManager.TriggerGameOver();
        // ShotCount is written after game over and before Retry. The final assertion expects
        // shotCount 10, so the fresh run takes its arrows from this pref.
        PlayerPrefs.SetInt("ShotCount", 10);
        Commands.Run("press RetryBtn click");
        Commands.Run("frames 3");
        Assert.False(GameData.isRetried);
        Assert.NotNull(GameObject.Find("HudPanel"));
        Assert.True(PlayerController.instance.isGamerunning);
        // The coin, avoided and bottle counters of the finished run must all be back at 0 after
        // the reload.
        Assert.Equal(new[] { 0, 0, 0, 10 }, new[] { GameData.coinsCollectedInCurrentGame, GameData.avoidedObstacles, GameData.waterBottleCount, GameData.shotCount });
    }

    [Fact]
    public void FoodAddsToTheSavedFoodAndToTheFruitOrMeatCount()
    {
        PlayerPrefs.SetInt("Coins", 100);
        // totalCoins is zeroed first, so the later check shows it is set from the saved Coins
        // rather than added onto a leftover value.
        GameData.totalCoins = 0;
        Play();
        Commands.Run("wait 1");
        int food = GameData.coinsCollectedInCurrentGame, coins = PlayerPrefs.GetInt("Coins");
        GameEventManager.TriggerCollectCoin();
        GameEventManager.TriggerMeatEvent(3);
        // One coin event plus a meat event of 3 add 4. Food, the Coins pref and totalCoins each
        // grow by exactly 4.
        Assert.Equal(food + 4, GameData.coinsCollectedInCurrentGame);
        Assert.Equal(coins + 4, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(coins + 4, GameData.totalCoins);
        // Coins was seeded at 100, so it cannot be lower. Fruit of at least 1 and Meat of at least
        // 3 show that the coin counted as fruit and that the meat event counted its amount.
        Assert.True(coins >= 100 && PlayerPrefs.GetInt("Fruit") >= 1 && PlayerPrefs.GetInt("Meat") >= 3);
        GameEventManager.TriggerCollectionOfItem(Constants.TAG_FOODCANE3);
        GameEventManager.TriggerCollectionOfItem(Constants.TAG_MOVING);
        // A FOODCANE3 tag counts as one food cane, and a MOVING tag counts as one enemy killed.
        Assert.Equal(1, GameData.foodCaneCount);
        Assert.Equal(1, GameData.enemyKilledCount);
        GameEventManager.TriggerCollectionOfItem(Constants.TAG_BALOOINVINCIBLE);
        Assert.True(GameData.ISBalooPowerupCollected);
        Assert.Equal(PowerupTypes.BalooInvincible, PlayerController.instance.GetCurrentPowerUp());
        GameEventManager.TriggerGameOver();
        Assert.False(GameData.ISBalooPowerupCollected);
    }

    [Fact]
    public void GameOverAddsTheRunOnceToTheChosenCharactersSavedStats()
    {
        PlayerPrefs.SetInt("CharactersDistanc_1", 50);
        PlayerPrefs.SetInt("CharactersFoodCollected_1", 7);
        PlayerPrefs.SetInt("TotalDistance", 500);
        Play();
        Commands.Run("wait 8");
        GameEventManager.TriggerObstacleAvoided();
        GameEventManager.TriggerGameOver();
        int run = GameData.coveredRun, food = GameData.coinsCollectedInCurrentGame;
        Assert.True(run > 0);
        Assert.NotNull(GameObject.Find("GameOverPanel"));
        Assert.Equal(50 + run, PlayerPrefs.GetInt("CharactersDistanc_1"));
        Assert.Equal(7 + food, PlayerPrefs.GetInt("CharactersFoodCollected_1"));
        Assert.Equal(GameData.avoidedObstacles, PlayerPrefs.GetInt("CharactersEnemiesAvoided_1"));
        Assert.Equal(500 + run, PlayerPrefs.GetInt("TotalDistance"));
        Assert.Equal(500 + run, GameData.TotalCoveredRun);
        // Character 0's distance stays 0, so only the chosen character's stats grow.
        Assert.Equal(0, PlayerPrefs.GetInt("CharactersDistanc_0"));
        // The same death reported again later does not count again.
        Commands.Run("frames 30");
        // This game-over event comes 30 frames after the first one.
        GameEventManager.TriggerGameOver();
        Assert.Equal(500 + run, PlayerPrefs.GetInt("TotalDistance"));
        Assert.Equal(50 + run, PlayerPrefs.GetInt("CharactersDistanc_1"));
    }
}
