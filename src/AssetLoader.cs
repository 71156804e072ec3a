/*
 * Loads Unity assets through a swappable IAssetLoader and keeps, per asset URL, a record of the
 * instance IDs and names of loaded assets and their clones. Every loading path first calls Init,
 * which creates a ResourceAssetLoader only when no loader is set yet, so a backend passed to Init,
 * UseLoader, ReplaceLoader or ConfigureLoader is used by all later loads. Synchronous and callback
 * overloads funnel into the two LoadAsset methods, which record non-null results in gameObjectDic
 * under the URL. The clone helpers then add each clone to the bucket that already holds its
 * source's ID. The path-based sprite loads split one string into URL and name and record into
 * spriteDic instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class AssetLoader : SingletonBase<AssetLoader>
{
    /// <summary>
    /// Unlike Init, this replaces whatever loader is set, falling back to a fresh
    /// ResourceAssetLoader when null is passed. ReplaceLoader and ConfigureLoader behave the same
    /// way.
    /// </summary>
    public void UseLoader(IAssetLoader loadAssetType = null)
    {
        assetLoader = loadAssetType ?? new ResourceAssetLoader();
    }
    
    /// <summary>
    /// 加载图片
    /// </summary>
    public void LoadSprite(string assetUrl, string assetName, UnityAction<Sprite> onCompleted, bool isRecord = true)
    {
        // Goes through the callback LoadAsset, so with isRecord the sprite is recorded in
        // gameObjectDic under assetUrl, not in spriteDic.
        LoadAsset(assetUrl, assetName, onCompleted, isRecord);
    }
    public void ReplaceLoader(IAssetLoader loadAssetType = null)
    {
        assetLoader = loadAssetType ?? new ResourceAssetLoader();
    }
    
    /// <summary>
    /// 加载音频
    /// </summary>
    public void LoadAudio(string assetUrl, string assetName, UnityAction<AudioClip> onCompleted)
    {
        // isRecord is left at its default of true, so every loaded clip is recorded under
        // assetUrl.
        LoadAsset(assetUrl, assetName, onCompleted);
    }
    
    
    /// <summary>
    /// 克隆物体并记录资源
    /// </summary>
    /// <param name="gameObject">被克隆的物体</param>
    /// <param name="parent">克隆后的父节点</param>
    public GameObject CloneGameObjectAndRecord(GameObject gameObject, Transform parent = null, bool worldPositionStays = false, UnityAction<GameObject> onCompleted = null)
    {
        // A null source logs and returns null without invoking onCompleted, so callers that only
        // wait on the callback never hear back.
        if (gameObject == null)
        {
            Debug.LogError("GameObject is Null");
            return null;
        }

        // The parent test uses Unity's object truthiness, so a destroyed Transform counts as no
        // parent and the clone is created at the scene root. With a parent, worldPositionStays
        // decides whether the world pose or the local pose is kept.
        var obj = parent
            ? Object.Instantiate(gameObject, parent, worldPositionStays)
            : Object.Instantiate(gameObject);

        if (obj != null)
        {
            // This succeeds only if the source's instance ID is already in some bucket of
            // gameObjectDic (see RecordClone). Otherwise the clone stays unrecorded.
            RecordClone(gameObject, obj);
        }

        // The callback runs after recording and receives the same object that is returned.
        onCompleted?.Invoke(obj);

        return obj;
    }

    /// <summary>
    /// 加载图片
    /// </summary>
    public Sprite LoadSpriteRecorded(string assetUrl, string assetName, bool isRecord = true)
    {
        return LoadAsset<Sprite>(assetUrl, assetName, isRecord);
    }

    /// <summary>
    /// Same steps as CloneGameObjectAndRecord. Every load-and-clone helper in this class routes
    /// through this method.
    /// </summary>
    public GameObject InstantiateAndRecord(GameObject gameObject, Transform parent = null, bool worldPositionStays = false, UnityAction<GameObject> onCompleted = null)
    {
        if (gameObject == null)
        {
            Debug.LogError("GameObject is Null");
            return null;
        }

        var obj = parent
            ? Object.Instantiate(gameObject, parent, worldPositionStays)
            : Object.Instantiate(gameObject);

        if (obj != null)
        {
            RecordClone(gameObject, obj);
        }

        onCompleted?.Invoke(obj);

        return obj;
    }
    
    /// <summary>
    /// 加载资源
    /// </summary>
    public void LoadAsset<T>(string assetUrl, string assetName, UnityAction<T> onCompleted, bool isRecord = true) where T : Object
    {
        // In these early failures the callback is still invoked with null, so callers get an
        // answer on this path as well.
        if (string.IsNullOrEmpty(assetUrl) || string.IsNullOrEmpty(assetName))
        {
            Debug.LogError("AssetUrl or AssetName is Empty.");
            onCompleted?.Invoke(null);
            return;
        }

        // Init keeps any loader already set and creates a ResourceAssetLoader only when none
        // exists.
        Init();

        if (assetLoader == null)
        {
            Debug.LogError("Please Call LoadBox.Instance.Init() first.");
            onCompleted?.Invoke(null);
            return;
        }

        assetLoader.GetAsset<T>(assetUrl, assetName, asset =>
        {
            // Recording happens before the caller's callback and is keyed by assetUrl, not
            // assetName. For example, two names loaded from one URL land in the same bucket.
            if (asset != null && isRecord)
            {
                RecordGameObject(assetUrl, asset);
            }

            onCompleted?.Invoke(asset);
        });
    }
    
    /// <summary>
    /// 加载GameObject(不可克隆！！！)
    /// </summary>
    /// <param name="isRecord">是否记录</param>
    public GameObject LoadGameObject(string assetUrl, string assetName, bool isRecord = true)
    {
        // Returns the loaded asset itself and never calls Instantiate. LoadGameObjectAndCloneSync
        // adds the cloning step.
        return LoadAsset<GameObject>(assetUrl, assetName, isRecord);
    }
    
    /// <summary>
    /// 加载预制体(不可克隆！！！)
    /// </summary>
    public GameObject LoadPrefab(string assetUrl, string assetName, bool isRecord = true)
    {
        return LoadAsset<GameObject>(assetUrl, assetName, isRecord);
    }
    
    /// <summary>
    /// 加载预制体(不可克隆！！！)
    /// </summary>
    public GameObject LoadPrefabRecorded(string assetUrl, string assetName, bool isRecord = true)
    {
        return LoadAsset<GameObject>(assetUrl, assetName, isRecord);
    }
    
    /// <summary>
    /// 记录预制体
    /// </summary>
    public void RegisterGameObject(string assetName, Object gameObject)
    {
        // Both a missing object and an empty key log the same message and leave the records
        // unchanged.
        if (gameObject == null || string.IsNullOrEmpty(assetName))
        {
            Debug.LogError("ABName is Null or Sprite is Null");
            return;
        }

        // Records map a key to (instance ID → object name). An object is stored once per key but
        // may appear under several keys. For example, registering ID 42 named "Hero" under "ui"
        // twice leaves {"ui": {42: "Hero"}}.
        var instanceId = gameObject.GetInstanceID();
        if (gameObjectDic.Keys.Contains(assetName))
        {
            if (!gameObjectDic[assetName].Keys.Contains(instanceId))
            {
                gameObjectDic[assetName].Add(instanceId, gameObject.name);
            }
        }
        else
        {
            var dic = new Dictionary<int, string>
            {
                { instanceId, gameObject.name }
            };
            gameObjectDic.Add(assetName, dic);
        }
    }
    
    /// <summary>
    /// 加载预制体资源并克隆
    /// </summary>
    public void LoadGameObjectIntoParent(string assetUrl, string assetName, UnityAction<GameObject> onCompleted = null, Transform parent = null, bool worldPositionStays = false)
    {
        // The prefab is loaded with isRecord false. Its clone is therefore recorded only if the
        // prefab's ID was already recorded by an earlier recorded load. When the load fails,
        // InstantiateAndRecord logs, returns early and onCompleted is not invoked.
        LoadAsset<GameObject>(assetUrl, assetName, asset =>
        {
            InstantiateAndRecord(asset, parent, worldPositionStays, onCompleted);
        }, false);
    }
    
    /// <summary>
    /// 回收预制体资源
    /// </summary>
    public void ReleaseAsset(string assetUrl, UnityAction onCompleted = null)
    {
        // The URL goes straight to the loader's RecycleAsset, and the entries in gameObjectDic and
        // spriteDic stay as they are.
        Init();

        if (assetLoader != null)
        {
            assetLoader.RecycleAsset(assetUrl, onCompleted);
            return;
        }
        
        // Reached only when assetLoader is still null after Init, and in that case onCompleted is
        // not invoked.
        Debug.LogError("Please Call LoadBox.Instance.Init() first.");
    }
    
    /// <summary>
    /// 加载预制体资源并克隆
    /// </summary>
    public void LoadGameObjectAndClone(string assetUrl, string assetName, UnityAction<GameObject> onCompleted = null, Transform parent = null, bool worldPositionStays = false)
    {
        // Same flow as LoadGameObjectIntoParent: an unrecorded load, then a clone that is recorded
        // only if the prefab's ID is already known.
        LoadAsset<GameObject>(assetUrl, assetName, asset =>
        {
            InstantiateAndRecord(asset, parent, worldPositionStays, onCompleted);
        }, false);
    }

    /// <summary>
    /// 记录并加载图片
    /// </summary>
    public void LoadSpriteCallback(string assetUrl, string assetName, UnityAction<Sprite> onCompleted, bool isRecord = true)
    {
        LoadAsset(assetUrl, assetName, onCompleted, isRecord);
    }
    
    /// <summary>
    /// 加载prefab并克隆
    /// </summary>
    public GameObject LoadGameObjectAndCloneSync(string assetUrl, string assetName, Transform parent = null, bool worldPositionStays = false)
    {
        // The asset is loaded without recording and then cloned. If the load yields null,
        // InstantiateAndRecord logs and this returns null.
        var result = LoadGameObject(assetUrl, assetName, false);

        return InstantiateAndRecord(result, parent, worldPositionStays);
    }
    
    /// <summary>
    /// 加载预制体资源
    /// </summary>
    public GameObject LoadPrefabCached(string assetUrl, string assetName, bool isRecord = true)
    {
        return LoadAsset<GameObject>(assetUrl, assetName, isRecord);
    }
    
    /// <summary>
    /// 加载图片
    /// </summary>
    public Sprite LoadSprite(string assetUrl, string assetName, bool isRecord = true)
    {
        return LoadAsset<Sprite>(assetUrl, assetName, isRecord);
    }

    /// <summary>
    /// The clone is added to the first bucket that contains the source's ID. The break stops after
    /// that bucket even if the source is recorded under several keys, and nothing is added when the
    /// clone's ID is already there.
    /// </summary>
    void RecordClone(GameObject self, GameObject clone)
    {
        if (self == null || clone == null)
        {
            return;
        }
        
        var selfId = self.GetInstanceID();
        var cloneId = clone.GetInstanceID();

        // For example, with {"fx": {10: "Boom"}}, cloning source 10 into clone 11 named
        // "Boom(Clone)" gives {"fx": {10: "Boom", 11: "Boom(Clone)"}}.
        foreach (var dic in gameObjectDic)
        {
            if (dic.Value.Keys.Contains(selfId) && !dic.Value.Keys.Contains(cloneId))
            {
                dic.Value.Add(cloneId, clone.name);
                break;
            }
        }
    }
    
    /// <summary>
    /// Identical to RegisterSprite. Sprite records live in spriteDic, apart from the records of
    /// other assets.
    /// </summary>
    public void RecordSprite(string assetName, Sprite sprite)
    {
        if (sprite == null || string.IsNullOrEmpty(assetName))
        {
            Debug.LogError("ABName is Null or Sprite is Null");
            return;
        }

        var instanceId = sprite.GetInstanceID();
        if (spriteDic.Keys.Contains(assetName))
        {
            if (!spriteDic[assetName].Keys.Contains(instanceId))
            {
                spriteDic[assetName].Add(instanceId, sprite.name);
            }
        }
        else
        {
            var dic = new Dictionary<int, string>
            {
                { instanceId, sprite.name }
            };
            spriteDic.Add(assetName, dic);
        }
    }
    
    /// <summary>
    /// 记录图片
    /// </summary>
    public void RegisterSprite(string assetName, Sprite sprite)
    {
        if (sprite == null || string.IsNullOrEmpty(assetName))
        {
            Debug.LogError("ABName is Null or Sprite is Null");
            return;
        }

        var instanceId = sprite.GetInstanceID();
        if (spriteDic.Keys.Contains(assetName))
        {
            if (!spriteDic[assetName].Keys.Contains(instanceId))
            {
                spriteDic[assetName].Add(instanceId, sprite.name);
            }
        }
        else
        {
            var dic = new Dictionary<int, string>
            {
                { instanceId, sprite.name }
            };
            spriteDic.Add(assetName, dic);
        }
    }
    
    /// <summary>
    /// 加载预制体资源并克隆
    /// </summary>
    public void LoadGameObjectClone(string assetUrl, string assetName, UnityAction<GameObject> onCompleted = null, Transform parent = null, bool worldPositionStays = false)
    {
        LoadAsset<GameObject>(assetUrl, assetName, asset =>
        {
            InstantiateAndRecord(asset, parent, worldPositionStays, onCompleted);
        }, false);
    }
    
    /// <summary>
    /// 回收预制体资源
    /// </summary>
    public void DisposeAsset(string assetUrl, UnityAction onCompleted = null)
    {
        Init();

        if (assetLoader != null)
        {
            assetLoader.RecycleAsset(assetUrl, onCompleted);
            return;
        }
        
        Debug.LogError("Please Call LoadBox.Instance.Init() first.");
    }
    public void ConfigureLoader(IAssetLoader loadAssetType = null)
    {
        assetLoader = loadAssetType ?? new ResourceAssetLoader();
    }
    
    /// <summary>
    /// 记录记录预制体
    /// </summary>
    public void RecordGameObject(string assetName, Object gameObject)
    {
        if (gameObject == null || string.IsNullOrEmpty(assetName))
        {
            Debug.LogError("ABName is Null or Sprite is Null");
            return;
        }

        var instanceId = gameObject.GetInstanceID();
        if (gameObjectDic.Keys.Contains(assetName))
        {
            if (!gameObjectDic[assetName].Keys.Contains(instanceId))
            {
                gameObjectDic[assetName].Add(instanceId, gameObject.name);
            }
        }
        else
        {
            var dic = new Dictionary<int, string>
            {
                { instanceId, gameObject.name }
            };
            gameObjectDic.Add(assetName, dic);
        }
    }
    
    /// <summary>
    /// 回收预制体资源
    /// </summary>
    public void RecycleAsset(string assetUrl, UnityAction onCompleted = null)
    {
        Init();

        if (assetLoader != null)
        {
            assetLoader.RecycleAsset(assetUrl, onCompleted);
            return;
        }
        
        Debug.LogError("Please Call LoadBox.Instance.Init() first.");
    }
    
    /// <summary>
    /// Outer key is the asset URL or registered name; inner map is instance ID → object name. It is
    /// filled by the LoadAsset methods, RecordGameObject, RegisterGameObject and RecordClone.
    /// </summary>
    private readonly Dictionary<string, Dictionary<int, string>> gameObjectDic = new Dictionary<string, Dictionary<int, string>>();
    /// <summary>
    /// Same shape as gameObjectDic, but written only by RecordSprite and RegisterSprite, including
    /// the path-based sprite loads.
    /// </summary>
    private readonly Dictionary<string, Dictionary<int, string>> spriteDic = new Dictionary<string, Dictionary<int, string>>();
    private readonly Dictionary<string, Dictionary<int, string>> jsonDic = new Dictionary<string, Dictionary<int, string>>();

    public GameObject LoadPrefabSimple(string assetUrl, string assetName, bool isRecord = true)
    {
        return LoadAsset<GameObject>(assetUrl, assetName, isRecord);
    }
    public GameObject InstantiatePrefabSync(string assetUrl, string assetName, Transform parent = null, bool worldPositionStays = false)
    {
        var result = LoadGameObject(assetUrl, assetName, false);

        return InstantiateAndRecord(result, parent, worldPositionStays);
    }

    /// <summary>
    /// Takes one combined path, splits it into the loader's URL and asset name, loads the sprite
    /// and records it in spriteDic under the trimmed URL.
    /// </summary>
    public void LoadSprite(string assetUrl, Action<Sprite> onCompleted)
    {
        if (string.IsNullOrEmpty(assetUrl))
        {
            Debug.LogError("AssetUrl is Empty.");
            onCompleted?.Invoke(null);
            return;
        }

        Init();

        if (assetLoader == null)
        {
            Debug.LogError("Please Call LoadKit.Instance.Init() first.");
            onCompleted?.Invoke(null);
            return;
        }

        string assetName;
        
        // For example, "UI/Icons/coin" gives name "coin" and URL "UI/Icons". Only the last slash
        // separates the two.
        if (assetUrl.Contains("/"))
        {
            assetName = assetUrl.Split('/')
                .Last();
            // Only the trailing "/" plus the name is removed.
            assetUrl = assetUrl.Substring(0, assetUrl.LastIndexOf('/'));
        }
        else
        {
            // Without a slash, the last dot separates the two: "icons.coin" gives name "coin" and
            // URL "icons". A bare "coin" uses "coin" as both name and URL.
            assetName = assetUrl.Split('.')
                .Last();
            assetUrl = assetUrl.Contains(".") ? assetUrl.Substring(0, assetUrl.LastIndexOf('.')) : assetUrl;
        }

        assetLoader.GetAsset<Sprite>(assetUrl, assetName, target =>
        {
            if (target != null)
            {
                RecordSprite(assetUrl, target);
            }

            onCompleted?.Invoke(target);
        });
    }

    /// <summary>
    /// Precedence is the explicit loader, then the existing one, then a new ResourceAssetLoader, so
    /// a call with no argument never replaces a configured loader.
    /// </summary>
    public void Init(IAssetLoader loadAssetType = null)
    {
        assetLoader = loadAssetType ?? assetLoader ?? new ResourceAssetLoader();
    }

    /// <summary>
    /// Synchronous counterpart of the callback LoadAsset. It returns null on empty inputs and
    /// records under assetUrl when isRecord is set.
    /// </summary>
    public T LoadAsset<T>(string assetUrl, string assetName, bool isRecord = true) where T : Object
    {
        if (string.IsNullOrEmpty(assetUrl) || string.IsNullOrEmpty(assetName))
        {
            Debug.LogError("AssetUrl or AssetName is Empty.");
            return null;
        }

        Init();

        if (assetLoader == null)
        {
            Debug.LogError("Please Call LoadBox.Instance.Init() first.");
            return null;
        }

        var asset = assetLoader.GetAsset<T>(assetUrl, assetName);
        if (asset != null && isRecord)
        {
            RecordGameObject(assetUrl, asset);
        }

        return asset;
    }

    /// <summary>
    /// 加载图片
    /// </summary>
    public Sprite LoadSpriteOrNull(string assetUrl, string assetName, bool isRecord = true)
    {
        return LoadAsset<Sprite>(assetUrl, assetName, isRecord);
    }

    /// <summary>
    /// 加载音频
    /// </summary>
    public void LoadAudioClip(string assetUrl, string assetName, UnityAction<AudioClip> onCompleted)
    {
        LoadAsset(assetUrl, assetName, onCompleted);
    }
    
    /// <summary>
    /// Null until Init or one of the loader setters runs. Every load and recycle path calls Init
    /// first.
    /// </summary>
    IAssetLoader assetLoader { get; set; }
    /// <summary>
    /// Same flow as LoadSprite(string, Action&lt;Sprite&gt;), but the separator is a double-quote
    /// character instead of a slash.
    /// </summary>
    public void LoadSpriteFromPath(string assetUrl, Action<Sprite> onCompleted)
    {
        if (string.IsNullOrEmpty(assetUrl))
        {
            Debug.LogError("AssetUrl is Empty.");
            onCompleted?.Invoke(null);
            return;
        }

        Init();

        if (assetLoader == null)
        {
            Debug.LogError("Please Call LoadKit.Instance.Init() first.");
            onCompleted?.Invoke(null);
            return;
        }

        string assetName;
        
        if (assetUrl.Contains("\""))
        {
            // For example, atlas"coin gives name "coin" and URL "atlas". Without a quote, the
            // last-dot rule applies as in the slash-based variant.
            assetName = assetUrl.Split('"')
                .Last();
            assetUrl = assetUrl.Substring(0, assetUrl.LastIndexOf('"'));
        }
        else
        {
            assetName = assetUrl.Split('.')
                .Last();
            assetUrl = assetUrl.Contains(".") ? assetUrl.Substring(0, assetUrl.LastIndexOf('.')) : assetUrl;
        }

        assetLoader.GetAsset<Sprite>(assetUrl, assetName, target =>
        {
            if (target != null)
            {
                RecordSprite(assetUrl, target);
            }

            onCompleted?.Invoke(target);
        });
    }
}
