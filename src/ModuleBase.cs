/*
 * Runs a controller's lifecycle, gated by isEnable: while it is false, StartUp, GameStart, Init,
 * Dispose, New and Activate return without doing anything. Init caches the shared buses, registers
 * events, refreshes view data and binds the UI, in that order. Dispose unregisters events,
 * releases view data, unbinds the UI, nulls the buses and clears IsCreated. New and Activate both
 * run OnNewInstance and then set IsCreated.
 */
using System;   
using GartaZa;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Object = System.Object;

public abstract class ModuleBase
{ 
    //控制器名称
    public string ctrlName;
        
    protected ModelKey uiManager; 
    protected SideEventHub gameEventBus;
    protected AdEventGroup adEventBus; 
    protected UIEventType uiMessageBus;  
    protected StringEventHub stringEventBus;
    protected GameEventGroup rewardEventBus;

    protected abstract void OnUnbindUI();
    protected abstract void OnBindUI();
    //游戏开始
    public virtual void StartUp() {
        if (!isEnable)
        {
            return;
        }
        OnStartUpEvent();
    }
     
    //清理
    protected virtual void ClearBusReferences()
    { 
        uiManager = null;
        gameEventBus = null;
        adEventBus = null;
        uiMessageBus = null;
        stringEventBus = null;
        rewardEventBus = null;
    }  

    protected virtual void OnStartUpEvent() { 
          
    }

    //模块是否可用
    public bool isEnable = true;  

    protected ModuleBase()
    {
    }

    protected virtual void RegisterEvents() { 
          
    }

    public virtual void Dispose()
    {
        // Because of this early return, a disabled controller also skips teardown, so its
        // listeners stay registered and IsCreated keeps its last value.
        if (!isEnable)
        {
            return;
        }

        // Listeners are removed before ClearBusReferences nulls the bus fields that
        // UnregisterEvents reads.
        UnregisterEvents();
        OnReleaseViewData();
        OnUnbindUI();
        ClearBusReferences();
        IsCreated = false;
    }  
      
    protected virtual void OnGameStartHook()
    {
          
    }
    public void New()
    {
        if (!isEnable)
        {
            return;
        }

        OnNewInstance();
        IsCreated = true;
    }

    protected virtual void OnNewInstance()
    {
        
    }

    protected virtual void OnReleaseViewData() { 
          
    }

    /// <summary>
    /// Starts false. New or Activate sets it to true, and Dispose sets it back to false; only this
    /// class can write it.
    /// </summary>
    public bool IsCreated { get; private set; }

    protected virtual void OnRefreshViewData() { 
          
    }
    //游戏开始
    public virtual void GameStart()
    {
        if (!isEnable)
        {
            return;
        }

        OnGameStartHook();
    }

    protected virtual void CacheBusReferences() { 
        uiManager = ModelCenter<ModelKey>.Instance;
        gameEventBus = EventDispatcher<SideEventHub, uint, object>.Instance;
        adEventBus = EventDispatcher<AdEventGroup, uint, object>.Instance;
        uiMessageBus = EventDispatcher<UIEventType, uint, object>.Instance;
        stringEventBus = EventDispatcher<StringEventHub, string , object>.Instance;
        rewardEventBus = EventDispatcher<GameEventGroup, uint, object>.Instance; 
    }
    public virtual void Init()
    {
        if (!isEnable)
        {
            return;
        }

        // The buses are cached first so that RegisterEvents can add listeners through them, and
        // view data is refreshed before OnBindUI attaches the UI.
        CacheBusReferences();
        RegisterEvents(); 
        OnRefreshViewData();
        OnBindUI();
    }
    //移除消息
    protected virtual void UnregisterEvents() { 
          
    }
    public void Activate()
    {
        if (!isEnable)
        {
            return;
        }

        OnNewInstance();
        IsCreated = true;
    }
}
