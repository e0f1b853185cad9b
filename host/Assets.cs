/*
 * Builds in code the ScriptableObject assets the scenes hand to their components: a shop list, one
 * character asset per name, a sound list, analytics events and analytics settings. Names and Costs
 * are parallel arrays read by the same index, and Health applies one shared health rule. As a
 * result, a shop item and the character asset for one index carry the same name, cost and health.
 * Each method returns a new instance from Build.Asset, so every call yields a separate object.
 */
using Audio.Sound;
using Game.Character;
using Game.ShopItem;
using GAManager.Analytics;
using UnityEngine;

/// <summary>
/// The ScriptableObject assets of the project, made in code with the values the scripts index.
/// </summary>
public static class Assets
{
    /// <summary>Shop item names (the episodes and quests name the characters the same way).</summary>
    public static readonly string[] Names = { "Bagheera", "Baloo", "Mowgli", "Kaa", "Hathi", "Akela", "Raksha", "Ponya", "RikkiTikki", "Chil" };
    /// <summary>
    /// Read at the same index as Names, so the ten entries must stay in step with it.
    /// </summary>
    static readonly int[] Costs = { 0, 100, 100, 500, 1000, 1000, 1500, Constants.PRICE_Ponya, Constants.PRICE_RikkiTikki, Constants.PRICE_LOW };

    public static ShopAssetManager Shop()
    {
        ShopAssetManager a = Build.Asset<ShopAssetManager>();
        a.shopItems = new ShopItem[Names.Length];
        // The id is the array index and the cost is stored as text: index 3 gives id 3 and
        // itemValue "500".
        for (int i = 0; i < Names.Length; i++)
            a.shopItems[i] = new ShopItem { id = i, itemName = Names[i], itemValue = "" + Costs[i], health = Health(i) };
        return a;
    }

    static int Health(int i)
    {
        // Only index 0 takes its own maximum; every other character shares the player maximum.
        return i == 0 ? Constants.BHAGEERA_MAX_HEALTH : Constants.PLAYER_MAX_HEALTH;
    }

    public static PlayerCharacterAssetManager Character(int i)
    {
        PlayerCharacterAssetManager a = Build.Asset<PlayerCharacterAssetManager>(Names[i]);
        int health = Health(i);
        // Attack cycles 1, 2, 3 with the index: i = 0 gives 1, i = 4 gives 2, i = 5 gives 3.
        a.playerCharacter = new PlayerCharacter { playerIndexValue = i, playerCost = Costs[i], playerName = Names[i], playerHealth = health,
            playerMaxHealth = health, playerAttack = 1 + i % 3, playerSpeed = 5f, speedMultiplier = 1f };
        return a;
    }

    /// <summary>Every sound name the scripts play.</summary>
    public static AudioAssetManager Sounds()
    {
        string[] names = { "buttonClick", "coin", "shoot", "hit", "BagheeraHit", "death", "baloodamage", "bhageeradamage", "die", "up", "down", "Bhageerajump", "BalooJump", "Claim", "CharUnlock" };
        AudioAssetManager a = Build.Asset<AudioAssetManager>();
        a.AudioClips = new Sound[names.Length];
        for (int i = 0; i < names.Length; i++)
            a.AudioClips[i] = new Sound { audioName = names[i], audioClip = Build.Clip(names[i]), volume = 1f, pitch = 1f, priority = 128f };
        return a;
    }

    /// <summary>GA events, sent by index 1..n.</summary>
    public static GAAssetManager Events()
    {
        string[,] e = { { "Game", "Start" }, { "Game", "Over" }, { "Shop", "Open" }, { "Shop", "Buy" }, { "Share", "Score" }, { "Video", "Watch" } };
        GAAssetManager a = Build.Asset<GAAssetManager>();
        a.analyticsEvents = new GAEventInfo[e.GetLength(0)];
        // Indices start at 1, so the first row becomes event index 1 with the label "Game Start".
        for (int i = 0; i < a.analyticsEvents.Length; i++)
            a.analyticsEvents[i] = new GAEventInfo { eventCategory = e[i, 0], eventAction = e[i, 1], eventLabel = e[i, 0] + " " + e[i, 1], eventValue = 1, eventIndex = i + 1 };
        return a;
    }

    public static GASettings Settings()
    {
        GASettings a = Build.Asset<GASettings>();
        a.analyticsSettings = new GASettingsInfo { productName = "Runner", bundleIdentifier = "com.example.runner", bundleVersion = "1.0" };
        return a;
    }
}
