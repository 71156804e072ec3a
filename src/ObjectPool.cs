/*
 * Pools Unity objects in a list for each enum key. Each key gets a child transform under a root
 * object, which is created when none is passed in. GetObject pops the newest entry for a key,
 * skips destroyed ones, and otherwise asks NewObjFunc for a new object. RecObject reparents an
 * object under its key's transform and pushes it back. The caller's hooks run when an object is
 * created, handed out or recycled. RemoveKey and RemoveAll destroy the pooled GameObjects, and
 * Dispose also drops the maps, so the pool cannot be used after it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool<K> : IDisposable where K : System.Enum
{

    private Dictionary<K, List<UnityEngine.Object>> ObjectPoolMap = null;
    private Dictionary<K, Transform> ObjParentTfMap = null;
    private List<K> RemoveKeyList = null;
    private Transform ObjectPoolTf = null;
    /// <summary>
    /// NewObjFunc creates an object for a key when the pool is empty; RecObjFunc and GetObjFunc run
    /// on each recycle and each hand-out.
    /// </summary>
    public System.Func<K, UnityEngine.Object> NewObjFunc;
    public Action<K, UnityEngine.Object> RecObjFunc;
    public Action<K, UnityEngine.Object> GetObjFunc;


    public void Dispose()
    {
        RemoveAll();

        ObjectPoolMap = null;
        ObjParentTfMap = null;
        RemoveKeyList = null;
    }

    public void RemoveKey(K key)
    {

        // Only objects currently waiting in the pool are destroyed; objects handed out and not yet
        // recycled are left alone.
        if (this.ObjectPoolMap.ContainsKey(key))
        {

            foreach (var item in ObjectPoolMap[key])
            {
                if (item != null)
                {
                    GameObject go = item as GameObject;
                    if (go == null)
                    {
                        // An entry that is not a GameObject is taken to be a Component, and its
                        // whole GameObject is destroyed.
                        go = (item as Component).gameObject;
                    }
                    UnityEngine.Object.Destroy(go);
                }
            }

            ObjectPoolMap[key].Clear();
            ObjectPoolMap.Remove(key);
        }
    }

    public void RecObject(K key, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // A key first seen here gets a list but no parent transform, because only GetObject
        // creates that transform.
        if (!this.ObjectPoolMap.ContainsKey(key))
        {
            this.ObjectPoolMap.Add(key, new List<UnityEngine.Object>());
        }

        GameObject go = obj as GameObject ?? (obj as Component).gameObject;

        if (this.ObjParentTfMap.TryGetValue(key, out Transform objParentTf))
        {
            // Reparenting happens only when the key's transform exists, so objects recycled for a
            // key never fetched keep their current parent.
            go.transform.parent = objParentTf;
        }

        RecObjFunc?.Invoke(key, obj);
        this.ObjectPoolMap[key].Add(obj);
    }

    /// <summary>
    /// Takes a pooled object of the key, else makes one with NewObjFunc; GetObjFunc runs on it.
    /// </summary>
    public T GetObject<T>(K key) where T : UnityEngine.Object
    {
        if (!this.ObjectPoolMap.ContainsKey(key))
        {
            AddObjectPoolMap(key);
        }

        List<UnityEngine.Object> list = this.ObjectPoolMap[key];
        UnityEngine.Object obj = null;
        // Entries destroyed outside the pool compare equal to null under Unity's rules and are
        // dropped until a live one or an empty list is reached.
        while (obj == null && list.Count > 0)
        {
            obj = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
        }
        if (obj == null)
        {
            // If NewObjFunc is unset, obj stays null; GetObjFunc still runs with null and null is
            // returned.
            obj = NewObjFunc?.Invoke(key);
        }
        GetObjFunc?.Invoke(key, obj);
        // Returns null when the pooled or created object is not a T.
        return obj as T;
    }

    private void AddObjectPoolMap(K key)
    {
        this.ObjectPoolMap.Add(key, new List<UnityEngine.Object>());
        // The child object is named after the enum value, such as "Bullet" for a key Bullet, and
        // sits at zero position and rotation with unit scale under the root.
        Transform objectTf = new GameObject(key.ToString()).transform;
        objectTf.SetParent(ObjectPoolTf);
        objectTf.localScale = Vector3.one;
        objectTf.localPosition = Vector3.zero;
        objectTf.localEulerAngles = Vector3.zero;
        this.ObjParentTfMap.Add(key, objectTf.transform);
    }

    public ObjectPool(Transform objectPoolTf = null)
    {
        this.ObjectPoolTf = objectPoolTf;
        if (this.ObjectPoolTf == null)
        {
            // Without a given root, a new "ObjectPool" object is created at the scene root.
            this.ObjectPoolTf = new GameObject("ObjectPool").transform;
            this.ObjectPoolTf.localPosition = Vector3.zero;
            this.ObjectPoolTf.localEulerAngles = Vector3.zero;
        }

        this.ObjectPoolMap = new Dictionary<K, List<UnityEngine.Object>>();
        this.ObjParentTfMap = new Dictionary<K, Transform>();
        this.RemoveKeyList = new List<K>();
    }



    public void RemoveAll()
    {
        // Keys are copied first because RemoveKey removes entries from ObjectPoolMap, and changing
        // a dictionary while it is enumerated throws.
        RemoveKeyList.Clear();
        foreach (KeyValuePair<K, List<UnityEngine.Object>> pair in ObjectPoolMap)
        {

            RemoveKeyList.Add(pair.Key);
        }

        foreach (K key in RemoveKeyList)
        {
            RemoveKey(key);
        }

        this.RemoveKeyList.Clear();
    }

}
