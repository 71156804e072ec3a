/*
 * Lazily creates one MonoBehaviour of type T on a new GameObject named after the type the first
 * time Instance is read, parents it under EngineSingletons.EngineSingletonGo, then runs
 * OnSingletonInit, which forwards to the OnSingletonReady hook. Once the application has quit,
 * Instance returns null instead of creating an object. OnDestroy and Dispose clear the static
 * reference, so the next read builds a fresh instance.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace GartaZa
{
	/// <summary>
	/// Class SingletonUnity.
	/// Implements the <see cref="ISingletonInitializable" />
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class SingletonUnity<T> : MonoBehaviour, ISingletonInitializable where T : SingletonUnity<T>
	{
		/// <summary>
		/// Static fields are per closed generic type, so each T keeps its own instance and its own
		/// quit flag.
		/// </summary>
		private static T _instance;
		private static bool _isQuit;

		public static T Instance
		{
			get
			{
				// Unity's overloaded != treats a destroyed component as null, so a destroyed
				// instance is rebuilt here.
				if (_instance != null) return _instance;

				// Once set, the quit flag is never cleared, so callers reading Instance during or
				// after shutdown must handle null.
				if (_isQuit)
				{
					return default(T);
				}

				var go = new GameObject(typeof(T).Name);
				_instance = go.AddComponent<T>();
				SetParent(go, _instance.ParentObjectName);
				_instance.OnSingletonInit();

				return _instance;
			}

		}

		protected virtual string ParentObjectName { get; private set; }

		private static void SetParent(GameObject go, string rootName)
		{
			if (!EngineSingletons.EngineSingletonGo) return;

			// A null ParentObjectName, which is the default, places the object directly under the
			// root.
			if (rootName == null)
			{
				go.transform.SetParent(EngineSingletons.EngineSingletonGo.transform, false);
				return;
			}
			
			var root	= EngineSingletons.EngineSingletonGo.transform;
			// A missing group is created once; later singletons with the same ParentObjectName
			// find it and share it.
			var rootObj = root.Find(rootName);
			if(rootObj == null)
			{
				var obj = new GameObject(rootName);
				switch(rootName)
				{
					case "[MonoManager]":
					EngineSingletons.MonoManagerGo = obj;
						break;
					case "[Dispatcher]":
					EngineSingletons.DispatcherGo = obj;
						break;
					case "[Loader]":
					EngineSingletons.LoaderGo = obj;
						break;
					default:
						break;
				}
				rootObj		= obj.transform;
				rootObj.transform.SetParent(root, false);
			}
			
			// Passing false keeps the local position, rotation and scale instead of preserving the
			// world pose.
			go.transform.SetParent(rootObj.transform, false);
		}


		protected virtual void OnSingletonReady() { }
		
		public virtual void Dispose()
		{ 
			_instance = default(T);
		}


		/// <summary>
		/// Overrides should call base so the static reference is still cleared.
		/// </summary>
		protected virtual void OnDestroy() 
		{
			_instance = default(T);
		}

		private void OnApplicationQuit()
		{
			_isQuit = true;
			if (_instance == null)
			{
				return;
			}
			Destroy(_instance.gameObject);
		}

		public void OnSingletonInit()
		{
			_instance.OnSingletonReady();
		}

		protected SingletonUnity()
		{
		}
	}
}
