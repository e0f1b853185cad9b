/*
 * Scene-wide object pool built in Start from the AllPoolObjects prefab list. For Queue or List
 * pooling, it creates one pool per non-null prefab and preallocates its objects. Every object
 * created is collected in StoredPoolObjects and parented under this transform. The Pool property
 * keeps only the last pool built, and the lookup methods point its factory at the requested prefab
 * before asking it for an instance. The Stack and Dictionary choices create nothing.
 */
using WelraVia.ZENNOTIA.Helpers;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public sealed class PoolManager : MonoBehaviour
{
    public enum PoolType
    {
        Stack,
        Queue,
        List,
        Dictionary
    }
    /// <summary>
    /// Reassigned for each prefab in Start, so after setup it holds the pool of the last non-null
    /// prefab.
    /// </summary>
    public IPool<GameObject> Pool { get; private set; }

    /// <summary>
    /// Filled through the ref parameter with every object any pool creates. Comparing its count
    /// before and after a request shows whether a new object was made.
    /// </summary>
    private List<GameObject> StoredPoolObjects;


    public List<GameObject> AllPoolObjects;
    /// <summary>
    /// Used only when its count equals that of AllPoolObjects; entry i then sizes the pool for
    /// prefab i.
    /// </summary>
    [SerializeField]
    private List<int> IndividualPoolSizes;
    public int commonPoolSize = 1;
    private static PoolManager _instance;

    public static PoolManager Instance
    {
        get
        {
            return _instance;
        }
    }
    public PoolType PoolingType = PoolType.List;

    public bool isExpandable = true;



    // Start is called before the first frame update
    private void Start()
    {
        // Instance is set only here, so any code that reads it earlier gets null.
        _instance = this;
        switch (PoolingType)
        {
            case PoolType.Stack:
                break;
            case PoolType.Queue:
                StoredPoolObjects = new List<GameObject>();
                // Example: three prefabs but two sizes gives unequal counts, so each of the three
                // pools gets commonPoolSize objects.
                if (IndividualPoolSizes.Count != AllPoolObjects.Count)
                {
                    foreach (var go in AllPoolObjects)
                    {
                        if (go == null)
                            continue;
                        // A foreach variable is fresh on each pass, so each factory lambda copies
                        // its own prefab.
                        Pool = new QueuePool<GameObject>(() => Instantiate(go), commonPoolSize);
                        Pool.CreateInstance(ref StoredPoolObjects, transform); //Creating instance of particular pool separate from other pools
                    }
                }
                else
                {
                    int i = 0;
                    foreach (var go in AllPoolObjects)
                    {
                        if (go == null)
                        {
                            // i still advances past a null prefab, so the sizes stay aligned with
                            // their prefabs.
                            i++;
                            continue;
                        }
                        Pool = new QueuePool<GameObject>(() => Instantiate(go), IndividualPoolSizes[i]);
                        Pool.CreateInstance(ref StoredPoolObjects, transform); //Creating instance of particular pool separate from other pools
                        i++;
                    }
                }
                break;
            case PoolType.List:
                StoredPoolObjects = new List<GameObject>();
                if (IndividualPoolSizes.Count != AllPoolObjects.Count)
                {
                    if (AllPoolObjects != null)
                    {
                        foreach (var goo in AllPoolObjects)
                        {
                            if (goo == null)
                                continue;
                            Pool = new ListPool<GameObject>(() => Instantiate(goo), commonPoolSize, (go) => go.activeInHierarchy, isExpandable);
                            Pool.CreateInstance(ref StoredPoolObjects, transform); //Creating instance of particular pool separate from other pools
                        }
                    }
                }
                else if (AllPoolObjects != null)
                {
                    int i = 0;
                    foreach (var goo in AllPoolObjects)
                    {
                        if (goo == null)
                        {
                            i++;
                            continue;
                        }
                        Pool = new ListPool<GameObject>(() => Instantiate(goo), IndividualPoolSizes[i], (go) => go.activeInHierarchy, isExpandable);
                        Pool.CreateInstance(ref StoredPoolObjects, transform); //Creating instance of particular pool separate from other pools
                        i++;
                    }
                }
                break;
            case PoolType.Dictionary:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns null for an index at or past the end of the prefab list.
    /// </summary>
    public GameObject GetPoolObjectByIndex(int index)
    {
        if (index >= AllPoolObjects.Count)
        {
            return null;
        }
        int count = StoredPoolObjects.Count;
        // Points the current pool's factory at the requested prefab, so any object it makes from
        // now on is a copy of that prefab.
        Pool.GetPool(() => Instantiate(AllPoolObjects[index]));
        var returnObj = Pool.GetInstance(AllPoolObjects[index], StoredPoolObjects, ref StoredPoolObjects);
        if (returnObj == null)
        {
            return null;
        }
        // A larger stored count means the pool made a new object for this call, and only new
        // objects are moved under the manager.
        if (count < StoredPoolObjects.Count)
        {
            returnObj.transform.SetParent(this.transform, false);
        }
        return returnObj;
    }

    public GameObject GetPoolObjectByName(string name)
    {
        int count = StoredPoolObjects.Count;
        // Finds the first non-null prefab whose name matches exactly, case included. The search
        // runs once for the factory and once for the instance request.
        Pool.GetPool(() => Instantiate(AllPoolObjects.Find(goo => goo != null && goo.name.Equals(name))));
        var returnObj = Pool.GetInstance(AllPoolObjects.Find(goo => goo != null && goo.name.Equals(name)), StoredPoolObjects, ref StoredPoolObjects);
        if (returnObj == null)
        {
            return null;
        }

        if (count < StoredPoolObjects.Count)
        {
            returnObj.transform.SetParent(this.transform, false);
        }
        return returnObj;
    }

    /// <summary>
    /// Fetches the prefab named Sphere and activates it under this manager; a null result is
    /// ignored.
    /// </summary>
    public void GetObjectFrom()
    {
        GameObject res = GetPoolObjectByName("Sphere");
        if (res == null)
        {
            return;
        }
        res.transform.SetParent(this.transform, false);
        res.SetActive(true);

    }

    /// <summary>
    /// Appends an empty prefab slot with size 1 to both lists, so their counts move together.
    /// </summary>
    public void BuildObject()
    {
        AllPoolObjects.Add(null);
        IndividualPoolSizes.Add(1);


    }
}
