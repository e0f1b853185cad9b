/*
 * Pools GameObjects made by a factory delegate in a list the caller owns and passes by ref.
 * CreateInstance fills that list up front under a parent; GetInstance returns a stored object
 * whose base name matches and that the inUse test reports free, else produces and stores a new one
 * unless the pool is full and fixed-size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelraVia.ZENNOTIA.Helpers
{
    internal class ListPool<T> : IPool<T> where T : class
    {
        private Func<T> produce;

        public List<T> objects = new List<T>();

        private int poolSize;

        private Func<T, bool> useTest;

        private int index;

        private bool isExpandable;

        private int lastCount;

        public ListPool(Func<T> factoryMethod, int poolSize, Func<T, bool> inUse, bool isExpandable = true)
        {
            this.poolSize = poolSize;
            produce = factoryMethod;
            index = -1;
            useTest = inUse;
            this.isExpandable = isExpandable;
        }

        public void GetPool(Func<T> method)
        {
            produce = method;
        }

        public void CreateInstance(ref List<T> StoredPoolObjects, Transform Parent)
        {
            for (int i = 0; i < poolSize; i++)
            {
                if (objects.Count >= poolSize)
                {
                    if (!isExpandable)
                        break;
                }

                T item = produce();
                // Items are cast to GameObject, so T has to be GameObject for obj to be non-null.
                GameObject obj = item as GameObject;
                obj.transform.SetParent(Parent, false);
                StoredPoolObjects.Add(item);
            }
        }

        public T GetInstance(GameObject go, List<T> PoolObjects, ref List<T> StoredPoolObjects)
        {
            int inactiveObjectsChecked = StoredPoolObjects.Count;

            foreach (T thing in StoredPoolObjects)
            {
                GameObject obj = thing as GameObject;
                // Drops the last seven characters, the length of the "(Clone)" suffix Unity adds
                // to instantiated copies, so a copy matches its prefab's name; names shorter than
                // seven characters make Remove throw.
                if (go.name == obj.name.Remove((obj.name.Length) - 7))
                {
                    if (!useTest(thing))
                    {
                        return thing;
                    }
                }
            }
            // Example: poolSize 5 with five stored objects all in use returns null when not
            // expandable; when expandable a sixth is produced and added, without the parenting
            // CreateInstance applies.
            if(inactiveObjectsChecked >= poolSize)
            {
                if(!isExpandable)
                {
                    return null;
                }
            }

            T item = produce();
            StoredPoolObjects.Add(item);

            return item;
        }
    }
}
