using System;

public abstract class ModelCenter<T> : IDisposable, IModule where T : ModelCenter<T>, new()
{
    public bool IsInitialized { get; private set; } //是否已经被初始化

    /// <summary>
    /// 实例创建后重置释放标记
    /// </summary>
    protected virtual void ResetState()
    {
        IsDisposing = false;
    }

    public    bool    IsStartedUp     { get; private set; } //是否已经开始
    public    bool    IsDisposing     { get; private set; } //是否准备释放
    private   static  T    instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
                instance.ResetState();
            }

            return instance;
        }
    }

    public virtual void Init()
    {
        IsInitialized = true;
    }

    public virtual void StartUp()
    {
        IsStartedUp = true;
    }

    public virtual void DisposeBefore()
    {
        IsDisposing     = true;
        IsInitialized   = false;
        IsStartedUp     = false;
    }

    public virtual void Dispose()
    {
        instance = null;
    }
}
