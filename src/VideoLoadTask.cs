/*
 * Holds one video load's state with no logic of its own; callers read and set each public field
 * directly.
 */
using System;
using UnityEngine;
using UnityEngine.Video;

internal class VideoLoadTask
{
    public VideoPlayer player;
    public UnityEngine.Coroutine coroutine;
    public bool isCancelled;
    public string taskId;
    public Action<VideoPlayer> onComplete;
    public bool play;
    public string fileName;
    public ImageLoader loader;
}
