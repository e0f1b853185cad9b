/*
 * Shared string, char, int and float constants: tag names that trigger handlers compare against,
 * PlayerPrefs keys, quest and episode names, and achievement and leaderboard id strings. As const
 * values they are copied into the calling code at compile time, so changing one means rebuilding
 * the code that uses it. Several names share a single value, such as TAG_MOVING and MOVING_OBST,
 * TAG_MEAT and MEAT, LEVEL and LEVEL_CLEAR, and PRICE_LOW and PRICE_LOW2, so either name matches
 * the same tag or key.
 */
using UnityEngine;

public class Constants
{
    //Global use leaderboard id;
    public const string LEADER_BOARD_ID = "YOUR_LEADERBOARD_ID";
    public const string ConstTime = "01/01/2000";
    public const int LEVEL_ONE = 16;
    public const int LEVEL_TWO = 25;
    public const int LEVEL_THREE = 50;
    public const int LEVEL_FOUR = 75;
    public const int LEVEL_FIVE = 108;
    public const int LEVEL_SIX = 0;

    public const int PRICE_LOW2 = 10000;
    public const int PRICE_LOW = 10000;
    public const int PRICE_CHAR = 100;
    public const int PRICE_Ponya = 2000;
    public const int PRICE_RikkiTikki = 3000;

    public const int PLAYER_MAX_HEALTH = 2;
    public const int BHAGEERA_MAX_HEALTH = 3;
    public const int PLAYER_FRUITCAP_HEALTH = 100;

    public const int PLAYER_MAX_SPEED = 7;

    public const string DAYCOUNT = "daycount";
    public const string NO_AD = "NAd";
    public const string AVOIDSHEREKHAN = "Sherekhanvoidcount";
    //Tags from which collider should check collisions.
    public const string TAG_MEAT = "Meat";
    /// <summary>
    /// Coin maps these four tags to meat amounts of 1, 2, 3 and 3.
    /// </summary>
    public const string TAG_MEAT1 = "Meat1";
    public const string TAG_MEAT2 = "Meat2";
    public const string TAG_MEAT3 = "Meat3";
    /// <summary>
    /// This is Unity's built-in main camera tag, which Camera.main also looks up. Coin and
    /// Collectibles hide an item that touches an object with this tag.
    /// </summary>
    public const string TAG_CAMERA = "MainCamera";
    public const string TAG_VISIBLE = "Visible";
    /// <summary>
    /// Unity's built-in Player tag. CameraFollow finds its target by it, and Coin and Collectibles
    /// collect on contact with it.
    /// </summary>
    public const string TAG_PLAYER = "Player";
    /// <summary>
    /// BalooInvincible plays the coin sound for objects with this tag.
    /// </summary>
    public const string TAG_COIN = "Coin";
    /// <summary>
    /// Coin starts its pull toward the player when it touches a collider with this tag.
    /// </summary>
    public const string TAG_MagnetCollider = "MagnetCollider";
    public const string STATIC_OBST = "Static";
    /// <summary>
    /// Bullet sends this value as the collected item name for a kill; it equals TAG_MOVING.
    /// </summary>
    public const string MOVING_OBST = "Moving";
    public const string FIREBALL = "FireBall";
    public const string TAG_MAGNET = "Magnet";
    public const string TAG_BOTTLE = "Water";
    public const string TAG_BURGER = "Burger";
    public const string TAG_MEDICINE = "Medicine";
    public const string TAG_FOODCANE = "FoodCane";
    public const string TAG_FOODCANE1 = "FoodCane1";
    public const string TAG_FOODCANE2 = "FoodCane2";
    public const string TAG_FOODCANE3 = "FoodCane3";
    /// <summary>
    /// BalooInvincible removes objects with this tag, and in the tutorial Bullet hits only these.
    /// </summary>
    public const string TAG_MOVING = "Moving";
    public const string TAG_SHOTCOUNT = "ShotCount";
    public const string TAG_QUIVERCOUNT = "QuiverCount";
    /// <summary>
    /// Outside the tutorial, Bullet counts a kill only against colliders with this tag.
    /// </summary>
    public const string TAG_ENEMY = "Kill";
    public const string TAG_ROCK = "Rock";
    /// <summary>
    /// BGSpawner moves tiles with this tag forward.
    /// </summary>
    public const string TAG_BG = "BG";
    public const string TAG_SPECIAL = "Special";
    public const string TAG_SPECIAL1 = "Special1";
    public const string TAG_SPECIAL2 = "Special2";
    public const string TAG_SPECIAL3 = "Special3";
    /// <summary>
    /// Same value as TAG_MEAT, so both names compare equal.
    /// </summary>
    public const string MEAT = "Meat";
    public const string FRUIT = "Fruit";
    public const string TAG_BALOOINVINCIBLE = "BalooInvincible";
    public const string TAG_BHAGHEERAINVISIBLE = "BhageeraInvisible";

    /// <summary>
    /// Coin treats this collector like the player; the Baloo collector's tag is written inline in
    /// Coin rather than kept here.
    /// </summary>
    public const string TAG_BhageeraFruitCollect = "BhageeraFruitCollect";

