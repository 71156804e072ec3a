using UnityEngine;

namespace PrivoVel.Common.Base
{
    /// <summary>
    /// A MonoBehaviour with one instance: the one in the scene, or one made on first use on a new
    /// GameObject kept across scenes (adding the component runs its Awake).
    /// </summary>
    public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        // Set by subclasses once they have been set up (ConfigLoader.Init, WebSocketService).
        protected bool initialized;

        public static T Instance
        {
            get
            {
                if (!instance)
                {
                    instance = FindObjectOfType<T>();
                }
                if (!instance)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }

        protected virtual void Awake()
        {
            if (!instance)
            {
                instance = this as T;
            }
        }
    }
}
