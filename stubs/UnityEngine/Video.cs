// Stand-in for the Unity engine's UnityEngine.Video player: prepares and plays by advancing game time, logs each video played, shows nothing (not the real engine).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }
    public enum VideoRenderMode { CameraFarPlane, CameraNearPlane, RenderTexture, MaterialOverride, APIOnly }
    public enum VideoAudioOutputMode { None, AudioSource, Direct, APIOnly }

    public class VideoClip : Object
    {
        public double length { get; set; }
        public double frameRate { get; set; } = 30;
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public event EventHandler prepareCompleted, started, loopPointReached;
        public event ErrorEventHandler errorReceived;

        static readonly List<VideoPlayer> active = new List<VideoPlayer>();
        static VideoPlayer() { EngineLoop.Tickers += TickAll; }

        bool preparing;
        int prepareFrame;
        public VideoSource source { get; set; }
        public string url { get; set; }
        public VideoClip clip { get; set; }
        public VideoRenderMode renderMode { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Texture texture => targetTexture;
        public bool isLooping { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public bool isPaused => isPrepared && !isPlaying;
        public float playbackSpeed { get; set; } = 1f;
        public double time { get; set; }
        public long frame => (long)(time * frameRate);
        public float frameRate => 30f;
        public double length => source == VideoSource.VideoClip && clip != null ? clip.length : 0;

        bool LocalFileMissing()
        {
            if (source != VideoSource.Url || string.IsNullOrEmpty(url)) return source == VideoSource.VideoClip && clip == null;
            if (url.StartsWith("http://") || url.StartsWith("https://")) return false;
            var path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            return !File.Exists(path);
        }

        public void Prepare()
        {
            if (isPrepared || preparing) return;
            preparing = true;
            prepareFrame = Time.frameCount;
            if (!active.Contains(this)) active.Add(this);
        }

        public void Play()
        {
            Debug.Log("VideoPlayer: play " + (source == VideoSource.Url ? url : clip?.name));
            if (!isPrepared) { Prepare(); isPlaying = true; return; }
            if (!isPlaying) { isPlaying = true; started?.Invoke(this); }
        }

        public void Pause()
        {
            if (!isPrepared) Prepare();
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = isPrepared = preparing = false;
            time = 0;
            active.Remove(this);
        }

        static void TickAll(float dt)
        {
            foreach (var p in active.ToArray())
            {
                if (p.destroyed || p.gameObject == null) { active.Remove(p); continue; }
                if (!p.isActiveAndEnabled) continue;
                if (p.preparing && Time.frameCount > p.prepareFrame)
                {
                    p.preparing = false;
                    if (p.LocalFileMissing())
                    {
                        p.isPlaying = false;
                        active.Remove(p);
                        p.errorReceived?.Invoke(p, "Cannot read file " + p.url);
                        continue;
                    }
                    p.isPrepared = true;
                    p.prepareCompleted?.Invoke(p);
                    if (p.isPlaying) p.started?.Invoke(p);
                    continue;
                }
                if (!p.isPlaying) continue;
                p.time += dt * p.playbackSpeed;
                if (p.length > 0 && p.time >= p.length)
                {
                    if (p.isLooping) p.time -= p.length;
                    else { p.time = p.length; p.isPlaying = false; }
                    p.loopPointReached?.Invoke(p);
                }
            }
        }
    }
}
