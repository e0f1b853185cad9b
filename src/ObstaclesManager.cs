/*
 * Builds object pools of enemies, feared-run enemies, fruits and one character-specific power-up
 * in Awake, all as inactive children of this object. During a run the Create and Place methods
 * pick a Y height from the requested ObstacleHeight into the shared posY field, roll a random
 * chance, and activate the first inactive pooled object at the given x. Enemies also pass a
 * per-type minimum-x gate kept in EnemyListPosition, which Start fills and StopAllanimation
 * resets. On each GameStart event, ResetCollectiblesPnl shows the task counters for the saved
 * level, then deactivates the pools and rewinds the enemy gates.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstaclesManager : MonoBehaviour {

    public FreeCharacterUnlockSystem freeCharacterSystem;
    public GameObject[] powerUpsList;
    public GameObject[] spwanPowerUps;
    public GameObject[] fearedRunEnemies;
    public GameObject[] spawnedFearedEnemies;
    public GameObject foodCane;
    public GameObject foodCane1;
    public GameObject foodCane2;
    public GameObject foodCane3;
    public GameObject foodCane4;
    public GameObject foodCaneCount;
    public GameObject enemyCount;
    public GameObject enemyAvoidCount;
    public Animator attackAnim;
    /// <summary>
    /// Enemy slots are picked from spawnedEnemyLists, not from these four lists.
    /// </summary>
    public List<GameObject> slowList;
    public List<GameObject> fastList;
    public List<GameObject> bigList;
    public List<GameObject> stoneList;
    /// <summary>
    /// Holds exactly one pooled item after FillFruitAndPowerupQueues: the invincible prefab for
    /// character 1, the invisible prefab for all others.
    /// </summary>
    private List<GameObject> BalooBhageeraPowerupQueue;
    public GameObject BhageeraInvisible;
    public GameObject BhalooInvincible;

    private int typeOfArrow;
    private int typeOfEnemy;

    private float bottomEnemyPosY = -3.5f;
    private float midEnemyPosY = -0.5f;
    private float topEnemyPosY = 2f;
    private float bottomObsposY = -3.6f;
    private float midObsposY = -0.43f;
    private float topObsposY = 2.08f;
    private float bottomFixObsposY = -3.75f;
    private float midFixObsposY = -0.58f;
    private float topFixObsposY = 1.9f;
    private float bottomCharFixObsposY = -3.45f;
    private float midFixCharObsposY = -0.18f;
    private float topFixCharObsposY = 2.35f;
    private float bottomCollectibleposY = -3.07f;
    private float midCollectibleposY = -0.53f;
    private float topCollectibleposY = 1.83f;

    // fruit heights per selected character
    private float[] bottomFruitposY = new float[] { -3.9f, -3.86f, -3.86f, -3.86f, -3.9f, -3.9f, -3.9f, -3.86f, -3.9f, -3.86f };
    private float[] midFruitposY = new float[] { -0.81f, -0.84f, -0.84f, -0.84f, -0.81f, -0.81f, -0.81f, -0.84f, -0.81f, -0.81f };
    private float[] topFruitposY = new float[] { 1.62f, 1.65f, 1.65f, 1.65f, 1.65f, 1.62f, 1.62f, 1.65f, 1.62f, 1.65f };

    /// <summary>
    /// Scratch height shared by the spawn methods; each one writes it in its own switch before
    /// placing anything.
    /// </summary>
    private float posY;
    private float fixedObsPosY;
    private float fixedCharObsPosY;
    private float flyingObsPosZ;
    private float xOffset = 1.5f;

    // distance added to an enemy's next spawn position each time it is placed
    private int[] EnemyBasePos = new int[] { 40, 45, 35, 35, 30, 40, 80, 80, 90, 80, 80, 80, 60 };

    private List<GameObject> fixObstacleQueue;
    private List<GameObject> fruitsQueue;
    private List<GameObject> notificationQueue;
    public List<GameObject> fruitsList;
    public List<GameObject> enemyList;
    /// <summary>
    /// One pool per enemyList prefab at the same index, four instances each; CreateEnemy indexes it
    /// with values from enemyBrackets[0], 0 through 12, so enemyList needs at least 13 prefabs.
    /// </summary>
    public List<List<GameObject>> spawnedEnemyLists;
    /// <summary>
    /// Only element 0 is ever read; AddEnemyBrackets rebuilds it as the full 0–12 range.
    /// </summary>
    public List<List<int>> enemyBrackets = new List<List<int>>();
    public SkyLineManager skylineMan;

    private bool isFoodCaneNeeded;
    private bool isEnemyNeeded;
    private bool isEnemyAvoid;
    private int currentCharacterSelected;
    public int index;
    /// <summary>
    /// Refilled from enemyBrackets[0] by StopAllanimation and emptied by RemoveObstacles.
    /// </summary>
    public List<int> EnemyList = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
    /// <summary>
    /// Maps an enemy index to the smallest x at which that enemy may next appear; each entry starts
    /// at 10.
    /// </summary>
    private Dictionary<int, int> EnemyListPosition = new Dictionary<int, int>();
    private int preBlocksMoved;

    void OnEnable() {
        GameEventManager.GameStart += ResetCollectiblesPnl;
        GameEventManager.ObstacleCollected += AddObstacleToTheList;
        GameEventManager.ResetEnemyBrackets += AddEnemyBrackets;
        // The fire-stick handler is attached only when the saved character id is 0 at enable time.
        if (PlayerPrefs.GetInt("P_ID") == 0) {
            GameEventManager.FireStickPowerupApplied += GameEventManager_FireStickPowerupApplied;
        }
    }

    void OnDisable() {
        GameEventManager.GameStart -= ResetCollectiblesPnl;
        GameEventManager.ObstacleCollected -= AddObstacleToTheList;
        GameEventManager.ResetEnemyBrackets -= AddEnemyBrackets;
        // Removed unconditionally, because removing a handler that was never added leaves a C#
        // event unchanged.
        GameEventManager.FireStickPowerupApplied -= GameEventManager_FireStickPowerupApplied;
    }

    void OnDestroy() {
        // Awake must have run, because these lists are created there and are not null-checked
        // here.
        fixObstacleQueue.Clear();
        fixObstacleQueue = null;
        spawnedEnemyLists.Clear();
        spawnedEnemyLists = null;
        fruitsQueue.Clear();
        fruitsQueue = null;
        notificationQueue.Clear();
        notificationQueue = null;
        BalooBhageeraPowerupQueue.Clear();
        BalooBhageeraPowerupQueue = null;
    }

    void Start() {
        // Read once here; the fruit height arrays are indexed with this value, so it must be 0–9.
        currentCharacterSelected = PlayerPrefs.GetInt("P_ID");
        for (int i = 0; i < EnemyList.Count; i++) {
            // Add throws on a duplicate key, so EnemyList must not repeat a value at this point.
            EnemyListPosition.Add(EnemyList[i], 10);
        }
    }

    void GameEventManager_FireStickPowerupApplied(string obstacleName, Vector3 pos) {
        attackAnim.Play("attack");
    }

    void Awake() {
        // The constructor argument is only an initial capacity; the fruit list grows to 15
        // entries.
        BalooBhageeraPowerupQueue = new List<GameObject>(1);
        fixObstacleQueue = new List<GameObject>(10);
        spawnedEnemyLists = new List<List<GameObject>>(enemyList.Count);
        notificationQueue = new List<GameObject>(2);
        fruitsQueue = new List<GameObject>(10);
        // The bracket must exist before any spawn call; Awake runs before Start and before any
        // event can arrive.
        AddEnemyBrackets();

        for (int i = 0; i < enemyList.Count; i++) {
            spawnedEnemyLists.Add(new List<GameObject>());
            for (int j = 0; j < 4; j++) {
                spawnedEnemyLists[i].Add(CreatePooledObject(enemyList[i]));
            }
        }

        // Flattened pool of five per prefab: with 3 prefabs the array has 15 slots, and prefab i
        // fills slots i*5 through i*5+4.
        spawnedFearedEnemies = new GameObject[fearedRunEnemies.Length * 5];
        int spawnedCount = 0;
        for (int i = 0; i < fearedRunEnemies.Length; i++) {
            for (int j = 0; j < 5; j++) {
                spawnedFearedEnemies[spawnedCount++] = CreatePooledObject(fearedRunEnemies[i]);
            }
        }

        FillFruitAndPowerupQueues();
    }

    /// <summary>
    /// Rebuilds the fruit and power-up pools from the current saved character id, for use after the
    /// selected character changes. The old instances are deactivated first and stay parented to
    /// this object.
    /// </summary>
    public void ReinitializeFruits() {
        for (int i = 0; i < fruitsQueue.Count; i++) {
            fruitsQueue[i].SetActive(false);
        }
        for (int i = 0; i < BalooBhageeraPowerupQueue.Count; i++) {
            BalooBhageeraPowerupQueue[i].SetActive(false);
        }
        fruitsQueue = new List<GameObject>(10);
        BalooBhageeraPowerupQueue = new List<GameObject>(1);
        FillFruitAndPowerupQueues();
    }

    // Creates an inactive copy of the prefab under this manager
    private GameObject CreatePooledObject(GameObject prefab) {
        GameObject obj = Instantiate<GameObject>(prefab);
        obj.transform.parent = transform;
        obj.SetActive(false);
        return obj;
    }

    // Fills the fruit pool with the fruits of the selected character and adds its power-up
    private void FillFruitAndPowerupQueues() {
        // Draws 15 random fruits, so a pool can contain the same prefab more than once.
        for (int i = 0; i < 15; i++) {
            int characterId = PlayerPrefs.GetInt("P_ID");
            // Characters 1, 2, 3, 7 and 9 draw from fruit prefabs 0–3 (the int overload of
            // Random.Range excludes its upper bound); all others draw from index 4 to the end,
            // which needs more than four prefabs.
            if (characterId == 2 || characterId == 1 || characterId == 3 || characterId == 7 || characterId == 9) {
                index = Random.Range(0, 4);
            } else {
                index = Random.Range(4, fruitsList.Count);
            }
            fruitsQueue.Add(CreatePooledObject(fruitsList[index]));
        }
        if (PlayerPrefs.GetInt("P_ID") == 1) {
            BalooBhageeraPowerupQueue.Add(CreatePooledObject(BhalooInvincible));
        } else {
            BalooBhageeraPowerupQueue.Add(CreatePooledObject(BhageeraInvisible));
        }
    }

    /// <summary>
    /// Resets the single bracket to all thirteen enemy types; it runs from Awake and on each
    /// ResetEnemyBrackets event.
    /// </summary>
    void AddEnemyBrackets() {
        enemyBrackets.Clear();
        enemyBrackets.Add(new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
    }

    /// <summary>
    /// Places at most one enemy at xPos + 1.5 on the requested lane. The lane's slow spawn sequence
    /// from SkyLineManager must hold 1 at blocksMoved, so blocksMoved has to be a valid index
    /// there.
    /// </summary>
    public void CreateObstacle(float xPos, ObstacleHeight height, int blocksMoved) {
        switch (height) {
        case ObstacleHeight.Bottom:
            posY = bottomEnemyPosY;
            break;
        case ObstacleHeight.Mid:
            posY = midEnemyPosY;
            break;
        case ObstacleHeight.Top:
            posY = topEnemyPosY;
            break;
        }

        // the longer the run, the more enemy types are available
        int enemyIndex = 0;
        // Upper bounds are exclusive: runs 1–10 pick types 0–3, 11–50 pick 0–4, 51–100 pick 0–8,
        // and above 100 pick from the whole bracket. A covered run of 0 or less keeps type 0. Nine
        // or more bracket entries are needed for the 51–100 range.
        if (enemyBrackets[0].Count > 0) {
            if (GameData.coveredRun > 0 && GameData.coveredRun <= 10) {
                enemyIndex = enemyBrackets[0][Random.Range(0, 4)];
            } else if (GameData.coveredRun > 10 && GameData.coveredRun <= 50) {
                enemyIndex = enemyBrackets[0][Random.Range(0, 5)];
            } else if (GameData.coveredRun > 50 && GameData.coveredRun <= 100) {
                enemyIndex = enemyBrackets[0][Random.Range(0, 9)];
            } else if (GameData.coveredRun > 100) {
                enemyIndex = enemyBrackets[0][Random.Range(0, enemyBrackets[0].Count)];
            }
        }

        // A coin flip: about half the calls place nothing, even when the sequence allows it.
        if (Random.value >= 0.5) {
            print("Enemy brackets list count:" + enemyBrackets[0].Count);
            if (height == ObstacleHeight.Bottom && skylineMan.bottomSpawnSequenceSlow[blocksMoved] == 1) {
                CreateEnemy(enemyIndex, xPos + xOffset, posY, height, blocksMoved);
            } else if (height == ObstacleHeight.Mid && skylineMan.midSpawnSequenceSlow[blocksMoved] == 1) {
                CreateEnemy(enemyIndex, xPos + xOffset, posY, height, blocksMoved);
            } else if (height == ObstacleHeight.Top && skylineMan.topSpawnSequenceSlow[blocksMoved] == 1) {
                CreateEnemy(enemyIndex, xPos + xOffset, posY, height, blocksMoved);
            }
        }
    }

    /// <summary>
    /// Uses the first inactive instance of the type whose gate allows x. If the gate blocks x,
    /// every other inactive instance of that type fails the same test, so nothing spawns. A type
    /// with no gate entry stops the scan at once.
    /// </summary>
    void CreateEnemy(int index, float x, float y, ObstacleHeight height, int blocksMoved) {
        for (int i = 0; i < spawnedEnemyLists[index].Count; i++) {
            if (!spawnedEnemyLists[index][i].activeSelf) {
                if (EnemyListPosition.ContainsKey(index)) {
                    if (x >= EnemyListPosition[index]) {
                        spawnedEnemyLists[index][i].SetActive(true);
                        // The object is renamed to its type index, so other code can read the type
                        // from the name.
                        spawnedEnemyLists[index][i].name = index.ToString();
                        print("Before Enemy pos Index:" + EnemyListPosition[index]);
                        // Pushes the gate forward by this type's spacing. Type 2 starts at 10: a
                        // spawn at x = 12 moves the gate to 47, so a later request at x = 40 is
                        // refused and one at x = 50 succeeds.
                        EnemyListPosition[index] += EnemyBasePos[index];
                        spawnedEnemyLists[index][i].transform.position = new Vector3(x, y, 0f);
                        break;
                    }
                } else {
                    break;
                }
            }
        }
    }

    public void AddObstacleToTheList(int index) {
    }

    /// <summary>
    /// Places one fruit at the height tuned for the selected character, with a 30% chance.
    /// blocksMoved and backSide are not read.
    /// </summary>
    public void CreateFruit(float xPos, ObstacleHeight height, int blocksMoved, bool backSide) {
        switch (height) {
        case ObstacleHeight.Bottom:
            posY = bottomFruitposY[currentCharacterSelected];
            break;
        case ObstacleHeight.Mid:
            posY = midFruitposY[currentCharacterSelected];
            break;
        case ObstacleHeight.Top:
            posY = topFruitposY[currentCharacterSelected];
            break;
        }
        int chance = Random.Range(0, 10);
        for (int i = 0; i < fruitsQueue.Count; i++) {
            if (!fruitsQueue[i].activeSelf) {
                // Only the first free fruit is considered: if the roll of 0–9 is 3 or more, the
                // loop still breaks and nothing spawns.
                if (chance < 3) {
                    fruitsQueue[i].transform.position = new Vector3(xPos, posY, 0f);
                    fruitsQueue[i].SetActive(true);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Does nothing unless the unlock system has a current special coin. Otherwise it picks a
    /// random locked character and positions the parent of the returned special item, since the
    /// parent object is what gets shown.
    /// </summary>
    public void CreateUnlockableItems(float xPos, ObstacleHeight height, int blocksMoved) {
        if (freeCharacterSystem.currentSpecialCoin == null) {
            return;
        }
        switch (height) {
        case ObstacleHeight.Bottom:
            posY = bottomCollectibleposY;
            break;
        case ObstacleHeight.Mid:
            posY = midCollectibleposY;
            break;
        case ObstacleHeight.Top:
            posY = topCollectibleposY;
            break;
        }
        Debug.Log("Pos = " + xPos);
        freeCharacterSystem.SetRandomLockCharacter();
        SpecialCoinForUnlock specialItem = freeCharacterSystem.GetSpecialItem();
        if (specialItem == null) {
            return;
        }
        specialItem.transform.parent.gameObject.SetActive(true);
        specialItem.transform.parent.position = new Vector3(xPos, posY, 0f);
    }

    /// <summary>
    /// Places the single character power-up at collectible height with a 90% chance, rolls 0–8 of
    /// 0–9. A missing pool entry ends the call, and an already active item blocks placement.
    /// </summary>
    public void PlaceCollectibles(float xPos, ObstacleHeight height, int blocksMoved) {
        switch (height) {
        case ObstacleHeight.Bottom:
            posY = bottomCollectibleposY;
            break;
        case ObstacleHeight.Mid:
            posY = midCollectibleposY;
            break;
        case ObstacleHeight.Top:
            posY = topCollectibleposY;
            break;
        }
        // A single roll covers the whole call, so the scan below decides only which free slot
        // would receive it.
        int chance = Random.Range(0, 10);
        for (int i = 0; i < BalooBhageeraPowerupQueue.Count; i++) {
            if (BalooBhageeraPowerupQueue[i] == null) {
                return;
            }
            if (!BalooBhageeraPowerupQueue[i].activeSelf) {
                if (chance < 9) {
                    BalooBhageeraPowerupQueue[i].transform.position = new Vector3(xPos, posY, 0f);
                    BalooBhageeraPowerupQueue[i].SetActive(true);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Only sets posY to the collectible height for the lane; nothing is activated.
    /// </summary>
    public void CreateCollectebles(float xPos, ObstacleHeight height, int blocksMoved) {
        switch (height) {
        case ObstacleHeight.Bottom:
            posY = bottomCollectibleposY;
            break;
        case ObstacleHeight.Mid:
            posY = midCollectibleposY;
            break;
        case ObstacleHeight.Top:
            posY = topCollectibleposY;
            break;
        }
    }

    /// <summary>
    /// Uses the inspector-filled spwanPowerUps array, which this class never fills, at fruit
    /// heights. The first inactive entry spawns when the 0–9 roll is below 5, a 50% chance.
    /// </summary>
    public void CreatePowerUp(float xPos, ObstacleHeight height, int blocksMoved, bool backSide) {
        switch (height) {
        case ObstacleHeight.Bottom:
            posY = bottomFruitposY[currentCharacterSelected];
            break;
        case ObstacleHeight.Mid:
            posY = midFruitposY[currentCharacterSelected];
            break;
        case ObstacleHeight.Top:
            posY = topFruitposY[currentCharacterSelected];
            break;
        }
        int chance = Random.Range(0, 10);
        for (int i = 0; i < spwanPowerUps.Length; i++) {
            if (!spwanPowerUps[i].activeSelf) {
                if (chance < 5) {
                    spwanPowerUps[i].transform.position = new Vector3(xPos, posY, 0f);
                    spwanPowerUps[i].SetActive(true);
                }
                break;
            }
        }
    }

    // Shows the counter if the task is not finished yet; returns whether it is shown
    private bool ShowTaskCounter(GameObject counter, string taskKey, float posX) {
        // A saved task value of 2 counts as finished; any other value, including the default 0 for
        // a missing key, shows the counter at the given x and a fixed y of 336.
        if (PlayerPrefs.GetInt(taskKey) != 2) {
            counter.SetActive(true);
            counter.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, 336f);
            return true;
        }
        counter.SetActive(false);
        return false;
    }

    /// <summary>
    /// Runs on GameStart and clears all three counters and flags first, so only the current level's
    /// tasks show.
    /// </summary>
    void ResetCollectiblesPnl() {
        enemyAvoidCount.SetActive(false);
        enemyCount.SetActive(false);
        foodCaneCount.SetActive(false);
        isEnemyAvoid = false;
        isEnemyNeeded = false;
        isFoodCaneNeeded = false;
        preBlocksMoved = 0;

        // A missing Level key counts as level 1, and levels with no case show no counter. For
        // example, level 5 shows the avoid-enemy counter for Task1 at x = -151.5 and the food-cane
        // counter for Task3 at x = 222.
        switch (PlayerPrefs.GetInt("Level", 1)) {
        case 2:
            isEnemyAvoid = ShowTaskCounter(enemyAvoidCount, "Task2", 222f);
            break;
        case 4:
            isEnemyNeeded = ShowTaskCounter(enemyCount, "Task3", 222f);
            break;
        case 5:
            isEnemyAvoid = ShowTaskCounter(enemyAvoidCount, "Task1", -151.5f);
            isFoodCaneNeeded = ShowTaskCounter(foodCaneCount, "Task3", 222f);
            break;
        case 8:
            isEnemyNeeded = ShowTaskCounter(enemyCount, "Task2", -151.5f);
            break;
        case 9:
            isFoodCaneNeeded = ShowTaskCounter(foodCaneCount, "Task1", -151.5f);
            isEnemyAvoid = ShowTaskCounter(enemyAvoidCount, "Task3", 222f);
            break;
        case 11:
            isEnemyNeeded = ShowTaskCounter(enemyCount, "Task1", -151.5f);
            isFoodCaneNeeded = ShowTaskCounter(foodCaneCount, "Task3", 222f);
            break;
        case 13:
            isEnemyAvoid = ShowTaskCounter(enemyAvoidCount, "Task2", -151.5f);
            break;
        case 14:
            isEnemyNeeded = ShowTaskCounter(enemyCount, "Task1", -151.5f);
            break;
        case 15:
            isFoodCaneNeeded = ShowTaskCounter(foodCaneCount, "Task3", 222f);
            break;
        case 17:
            isEnemyAvoid = ShowTaskCounter(enemyAvoidCount, "Task3", -151.5f);
            break;
        case 18:
            isFoodCaneNeeded = ShowTaskCounter(foodCaneCount, "Task3", 222f);
            break;
        case 19:
            isEnemyNeeded = ShowTaskCounter(enemyCount, "Task1", -151.5f);
            break;
        case 20:
            isEnemyNeeded = ShowTaskCounter(enemyCount, "Task2", -151.5f);
            break;
        }

        StopAllanimation();
    }

    /// <summary>
    /// Deactivates every enemy, fixed obstacle and fruit; feared enemies and power-ups are left as
    /// they are.
    /// </summary>
    public void StopAllanimation() {
        for (int i = 0; i < spawnedEnemyLists.Count; i++) {
            for (int j = 0; j < spawnedEnemyLists[i].Count; j++) {
                spawnedEnemyLists[i][j].SetActive(false);
            }
        }
        for (int i = 0; i < fixObstacleQueue.Count; i++) {
            fixObstacleQueue[i].SetActive(false);
        }
        for (int i = 0; i < fruitsQueue.Count; i++) {
            fruitsQueue[i].SetActive(false);
        }
        // Rebuilds EnemyList from the bracket and sets each listed type's gate back to 10, so
        // enemy placement restarts near the beginning of the track.
        EnemyList.Clear();
        EnemyList.AddRange(enemyBrackets[0]);
        for (int i = 0; i < EnemyList.Count; i++) {
            EnemyListPosition[EnemyList[i]] = 10;
        }
    }

    public void RemoveObstacles() {
        for (int i = 0; i < fixObstacleQueue.Count; i++) {
            // Deactivates each object whose x is at least distanceTraveled minus 10. With
            // distanceTraveled 100, an object at x = 95 or x = 200 is hidden, and one at x = 80
            // stays active.
            if (PlayerController.distanceTraveled - fixObstacleQueue[i].transform.position.x <= 10f) {
                fixObstacleQueue[i].SetActive(false);
            }
        }
        for (int i = 0; i < spawnedEnemyLists.Count; i++) {
            for (int j = 0; j < spawnedEnemyLists[i].Count; j++) {
                if (PlayerController.distanceTraveled - spawnedEnemyLists[i][j].transform.position.x <= 10f) {
                    spawnedEnemyLists[i][j].SetActive(false);
                }
            }
        }
        for (int i = 0; i < fruitsQueue.Count; i++) {
            if (PlayerController.distanceTraveled - fruitsQueue[i].transform.position.x <= 10f) {
                fruitsQueue[i].SetActive(false);
            }
        }
        for (int i = 0; i < spawnedFearedEnemies.Length; i++) {
            if (PlayerController.distanceTraveled - spawnedFearedEnemies[i].transform.position.x <= 10f) {
                spawnedFearedEnemies[i].SetActive(false);
            }
        }
        // Only the type list is emptied; the gates in EnemyListPosition keep their values until
        // StopAllanimation runs.
        EnemyList.Clear();
    }
}
