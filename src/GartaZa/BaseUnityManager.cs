using UnityEngine;

namespace GartaZa
{
    public abstract class BaseUnityManager<T> : SingletonUnity<T>, IModule where T : BaseUnityManager<T>
    {
        protected override string ParentObjectName => "[MonoManager]";

        public bool IsInitialized { get; private set; } //是否已经被初始化
        public bool IsStarted { get; private set; } //是否已经开始
        public bool IsDisposing { get; private set; } //是否准备释放

        /// <summary>
        /// 单例就绪时重置释放标记
        /// </summary>
        protected override void OnSingletonReady()
        {
            base.OnSingletonReady();
            IsDisposing = false;
        }

        public virtual void Init()
        {
            IsInitialized = true;
        }

        public virtual void StartUp()
        {
            IsStarted = true;
        }

        public virtual void DisposeBefore()
        {
            IsDisposing = true;
            IsInitialized = false;
            IsStarted = false;
        }
    }
}
