using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds IModule instances and drives them through lifecycle phases in the order they were added.
/// The registration methods all share one duplicate check, so an instance appears at most once. The
/// start methods run Init on every module before StartUp on any. The shutdown methods run
/// DisposeBefore on all, then Dispose on all, then destroy the shared MonoManagerGo and empty the
/// list. Dispose sets the list to null, after which every method here throws
/// NullReferenceException.
/// </summary>
public sealed class ManagerHub : SingletonBase<ManagerHub>
{
    /// <summary>
    /// Insertion order is the order every phase visits the modules.
    /// </summary>
    List<IModule> managers = new List<IModule>();

    public void InitializeAllManagers()
    {
        // The two separate passes mean every module has finished Init before any module's StartUp
        // runs.
        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.Init();
        }

        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.StartUp();
        }
    }

    public override void Dispose()
    {
        base.Dispose();

        managers.Clear();
        managers = null;
    }

    public void AddManagerOnce(IModule interfaceManager)
    {
        // Contains uses the module's Equals, which is reference equality unless overridden, so
        // re-adding the same instance does nothing.
        if (!managers.Contains(interfaceManager))
        {
            managers.Add(interfaceManager);
        }
    }

    public void TryAddManager(IModule interfaceManager)
    {
        if (!managers.Contains(interfaceManager))
        {
            managers.Add(interfaceManager);
        }
    }

    public void ShutdownAllManagers()
    {
        foreach (IModule interfaceManager in managers)
        {
            // All modules get DisposeBefore before any is disposed, so in this pass they can still
            // reach one another.
            interfaceManager.DisposeBefore();
        }

        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.Dispose();
        }

        ObjectDestroyer.Destroy(EngineSingletons.MonoManagerGo);
        // Once cleared, an Init or StartUp pass visits nothing until modules are added again.
        managers.Clear();
    }

    public void RestartManagers()
    {
        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.Init();
        }

        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.StartUp();
        }
    }

    public void ReloadManagers()
    {
        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.Init();
        }

        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.StartUp();
        }
    }

    public void DisposeAllManager()
    {
        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.DisposeBefore();
        }

        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.Dispose();
        }

        ObjectDestroyer.Destroy(EngineSingletons.MonoManagerGo);
        managers.Clear();
    }

    public void Init()
    {
        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.Init();
        }

        foreach (IModule interfaceManager in managers)
        {
            interfaceManager.StartUp();
        }
    }

    public void EnsureManager(IModule interfaceManager)
    {
        if (!managers.Contains(interfaceManager))
        {
            managers.Add(interfaceManager);
        }
    }

    public void AddManager(IModule interfaceManager)
    {
        if (!managers.Contains(interfaceManager))
        {
            managers.Add(interfaceManager);
        }
    }

    public void RegisterManagerOnce(IModule interfaceManager)
    {
        if (!managers.Contains(interfaceManager))
        {
            managers.Add(interfaceManager);
        }
    }
}
