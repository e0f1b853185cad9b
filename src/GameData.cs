/*
 * Holds game-wide progress, counters and settings as static fields, so any script reads and writes
 * the same values without needing an instance. The values live in memory for the running session.
 */
using UnityEngine;

public class GameData
{
    /// <summary>
    /// Only totalCoins has an explicit initializer. Every other field starts at its type's default:
    /// 0, false, or Color(0,0,0,0) for camColor.
    /// </summary>
    public static int totalCoins = 0;
    public static int avoidedObstacles;
    public static int gameCount;
    public static int isNotifcationON;
    public static int sessionCount;
    public static int arrowCount;
    public static int currentLevelNo;
    public static int reachedLevel;
    public static int totalLevelcleared;
    public static int NoOfAchievementsCompleted;
    public static int isFirstQuestItem;
    public static int FruitCount;
    public static int MeatCount;
    public static int SherekhanAvoided;
    public static int coinsCollectedInCurrentGame;
    public static int coveredRun;
    public static int actualScore;
    public static int waterBottleCount;
    public static int medicineCount;
    public static int megnetCount;
    public static int burgerCount;
    public static int foodCaneCount;
    public static int enemyKilledCount;
    public static int enemyAvoidCount;
    public static int quiverCount;
    public static int shotCount;
    public static int sphereQuiverCount;
    public static int sphereShotCount;
    public static int QuestCompleteCount;

    public static bool isRetried;
    public static bool isplayerRevived;
    public static Color camColor;

    public static bool IsSoundOn;

    public static bool isAddremoved;
    public static bool isEnemyHitBullet;

    public static int bloodArrowCount;

    public static bool ISBalooPowerupCollected;
    public static bool ISBagheeraPowerupCollected;




    
    /// <summary>
    /// Declaration order sets the underlying values: NormalArrow is 0, BloodArrow is 1, None is 2.
    /// </summary>
    public enum ArrowType
    {
        NormalArrow,BloodArrow,None
    }
    public static int isCharUnlockedWithFrags;
    public static int isCharUnlockedWithCoins;
    public static int TotalCoveredRun;

    /// <summary>
    /// Starts as NormalArrow, the enum's zero value, until something assigns it.
    /// </summary>
    public static ArrowType TypeArrow;
}
