using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelraVia.ZENNOTIA.Helpers
{
    /// <summary>
    /// A pool that makes its items with a factory method and keeps them in the caller's list.
    /// </summary>
    public interface IPool<T>
    {
        void GetPool(Func<T> method);

        void CreateInstance(ref List<T> StoredPoolObjects, Transform Parent);

        T GetInstance(GameObject go, List<T> PoolObjects, ref List<T> StoredPoolObjects);
    }
}
