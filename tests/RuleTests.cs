/*
 * Checks quest, achievement, map, daily-bonus, save and pooling rules as xUnit tests against real
 * game components. Each test builds its objects through the Services, Shop and View helpers, sets
 * PlayerPrefs and static GameData counters as input, and asserts on PlayerPrefs, GameData or
 * component state, with Engine.Frame used where components must run a frame first. The constructor
 * points PERSISTENT_DATA_PATH at a unique temp folder and resets Engine and the counters. Dispose
 * fails a test if Engine recorded any exception, then deletes that folder.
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
using com.ralsabex.reward;
using Game.ShopItem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Rules the jobs rest on, run on the bundled data in a fresh save folder.
public class RuleTests : IDisposable
{
    /// <summary>
    /// The index of each name is the character id used in keys such as Char_1 and
    /// CharactersFoodCollected_1 (Char_1 is Baloo, Char_3 is Kaa), and it is also the shop item id
    /// built in Shop.
    /// </summary>
    static readonly string[] Names = { "Bagheera", "Baloo", "Mowgli", "Kaa", "Hathi", "Akela", "Raksha", "Ponya", "RikkiTikki", "Chil" };
    /// <summary>
    /// A new Guid per test instance keeps saved files from one test out of the next.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N"));

    public RuleTests()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        Engine.Reset();
        // These static counters outlive a test instance, so they are zeroed here.
        GameData.totalCoins = GameData.QuestCompleteCount = GameData.avoidedObstacles = GameData.TotalCoveredRun = 0;
    }

    public void Dispose()
    {
        // Exceptions caught by Engine would otherwise pass unnoticed.
        Assert.Empty(Engine.Exceptions);
        Directory.Delete(dir, true);
    }

    static GameObject Services()
    {
        // Both services go on the same object because components read them from there, for example
        // map.GetComponent<PersistanceService>() below.
        GameObject go = new GameObject("Services");
        go.AddComponent<PersistanceService>();
        go.AddComponent<RewardService>();
        return go;
    }

    static ShopAssetManager Shop()
    {
        ShopAssetManager shop = ScriptableObject.CreateInstance<ShopAssetManager>();
        // All ten items cost "100" with health 1; the area test's 150 to 50 coin drop follows from
        // this price.
        shop.shopItems = Names.Select((n, i) => new ShopItem { id = i, itemName = n, itemValue = "100", health = 1 }).ToArray();
        return shop;
    }

    // A component whose UI fields (Text, Button, Image) are filled with child objects.
    static T View<T>(GameObject go = null) where T : Component
    {
        // With no object given, a new one named after the component type is created.
        T view = (go ?? new GameObject(typeof(T).Name)).AddComponent<T>();
        // Only public fields whose type lives in UnityEngine.UI are filled, so references to
        // services or other views stay null for the test to set.
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType.Namespace == "UnityEngine.UI"))
        {
            GameObject child = new GameObject(f.Name);
            child.transform.SetParent(view.transform);
            f.SetValue(view, child.AddComponent(f.FieldType));
        }
        return view;
    }

    /// <summary>
    /// Returns the first matching quest in the unlocked active list, or null when none matches.
    /// </summary>
    static Quest Find(QuestData data, Func<Quest, bool> match) => data.LoadActiveQuests().Unlock.QuestList.FirstOrDefault(match);

    [Fact]
    public void FinishedQuestsUnlockTheirTriggersAndSpawnTemplatedFollowUps()
    {
        QuestData data = Services().AddComponent<QuestData>();
        // Quest_2 can't be finished yet and yields null; after Quest_1 finishes it becomes
        // InProgress.
        Assert.Null(data.FinishQuest("Quest_2"));
        data.FinishQuest("Quest_1");
        Quest done = data.FinishQuest("Quest_3");
        data.FinishQuest("Quest_4");

        Assert.True(done.IsClaimable);
        Assert.Equal(QuestState.InProgress, Find(data, q => q.ID == "Quest_2").QuestState);
        Quest next = Find(data, q => q.RequiredID?.Contains("Quest_3") == true);
        Assert.Equal(QuestState.InProgress, next.QuestState);
        Assert.Equal("Collect 50 food", next.DisplayName);
        Assert.Equal("Collect 50 food with Baloo", next.Description);
        Assert.Equal(150, next.Reward.Count);
        Assert.Equal(200, Find(data, q => q.RequiredID?.Contains("Quest_4") == true).Value);
        // Three finishes succeeded (Quest_1, Quest_3, Quest_4) while the Quest_2 attempt did not
        // count.
        Assert.Equal(3, PlayerPrefs.GetInt("questcount"));
    }

    [Fact]
    public void QuestClaimPaysOnceAndOnlyWhenFinished()
    {
        QuestData data = Services().AddComponent<QuestData>();
        // Claiming an unfinished quest pays nothing.
        data.ClaimQuest("Quest_5");
        Assert.Equal(0, GameData.totalCoins);

        data.FinishQuest("Quest_5");
        data.ClaimQuest("Quest_5");
        // A second claim returns null, so the coins stay at the single 50 payout.
        Assert.Null(data.ClaimQuest("Quest_5"));
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.Contains(data.LoadQuests().QuestList, q => q.ID == "Quest_5");
        // After claiming, the quest is still in the full list but gone from the active one.
        Assert.Null(Find(data, q => q.ID == "Quest_5"));
    }

    [Fact]
    public void QuestCollectionCompletesQuestsOfUnlockedCharactersFromTheirSavedStats()
    {
        PlayerPrefs.SetInt("Char_1", 1);
        PlayerPrefs.SetInt("CharactersFoodCollected_1", 30);
        // Character 0 is never unlocked here, so its 99 avoided enemies must not finish Quest_5.
        PlayerPrefs.SetInt("CharactersEnemiesAvoided_0", 99);
        GameObject go = Services();
        QuestCollection quests = go.AddComponent<QuestCollection>();
        quests.QuestData = go.AddComponent<QuestData>();
        quests.QuestItemView = View<QuestItemView>();
        quests.shopAssetManager = Shop();
        Engine.Frame();

        Assert.True(quests.QuestData.FetchQuestData("Quest_3").IsClaimable);
        // The follow-up with Value 50 is active once Quest_3 finishes from the 30 saved food.
        Assert.Equal(QuestState.InProgress, Find(quests.QuestData, q => q.Value == 50).QuestState);
        Assert.False(quests.QuestData.FetchQuestData("Quest_5").IsClaimable);
        Assert.Contains(quests.QuestItems, v => v.Name.text == "Collect 50 food");
    }

    [Fact]
    public void AreaCollectionListsTheFirstFiveEpisodesWhenItStartsBeforeItsTemplate()
    {
        AreaCollection areas = new GameObject("Areas").AddComponent<AreaCollection>();
        areas.ContainerRectTransform = areas.gameObject.AddComponent<RectTransform>();
        areas.EpisodeCollection = View<EpisodeCollection>();
        // The template carries Names[0]; the spawned episodes start after it, at Baloo.
        areas.EpisodeCollection.Name.text = Names[0];
        areas.EpisodeCollection.MapService = areas.gameObject.AddComponent<MapService>();
        Engine.Frames(10);

        // The template was made outside the areas object, so only the spawned episodes are found
        // here: Baloo, Mowgli, Kaa, Hathi, Akela.
        Assert.Equal(Names.Skip(1).Take(5), areas.gameObject.GetComponentsInChildren<EpisodeCollection>().Select(e => e.name));
    }

    [Fact]
    public void AchievementsCompleteFromStatsUnlockFollowUpsAndPayOnce()
    {
        PlayerPrefs.SetInt("Fruit", 60);
        PlayerPrefs.SetInt("Meat", 5);
        GameObject go = Services();
        go.AddComponent<AchievementsService>();
        AchievementCollection achievements = go.AddComponent<AchievementCollection>();
        achievements.AchievementsItemView = View<AchievementsItem>();
        achievements.AchievementsCompleted = new GameObject("Count").AddComponent<Text>();
        achievements.shopAssetManager = Shop();
        Engine.Frame();

        AchievementsService service = go.GetComponent<AchievementsService>();
        // With Fruit 60 and Meat 5 saved, Ach_5 is complete and Ach_6 is not.
        Assert.True(service.FetchAchievementData("Ach_5").IsClaimable);
        Assert.False(service.FetchAchievementData("Ach_6").IsClaimable);
        Assert.True(achievements.Claim("Ach_5"));
        // The repeated claim adds nothing, leaving totalCoins at the one 100 payout.
        achievements.Claim("Ach_5");
        Assert.Equal(100, GameData.totalCoins);

        service.FinishAchievement("Ach_7");
        Assert.Equal(AchievementState.InProgress, service.FetchAchievementData("Ach_8").AchievementState);
    }

    [Fact]
    public void DailyBonusOpensAfterTheRefreshTimeAndRestartsTheWeekAfterTheResetTime()
    {
        DailyBonusPopup popup = new GameObject("Bonus").AddComponent<DailyBonusPopup>();
        PlayerPrefs.SetInt("daycount", 3);
        // The two limits are one day and two days in seconds. A claim 23 hours ago is inside a
        // day, so there is no bonus and daycount stays 3.
        Assert.False(popup.CheckForDailyBonus(DateTime.Now.AddHours(-23), 86400, 172800));
        Assert.Equal(3, PlayerPrefs.GetInt("daycount"));
        // At 25 hours ago it is past one day but inside two, so the bonus opens and daycount goes
        // from 3 to 4.
        Assert.True(popup.CheckForDailyBonus(DateTime.Now.AddHours(-25), 86400, 172800));
        Assert.Equal(4, PlayerPrefs.GetInt("daycount"));
        // Three days ago is past the two-day reset, so the week restarts and daycount becomes 1.
        Assert.True(popup.CheckForDailyBonus(DateTime.Now.AddDays(-3), 86400, 172800));
        Assert.Equal(1, PlayerPrefs.GetInt("daycount"));
    }

    [Fact]
    public void SavedDataIsReadBackInsteadOfTheBundledCopy()
    {
        GameObject go = Services();
        DailyBonusService bonus = go.AddComponent<DailyBonusService>();
        DateTime claimed = new DateTime(2024, 5, 6, 7, 8, 9);
        PersistanceService persistance = go.GetComponent<PersistanceService>();
        // Persisting the service's own data object means Initialize must read the file back to see
        // the changed time.
        persistance.DailyBonusData = bonus.dailyBonusData;
        persistance.DailyBonusData.LastClaimedTime = claimed;
        persistance.Persist();

        DailyBonusData reloaded = bonus.Initialize();
        Assert.Equal(claimed, reloaded.LastClaimedTime);
        // Day index 6 still has its bundled first rule of type "Char", so reading the save keeps
        // the other content.
        Assert.Equal("Char", reloaded.allDaysBonus[6].BonusRuleSet[0].Type);
        // Reading the raw "DailyBonus" file in the temp folder shows that Persist wrote it there.
        Assert.Equal(claimed, FileIO.DeserializeWithString<DailyBonusData>(FileIO.ReadFileAsString(dir, "DailyBonus")).LastClaimedTime);
    }

    [Fact]
    public void AreaUnlocksACharacterOnlyWithEnoughFood()
    {
        PlayerPrefs.SetInt("Sound", 0);
        new GameObject("Driver").AddComponent<MainDriver>();
        MapService map = Services().AddComponent<MapService>();
        map.PersistanceService = map.GetComponent<PersistanceService>();
        GameObject areaObject = new GameObject("Area");
        areaObject.AddComponent<Image>();
        Area area = View<Area>(areaObject);
        area.MapService = map;
        area.shopAssetManager = Shop();
        area.Position = areaObject.GetComponent<RectTransform>();
        area.LockImage = new GameObject("Lock");
        area.PopupPanel = new GameObject("Popup");
        area.InitializeNewEpisode("Kaa");
        PlayerPrefs.SetInt("Char_3", 0);
        PlayerPrefs.SetInt("ReadyForUnlock", 3);
        // 99 coins is one short of Kaa's price of 100 from Shop.
        PlayerPrefs.SetInt("Coins", 99);

        area.CharUnlock();
        Assert.Equal("Not enough food!", area.PlayerName.text);
        Assert.Equal(0, PlayerPrefs.GetInt("Char_3"));
        Assert.False(map.FetchEpisode("Kaa").IsUnlocked);

        // With 150 coins the unlock costs 100, which leaves the 50 checked below and sets Char_3
        // to 1.
        PlayerPrefs.SetInt("Coins", 150);
        area.CharUnlock();
        Assert.Equal(1, PlayerPrefs.GetInt("Char_3"));
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.True(map.FetchEpisode("Kaa").IsUnlocked);
    }

    [Fact]
    public void MapListsEpisodesOneToFiveAndTellsLockedStoriesFromIntros()
    {
        MapService map = Services().AddComponent<MapService>();
        map.PersistanceService = map.GetComponent<PersistanceService>();
        EpisodeCollection episodes = View<EpisodeCollection>();
        episodes.MapService = map;
        StoryPopup story = View<StoryPopup>();
        story.MapService = map;
        Engine.Frame();

        // Index 0 is left out, so the map lists Baloo through Akela.
        Assert.Equal(Names.Skip(1).Take(5), episodes.Episodes.Select(e => e.Name));
        story.initialize("Kaa");
        // Kaa is locked, so the popup shows unlock text; Bagheera gets the story intro instead.
        Assert.Contains("Unlock Kaa", story.CharacterName.text);
        story.initialize("Bagheera");
        Assert.Contains("sets off", story.CharacterName.text);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ListPoolHandsOutFreeObjectsAndGrowsOnlyWhenAllowed(bool expandable)
    {
        GameObject apple = Engine.CreatePrefab("Apple");
        // The prefab starts inactive, which is how the pool marks an object as free.
        apple.SetActive(false);
        PoolManager pool = new GameObject("Pool").AddComponent<PoolManager>();
        pool.AllPoolObjects = new List<GameObject> { apple };
        pool.isExpandable = expandable;
        Engine.Frame();

        GameObject first = pool.GetPoolObjectByName("Apple");
        // While the handed-out object stays inactive, the same one comes back.
        Assert.Same(first, pool.GetPoolObjectByName("Apple"));
        first.SetActive(true);
        GameObject second = pool.GetPoolObjectByName("Apple");
        // Once it is active, a new object is returned only when the pool may grow; otherwise the
        // result is null or the same object.
        Assert.Equal(expandable, second != null && second != first);
    }

    [Fact]
    public void QueuePoolCyclesThroughItsObjects()
    {
        GameObject orange = Engine.CreatePrefab("Orange");
        PoolManager pool = new GameObject("Pool").AddComponent<PoolManager>();
        pool.AllPoolObjects = new List<GameObject> { orange };
        pool.PoolingType = PoolManager.PoolType.Queue;
        // With two copies of Orange, repeated requests for index 0 alternate a, b, a.
        pool.commonPoolSize = 2;
        Engine.Frame();

        GameObject a = pool.GetPoolObjectByIndex(0), b = pool.GetPoolObjectByIndex(0);
        Assert.NotSame(a, b);
        Assert.Same(a, pool.GetPoolObjectByIndex(0));
    }
}
