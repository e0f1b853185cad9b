/*
 * Fixed-size ring of objects created on first use. Each GetInstance call advances a cursor modulo
 * poolSize and returns that slot's object, producing it and adding it to the caller's list if the
 * slot is empty. Once every slot is filled, the same objects are handed out again in turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelraVia.ZENNOTIA.Helpers
{
    internal class QueuePool<T> : IPool<T> where T : class
    {
        Func<T> produce;
        int poolSize;
        T[] objects;
        int index;

        public QueuePool(Func<T> factoryMethod, int poolSize)
        {
            this.poolSize = poolSize;
            produce = factoryMethod;
            // Starting at -1 makes the first call land on slot 0; with poolSize 3, calls use slots
            // 0, 1, 2, then 0 again.
            index = -1;
            objects = new T[this.poolSize];
        }
        public void GetPool(Func<T> method)
        {
            produce = method;
        }
        public void CreateInstance(ref List<T> StoredPoolObjects, Transform Parent)
        {
            for (int i = 0; i < poolSize; i++)
            {
                // Each call fills the next empty slot, so poolSize calls preallocate the whole
                // ring.
                GameObject go = GetInstance(null, null, ref StoredPoolObjects) as GameObject;
                go.transform.SetParent(Parent, false);
            }
        }
        public T GetInstance(GameObject go, List<T> PoolObjects, ref List<T> StoredPoolObjectsList)
        {
            index = (index + 1) % poolSize;
            if (objects[index] == null)
            {
                objects[index] = produce();
                StoredPoolObjectsList.Add(objects[index]);
            }
            return objects[index];
        }
    }
}
