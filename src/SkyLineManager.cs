/*
 * Builds an endless three-lane run of platforms from a fixed pool and keeps moving the oldest ones
 * ahead of the player. Start instantiates numberOfObjects copies of each lane prefab into parallel
 * queues and draws a 50-entry presence pattern per lane. Update recycles one column per frame once
 * the front bottom platform falls recycleOffset behind PlayerController.distanceTraveled.
 * RecyclePlatform lays the bottom, mid and top pieces end to end, shows or hides the upper ones
 * from the pattern, and asks obstCreater for obstacles, fruit and pickups. A GameStart event
 * redraws the pattern and lays the whole row out again from startPosBottom.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkyLineManager : MonoBehaviour
{
    /// <summary>
    /// prefab Reference
    /// </summary>
    public Transform bottomPlatform, midPlatform, topPlatform;
    /// <summary>
    /// Number of Platforms
    /// </summary>
    public int numberOfObjects;
    /// <summary>
    /// How far away before the camera before an object is recycled.
    /// </summary>
    public float recycleOffset;
    /// <summary>
    /// Initial position of the bottom platforms
    /// </summary>
    public Vector3 startPosBottom;
    /// <summary>
    /// Receives every spawn request made in RecyclePlatform, always with the recycled platform's
    /// world x, a lane and the current pattern index.
    /// </summary>
    public ObstaclesManager obstCreater;
    /// <summary>
    /// Threshold in GameData.coveredRun for the special unlockable item; it doubles on each use
    /// (100, 200, 400...), and half of it also gates the power-up roll.
    /// </summary>
    private int nextSpecialItemDistance = 100;
    /// <summary>
    /// Threshold in coveredRun for collectibles; it steps by 40 on each use (50, 90, 130...).
    /// </summary>
    private int nextPowerupPosition = 50;
    /// <summary>
    /// Next position for each platform type
    /// </summary>
    private Vector3 nextPosBottom, nextPosMid, nextPosTop;
    /// <summary>
    /// Queue for each platform type
    /// </summary>
    private Queue<Transform> bottomPlatformQueue, midPlatformQueue, topPlatformQueue;
    /// <summary>
    /// empty platform number at start;
    /// </summary>
    private float noOfBlankplatforms;
    /// <summary>
    /// Per-lane presence patterns of 50 entries, where 1 means the platform at that index is shown
    /// and 0 means a gap; pfCount indexes all three together.
    /// </summary>
    private List<int> bottomSequence, midSequence, topSequence;
    public List<int> bottomSpawnSequenceFast, midSpawnSequenceFast, topSpawnSequenceFast;
    public List<int> bottomSpawnSequenceSlow, midSpawnSequenceSlow, topSpawnSequenceSlow;
    private List<int> currentActivePlatformList;
    /// <summary>
    /// Index of the current column in the patterns; it counts recycles and wraps to 0 before
    /// reaching the last entry.
    /// </summary>
    private int pfCount;
    /// <summary>
    /// Last coveredRun value that raised recycleOffset, so one multiple of 80 raises it only once
    /// even though Update sees that value on many frames.
    /// </summary>
    private int lastUpdatedCoverRun;

    /// <summary>
    /// The queues and lists must exist before PrepareSequenceForObstacle and the instantiate loop
    /// use them, so allocation comes first.
    /// </summary>
    void Start()
    {
        // GameStart is a static event, so the subscription keeps this component reachable until
        // OnDestroy removes it.
        GameEventManager.GameStart += ResetPlatforms;

        // Pattern indices 0 through 3 are gaps on the first pass, because only indices greater
        // than this value are drawn at random.
        noOfBlankplatforms = 3;
        pfCount = 0;
        // The collider and Platform queues run parallel to the transform queues: every dequeue and
        // enqueue below happens in the same order, so the front entries of each lane always belong
        // to the same object.
        bottomPlatformQueue = new Queue<Transform>(numberOfObjects);
        midPlatformQueue = new Queue<Transform>(numberOfObjects);
        topPlatformQueue = new Queue<Transform>(numberOfObjects);
        midCollider = new Queue<BoxCollider2D>(numberOfObjects);
        topCollider = new Queue<BoxCollider2D>(numberOfObjects);
        bottomCollider = new Queue<BoxCollider2D>(numberOfObjects);
        midPlatformerQueue = new Queue<Platform>(numberOfObjects);
        topPlatformerQueue = new Queue<Platform>(numberOfObjects);

        bottomSequence = new List<int>();
        midSequence = new List<int>();
        topSequence = new List<int>();

        bottomSpawnSequenceFast = new List<int>();
        midSpawnSequenceFast = new List<int>();
        topSpawnSequenceFast = new List<int>();


        bottomSpawnSequenceSlow = new List<int>();
        midSpawnSequenceSlow = new List<int>();
        topSpawnSequenceSlow = new List<int>();

        currentActivePlatformList = new List<int>();

        //spawn bottom platform
        for (int i = 0; i < numberOfObjects; i++)
        {
            // Bottom platforms get no Platform component queue; only mid and top pick a left,
            // middle or right piece.
            Transform pfBottom = Instantiate(bottomPlatform);
            bottomPlatformQueue.Enqueue(pfBottom);

            bottomCollider.Enqueue(pfBottom.GetComponent<BoxCollider2D>());
            Transform pfMid = Instantiate(midPlatform);
            midPlatformQueue.Enqueue(pfMid);
            midCollider.Enqueue(pfMid.GetComponent<BoxCollider2D>());
            midPlatformerQueue.Enqueue(pfMid.GetComponent<Platform>());

            Transform pfTop = Instantiate(topPlatform);
            topPlatformQueue.Enqueue(pfTop);
            topCollider.Enqueue(pfTop.GetComponent<BoxCollider2D>());
            topPlatformerQueue.Enqueue(pfTop.GetComponent<Platform>());
        }

        // All three lanes start their running x at the same point; RecyclePlatform overrides y
        // (and z for mid and top) per lane.
        nextPosBottom = nextPosMid = nextPosTop = startPosBottom;
        // The new platforms are not positioned here; they move into place as Update or
        // ResetPlatforms recycles them.
        PrepareSequenceForObstacle();
    }
    /// <summary>
    /// Runs on GameStart: restores every counter and threshold to its starting value, redraws the
    /// patterns, then recycles numberOfObjects times so each pooled column is laid out again from
    /// startPosBottom.
    /// </summary>
    void ResetPlatforms()
    {
        noOfBlankplatforms = 3;
        pfCount = 0;
        nextSpecialItemDistance = 100;
        nextPowerupPosition = 50;
        lastUpdatedCoverRun = 0;
        nextPosBottom = nextPosMid = nextPosTop = startPosBottom;

        bottomSequence.Clear();
        midSequence.Clear();
        topSequence.Clear();
        PrepareSequenceForObstacle();

        // One recycle per pooled object moves every column exactly once, because each call takes
        // the front of each queue and puts it at the back.
        for (int i = 0; i < numberOfObjects; i++)
        {
            RecyclePlatform();
        }
    }

    /// <summary>
    /// Removing the handler stops a later GameStart from calling ResetPlatforms on a destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        GameEventManager.GameStart -= ResetPlatforms;

        if (bottomSequence != null)
        {
            bottomSequence.Clear();
            bottomSequence = null;
        }
        if (midSequence != null)
        {
            midSequence.Clear();
            midSequence = null;
        }
        if (topSequence != null)
        {
            topSequence.Clear();
            topSequence = null;
        }
    }

    /// <summary>
    /// Draws a fresh 50-entry presence pattern for each lane, then derives the slow and fast spawn
    /// patterns from it; it is called at start, on reset and each time pfCount wraps.
    /// </summary>
    private void PrepareSequenceForObstacle()
    {
        bottomSequence.Clear();
        midSequence.Clear();
        topSequence.Clear();

        // The length 50 sets the wrap point in RecyclePlatform and the edge checks in
        // CheckPlacement, which read the count back from bottomSequence.
        for (int ii = 0; ii < 50; ii++)
        {
            // noOfBlankplatforms is 3 on the first pass and 2 after each wrap, so the blank run is
            // indices 0 to 3, then 0 to 2.
            if (ii > noOfBlankplatforms)
            {
                int bottomR = Random.Range(0, 10);
                if (bottomR < 10)
                {
                    bottomSequence.Add(1);
                }
                else
                {
                    bottomSequence.Add(0);
                }
                // Random.Range on ints excludes the upper bound, so midR is 0 to 9 and a mid
                // platform appears with probability 9 in 10; the top lane below uses the same
                // odds.
                int midR = Random.Range(0, 10);
                if (midR < 9)
                {
                    midSequence.Add(1);
                }
                else
                {
                    midSequence.Add(0);
                }
                int topR = Random.Range(0, 10);
                if (topR < 9)
                {
                    topSequence.Add(1);
                }
                else
                {
                    topSequence.Add(0);
                }
            }
            else
            {
                // The leading gaps also keep the look-back in SetSpawnSequences and the pfCount -
                // 1 read in RecyclePlatform inside the list.
                bottomSequence.Add(0);
                midSequence.Add(0);
                topSequence.Add(0);
            }
        }
        // Slow spawn needs the 1 previous entry present, fast spawn needs the 2 previous entries
        // present.
        SetSpawnSequences(1, 2);

    }

    /// <summary>
    /// Rebuilds the six public spawn lists: an entry is 1 only when that index and the offset
    /// entries just before it are all 1 in the lane pattern. For example, pattern 0,0,0,0,1,1,1
    /// gives fast (offset 2) 0,0,0,0,0,0,1 and slow (offset 1) 0,0,0,0,0,1,1.
    /// </summary>
    void SetSpawnSequences(int slowOffset, int fastOffset)
    {
        bottomSpawnSequenceFast.Clear();
        midSpawnSequenceFast.Clear();
        topSpawnSequenceFast.Clear();

        bottomSpawnSequenceSlow.Clear();
        midSpawnSequenceSlow.Clear();
        topSpawnSequenceSlow.Clear();

        // Pre-filling 50 zeros lets the loops below assign by index; an index whose pattern entry
        // is 0 stays 0.
        for (int i = 0; i < 50; i++)
        {
            bottomSpawnSequenceFast.Add(0);
            midSpawnSequenceFast.Add(0);
            topSpawnSequenceFast.Add(0);

            bottomSpawnSequenceSlow.Add(0);
            midSpawnSequenceSlow.Add(0);
            topSpawnSequenceSlow.Add(0);
        }

        // Only the lane pattern is read, never the spawn list being written, so walking from the
        // end gives the same result as walking from the start.
        for (int i = bottomSequence.Count - 1; i >= 0; i--)
        {
            if (bottomSequence[i] == 0)
            {
                bottomSpawnSequenceFast[i] = 0;
            }
            else if (bottomSequence[i] == 1)
            {
                // Looking back j steps needs i - j to be at least 0; this holds because every
                // index below the offset is a blank 0 and never reaches this loop.
                for (int j = 1; j <= fastOffset; j++)
                {
                    if (bottomSequence[i - j] == 0)
                    {
                        bottomSpawnSequenceFast[i] = 0;
                        break;
                    }
                    else if (bottomSequence[i - j] == 1)
                    {
                        if (j < fastOffset)
                        {
                            continue;
                        }
                        else if (j == fastOffset)
                        {
                            bottomSpawnSequenceFast[i] = 1;
                            break;
                        }
                    }
                }
            }
        }
        // Same rule as the fast pass, using slowOffset; the mid and top passes below repeat both
        // for their lanes.
        for (int i = bottomSequence.Count - 1; i >= 0; i--)
        {
            if (bottomSequence[i] == 0)
            {
                bottomSpawnSequenceSlow[i] = 0;
            }
            else if (bottomSequence[i] == 1)
            {
                for (int j = 1; j <= slowOffset; j++)
                {
                    if (bottomSequence[i - j] == 0)
                    {
                        bottomSpawnSequenceSlow[i] = 0;
                        break;
                    }
                    else if (bottomSequence[i - j] == 1)
                    {
                        if (j < slowOffset)
                        {
                            continue;
                        }
                        else if (j == slowOffset)
                        {
                            bottomSpawnSequenceSlow[i] = 1;
                            break;
                        }
                    }
                }
            }
        }

        for (int i = midSequence.Count - 1; i >= 0; i--)
        {
            if (midSequence[i] == 0)
            {
                midSpawnSequenceFast[i] = 0;
            }
            else if (midSequence[i] == 1)
            {
                for (int j = 1; j <= fastOffset; j++)
                {
                    if (midSequence[i - j] == 0)
                    {
                        midSpawnSequenceFast[i] = 0;
                        break;
                    }
                    else if (midSequence[i - j] == 1)
                    {
                        if (j < fastOffset)
                        {
                            continue;
                        }
                        else if (j == fastOffset)
                        {
                            midSpawnSequenceFast[i] = 1;
                            break;
                        }
                    }
                }
            }
        }
        for (int i = midSequence.Count - 1; i >= 0; i--)
        {
            if (midSequence[i] == 0)
            {
                midSpawnSequenceSlow[i] = 0;
            }
            else if (midSequence[i] == 1)
            {
                for (int j = 1; j <= slowOffset; j++)
                {
                    if (midSequence[i - j] == 0)
                    {
                        midSpawnSequenceSlow[i] = 0;
                        break;
                    }
                    else if (midSequence[i - j] == 1)
                    {
                        if (j < slowOffset)
                        {
                            continue;
                        }
                        else if (j == slowOffset)
                        {
                            midSpawnSequenceSlow[i] = 1;
                            break;
                        }
                    }
                }
            }
        }

        for (int i = topSequence.Count - 1; i >= 0; i--)
        {
            if (topSequence[i] == 0)
            {
                topSpawnSequenceFast[i] = 0;
            }
            else if (topSequence[i] == 1)
            {
                for (int j = 1; j <= fastOffset; j++)
                {
                    if (topSequence[i - j] == 0)
                    {
                        topSpawnSequenceFast[i] = 0;
                        break;
                    }
                    else if (topSequence[i - j] == 1)
                    {
                        if (j < fastOffset)
                        {
                            continue;
                        }
                        else if (j == fastOffset)
                        {
                            topSpawnSequenceFast[i] = 1;
                            break;
                        }
                    }
                }
            }
        }
        for (int i = topSequence.Count - 1; i >= 0; i--)
        {
            if (topSequence[i] == 0)
            {
                topSpawnSequenceSlow[i] = 0;
            }
            else if (topSequence[i] == 1)
            {
                for (int j = 1; j <= slowOffset; j++)
                {
                    if (topSequence[i - j] == 0)
                    {
                        topSpawnSequenceSlow[i] = 0;
                        break;
                    }
                    else if (topSequence[i - j] == 1)
                    {
                        if (j < slowOffset)
                        {
                            continue;
                        }
                        else if (j == slowOffset)
                        {
                            topSpawnSequenceSlow[i] = 1;
                            break;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Each frame, grows the recycle distance with progress, then recycles at most one column if
    /// the front bottom platform has fallen behind the player.
    /// </summary>
    void Update()
    {

        // At zero progress the distance goes back to 12, so a new run does not keep the distance
        // reached in the last one.
        if (GameData.coveredRun == 0)
            recycleOffset = 12f;
        // Adds 1 at each multiple of 80 in coveredRun while below 30: 80 gives 13, 160 gives 14,
        // and growth stops once 30 is reached.
        if (GameData.coveredRun > 0 && GameData.coveredRun % 80 == 0 && lastUpdatedCoverRun != GameData.coveredRun && recycleOffset < 30f)
        {
            print(GameData.coveredRun);
            lastUpdatedCoverRun = GameData.coveredRun;
            recycleOffset = recycleOffset + 1f;
        }
        // Only the bottom lane is checked; mid and top are recycled in the same call, so their
        // fronts stay in step. Peek needs numberOfObjects of at least 1.
        Transform objectDown = bottomPlatformQueue.Peek();

        // Recycle platform
        if (objectDown.localPosition.x + recycleOffset < PlayerController.distanceTraveled)
        {
            RecyclePlatform();
        }
    }
    /// <summary>
    /// Moves the front platform of each lane to the end of its row, sets which upper pieces show
    /// from the pattern at pfCount, asks for obstacles, fruit and pickups, then advances pfCount
    /// and redraws the patterns when it nears the end.
    /// </summary>
    void RecyclePlatform()
    {

        // The same fields are read again below for spawn positions, so the three recycled
        // transforms must stay set until the method ends.
        recycledObjectDown = bottomPlatformQueue.Dequeue();

        //to set the platform as a child for repositioning
        bottomColliderCol = bottomCollider.Dequeue();
        // Parenting under this object makes localPosition below relative to the manager.
        recycledObjectDown.parent = transform;

        // set the position of the recycled platform
        Vector3 pos = nextPosBottom;
        // Centring the platform half its width past the running x puts its left edge on it: a
        // collider 4 wide with scale 2 is 8 wide, so its centre lands at x + 4.
        pos.x += (bottomColliderCol.size.x * recycledObjectDown.localScale.x) / 2;
        pos.y = _bottomY;
        recycledObjectDown.localPosition = pos;

        // Advancing by the full width, 8 in that example, makes the next platform start where this
        // one ends, with no gap or overlap.
        nextPosBottom.x += bottomColliderCol.size.x * recycledObjectDown.localScale.x;

        // Set the platform at the back of the queue to be looped again.
        bottomPlatformQueue.Enqueue(recycledObjectDown);
        bottomCollider.Enqueue(bottomColliderCol);

        if (pfCount > noOfBlankplatforms)
        {
            Random.Range(0, 2);
        }

        ////use upper platform


        recycledObjectMid = midPlatformQueue.Dequeue();
        // Dequeued alongside the transform to keep the parallel queues aligned; the enqueues
        // further down follow the same order.
        midColliderCol = midCollider.Dequeue();
        midPlatformer = midPlatformerQueue.Dequeue();

        recycledObjectMid.parent = transform;

        // set the position of the recycled platform
        Vector3 pos1 = nextPosMid;
        pos1.x += midColliderCol.size.x * recycledObjectMid.localScale.x / 2;
        pos1.y = _midY;
        pos1.z = _midZ;

        recycledObjectMid.localPosition = pos1;
        nextPosMid.x += midColliderCol.size.x * recycledObjectMid.localScale.x;


        // Chooses the visible piece from the neighbours in the pattern: 0 shows the left piece, 1
        // the middle, 2 the right; 10 matches no case, so the pieces keep whatever they showed on
        // the last use.
        switch (CheckPlacement(pfCount, ObstacleHeight.Mid))
        {
            case 0:
                midPlatformer.leftPlatform.SetActive(true);
                midPlatformer.midPlatform.SetActive(false);
                midPlatformer.rightPlatform.SetActive(false);
                break;
            case 1:
                midPlatformer.leftPlatform.SetActive(false);
                midPlatformer.midPlatform.SetActive(true);
                midPlatformer.rightPlatform.SetActive(false);
                break;
            case 2:
                midPlatformer.leftPlatform.SetActive(false);
                midPlatformer.midPlatform.SetActive(false);
                midPlatformer.rightPlatform.SetActive(true);
                break;
        }
        if (pfCount == 0)
            recycledObjectMid.gameObject.SetActive(false);
        // The pattern alone decides whether the mid platform is shown for this column.
        if (midSequence[pfCount] == 1)
        {
            recycledObjectMid.gameObject.SetActive(true);
        }
        else
        {
            recycledObjectMid.gameObject.SetActive(false);
        }

        // Set the platform at the back of the queue to be looped again.
        midPlatformQueue.Enqueue(recycledObjectMid);
        midCollider.Enqueue(midColliderCol);
        midPlatformerQueue.Enqueue(midPlatformer);
        if (pfCount > noOfBlankplatforms && recycledObjectMid.gameObject.activeSelf)
        {
            Random.Range(0, 2);
        }

        //uppaer platform
        recycledObjectTop = topPlatformQueue.Dequeue();
        topColliderCol = topCollider.Dequeue();
        topPlatformer = topPlatformerQueue.Dequeue();

        //to set the platform as a child for repositioning
        recycledObjectTop.parent = transform;

        // set the position of the recycled platform
        Vector3 pos2 = nextPosTop;
        pos2.x += topColliderCol.size.x * recycledObjectTop.localScale.x / 2;
        pos2.y = _topY;
        pos2.z = _topZ;
        recycledObjectTop.localPosition = pos2;

        nextPosTop.x += topColliderCol.size.x * recycledObjectTop.localScale.x;

        switch (CheckPlacement(pfCount, ObstacleHeight.Top))
        {
            case 0:
                topPlatformer.leftPlatform.SetActive(true);
                topPlatformer.midPlatform.SetActive(false);
                topPlatformer.rightPlatform.SetActive(false);
                break;
            case 1:
                topPlatformer.leftPlatform.SetActive(false);
                topPlatformer.midPlatform.SetActive(true);
                topPlatformer.rightPlatform.SetActive(false);
                break;
            case 2:
                topPlatformer.leftPlatform.SetActive(false);
                topPlatformer.midPlatform.SetActive(false);
                topPlatformer.rightPlatform.SetActive(true);
                break;
        }
        if (pfCount == 0)
            recycledObjectTop.gameObject.SetActive(false);
        if (topSequence[pfCount] == 1)
        {
            recycledObjectTop.gameObject.SetActive(true);
        }
        else
        {
            recycledObjectTop.gameObject.SetActive(false);
        }
        // Set the platform at the back of the queue to be looped again.
        topPlatformQueue.Enqueue(recycledObjectTop);
        topCollider.Enqueue(topColliderCol);
        topPlatformerQueue.Enqueue(topPlatformer);
        if (pfCount > noOfBlankplatforms && recycledObjectTop.gameObject.activeSelf)
        {
            Random.Range(0, 2);
        }

        // Spawn obstacles randomly for bottom, middle and top along with the fruits;

        switch (Random.Range(0, 3))
        {
            // One lane is drawn per column; if its conditions fail, no obstacle is made for this
            // column.
            case 0:
                // A bottom obstacle needs mid platforms at this index and the one before, plus the
                // bottom platform; pfCount - 1 is valid because pfCount is past the blank run.
                if (pfCount > noOfBlankplatforms && midSequence[pfCount - 1] == 1 && midSequence[pfCount] == 1 && bottomSequence[pfCount] == 1)
                {
                    obstCreater.CreateObstacle(recycledObjectDown.transform.position.x, ObstacleHeight.Bottom, pfCount);
                }
                break;
            case 1:
                // A mid obstacle needs both the mid and top platforms present; the mid platform is
                // then forced on.
                if (pfCount > noOfBlankplatforms && midSequence[pfCount] == 1 && topSequence[pfCount] == 1)
                {
                    obstCreater.CreateObstacle(recycledObjectMid.transform.position.x, ObstacleHeight.Mid, pfCount);
                    recycledObjectMid.gameObject.SetActive(true);
                }
                break;
            case 2:
                if (pfCount > noOfBlankplatforms && topSequence[pfCount] == 1)
                {
                    obstCreater.CreateObstacle(recycledObjectTop.transform.position.x, ObstacleHeight.Top, pfCount);
                    recycledObjectTop.gameObject.SetActive(true);
                }
                break;
        }
        // Fruit is asked for on every platform that is active in the hierarchy, whether or not an
        // obstacle was placed.
        if (recycledObjectDown.gameObject.activeInHierarchy)
            obstCreater.CreateFruit(recycledObjectDown.transform.position.x, ObstacleHeight.Bottom, pfCount, false);
        if (recycledObjectMid.gameObject.activeInHierarchy)
            obstCreater.CreateFruit(recycledObjectMid.transform.position.x, ObstacleHeight.Mid, pfCount, false);
        if (recycledObjectTop.gameObject.activeInHierarchy)
            obstCreater.CreateFruit(recycledObjectTop.transform.position.x, ObstacleHeight.Top, pfCount, false);


        // The item goes only to the lane drawn from 1 to 3, and only if that platform is active;
        // the threshold has already doubled, so a miss skips this threshold.
        if (GameData.coveredRun >= nextSpecialItemDistance && PlayerPrefs.GetInt("Upgraded with special object",GameData.isCharUnlockedWithFrags) == 0 && PlayerPrefs.GetInt("P_ID") == 0)
        {
            nextSpecialItemDistance *= 2;
            int val = Random.Range(1, 4);
            if (val == 1 && recycledObjectDown.gameObject.activeInHierarchy)
            {
                obstCreater.CreateUnlockableItems(recycledObjectDown.transform.position.x, ObstacleHeight.Bottom, pfCount);
            }
            else if (val == 2 && recycledObjectMid.gameObject.activeInHierarchy)
            {
                obstCreater.CreateUnlockableItems(recycledObjectMid.transform.position.x, ObstacleHeight.Mid, pfCount);
            }
            else if (val == 3 && recycledObjectTop.gameObject.activeInHierarchy)
            {
                obstCreater.CreateUnlockableItems(recycledObjectTop.transform.position.x, ObstacleHeight.Top, pfCount);
            }
        }

        // The threshold moves 40 per recycle at most, so after a large jump in coveredRun it
        // catches up one column at a time, rolling once per column.
        if (GameData.coveredRun >= nextPowerupPosition)
        {
            // Random.Range(0, 4) gives 0 to 3, and 0 places nothing, so each roll places
            // collectibles with probability at most 3 in 4.
            nextPowerupPosition += 40;
            int val = Random.Range(0, 4);

            if (val == 1 && recycledObjectDown.gameObject.activeInHierarchy)
            {
                obstCreater.PlaceCollectibles(recycledObjectDown.transform.position.x, ObstacleHeight.Bottom, pfCount);
            }
            if (val == 2 && recycledObjectMid.gameObject.activeInHierarchy)
            {
                obstCreater.PlaceCollectibles(recycledObjectMid.transform.position.x, ObstacleHeight.Mid, pfCount);
            }
            if (val == 3 && recycledObjectTop.gameObject.activeInHierarchy)
            {
                obstCreater.PlaceCollectibles(recycledObjectTop.transform.position.x, ObstacleHeight.Top, pfCount);
            }
        }
        // Integer halving gives 50 at the first threshold; this threshold never moves here, so
        // once passed the power-up roll runs on every recycle until nextSpecialItemDistance
        // doubles.
        if (GameData.coveredRun >= nextSpecialItemDistance/2)
        {
            int val = Random.Range(0, 4);
            if (val == 1 && recycledObjectDown.gameObject.activeInHierarchy)
            {
                obstCreater.CreatePowerUp(recycledObjectDown.transform.position.x, ObstacleHeight.Bottom, pfCount, false);
            }
            else if (val == 2 && recycledObjectMid.gameObject.activeInHierarchy)
            {
                obstCreater.CreatePowerUp(recycledObjectMid.transform.position.x, ObstacleHeight.Mid, pfCount, false);
            }
            else if (val == 3 && recycledObjectTop.gameObject.activeInHierarchy)
            {
                obstCreater.CreatePowerUp(recycledObjectTop.transform.position.x, ObstacleHeight.Top, pfCount, false);
            }
        }

        // Coin flags are cleared for the next column.
        pfCount++;
        isBottomCoinGenerated = isMidCoinGenerated = isTopCoinGenerated = false;

        //since this is a type of repeating pattern from the last platforms, we override the sequences
        //we do not have to reset the sequence, loweering the run time CPU usage.
        if (pfCount >= bottomSequence.Count - 1)
        {
            // Wrapping when pfCount reaches 49 means index 49 is never used as a column; later
            // passes start with indices 0 to 2 as gaps.
            noOfBlankplatforms = 2;
            pfCount = 0;
            PrepareSequenceForObstacle();
        }
    }


    #region CoinSpawnerVariables
    bool isBottomCoinGenerated,
       isMidCoinGenerated,
       isTopCoinGenerated;

    BoxCollider2D midColliderCol, topColliderCol, bottomColliderCol;
    /// <summary>
    /// Queues kept in step with the transform queues of the same lane; the matching single fields
    /// hold the entries taken during one recycle.
    /// </summary>
    Queue<BoxCollider2D> midCollider, topCollider, bottomCollider;
    Transform recycledObjectDown, recycledObjectMid, recycledObjectTop;
    Platform midPlatformer, topPlatformer;
    Queue<Platform> midPlatformerQueue, topPlatformerQueue;
    const float YScale = 5.12f;
    /// <summary>
    /// Local y of each lane's platforms; z for mid and top comes from the constants below, while
    /// bottom keeps the z of startPosBottom.
    /// </summary>
    const float _bottomY = -3.75f;
    const float _midY = -0.5f;
    const float _topY = 2f;
    const float _bottomZ = .5f;
    const float _midZ = .5f;
    const float _topZ = .75f;
    #endregion


    /// <summary>
    /// Returns which piece a mid or top platform shows: 0 left when the previous entry is a gap and
    /// the next is a platform, 2 right for the reverse, 1 middle when both are platforms, and 10
    /// when both are gaps.
    /// </summary>
    int CheckPlacement(int index, ObstacleHeight height)
    {
        switch (height)
        {
            case ObstacleHeight.Mid:

                //edge cases for beginning a end.
                if (index == 0)
                    return 0;
                // Index 48 is the last column before the wrap, and the new pattern starts with
                // gaps, so it is drawn as a right end.
                if (index == bottomSequence.Count - 2)
                    return 2;



                //middle cases - because this is infinite runner. the array ends cannot be checkpoints, since there is no such thing as coming to an end
                //of this array. just an if check implementatio nwould work
                //platform type is zero or left
                if (midSequence[index - 1] == 0 && midSequence[index + 1] == 1)
                    return 0;
                //platform type is right. 
                if (midSequence[index - 1] == 1 && midSequence[index + 1] == 0)
                    return 2;

                // Example: pattern 0,1,1,1,0 gives left at the second entry, middle at the third
                // and right at the fourth.
                if (midSequence[index - 1] == 1 && midSequence[index + 1] == 1)
                    return 1;

                // 10 matches no case in RecyclePlatform, so a lone platform between two gaps keeps
                // its earlier piece.
                return 10;
            case ObstacleHeight.Top:
                //edge cases for beginning a end.
                if (index == 0)
                    return 0;
                if (index == bottomSequence.Count - 2)
                    return 2;



                //middle cases - because this is infinite runner. the array ends cannot be checkpoints, since there is no such thing as coming to an end
                //of this array. just an if check implementatio nwould work
                //platform type is zero or left
                if (topSequence[index - 1] == 0 && topSequence[index + 1] == 1)
                    return 0;
                //platform type is right. 
                if (topSequence[index - 1] == 1 && topSequence[index + 1] == 0)
                    return 2;

                if (topSequence[index - 1] == 1 && topSequence[index + 1] == 1)
                    return 1;
                return 10;
            // Any other height, including Bottom, gets the left piece; RecyclePlatform never asks
            // for Bottom.
            default:
                return 0;
        }
    }

}