    /// <summary>
    /// PlayerPrefs key names; a change orphans whatever was saved under the old key.
    /// </summary>
    public const string TOTAL_COIN = "Coins";
    public const string TOTAL_DISTANCE = "TotalDistance";
    public const string CURRENT_SELECTED_CHARACTER = "P_ID";
    public const string TROPHIES_LEVEL = "Level";
    /// <summary>
    /// Coin reads this key with a default of 1, so sound counts as on until 0 is saved.
    /// </summary>
    public const string IS_SOUND = "Sound";
    public const string IS_NOTIFICATION = "Notif";
    /// <summary>
    /// Bullet reads and rewrites the kill count under this key.
    /// </summary>
    public const string ENEMY_KILLED = "Killed";
    public const string LAST_PLAYED_TIME = "LAST_PLAYED_TIME";
    public const string TUTORIAL_FINISHED = "Help";
    public const string IS_FBLiked = "isFBLiked";
    public const string GAME_COUNT = "Count";

    public const string KEY_SHOOT_MODE_PLAYED = "ShootDone";
    public const string ARROW_COUNT = "ArrowCount";
    public const string IAP_DONE = "iapdone";
    public const string IS_CHARUPGRADEDWITHSPL = "Upgraded with special object";
    public const string IS_CHARUNLOCKEDWITHCOINS = "UnlockedWithCoins";
    public const float FULL_ALPHA = 1f;
    public const float LOW_ALPHA = 0.75f;
    public const float NILL_ALPHA = 0.00f;
    /*
	 * Jungle mechanics strings
	 */
    public const string LEVEL_CLEAR = "Episode ";
    public const string LEVEL = "Episode ";
    public const string MainMenu = "Main";
    public const string ActiveQuests = "ActiveQuests";
    public const string QuestPool = "Quests";
    public const string Avoid = "Avoid";
    public const string Collect = "Collect";
    public const string Reach = "Reach";
    public const string Unlock = "Unlock";
    public const string CompletedQuests = "CompletedQuests";
    public const string QUESTCOMPLETECOUNT = "questcount";
    public const string Achievements = "Achievements";
    public const string AchievementsData = "AchievementsList";
    public const string Configuration = "Configuration";
    public const string EpisodePool = "Episodes";
    /// <summary>
    /// Equals the count of LEVEL1 to LEVEL9.
    /// </summary>
    public const int TOTALLEVELCOUNT = 9;
    public const string LEVEL1 = "Episode 1";
    public const string LEVEL2 = "Episode 2";
    public const string LEVEL3 = "Episode 3";
    public const string LEVEL4 = "Episode 4";
    public const string LEVEL5 = "Episode 5";
    public const string LEVEL6 = "Episode 6";
    public const string LEVEL7 = "Episode 7";
    public const string LEVEL8 = "Episode 8";
    public const string LEVEL9 = "Episode 9";
    public const string ISFIRSTQUESTITEM = "isFirstQuestItem";
    public const string TASK1 = "Task1";
    public const string TASK2 = "Task2";
    public const string TASK3 = "Task3";
    public const int H4 = 4;
    public const int H8 = 8;
    public const int D1 = 1;
    public const int D3 = 3;
    public const int D7 = 7;
    public const int D14 = 14;
    public const int D30 = 30;

    /*
     * Achievement Ids
     */
    public const string Level1_ID = "YOUR_LEVEL1_ACHIEVEMENT_ID";
    public const string Level2_ID = "YOUR_LEVEL2_ACHIEVEMENT_ID";
    public const string Level3_ID = "YOUR_LEVEL3_ACHIEVEMENT_ID";
    public const string Level4_ID = "YOUR_LEVEL4_ACHIEVEMENT_ID";
    public const string Level5_ID = "YOUR_LEVEL5_ACHIEVEMENT_ID";
    public const string Level6_ID = "YOUR_LEVEL6_ACHIEVEMENT_ID";
    public const string Level7_ID = "YOUR_LEVEL7_ACHIEVEMENT_ID";
    public const string Level8_ID = "YOUR_LEVEL8_ACHIEVEMENT_ID";
    public const string Level9_ID = "YOUR_LEVEL9_ACHIEVEMENT_ID";
    public const string Level10_ID = "YOUR_LEVEL10_ACHIEVEMENT_ID";
    public const string Level11_ID = "YOUR_LEVEL11_ACHIEVEMENT_ID";
    public const string Level12_ID = "YOUR_LEVEL12_ACHIEVEMENT_ID";
    public const string Level13_ID = "YOUR_LEVEL13_ACHIEVEMENT_ID";
    public const string Level14_ID = "YOUR_LEVEL14_ACHIEVEMENT_ID";
    public const string Level15_ID = "YOUR_LEVEL15_ACHIEVEMENT_ID";
    public const string Level16_ID = "YOUR_LEVEL16_ACHIEVEMENT_ID";
    public const string Level17_ID = "YOUR_LEVEL17_ACHIEVEMENT_ID";
    public const string Level18_ID = "YOUR_LEVEL18_ACHIEVEMENT_ID";
    public const string Level19_ID = "YOUR_LEVEL19_ACHIEVEMENT_ID";
    public const string Level20_ID = "YOUR_LEVEL20_ACHIEVEMENT_ID";

    //Achievement Ids
    public const string Achievement_1ID = "YOUR_ACHIEVEMENT_1_ID";
    public const string Achievement_2ID = "YOUR_ACHIEVEMENT_2_ID";
    public const string Achievement_3ID = "YOUR_ACHIEVEMENT_3_ID";
    public const string Achievement_4ID = "YOUR_ACHIEVEMENT_4_ID";
    public const string Achievement_5ID = "YOUR_ACHIEVEMENT_5_ID";
    public const string Achievement_6ID = "YOUR_ACHIEVEMENT_6_ID";

    /*
     * Constant
     */

    public const char QUEST_DYNAMIC_DISPLAY_SEPARATOR = '$';
}
