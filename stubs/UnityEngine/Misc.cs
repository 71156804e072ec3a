// Stand-in for the Unity engine's input, camera, physics, particles, audio and Android bridge types: they do nothing visible (not the real engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TouchType { Direct, Indirect, Stylus }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static Touch? touch;
        public static Vector3 mousePosition { get; private set; }
        public static bool touchSupported => true;
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount => touch.HasValue ? 1 : 0;
        public static Touch GetTouch(int index)
        {
            if (index != 0 || !touch.HasValue) throw new ArgumentException("Index out of bounds.");
            return touch.Value;
        }
        public static bool GetMouseButton(int button) => button >= 0 && button < 3 && held[button];
        public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && down[button];
        public static bool GetMouseButtonUp(int button) => button >= 0 && button < 3 && up[button];

        public static void SimulateTouch(TouchPhase phase, Vector2 position)
        {
            var last = touch?.position ?? position;
            touch = new Touch { fingerId = 0, position = position, rawPosition = position, deltaPosition = position - last, phase = phase, tapCount = 1 };
            mousePosition = position;
            if (phase == TouchPhase.Began) { down[0] = true; held[0] = true; }
            if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) { up[0] = true; held[0] = false; }
        }

        internal static void EndFrame()
        {
            Array.Clear(down, 0, 3);
            Array.Clear(up, 0, 3);
            if (!touch.HasValue) return;
            var t = touch.Value;
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) touch = null;
            else { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touch = t; }
        }

        internal static void Clear()
        {
            Array.Clear(held, 0, 3);
            EndFrame();
            touch = null;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform => collider?.transform;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, -1);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, -1);

        // Hits the nearest enabled BoxCollider (unrotated) of an active object on the mask's layers.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!box.enabled || !box.gameObject.activeInHierarchy || (layerMask & 1 << box.gameObject.layer) == 0) continue;
                Vector3 c = box.transform.position + box.center, h = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
                float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z }, half = { h.x, h.y, h.z };
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(d[i]) < 1e-6f) { if (Math.Abs(o[i]) > half[i]) far = -1; continue; }
                    float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, point = ray.GetPoint(near), distance = near };
            }
            return hitInfo.collider != null;
        }
    }

    public struct LayerMask
    {
        static readonly string[] builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };
        public static int NameToLayer(string layerName) => Array.IndexOf(builtin, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < builtin.Length ? builtin[layer] : "";
        public static int GetMask(params string[] layerNames) { int m = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var c in Object.FindObjectsOfType<Camera>()) if (c.CompareTag("MainCamera") && c.isActiveAndEnabled) return c;
                return null;
            }
        }
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => (float)Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2f / Screen.height;
            return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = orthographicSize * 2f / Screen.height;
            var d = p - transform.position;
            return new Vector3(d.x / unit + Screen.width / 2f, d.y / unit + Screen.height / 2f, d.z);
        }
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
        public void Render() { }
    }

    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            internal ParticleSystem owner;
            public bool enabled { get => owner.emitting; set => owner.emitting = value; }
        }


        public struct MainModule
        {
            internal ParticleSystem owner;
            public ParticleSystemScalingMode scalingMode { get => owner.scalingMode; set => owner.scalingMode = value; }
            public bool loop { get => owner.loop; set => owner.loop = value; }
            public float duration => owner.duration;
            public bool useUnscaledTime { get => owner.unscaled; set => owner.unscaled = value; }
        }

        internal ParticleSystemScalingMode scalingMode = ParticleSystemScalingMode.Local;
        internal bool loop = true, unscaled;
        internal float duration = 1f;
        internal bool emitting = true;
        public MainModule main => new MainModule { owner = this };
        public EmissionModule emission => new EmissionModule { owner = this };
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public float time { get; set; }
        public int particleCount => 0;
        public void Play() => Play(true);
        public void Play(bool withChildren) => isPlaying = true;
        public void Stop() => Stop(true);
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting) => isPlaying = false;
        public void Pause(bool withChildren = true) => isPlaying = false;
        public void Clear(bool withChildren = true) { }
        public void Simulate(float t, bool withChildren = true, bool restart = true, bool fixedTimeStep = true) { time = restart ? t : time + t; }
        public bool IsAlive(bool withChildren = true) => isPlaying;
    }

    public class ParticleSystemRenderer : Renderer { }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => Default<T>();
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => Default<T>();
        public T Get<T>(string fieldName) => Default<T>();
        public T GetStatic<T>(string fieldName) => Default<T>();
        public void Set<T>(string fieldName, T val) { }
        public void SetStatic<T>(string fieldName, T val) { }
        public void Dispose() { }
        static T Default<T>() => typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject("java.lang.Object") : default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)] public class PreserveAttribute : Attribute { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
        public string oldName { get; }
    }
}

namespace UnityEngine
{
    // Ping: reports the address reachable at once and sends nothing (the device's network is not used here).
    public sealed class Ping
    {
        public Ping(string address) { ip = address; }
        public string ip { get; }
        public bool isDone => true;
        public int time => 0;
        public void DestroyPing() { }
    }
}
