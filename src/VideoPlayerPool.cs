/*
 * Keeps one lazily created pool of VideoPlayer components that render to a RenderTexture, parented
 * under a given GameObject. Init destroys the queued players and queues a set number of new ones.
 * GetPlayer moves one into the allocated set and activates it; ReturnPlayer stops it, clears its
 * clip and texture, hides it and queues it again. Init must run first, or GetPlayer returns null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class VideoPlayerPool
{
    private static VideoPlayerPool instance;
    private readonly Queue<VideoPlayer> freePlayers = new Queue<VideoPlayer>();
    /// <summary>
    /// Default size, replaced by the count passed to Init.
    /// </summary>
    private int maxPoolCount = 8; // 初始分配 8 个播放器
    /// <summary>
    /// Lets ReturnPlayer accept only players this pool handed out, and lets DisposeAll reach
    /// players that are still in use.
    /// </summary>
    private readonly HashSet<VideoPlayer> allocatedPlayers = new HashSet<VideoPlayer>();
    private GameObject ParentObj;

    private VideoPlayerPool()
    {
    }

    /// <summary>
    /// 创建VideoPlayer，传入父级
    /// </summary>
    public void Init(GameObject parentObj, int maxPoolCount)
    {
        ParentObj = parentObj;
        this.maxPoolCount = maxPoolCount;
        // Only players waiting in the queue are destroyed before the refill.
        foreach (var player in freePlayers)
        {
            if (player != null)
            {
                GameObject.Destroy(player.gameObject); // 销毁在场景中的 VideoPlayer 物体
            }
        }
        freePlayers.Clear();
        allocatedPlayers.Clear();
        for (int i = 0; i < this.maxPoolCount; i++)
        {
            var playerObj = new GameObject($"VideoPlayer_{i}");
            playerObj.transform.SetParent(ParentObj.transform);
            VideoPlayer player = playerObj.AddComponent<VideoPlayer>();
            player.playOnAwake = false;
            player.renderMode = VideoRenderMode.RenderTexture;
            player.name = $"VideoPlayer_{i}";

            freePlayers.Enqueue(player);
        }
    }

    public static VideoPlayerPool Instance
    {
        get
        {
            return instance ?? (instance = new VideoPlayerPool());
        }
    }

    /// <summary>
    /// 获取一个 VideoPlayer，池空时返回 null
    /// </summary>
    public VideoPlayer GetPlayer()
    {
        // No player is created here: after Init with 8, the ninth call raises the count to 9, logs
        // it and returns null, so callers must check for null.
        if (freePlayers.Count == 0)
        {
            maxPoolCount++; // 容量增加
            Debug.Log("RendererList----VideoPlayerPool空了，分配第 " + maxPoolCount + " 个播放器");
            return null;
        }

        VideoPlayer player = freePlayers.Dequeue(); // 取出可用播放器
        allocatedPlayers.Add(player); // 记录该播放器已被分配
        player.gameObject.SetActive(true); // 确保播放器可用
        return player;
    }

    /// <summary>
    /// 销毁池中所有 VideoPlayer
    /// </summary>
    public void DisposeAll()
    {
        foreach (var player in freePlayers)
        {
            if (player != null)
            {
                GameObject.Destroy(player.gameObject); // 销毁在场景中的 VideoPlayer 物体
            }
        }

        foreach (var player in allocatedPlayers)
        {
            if (player != null)
            {
                GameObject.Destroy(player.gameObject);
            }
        }

        freePlayers.Clear();
        allocatedPlayers.Clear();
    }

    /// <summary>
    /// 释放 VideoPlayer 回池子
    /// </summary>
    public void ReturnPlayer(VideoPlayer player)
    {
        if (player == null)
        {
            return;
        }

        // A second return of the same player is no longer in the set, so it only warns and the
        // player is never queued twice.
        if (allocatedPlayers.Contains(player))
        {
            player.Stop();  // 停止播放
            player.clip = null;  // 清空视频源

            // The texture is destroyed on return, so callers must assign a new one after each
            // GetPlayer.
            if (player.targetTexture != null)
            {
                player.targetTexture.Release(); // 释放视频纹理
                UnityEngine.Object.Destroy(player.targetTexture);
                player.targetTexture = null;
            }

            player.gameObject.SetActive(false); // 隐藏播放器
            allocatedPlayers.Remove(player);
            freePlayers.Enqueue(player); // 归还到池
        }
        else
        {
            Debug.LogWarning("尝试归还未被分配的播放器");
        }
    }
}
