using System;
using UnityEngine;

/// <summary>
/// Class SingletonBase.
/// </summary>
/// <typeparam name="T"></typeparam>
public class SingletonBase<T> : ISingletonInitializable, IDisposable where T : SingletonBase<T>, new()
{
	/// <summary>
	/// The _instance
	/// </summary>
	static T _instance;
    /// <summary>
    /// The lock
    /// </summary>
    static readonly object _lock = new object();

    public static T Instance
	{
		get
		{
			lock (_lock)
			{
				if (_instance == null)
					_instance = new T();
				// Runs on every Instance access, not only on creation. OnSingletonInit is empty
				// here.
				_instance.OnSingletonInit();
			}
			return _instance;
		}
	}

	public virtual void Dispose()
	{
		_instance = null;
	}

	public void OnSingletonInit()
	{
	}
}
