/*
 * Makes sure pictures and videos are on local storage before they are needed, and requests any
 * whose local file is absent. The picture methods build a list of names from ConfigManager data:
 * live configs, secret albums, or one randomly chosen album image per mode, with the choices saved
 * in PlayerPrefs. For each name they check a path under ImageLoader2.getResPath() and call
 * ImageLoader2.SetImgLoader only when that file does not exist. Video work runs as a coroutine
 * through CoroutineHost, and DownloadVideoLoop picks its names from GameData.LiveDataDic.
 * InitializeLiveData and RefreshLiveProgressData rebuild that dictionary from the live config, so
 * they shape what the loop selects when they run before it. The class holds no state of its own;
 * everything shared goes through GameData, PlayerPrefs and the file system.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GartaZa;
using UnityEngine;

public static class PreDownloadManager
{
    /// <summary>
    /// A limit of one concurrent download, which matches DownloadVideoLoop: each run of it starts
    /// at most one download.
    /// </summary>
    private const int MaxParallelDownloads = 1;

    /// <summary>
    /// Requests a cover picture for each distinct live config name whose cover file is not yet on
    /// disk. The method does not wait on any callback, so it returns before any request reports
    /// back.
    /// </summary>
    public static void DownloadLiveCoverPicturesOne()
    {
        List<LiveConfig> liveConfig = ConfigManager.GetLiveConfig();
        List<int> levelIdList = GameData.SecretUnlockList.Value;
        List<string> nameList = new List<string>();

        // Skips null entries and keeps only the first occurrence of each name, so a name repeated
        // across live configs is requested once. Example: configs named A, B, A, null give [A, B].
        for (int i = 0; i < liveConfig.Count; i++)
        {
            if (liveConfig[i] != null && !nameList.Contains(liveConfig[i].Name))
            {
                nameList.Add(liveConfig[i].Name);
            }
        }
        Debug.Log(@"tDbMa9g+noJKrma8MttWBtAWM/ntWUhHo+FJb+KEv8E=" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            // Copied into a local so that each logging callback reports its own name.
            string name = item;
            // The path is the resource root, then a folder, then the name with a suffix. Whether
            // this exact file exists decides whether a request is made.
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "wgEa8P459gk4KF5as73dTKYjrQMJLqdb7oTI9/Uvn8U=", name + "7qX6McFmB5YfKsHE++2U5QP9yL/Xu7eTWb4BeXH+Ewk=");
            Debug.Log(@"iZhrDsOrikAbFuPfbeNgAPDj9Phn4O4y7WfYAmSOJSA=" + localPath);

            // An existing file counts as done; its contents are not checked, so only absent files
            // lead to a request.
            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"Frg6YoKGIVdyiKPB19gldV4BiI4KG6GpqjggXNOI24w=");
                // Requests the name plus a suffix. The two path strings and the three false flags
                // go to ImageLoader2 unchanged, and the callback only writes a log line.
                ImageLoader2.SetImgLoader(null, name + "8cLItaj9fmnBnIbePC1aFEFjo2MFlhb7FpG4SmXFhOo="
               , result => Debug.Log("[init down VideoCovers picture]----------------" + name)
               , @"rRbPFRBwzGCCH81ulMNsfN0MGnDkd4ZarM2fFkUzA/s=", @"GJwxJV1FBNGWQuDmyadmUiU7bFmqEwU1j3RoQtC1G08="
               , false, false, false);
            }
        }
    }

    /// <summary>
    /// Hands a new DownloadVideoLoop to CoroutineHost and returns at once. Each call starts its own
    /// independent coroutine, and instances share nothing except the file-existence check.
    /// </summary>
    public static void StartVideoDownloadRoutine()
    {
        CoroutineHost.StartCoroutine(DownloadVideoLoop());
    }

    /// <summary>
    /// Picks one album image per mode (two for the free mode), saves the picks in PlayerPrefs, then
    /// requests any of the five pictures whose local file is missing. The method returns without
    /// doing anything if the first free-mode value read from PlayerPrefs is already 0 or more.
    /// </summary>
    public static void SelectAlbumLevelsFirst()
    {
        // -1 is the default when a key is absent, so a negative value means no image has been
        // chosen for that slot.
        int Free_Alubum_0 = UnityEngine.PlayerPrefs.GetInt(@"j2gCQH5Wh7tQOQYkD+vSi7lBfZUERfKIt1NrXIwEfsg=", -1);
        int Free_Alubum_1 = UnityEngine.PlayerPrefs.GetInt(@"Vetk86rfPepzKmPD7n5F+y1EmB2XjnpKdnqIKuorLkw=", -1);
        int AD_Alubum = UnityEngine.PlayerPrefs.GetInt(@"uz3OI4be4NkDkiHa4S6aOQ1wLkdrYTHGcBp9MFYTAEg=", -1);
        int Spec_Alubum = UnityEngine.PlayerPrefs.GetInt(@"+xcIsK8idE5jvhkEbaBoR99PHHn85+BZDAeya2Gwg/A=", -1);
        int Vip_Alubum = UnityEngine.PlayerPrefs.GetInt(@"ktneyibpiev74OSsSCxZ0LE1UAf2hkwUNq6jp28J7bM=", -1);
        // Only the first free value controls the early return. The other four values are chosen
        // again below only if they are still negative; a value already saved as 0 or more is kept.
        if (Free_Alubum_0 >= 0)
        {
            return;
        }
        /// 每个模式下，选择一张图片
        // 获取所有模式的图片配置
        List<FreeImageLibraryConfig> freeList = ConfigManager.GetFreeImageConfig();
        List<AdImageLibraryConfig> ADImageConfig = ConfigManager.GetADImageConfig();
        List<SpecialImageLibraryConfig> specialList = ConfigManager.GetSpecialImageConfig();
        List<VipImageLibraryConfig> vipList = ConfigManager.GetVIPImageConfig();

        // 收集每种类型的 level_id
        List<int> freeLevelIds = new List<int>();
        List<int> adLevelIds = new List<int>();
        List<int> specialLevelIds = new List<int>();
        List<int> vipLevelIds = new List<int>();

        // Sorts the unlocked levels by type into lists of config_index values: 0 goes to free, 1
        // to AD, 2 to special and 3 to VIP. Any other type is ignored. These lists hold the images
        // to avoid when picking.
        for (int i = 0; i < GameData.LevelUnlockListNew.Value.Count; i++)
        {
            if (GameData.LevelUnlockListNew.Value[i].type == 0)
            {
                freeLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 1)
            {
                adLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 2)
            {
                specialLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 3)
            {
                vipLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
        }

        // 自由模式：不在 levelIds 里的图片可以随机选择
        if (Free_Alubum_0 < 0)
        {
            // Always reached, because of the early return above. The candidates are the free
            // images whose id does not appear among the unlocked free config_index values.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                // Random.Range with int arguments excludes the upper bound, so with 4 candidates
                // the index falls between 0 and 3.
                Free_Alubum_0 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                // Fallback used when every free image is already unlocked. It picks from the whole
                // list, so an unlocked image can be chosen. If the config list is empty, Range(0,
                // 0) returns 0 and the indexing throws ArgumentOutOfRangeException.
                Free_Alubum_0 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            // Adding the first pick to the avoided set means the second free pick below cannot
            // repeat it, unless that second pick also falls back to the whole list.
            freeLevelIds.Add(Free_Alubum_0);
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"OyhylMGeIfbFMH0cAzMR4K7iuStge/kLjMqTd0XhfPI=");
        }
        if (Free_Alubum_1 < 0)
        {
            // Built from freeLevelIds after the first pick was added. Example: config ids 0 to 4,
            // unlocked 1 and 3, first pick 0; the second pick then comes from {2, 4}.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_1 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Free_Alubum_1 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"8jBwH7nFDhMTWkHFCC8QAp3D+YxPwVK/L2YH9wuqsOM=");
        }

        // ad 模式
        if (AD_Alubum < 0)
        {
            // The AD, special and VIP picks follow the same rule, each against its own unlocked
            // list. They do not exclude each other or the free picks.
            HashSet<int> levelIds = new HashSet<int>(adLevelIds);
            List<AdImageLibraryConfig> availableImgs = ConfigManager.GetADImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                AD_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                AD_Alubum = ConfigManager.GetADImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetADImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"tIsp0sLyJunTphgFOjMDXLmQ2YLo76Ix3rHvU74XCGk=");
        }

        // 特别模式
        if (Spec_Alubum < 0)
        {
            // Special mode: candidates are the special images whose id is not unlocked; if none
            // remain, the pick comes from the whole list.
            HashSet<int> levelIds = new HashSet<int>(specialLevelIds);
            List<SpecialImageLibraryConfig> availableImgs = ConfigManager.GetSpecialImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Spec_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Spec_Alubum = ConfigManager.GetSpecialImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetSpecialImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"ql0RfQY+P6qdELmpqU2F+2OqPnrQLvvE6Pf0EQLTK7w=");
        }

        // VIP 模式
        if (Vip_Alubum < 0)
        {
            // VIP mode: same rule against the VIP unlock list, with the same fallback to the full
            // VIP config.
            HashSet<int> levelIds = new HashSet<int>(vipLevelIds);
            List<VipImageLibraryConfig> availableImgs = ConfigManager.GetVIPImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Vip_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Vip_Alubum = ConfigManager.GetVIPImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetVIPImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"na5b3CGFVnpQL+TYNvmIkCv07xPZjZh7Yk2UD0otp8o=");
        }

        // 保存设置
        PlayerPrefs.SetInt(@"5fwL+vKo2d1UwymhSSON729j5g7jF+MQFt951PFGMCI=", Free_Alubum_0);
        // All five slots are written, including any that were read back already set and left
        // unchanged.
        PlayerPrefs.SetInt(@"hxnyOe2NnoIaEb8VZPcyP7+ln+ZHmObNGfvkEi4E7A0=", Free_Alubum_1);
        PlayerPrefs.SetInt(@"kwYZLzBUAeHFY/TRV82rHq06FUynSdrvMyQg8qmMUxU=", AD_Alubum);
        PlayerPrefs.SetInt(@"JbKCXd0CDmukviHkpBV2S0/FZfTvoGZKKyr8CzMPNzg=", Spec_Alubum);
        PlayerPrefs.SetInt(@"D9+spEtOQKsrqqjoJ/ZLHa7UouQnXyWFTDcxswUDN5U=", Vip_Alubum);


        // Each chosen id is used as a list index, which requires every config's id to equal its
        // position in its own list. The order is free, free, AD, special, VIP.
        List<string> nameList = new List<string> { freeList[Free_Alubum_0].Name, freeList[Free_Alubum_1].Name, ADImageConfig[AD_Alubum].Name, specialList[Spec_Alubum].Name, vipList[Vip_Alubum].Name };
        Debug.Log(@"hujVxGjRAAGEuchF+H0jNd/eXV5sUxGvuSdYExyNpSg=" + JsonConvert.SerializeObject(nameList));
        Debug.Log(@"chNiPiGGtdzUoV9tluCMzxT81Cam2Cgy1iULQXns5PY=" + JsonConvert.SerializeObject(nameList));
        Debug.Log(@"FKDS5RrkFFkpgIrL86QY2JqI/yC5f4Ga6i9n+3pzYug=" + JsonConvert.SerializeObject(nameList));

        // If both free picks fell back to the same image, its name appears twice and can be
        // requested twice, because the second existence check may run before the first request has
        // written the file.
        foreach (var item in nameList)
        {
            string name = item;
            // The local path checked for each album picture, built the same way as the cover
            // paths: resource root, folder, then the name with a suffix.
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "vGlY9g6ntC/ne/0lTl0+MgwzpvHswz2VHjj6630Y3rU=", name + "HaIOiksiyfLUzzg9gltLjfA17kfMcfv5K8PX1qzJss8=");
            Debug.Log(@"nEcHrE+05upptBwdigATw+xt+kgpluisphRfiEvzRQs=" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"HWmhOlSfPTxPBN4YVN1uK7AU6j/OaqUFXlsFOlRennU=" + name);
                // Requests the bare name, with this method's own pair of path strings. The
                // callback only logs.
                ImageLoader2.SetImgLoader(null
               , name
               , result => Debug.Log("[init down Album picture]----------------" + name)
               , @"bhEAIV7YbkwvvfkkuNBXyKY01zYIBjyyxJvc+JkD5/A=", @"ZmiqQ91NzNilng8RcYBNjQQ9kyCGZ2xn1U1cw/t2siw="
               , false, false, false);
            }

        }
    }

    /// <summary>
    /// Requests secret album pictures. The list starts with the first N configs, where N is the
    /// length of SecretUnlockList, then adds up to six further distinct names. Each name is checked
    /// as SecretAlbums/&lt;name&gt;.jpg.
    /// </summary>
    public static void StartDownloadSecretPicture()
    {
        List<SecretAlbumConfig> nameList = ConfigManager.GetSecretAlbumsConfig();
        List<int> levelIdList = GameData.SecretUnlockList.Value;
        List<string> nameLi = new List<string>();

        // Only the length of the unlock list is used, not its values. Example: an unlock list [7,
        // 2, 9] selects the configs at indexes 0, 1 and 2.
        for (int i = 0; i < levelIdList.Count; i++)
        {
            if (nameList[i] != null && !nameLi.Contains(nameList[i].Name))
            {
                nameLi.Add(nameList[i].Name);
            }
        }
        UnityEngine.Debug.Log("[init down picture Secret]" + @"---1---nameList----------" + JsonConvert.SerializeObject(nameLi));

        // 再补充最多6张尚未加入的图片
        int totalAdded = 0;
        // Scans the configs from the start and adds names not yet listed until six have been
        // added. Example: 10 configs with 3 already listed adds indexes 3 to 8, for 9 names in
        // all. A repeated name is skipped and does not count toward the six.
        for (int i = 0; i < nameList.Count; i++)
        {
            if (totalAdded >= 6)
                break;

            if (!nameLi.Contains(nameList[i].Name))
            {
                nameLi.Add(nameList[i].Name);
                totalAdded++;
            }
        }
        UnityEngine.Debug.Log("[init down picture Secret]" + @"---2---nameList----------" + JsonConvert.SerializeObject(nameLi));

        foreach (var item in nameLi)
        {
            string name = item;
            // The folder name here is the same one passed to SetImgLoader below as its last path
            // argument.
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), @"SecretAlbums", name + ".jpg");
            Debug.Log(@"[预下载 Secret 路径]-------" + "localPath====" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"[开始预下载 Secret ]---------------");
                // Passes the remote prefix SecretAlbums/ and the local folder SecretAlbums, and
                // requests the bare name. The callback only logs.
                ImageLoader2.SetImgLoader(null
               , name
               , result => Debug.Log("[init down Secret picture]----------------" + name)
               , @"SecretAlbums/", @"SecretAlbums"
               , false, false, false);
            }
        }
    }

    /// <summary>
    /// Turns LiveVideoManager's callback-based fetch into a coroutine. It checks once per frame for
    /// a flag that the callback sets, then runs onComplete.
    /// </summary>
    private static IEnumerator DownloadSingleVideo(string name, Action onComplete)
    {
        bool isDone = false;

        // The trailing false, 3, false are passed through as given. The callback receives the file
        // path but only logs and sets the flag.
        LiveVideoManager.Instance.GetVideoLocalPath(name, (filePath) =>
        {
            Debug.Log(@"[init down video]----------------" + name);
            isDone = true;
        }, false, 3, false);

        // If the callback is not invoked, this keeps yielding every frame and onComplete is not
        // called.
        while (!isDone)
        {
            yield return null;
        }

        // Uses the null-conditional operator, so a caller may pass null for the completion action.
        onComplete?.Invoke();
    }

    /// <summary>
    /// Same as StartVideoDownloadRoutine: each call starts another independent DownloadVideoLoop
    /// coroutine.
    /// </summary>
    public static void ResumeVideoDownloadRoutine()
    {
        CoroutineHost.StartCoroutine(DownloadVideoLoop());
    }

    /// <summary>
    /// Rebuilds GameData.LiveDataDic from the live config. Each config index gets its saved entry,
    /// or a new one, raised to at least the config progress, and only entries with progress above 0
    /// are kept. Saved entries whose key is not a config index are dropped.
    /// </summary>
    public static void RefreshLiveProgressData()
    {
        List<LiveConfig> liveConfig = ConfigManager.GetLiveConfig();
        Debug.Log(string.Format("oh1Lc6+zsaLD0uwAWxzseCHadAnzldFt2j+/0NnqT7o=", GameData.LiveDataDic.Value.Count));

        Dictionary<int, LiveData> newLiveDataDic = new Dictionary<int, LiveData>();
        for (int i = 0; i < liveConfig.Count; i++)
        {
            // GetLiveDataByIndex can return the saved object itself, already modified in place, so
            // that object carries over into the new dictionary.
            LiveData dataLevel = GetLiveDataByIndex(liveConfig[i], i);
            // Entries with progress 0 or below are left out. DownloadVideoLoop applies the same
            // test when it reads this dictionary.
            if (dataLevel.progress > 0)
            {
                newLiveDataDic[i] = dataLevel;
            }
        }
        Debug.Log(string.Format("gpD2p41DYznTgMYftw0GOurzFFAJzgkNTN6Zb/ThyNk=", newLiveDataDic.Count));
        // The dictionary is replaced in a single assignment to Value instead of being edited key
        // by key.
        GameData.LiveDataDic.Value = newLiveDataDic;
    }

    /// <summary>
    /// Same selection as StartDownloadSecretPicture: the first N secret configs for an unlock list
    /// of length N, then up to six more distinct names. It uses its own path and folder strings.
    /// </summary>
    public static void PreloadSecretAlbumPictures()
    {
        List<SecretAlbumConfig> nameList = ConfigManager.GetSecretAlbumsConfig();
        List<int> levelIdList = GameData.SecretUnlockList.Value;
        List<string> nameLi = new List<string>();

        // Indexes the secret config list by position, counting up to the length of the unlock
        // list, exactly as in StartDownloadSecretPicture.
        for (int i = 0; i < levelIdList.Count; i++)
        {
            if (nameList[i] != null && !nameLi.Contains(nameList[i].Name))
            {
                nameLi.Add(nameList[i].Name);
            }
        }
        Debug.Log(@"djs1c86ytcw5hObl1f+wtIbpWq+q80Xyt+2chY87E6U=" + JsonConvert.SerializeObject(nameLi));
        // 再补充最多6张尚未加入的图片
        int totalAdded = 0;
        // Adds at most six names not already present, scanning from index 0; repeated names are
        // skipped without counting.
        for (int i = 0; i < nameList.Count; i++)
        {
            if (totalAdded >= 6)
                break;

            if (!nameLi.Contains(nameList[i].Name))
            {
                nameLi.Add(nameList[i].Name);
                totalAdded++;
            }
        }
        Debug.Log(@"CDfZzpiWPpoozDZv+uIDg4HJRD3qPDKC9UO74BYvPf4=" + JsonConvert.SerializeObject(nameLi));

        foreach (var item in nameLi)
        {
            string name = item;
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "cUDdnibhG/CqwIbevdb31OoYBMX21rrMBFbZVdpehPk=", name + "jjj9ugVkXZ+tVJIqtVTFHkvm9f0reAeahhGazwjGFUs=");
            Debug.Log(@"PI1QhNg9z4a7ZBeiQ5AWsJG6CvRohs0WMGMz9MqOl+c=" + localPath);

            // Only a missing file leads to a request.
            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"P0fuKARARQ0Xb0LGYGVW9vrpPk28IeK1vzlTdQrauy0=");
                ImageLoader2.SetImgLoader(null, name
               , result => Debug.Log("[init down Secret picture]----------------" + name)
               , @"zTBi/KLtrFB0/Nz5RAa1yww9+eBPSSoeZDhpyu3QAzw=", @"sxX5MAJaUw097ti/ROlxuISIaMzh2t2DBUSYaYTiYqQ="
               , false, false, false);
            }
        }
    }

    /// <summary>
    /// Builds an ordered list of video names that should be on local storage, then starts a
    /// download for the first name only, and only if its .enc file is missing. The order is: names
    /// of live entries with progress above 0, then up to six more config names.
    /// </summary>
    private static IEnumerator DownloadVideoLoop()
    {
        // 当前正在下载的数量
        int runningCount = 0;

        List<LiveConfig> liveConfig = ConfigManager.GetLiveConfig();
        // Keys at or beyond the config count are skipped, which keeps liveConfig[item.Key] in
        // range.
        var availableLevels = GameData.LiveDataDic.Value
            .Where(item => item.Value.progress > 0 && item.Key < liveConfig.Count)
            .Select(item => liveConfig[item.Key].Name)
            .ToList();

        Debug.Log($"[init down video]---1---nameList----------{JsonConvert.SerializeObject(availableLevels)}");

        // 再补充最多6个尚未加入的视频
        int downloadLimit = 0;
        // Adds config names not already listed until six are added. Example: 8 configs with
        // entries 2 and 5 in progress gives [name2, name5], then the names at indexes 0, 1, 3, 4,
        // 6 and 7.
        for (int i = 0; i < liveConfig.Count && downloadLimit < 6; i++)
        {
            if (!availableLevels.Contains(liveConfig[i].Name))
            {
                availableLevels.Add(liveConfig[i].Name);
                downloadLimit++;
            }
        }

        Debug.Log($"[init down video]---2---nameList----------{JsonConvert.SerializeObject(availableLevels)}");

        // The counter is set back to zero before any download starts.
        runningCount = 0;

        // 启动 video 下载
        int index = 0;
        // Only availableLevels[0] is considered. An empty list starts nothing.
        if (availableLevels.Count > 0)
        {
            string name = availableLevels[index];
            // Videos are checked as <name>.enc under the LiveVideos folder of the resource root.
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "LiveVideos", $"{name}.enc");
            Debug.Log($"[预下载 视频 路径]-------localPath====" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log($"[开始预下载 视频 ]---------------");
                // runningCount goes up here and back down when DownloadSingleVideo runs its
                // completion action.
                runningCount++;
                CoroutineHost.StartCoroutine(DownloadSingleVideo(name, () => runningCount--));
            }
        }

        // Yields one frame and then ends. The download started above runs in its own coroutine, so
        // the final log line does not wait for it.
        yield return null;

        Debug.Log($"[init down video]---All downloads finished---");
    }

    /// <summary>
    /// Same selection as PreloadSecretAlbumPictures, with its own path strings; the picture
    /// requests are made without waiting.
    /// </summary>
    public static void PreloadSecretAlbumImages()
    {
        List<SecretAlbumConfig> nameList = ConfigManager.GetSecretAlbumsConfig();
        List<int> levelIdList = GameData.SecretUnlockList.Value;
        List<string> nameLi = new List<string>();

        // The unlock list's length, not its values, bounds how many leading configs are taken.
        for (int i = 0; i < levelIdList.Count; i++)
        {
            if (nameList[i] != null && !nameLi.Contains(nameList[i].Name))
            {
                nameLi.Add(nameList[i].Name);
            }
        }
        Debug.Log(@"n0UuDYXIsunso2Fxatl6x7BGZGc3W9k4diq9weqIW4s=" + JsonConvert.SerializeObject(nameLi));
        // 再补充最多6张尚未加入的图片
        int totalAdded = 0;
        // Adds up to six names not already listed, scanning configs from index 0.
        for (int i = 0; i < nameList.Count; i++)
        {
            if (totalAdded >= 6)
                break;

            if (!nameLi.Contains(nameList[i].Name))
            {
                nameLi.Add(nameList[i].Name);
                totalAdded++;
            }
        }
        Debug.Log(@"NMakpEKr/7+24vU3exKbax2h05z+PMJEbPaXWgrw/2M=" + JsonConvert.SerializeObject(nameLi));

        foreach (var item in nameLi)
        {
            string name = item;
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "SNY8pDTWhQVGpbFUZaK8ZI9So0i1v434BGA3SxOktMU=", name + "4pLupdX3NkcczlVYim3fyjozy7hMt62JSUSg1J468aI=");
            Debug.Log(@"8Otx07MXjpgcXCvnajRuloFtEeDY/Hkr5GVckVZhqOI=" + localPath);

            // An existing file skips the request for that name.
            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"3LJonvsLFiOkM5vwi8YfFNYJUzEpEcnzckbuTrr9Qbo=");
                ImageLoader2.SetImgLoader(null, name
               , result => Debug.Log("[init down Secret picture]----------------" + name)
               , @"s0kKt8vPmnVW7TylYIigHkZHu00Nd7nL6HQrtR3IaKc=", @"8eE8QrtnSQZu3ts71CST6qXQB3JB86w8jz/PV6PlV40="
               , false, false, false);
            }
        }
    }

    /// <summary>
    /// Same selection and saving as SelectAlbumLevelsFirst, using the keys Free_Alubum_0,
    /// Free_Alubum_1, AD_Alubum, Spec_Alubum and Vip_Alubum. The keys read are the same as the keys
    /// written, so once a run saves a non-negative Free_Alubum_0, later calls stop at the early
    /// return.
    /// </summary>
    public static void StartDownloadAlbumsPicture()
    {
        int Free_Alubum_0 = UnityEngine.PlayerPrefs.GetInt("Free_Alubum_0", -1);
        int Free_Alubum_1 = UnityEngine.PlayerPrefs.GetInt("Free_Alubum_1", -1);
        int AD_Alubum = UnityEngine.PlayerPrefs.GetInt("AD_Alubum", -1);
        int Spec_Alubum = UnityEngine.PlayerPrefs.GetInt("Spec_Alubum", -1);
        int Vip_Alubum = UnityEngine.PlayerPrefs.GetInt("Vip_Alubum", -1);
        if (Free_Alubum_0 >= 0)
        {
            return;
        }
        /// 每个模式下，选择一张图片
        // 获取所有模式的图片配置
        List<FreeImageLibraryConfig> freeList = ConfigManager.GetFreeImageConfig();
        List<AdImageLibraryConfig> ADImageConfig = ConfigManager.GetADImageConfig();
        List<SpecialImageLibraryConfig> specialList = ConfigManager.GetSpecialImageConfig();
        List<VipImageLibraryConfig> vipList = ConfigManager.GetVIPImageConfig();

        // 收集每种类型的 level_id
        List<int> freeLevelIds = new List<int>();
        List<int> adLevelIds = new List<int>();
        List<int> specialLevelIds = new List<int>();
        List<int> vipLevelIds = new List<int>();

        // Groups the unlocked config_index values by type 0 to 3; entries with any other type are
        // not used.
        for (int i = 0; i < GameData.LevelUnlockListNew.Value.Count; i++)
        {
            if (GameData.LevelUnlockListNew.Value[i].type == 0)
            {
                freeLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 1)
            {
                adLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 2)
            {
                specialLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 3)
            {
                vipLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
        }

        // 自由模式：不在 levelIds 里的图片可以随机选择
        if (Free_Alubum_0 < 0)
        {
            // Candidates are the free images not among the unlocked free levels. The first pick is
            // then added to freeLevelIds so the second pick avoids it.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_0 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                // Whole-list fallback used when every free image is unlocked. An empty config list
                // makes this indexing throw.
                Free_Alubum_0 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            freeLevelIds.Add(Free_Alubum_0);
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + ",,,,,,,,,,,,,,,,,,,,");
        }
        if (Free_Alubum_1 < 0)
        {
            // The set now includes the first free pick, so the two free slots differ unless a
            // fallback is taken.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_1 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Free_Alubum_1 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + ",,,,,,,,,,,,,,,,,,,,");
        }

        // ad 模式
        if (AD_Alubum < 0)
        {
            // AD pick against the AD unlock list only, with the same fallback to the full AD
            // config.
            HashSet<int> levelIds = new HashSet<int>(adLevelIds);
            List<AdImageLibraryConfig> availableImgs = ConfigManager.GetADImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                AD_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                AD_Alubum = ConfigManager.GetADImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetADImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + ",,,,,,,,,,,,,,,,,,,,");
        }

        // 特别模式
        if (Spec_Alubum < 0)
        {
            // Special pick against the special unlock list only.
            HashSet<int> levelIds = new HashSet<int>(specialLevelIds);
            List<SpecialImageLibraryConfig> availableImgs = ConfigManager.GetSpecialImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Spec_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Spec_Alubum = ConfigManager.GetSpecialImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetSpecialImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + ",,,,,,,,,,,,,,,,,,,,");
        }

        // VIP 模式
        if (Vip_Alubum < 0)
        {
            // VIP pick against the VIP unlock list only.
            HashSet<int> levelIds = new HashSet<int>(vipLevelIds);
            List<VipImageLibraryConfig> availableImgs = ConfigManager.GetVIPImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Vip_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Vip_Alubum = ConfigManager.GetVIPImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetVIPImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + ",,,,,,,,,,,,,,,,,,,,");
        }

        // 保存设置
        PlayerPrefs.SetInt("Free_Alubum_0", Free_Alubum_0);
        PlayerPrefs.SetInt("Free_Alubum_1", Free_Alubum_1);
        PlayerPrefs.SetInt("AD_Alubum", AD_Alubum);
        PlayerPrefs.SetInt("Spec_Alubum", Spec_Alubum);
        PlayerPrefs.SetInt("Vip_Alubum", Vip_Alubum);

        // The ids are used as indexes into their lists, which assumes each id equals the config's
        // position.
        List<string> nameList = new List<string> { freeList[Free_Alubum_0].Name, freeList[Free_Alubum_1].Name, ADImageConfig[AD_Alubum].Name, specialList[Spec_Alubum].Name, vipList[Vip_Alubum].Name };
        Debug.Log("[init down picture Album]---1---nameList----------" + JsonConvert.SerializeObject(nameList));
        Debug.Log("[init down picture Album]---2---nameList----------" + JsonConvert.SerializeObject(nameList));
        Debug.Log("[init down picture Album]---3---nameList----------" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            string name = item;
            // Album pictures are checked as LevelAlbums/<name>.jpg under the resource root.
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), @"LevelAlbums", name + ".jpg");
            Debug.Log(@"[预下载 Albums 路径]-------" + "localPath====" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"[开始预下载 Albums ]--------------name-" + name);
                // Passes the remote prefix LevelAlbums/ and the local folder LevelAlbums, which
                // matches the folder checked above.
                ImageLoader2.SetImgLoader(null
               , name
               , result => Debug.Log("[init down Album picture]----------------" + name)
               , @"LevelAlbums/", @"LevelAlbums"
               , false, false, false);
            }
        }
    }

    /// <summary>
    /// Starts another independent DownloadVideoLoop coroutine, exactly like the other start
    /// methods.
    /// </summary>
    public static void RestartVideoDownloadRoutine()
    {
        CoroutineHost.StartCoroutine(DownloadVideoLoop());
    }

    /// <summary>
    /// Starts another independent DownloadVideoLoop coroutine; nothing is queued behind a running
    /// one.
    /// </summary>
    public static void QueueVideoDownloadRoutine()
    {
        CoroutineHost.StartCoroutine(DownloadVideoLoop());
    }

    /// <summary>
    /// Requests live cover pictures for each distinct non-null live config name. The files are
    /// checked as LiveVideoCovers/&lt;name&gt;_cover.jpg.
    /// </summary>
    public static void StartDownloadLivePicture()
    {
        List<LiveConfig> liveConfig = ConfigManager.GetLiveConfig();
        List<int> levelIdList = GameData.SecretUnlockList.Value;
        List<string> nameList = new List<string>();

        // Builds the list of distinct names in config order, skipping null configs.
        for (int i = 0; i < liveConfig.Count; i++)
        {
            if (liveConfig[i] != null && !nameList.Contains(liveConfig[i].Name))
            {
                nameList.Add(liveConfig[i].Name);
            }
        }
        Debug.Log(@"[init down picture LiveCover]---1---nameList----------" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            string name = item;
            // The _cover suffix here matches the name requested below, so a saved cover and the
            // existence check use the same file name.
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), @"LiveVideoCovers", name + $"_cover.jpg");
            Debug.Log(@"[预下载 Secret 路径]-------" + "localPath====" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"[开始预下载 Secret ]---------------");
                // Requests <name>_cover with the remote prefix LiveAlbums/ and the local folder
                // LiveVideoCovers; the callback only logs.
                ImageLoader2.SetImgLoader(null, name + "_cover"
               , result => Debug.Log("[init down VideoCovers picture]----------------" + name)
               , @"LiveAlbums/", @"LiveVideoCovers"
               , false, false, false);
            }
        }
    }

    /// <summary>
    /// Same steps as SelectAlbumLevelsFirst, with its own PlayerPrefs key strings and path strings.
    /// It returns early when the first free value read is 0 or more.
    /// </summary>
    public static void SelectAlbumLevelsSecond()
    {
        int Free_Alubum_0 = UnityEngine.PlayerPrefs.GetInt(@"Obsv0v6yVdhFmewegg617EaRD8GFwqRNVPZMib0Cl/8=", -1);
        int Free_Alubum_1 = UnityEngine.PlayerPrefs.GetInt(@"jM3nsCtc+N1+thzbw7I4EzD5DoJyRtJ2FuF9B2bMG0I=", -1);
        int AD_Alubum = UnityEngine.PlayerPrefs.GetInt(@"Au2RtCcEwemYMULPpcmKob04WcT0FY1G+3CZSd7wd7I=", -1);
        int Spec_Alubum = UnityEngine.PlayerPrefs.GetInt(@"m9rZ1iCE7Cs3JOlABALRTVfcSi1yVk3sX0u5tmp4C6c=", -1);
        int Vip_Alubum = UnityEngine.PlayerPrefs.GetInt(@"uo80y++0gDlMLYzQLExB+Z9M8QKmSUBEjOx21co1wb8=", -1);
        if (Free_Alubum_0 >= 0)
        {
            return;
        }
        /// 每个模式下，选择一张图片
        // 获取所有模式的图片配置
        List<FreeImageLibraryConfig> freeList = ConfigManager.GetFreeImageConfig();
        List<AdImageLibraryConfig> ADImageConfig = ConfigManager.GetADImageConfig();
        List<SpecialImageLibraryConfig> specialList = ConfigManager.GetSpecialImageConfig();
        List<VipImageLibraryConfig> vipList = ConfigManager.GetVIPImageConfig();

        // 收集每种类型的 level_id
        List<int> freeLevelIds = new List<int>();
        List<int> adLevelIds = new List<int>();
        List<int> specialLevelIds = new List<int>();
        List<int> vipLevelIds = new List<int>();

        // Sorts the unlocked config_index values by type so that each mode avoids its own unlocked
        // images.
        for (int i = 0; i < GameData.LevelUnlockListNew.Value.Count; i++)
        {
            if (GameData.LevelUnlockListNew.Value[i].type == 0)
            {
                freeLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 1)
            {
                adLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 2)
            {
                specialLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 3)
            {
                vipLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
        }

        // 自由模式：不在 levelIds 里的图片可以随机选择
        if (Free_Alubum_0 < 0)
        {
            // Picks among the free images not yet unlocked. Adding the pick to freeLevelIds keeps
            // the second free pick from repeating it.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_0 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Free_Alubum_0 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            freeLevelIds.Add(Free_Alubum_0);
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"GEGGdM0FXaNbEOFEynzAEwnAFx6GCQFwT/A+Aj6qbhc=");
        }
        if (Free_Alubum_1 < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_1 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Free_Alubum_1 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"bMy46sXMK5nuTqaWaPt5ECxizAodozkOQBYl3cdaZbA=");
        }

        // ad 模式
        if (AD_Alubum < 0)
        {
            // The AD, special and VIP picks each use only their own unlock list, with a whole-list
            // fallback.
            HashSet<int> levelIds = new HashSet<int>(adLevelIds);
            List<AdImageLibraryConfig> availableImgs = ConfigManager.GetADImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                AD_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                AD_Alubum = ConfigManager.GetADImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetADImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + "ocnY/sTWTTyUfi83YmsHVHYu1tveZPnJkqqpr6dO0ZM=");
        }

        // 特别模式
        if (Spec_Alubum < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(specialLevelIds);
            List<SpecialImageLibraryConfig> availableImgs = ConfigManager.GetSpecialImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Spec_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Spec_Alubum = ConfigManager.GetSpecialImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetSpecialImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"6fb0niJ7TFUVj3WfcwKr1Q7RZpmEitE90A5rGSyelUY=");
        }

        // VIP 模式
        if (Vip_Alubum < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(vipLevelIds);
            List<VipImageLibraryConfig> availableImgs = ConfigManager.GetVIPImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Vip_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Vip_Alubum = ConfigManager.GetVIPImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetVIPImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"rJxObHZoMfrhgMZO7llVkP7UoNbnOA9fJLbOFBAyKXY=");
        }

        // 保存设置
        PlayerPrefs.SetInt(@"+i/z17M/XqWfa7cDxIJPdrjaG1f+v190jO9Hv5od6q8=", Free_Alubum_0);
        PlayerPrefs.SetInt(@"V09Uv2V+3L51+jZ7gAyaomdXWzUW0Xg60H9KxPieC4I=", Free_Alubum_1);
        PlayerPrefs.SetInt(@"gQesdC2QEDr9XOIEiOPzgFSlWELCtZmF1xru5jQYxtc=", AD_Alubum);
        PlayerPrefs.SetInt(@"7rT6eGAmdNdGITe573Oy7IvJb1NGycDLbiacE6EqBeU=", Spec_Alubum);
        PlayerPrefs.SetInt(@"lgsV1Ol7IC0xgPugft+VY2cCWmqoc5Al9C4KOYlgNhw=", Vip_Alubum);


        // The chosen ids are used as list indexes to look up names, in the order free, free, AD,
        // special, VIP.
        List<string> nameList = new List<string> { freeList[Free_Alubum_0].Name, freeList[Free_Alubum_1].Name, ADImageConfig[AD_Alubum].Name, specialList[Spec_Alubum].Name, vipList[Vip_Alubum].Name };
        Debug.Log(@"G1Ej5F7dAhCoQiLFzR9NjpA5q57PmjwjevDfu3DnpNA=" + JsonConvert.SerializeObject(nameList));
        Debug.Log(@"St+FLLyxBYr/SsJmUcpX1eB7qFC0l02AFQBpbv5Hn8E=" + JsonConvert.SerializeObject(nameList));
        Debug.Log(@"nVF77pkh0t8zIZ6E2NbRsJkK2vU+UxyykQUXvEeXi7g=" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            string name = item;
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "qwDIAE5oO76pyRyS+cinPi651PNsqoJKNMlclAoVmJw=", name + "lebZ2A3RYTDPG0t0Noq5yV3Yjo3CmEsBfX7LhQumtJM=");
            Debug.Log(@"MYD8Eu7PMVxYpCRRXg0Tqg+TNjKHCtr9m9hajwbbJSg=" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"Z7dDto2n246mMTQddPqib2ogdXhvgQwmpf92FXShVnw=" + name);
                // Each missing picture is requested by its bare name; the callback only logs.
                ImageLoader2.SetImgLoader(null
               , name
               , result => Debug.Log("[init down Album picture]----------------" + name)
               , @"f/zppspdHWi4qItV1byJoTXrJOVmrLjlqxwQjjDFGQU=", @"27eeeBD8pQ0DDL/H9rdQ6XXV4Il8cBbSQwP6rUyPOPM="
               , false, false, false);
            }

        }
    }

    /// <summary>
    /// Same steps as SelectAlbumLevelsFirst, with its own PlayerPrefs key strings and path strings.
    /// </summary>
    public static void SelectAlbumLevelsThird()
    {
        int Free_Alubum_0 = UnityEngine.PlayerPrefs.GetInt(@"s39MXmLe/rTeL5x+9sThQQ9NwPVl/jQAsnyY8WOJh00=", -1);
        int Free_Alubum_1 = UnityEngine.PlayerPrefs.GetInt(@"tj9wFJ1HbSl0jRR9oBFJCnVh1QnNjy+1Skur5kYMUVU=", -1);
        int AD_Alubum = UnityEngine.PlayerPrefs.GetInt(@"qE7HtlPNo8fgl4HY6bdfoTONfAGzfYAnELvJUZuH4mc=", -1);
        int Spec_Alubum = UnityEngine.PlayerPrefs.GetInt(@"O7/VUUmStqi9DSk1DVfMk+wKs7mQT6IqzqClmANSK1g=", -1);
        int Vip_Alubum = UnityEngine.PlayerPrefs.GetInt(@"tRmcKeEOV6DW00SlU0oZue42ZZHTKdfsHaqCqewepGs=", -1);
        if (Free_Alubum_0 >= 0)
        {
            return;
        }
        /// 每个模式下，选择一张图片
        // 获取所有模式的图片配置
        List<FreeImageLibraryConfig> freeList = ConfigManager.GetFreeImageConfig();
        List<AdImageLibraryConfig> ADImageConfig = ConfigManager.GetADImageConfig();
        List<SpecialImageLibraryConfig> specialList = ConfigManager.GetSpecialImageConfig();
        List<VipImageLibraryConfig> vipList = ConfigManager.GetVIPImageConfig();

        // 收集每种类型的 level_id
        List<int> freeLevelIds = new List<int>();
        List<int> adLevelIds = new List<int>();
        List<int> specialLevelIds = new List<int>();
        List<int> vipLevelIds = new List<int>();

        for (int i = 0; i < GameData.LevelUnlockListNew.Value.Count; i++)
        {
            if (GameData.LevelUnlockListNew.Value[i].type == 0)
            {
                freeLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 1)
            {
                adLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 2)
            {
                specialLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 3)
            {
                vipLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
        }

        // 自由模式：不在 levelIds 里的图片可以随机选择
        if (Free_Alubum_0 < 0)
        {
            // Avoids the unlocked free images. When none are left, the pick falls back to the
            // whole free list.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_0 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Free_Alubum_0 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            freeLevelIds.Add(Free_Alubum_0);
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"4dCA87uisd2zEuK8C/zXhIbsqc3smoSLQrAMN4uus7g=");
        }
        if (Free_Alubum_1 < 0)
        {
            // Built after the first pick was added, so the second free pick avoids it unless a
            // fallback is taken.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_1 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Free_Alubum_1 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"LtjDgsol/kyEh97BRxrgINP+Iv90139HTPSxCpV6UgU=");
        }

        // ad 模式
        if (AD_Alubum < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(adLevelIds);
            List<AdImageLibraryConfig> availableImgs = ConfigManager.GetADImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                AD_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                AD_Alubum = ConfigManager.GetADImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetADImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"XimNMzhUuWDuXUlkvMNEKM/rY42Ls0RXWXw21XTztwk=");
        }

        // 特别模式
        if (Spec_Alubum < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(specialLevelIds);
            List<SpecialImageLibraryConfig> availableImgs = ConfigManager.GetSpecialImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Spec_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Spec_Alubum = ConfigManager.GetSpecialImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetSpecialImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"NdliHYyt6H5EwREXjhqKiLCJO6kWxXmq5TbZux7k7Ps=");
        }

        // VIP 模式
        if (Vip_Alubum < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(vipLevelIds);
            List<VipImageLibraryConfig> availableImgs = ConfigManager.GetVIPImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Vip_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Vip_Alubum = ConfigManager.GetVIPImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetVIPImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"pj8v42EmmyID5UjJoi3JPvGuJeu4DfNwX7c4VtMsX2A=");
        }

        // 保存设置
        PlayerPrefs.SetInt(@"1RVxT+unJontGKYxfK8IuG2aynC/AEOYTL+Dqu5FT9Y=", Free_Alubum_0);
        PlayerPrefs.SetInt(@"hef0jbt5U0qHm/2fZsHzr69/6Thi76HU0tgCKyR8mqg=", Free_Alubum_1);
        PlayerPrefs.SetInt(@"yNCrlbt7/PNHf+gjA6MyiszT+m5cF3OWRh+643YnJgo=", AD_Alubum);
        PlayerPrefs.SetInt(@"AFTWlhZe9DSD9fHiBn3RL6V4X1CBK0yxXBVOnMAYfB8=", Spec_Alubum);
        PlayerPrefs.SetInt(@"Wd4jrsycc23fxutmJZGPyU2LPv7H1YnUCCU5AA9Xc2s=", Vip_Alubum);


        // The ids index the config lists directly, which requires each id to equal the config's
        // position.
        List<string> nameList = new List<string> { freeList[Free_Alubum_0].Name, freeList[Free_Alubum_1].Name, ADImageConfig[AD_Alubum].Name, specialList[Spec_Alubum].Name, vipList[Vip_Alubum].Name };
        Debug.Log(@"edKJKFojYgkE8XC7QOaMy4aETjXafleDVU6lp2JyXog=" + JsonConvert.SerializeObject(nameList));
        Debug.Log(@"U3/sUwdmbyooNPnWZc2TIphueooIPpD7egXTC327ppE=" + JsonConvert.SerializeObject(nameList));
        Debug.Log(@"k+hnwfk4wx8VJAylhIEeh7qDDvT4038U7/HYAZJjrGw=" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            string name = item;
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "jmdCfWXSKGCqW3XjMet2+edMUfmtsZnAaFPRCGDCjLE=", name + "d58XHD6hIedbrkqdXZviA3reGUYSs7/czoIUEgEgAOg=");
            Debug.Log(@"zsRrkdRau0Yrap7/Z/xizHHNjYGoRp/E4DpOvIwO5js=" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"rWHOmTBQLyAj0xqoFL910R9HoTOSfkCHJaexmQv+uR0=" + name);
                // Only files found missing above are requested here.
                ImageLoader2.SetImgLoader(null
               , name
               , result => Debug.Log("[init down Album picture]----------------" + name)
               , @"g2NRBi3InCCebV3ULPavIMR8nERts6gvIEd0iJ+WFCQ=", @"Gf0ksW5vo1ergJUlIGtaLveQ1I5ida/QuyLl5lQTgQg="
               , false, false, false);
            }

        }
    }

    /// <summary>
    /// Starts another DownloadVideoLoop coroutine, the same as the other start methods.
    /// </summary>
    public static void StartDownload()
    {
        CoroutineHost.StartCoroutine(DownloadVideoLoop());
    }

    /// <summary>
    /// Same flow as DownloadLiveCoverPicturesOne: distinct non-null live names, an existence check,
    /// then a request for the name plus a suffix. It uses its own path strings.
    /// </summary>
    public static void DownloadLiveCoverPicturesTwo()
    {
        List<LiveConfig> liveConfig = ConfigManager.GetLiveConfig();
        List<int> levelIdList = GameData.SecretUnlockList.Value;
        List<string> nameList = new List<string>();

        // Keeps the first occurrence of each name, in config order.
        for (int i = 0; i < liveConfig.Count; i++)
        {
            if (liveConfig[i] != null && !nameList.Contains(liveConfig[i].Name))
            {
                nameList.Add(liveConfig[i].Name);
            }
        }
        Debug.Log(@"0VX4kkYflwdJ2aGXoJEEZ0zxCseqUQSW/JXo3cEA4Cc=" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            string name = item;
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), @"kcv3Um3A3hzVUWA5ZJ3v42Pbg8QRh3CAUWKVsTa6Rkk=", name + "+XkF1Jmy+YwT7fJY8MoxXqUFeuZ8HBYJWncBCyot5ho=");
            Debug.Log(@"CxdA6pcbSrDi97AjlRiQhjA3CzA/X8zdY/x5IbHtYeY=" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"B9dM2IpHxoq7yQSFa/JzQud62/MhtdqrSmKHm6Eo/vQ=");
                ImageLoader2.SetImgLoader(null, name + "lsocvsy3++lwgHV2W0dxcIg3OjcSbsRR/KCOJ78q6JI="
               , result => Debug.Log("[init down VideoCovers picture]----------------" + name)
               , @"yw/voda1dTB+8oKhQGRQA/AXE2nux+EoBcvCKyjTKUU=", @"l+KqTFjQmdPBCbgg6yMQl1CKN6gXfqQDLsabC/NJB6o="
               , false, false, false);
            }
        }
    }

    /// <summary>
    /// Returns the progress entry for config index i. It uses the saved entry if there is one,
    /// otherwise a new entry built from the config, and in both cases raises progress to at least
    /// the config value.
    /// </summary>
    public static LiveData GetLiveDataByIndex(LiveConfig liveConfig, int i)
    {
        LiveData _liveData;
        // A missing key leaves _liveData null, and the block below handles that case.
        GameData.LiveDataDic.Value.TryGetValue(i, out _liveData);
        if (_liveData == null)
        {
            _liveData = new LiveData();
            _liveData.progress = liveConfig.Progress;
            _liveData.AD_num = 0;
            // Spreads the remaining progress over the config's AD count. Example: Progress 40 and
            // AD 3 give (100 - 40) / 3 = 20.
            _liveData.Singleprogress = (100 - liveConfig.Progress) / liveConfig.AD;
        }
        // Saved progress below the config minimum is raised to it, for example saved 10 with
        // config 25 becomes 25. Higher saved progress is kept.
        if (_liveData.progress < liveConfig.Progress)
        {
            _liveData.progress = liveConfig.Progress;
        }
        // This may be the same object stored in GameData.LiveDataDic, so the change above already
        // shows there.
        return _liveData;
    }

    /// <summary>
    /// Same steps as SelectAlbumLevelsFirst, with its own PlayerPrefs key strings and path strings.
    /// </summary>
    public static void SelectAlbumLevelsFourth()
    {
        int Free_Alubum_0 = UnityEngine.PlayerPrefs.GetInt(@"hnoeHRCQOEUX4lnt8O/0zCcYW+WQiGugzDQNAvfBdNQ=", -1);
        int Free_Alubum_1 = UnityEngine.PlayerPrefs.GetInt(@"zDhwPTLLZUSnQ2WNveVSEwbhJHbdDf79Dn1R3IM2TVY=", -1);
        int AD_Alubum = UnityEngine.PlayerPrefs.GetInt(@"boUguH+2mVuzFj1MI93j5+H5+xac/fa+OnIutXqIwHA=", -1);
        int Spec_Alubum = UnityEngine.PlayerPrefs.GetInt(@"9Q4fOMSalFBHycPG0LHaMJpq+oo7N7pwjmF+DIjk4So=", -1);
        int Vip_Alubum = UnityEngine.PlayerPrefs.GetInt(@"Vs1XFL6qIkdkq8/SOi/uiJj9Gw+NNjW+VK6qYxyHx2M=", -1);
        if (Free_Alubum_0 >= 0)
        {
            return;
        }
        /// 每个模式下，选择一张图片
        // 获取所有模式的图片配置
        List<FreeImageLibraryConfig> freeList = ConfigManager.GetFreeImageConfig();
        List<AdImageLibraryConfig> ADImageConfig = ConfigManager.GetADImageConfig();
        List<SpecialImageLibraryConfig> specialList = ConfigManager.GetSpecialImageConfig();
        List<VipImageLibraryConfig> vipList = ConfigManager.GetVIPImageConfig();

        // 收集每种类型的 level_id
        List<int> freeLevelIds = new List<int>();
        List<int> adLevelIds = new List<int>();
        List<int> specialLevelIds = new List<int>();
        List<int> vipLevelIds = new List<int>();

        for (int i = 0; i < GameData.LevelUnlockListNew.Value.Count; i++)
        {
            if (GameData.LevelUnlockListNew.Value[i].type == 0)
            {
                freeLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 1)
            {
                adLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 2)
            {
                specialLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
            else if (GameData.LevelUnlockListNew.Value[i].type == 3)
            {
                vipLevelIds.Add(GameData.LevelUnlockListNew.Value[i].config_index);
            }
        }

        // 自由模式：不在 levelIds 里的图片可以随机选择
        if (Free_Alubum_0 < 0)
        {
            // Free candidates exclude the unlocked free levels; the first pick is added to them
            // afterwards.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_0 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Free_Alubum_0 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            freeLevelIds.Add(Free_Alubum_0);
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"55hwAlrFcu9HsyWQZ+c2XnL1dIrI0ZwfmJi/EAC/Kt0=");
        }
        if (Free_Alubum_1 < 0)
        {
            // The second free pick avoids the first, unless it falls back to the whole list.
            HashSet<int> levelIds = new HashSet<int>(freeLevelIds);
            List<FreeImageLibraryConfig> availableImgs = ConfigManager.GetFreeImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Free_Alubum_1 = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Free_Alubum_1 = ConfigManager.GetFreeImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetFreeImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"42zrob/sLtKLK8jaEKRWbXdL8CcTPZoV+1BqwQZh74g=");
        }

        // ad 模式
        if (AD_Alubum < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(adLevelIds);
            List<AdImageLibraryConfig> availableImgs = ConfigManager.GetADImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                AD_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                AD_Alubum = ConfigManager.GetADImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetADImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"iEis+/uVn4bGof+dCcIP80FRmbTPA8mm0dWlboFszCo=");
        }

        // 特别模式
        if (Spec_Alubum < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(specialLevelIds);
            List<SpecialImageLibraryConfig> availableImgs = ConfigManager.GetSpecialImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Spec_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Spec_Alubum = ConfigManager.GetSpecialImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetSpecialImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"PEBRx/dacuGsaWByPf0LOUF2f7THOriEfgYpJfAxBFo=");
        }

        // VIP 模式
        if (Vip_Alubum < 0)
        {
            HashSet<int> levelIds = new HashSet<int>(vipLevelIds);
            List<VipImageLibraryConfig> availableImgs = ConfigManager.GetVIPImageConfig().Where(img => !levelIds.Contains(img.id)).ToList();
            if (availableImgs.Count > 0)
            {
                Vip_Alubum = availableImgs[UnityEngine.Random.Range(0, availableImgs.Count)].id;
            }
            else
            {
                Vip_Alubum = ConfigManager.GetVIPImageConfig()[UnityEngine.Random.Range(0, ConfigManager.GetVIPImageConfig().Count)].id;
            }
            Debug.Log(JsonConvert.SerializeObject(availableImgs) + @"1NRgyXBH++ffuAhlo1do1MlrLArsGGICh81I8TFM8Hs=");
        }

        // 保存设置
        PlayerPrefs.SetInt(@"ZQadaZxCyfl7mNUPMlPhJ51UW4QE+m27cl5Co/4KtpI=", Free_Alubum_0);
        PlayerPrefs.SetInt(@"x40Anbr/OIeiM49UQ1LPM+whU9zxbHZrmOH2PgAl+nE=", Free_Alubum_1);
        PlayerPrefs.SetInt(@"4kJIpVNDbJ4c1OLRahl4H44Ot9y22qFbFpUE2Aj5h3w=", AD_Alubum);
        PlayerPrefs.SetInt(@"OB1xAQoq4Ki0tL8ciqQAf2nWsPFuHboIoO2Ovj6UlSM=", Spec_Alubum);
        PlayerPrefs.SetInt(@"TWWZTad3FWMuDigBGoTQcZSFbjFJlQ0aYmlgHZshaiA=", Vip_Alubum);

        // Looks up the five names by using the ids as list indexes.
        List<string> nameList = new List<string> { freeList[Free_Alubum_0].Name, freeList[Free_Alubum_1].Name, ADImageConfig[AD_Alubum].Name, specialList[Spec_Alubum].Name, vipList[Vip_Alubum].Name };
        Debug.Log(@"H5zPJAuz2PLBTMNg9bntHBwcKbklY9m3V3/qPhf3xww=" + JsonConvert.SerializeObject(nameList));
        Debug.Log(@"pAfifrWsZuGsfG/90a0kqXtDAH/4sPq7whfMjMia2so=" + JsonConvert.SerializeObject(nameList));
        Debug.Log(@"hLa87tZvZ2+2Rwyo89zmqlpAwtP2SBTzDSe8nd/aGBI=" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            string name = item;
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "oaV4G/A20gzckcmwo1HH5TEiMojYB9M7osjgr7LJkNs=", name + "LvoGTmPKuSNutfZlf2NPu1/Wa7yokDqa0jx5J1UiWRM=");
            Debug.Log(@"AO2BqUt4gWZoDhkiEW28PnglT9xd0zOewGx7J1GRzks=" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"XONlkuGmb+dUBVSZdhiJZIA6ri/SfLUsuePo3vxaFNc=" + name);
                // Requests the bare name with this method's own path strings; the callback only
                // logs.
                ImageLoader2.SetImgLoader(null
               , name
               , result => Debug.Log("[init down Album picture]----------------" + name)
               , @"QM3FLQgqXNK1aIhYf5knqOMXphfinnjfLjjY/r2R6vk=", @"8HxZqFJbXFbd3Hpp9FytH7xA++W0/fSiVOb/z1FeFCQ="
               , false, false, false);
            }

        }
    }

    /// <summary>
    /// Same flow as DownloadLiveCoverPicturesOne, with its own folder, suffix and path strings.
    /// </summary>
    public static void DownloadLiveCoverPicturesThree()
    {
        List<LiveConfig> liveConfig = ConfigManager.GetLiveConfig();
        List<int> levelIdList = GameData.SecretUnlockList.Value;
        List<string> nameList = new List<string>();

        // Builds the distinct names in config order, skipping null configs.
        for (int i = 0; i < liveConfig.Count; i++)
        {
            if (liveConfig[i] != null && !nameList.Contains(liveConfig[i].Name))
            {
                nameList.Add(liveConfig[i].Name);
            }
        }
        Debug.Log(@"tD7H0WghcUOwAGY9V5PnzDcNLyChJlr4l+oOt1/1gwA=" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            string name = item;
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), "fdIeHG0cupxxq/kAyI8+dOqshZdmSqWO4885fhO65Lo=", name + "fWbAhXTLXhpSkq72LFkwCKuZzLNw7JkzLZA4neI7ibY=");
            Debug.Log(@"xz6DYc+5/x5NakTUm65iip8x03rtMUqQzIxY5JLBOBc=" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"Cfcv7dbOOPGZrmUFqMWXfi2u/rBoD8mV9POVQmEbi4w=");
                // The name plus a suffix is requested only when the checked file is absent.
                ImageLoader2.SetImgLoader(null
               , name + @"MizKpH90tNH54eA/y0TnBvXZtuTDh675Lpn44jn2kH4="
               , result => Debug.Log("[init down VideoCovers picture]----------------" + name)
               , @"ItnTe/rz/7j5LbeHLonKsAuOTIhkp8irftF15XzRlwI=", @"UGEd8XFsDALZ/eqWzyfLpc9I16qpCBl6ECj9KX0aPCg="
               , false, false, false);
            }

        }
    }

    /// <summary>
    /// Does the same rebuild as RefreshLiveProgressData. Each config index keeps or gets an entry
    /// raised to the config progress, entries at 0 or below are dropped, and the result replaces
    /// GameData.LiveDataDic.
    /// </summary>
    public static void InitializeLiveData()
    {
        List<LiveConfig> liveConfig = ConfigManager.GetLiveConfig();
        Debug.Log($"[预下载视频 数据初始化]-0-----{GameData.LiveDataDic.Value.Count}");

        Dictionary<int, LiveData> newLiveDataDic = new Dictionary<int, LiveData>();
        for (int i = 0; i < liveConfig.Count; i++)
        {
            // May return the saved object itself, already updated in place.
            LiveData dataLevel = GetLiveDataByIndex(liveConfig[i], i);
            if (dataLevel.progress > 0)
            {
                newLiveDataDic[i] = dataLevel;
            }

        }
        Debug.Log($"[预下载视频 数据初始化]--1----- {newLiveDataDic.Count}");
        // The new dictionary replaces the old one in a single assignment.
        GameData.LiveDataDic.Value = newLiveDataDic;
    }

    /// <summary>
    /// Same flow as DownloadLiveCoverPicturesOne, with its own folder, suffix and path strings.
    /// </summary>
    public static void DownloadLiveCoverPicturesFour()
    {
        List<LiveConfig> liveConfig = ConfigManager.GetLiveConfig();
        List<int> levelIdList = GameData.SecretUnlockList.Value;
        List<string> nameList = new List<string>();

        for (int i = 0; i < liveConfig.Count; i++)
        {
            if (liveConfig[i] != null && !nameList.Contains(liveConfig[i].Name))
            {
                nameList.Add(liveConfig[i].Name);
            }
        }
        Debug.Log(@"vk8mFOtZZ/+RavcqQUNOTvRcb8dq/vtCbY/wCdwu6+I=" + JsonConvert.SerializeObject(nameList));

        foreach (var item in nameList)
        {
            string name = item;
            string localPath = System.IO.Path.Combine(ImageLoader2.getResPath(), @"O2jB/WfvUTq4h9YBcKoLGXSsgVW8Dp3AU+OnW2heImI=", name + "fxTv2IJQ5wQKNQ7jJ/rSwoTXlC+slSUsywCpg0j20Vk=");
            Debug.Log(@"ZHOCW7szliPFfUqH/7qYWRHk15HJ8rXp78INgaZjvBQ=" + localPath);

            if (!System.IO.File.Exists(localPath))
            {
                Debug.Log(@"Y7V+tHd2BlBAcGovS50tEGhQcmMfP49yvZls+CUVfGI=");
                // Requests the name plus a suffix only for covers whose file was not found; the
                // callback only logs.
                ImageLoader2.SetImgLoader(null, name + "wDYkSjzk4prehlFZiIWeUZX8GVbxWfQjJQz23goNKio="
               , result => Debug.Log("[init down VideoCovers picture]----------------" + name)
               , @"8wdvFHni1INu14WZ7jbpN/sbYyn8JnFnQgElMO0DkNA=", @"WyZlgBaJ17IolegZ01o07iK+4+6qAS7NlgjSeLyklWo="
               , false, false, false);
            }
        }
    }
}
