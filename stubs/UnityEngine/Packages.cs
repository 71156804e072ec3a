// Stand-in for Unity packages src names: Unity.Collections, Unity.VisualScripting, Addressables and ResourceManagement (not the real engine).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;

namespace Unity.Collections
{
    public enum Allocator { Invalid, None, Temp, TempJob, Persistent }
}

namespace Unity.VisualScripting
{
    public static class UnityObjectUtility
    {
        public static bool IsDestroyed(this UnityEngine.Object target) => !ReferenceEquals(target, null) && target == null;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public sealed class IncludeInSettingsAttribute : Attribute
    {
        public IncludeInSettingsAttribute(bool include) { this.include = include; }
        public bool include { get; }
    }
}

namespace UnityEngine.ResourceManagement.ResourceLocations
{
    public interface IResourceLocation
    {
        string PrimaryKey { get; }
        string InternalId { get; }
        Type ResourceType { get; }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    public struct AsyncOperationHandle<TObject> : IEnumerator
    {
        internal AsyncOperationHandle(TObject result, AsyncOperationStatus status) { Result = result; Status = status; }
        public TObject Result { get; }
        public AsyncOperationStatus Status { get; }
        public bool IsDone => true;
        public bool IsValid() => true;
        public float PercentComplete => 1f;
        public Exception OperationException => Status == AsyncOperationStatus.Failed ? new Exception("Addressables: nothing under this key") : null;
        public event Action<AsyncOperationHandle<TObject>> Completed { add => value(this); remove { } }
        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => false;
        void IEnumerator.Reset() { }
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static AsyncOperationHandle<IList<IResourceLocation>> LoadResourceLocationsAsync(object key, Type type = null) =>
            new AsyncOperationHandle<IList<IResourceLocation>>(new List<IResourceLocation>(), AsyncOperationStatus.Succeeded);

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            var path = key is IResourceLocation loc ? loc.PrimaryKey : key?.ToString();
            var asset = path == null ? null : Resources.Load(path, typeof(TObject));
            return asset is TObject t
                ? new AsyncOperationHandle<TObject>(t, AsyncOperationStatus.Succeeded)
                : new AsyncOperationHandle<TObject>(default, AsyncOperationStatus.Failed);
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) { }
    }
}
