/*
 * Runs a popup that unlocks one level for coins, a video ad or a VIP privilege, and persists the
 * unlock. UnlockLevelModule opens an UnlockLevelView from MessageCenter messages and passes the
 * level number through as args. On show, the view reads that level's LevelUnlockConfig and loads
 * and blurs its album image. Btn_State then picks the layout and button handlers from LeveType 1
 * or 2. Each successful path adds the level to GameData.LevelUnlockList, saves it, dispatches
 * UnlockLevelsuccess and closes the popup; a BuyVip game event makes the view rebuild its buttons
 * half a second later.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 解锁关卡UI
/// </summary>
public class UnlockLevelModule : UIControllerBase
{
    /// <summary>
    /// 打开面板事件
    /// </summary>
    private uint UIOpenMsgID = UiMessageIds.UnlockLevelUI_Open;
    /// <summary>
    /// 关闭面板事件
    /// </summary>
    private uint UICloseMsgID = UiMessageIds.UnlockLevelUI_Close;
    /// <summary>
    /// 窗口代理类
    /// </summary>
    private UnlockLevelView uiLogic;
    private UnlockLevelSubView uiView;
    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    /// <summary>
    /// 打开UI
    /// </summary>
    public override void OpenUI(object args = null)
    {
        // A second open while the popup exists is dropped along with its level argument.
        if (uiLogic == null)
        {
            uiLogic = new UnlockLevelView(this);
            uiLogic.Open(args);
        }
    }
    /// <summary>
    /// 关闭UI
    /// </summary>
    public override void CloseUI(object args = null)
    {
        if (uiLogic != null && uiLogic.isClose == false)
        {
            uiLogic.Close();
        }
        // Cleared on every close so the next open constructs a new view.
        uiLogic = null;
    }
    /// <summary>
    /// 获取打开UI事件
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return UIOpenMsgID;
    }
    /// <summary>
    /// 获取关闭UI事件
    /// </summary>
    public override uint GetCloseUIMsg(string uiName)
    {
        return UICloseMsgID;
    }
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(UIOpenMsgID, new System.Action<object>(OpenUI));
        MessageCenter.AddListener(UICloseMsgID, new System.Action<object>(CloseUI));
    }
    protected override void UnregisterEvents()
    {
        // Removal relies on a new delegate over the same instance method comparing equal to the
        // one that was added.
        MessageCenter.RemoveListener(UIOpenMsgID, new System.Action<object>(OpenUI));
        MessageCenter.RemoveListener(UICloseMsgID, new System.Action<object>(CloseUI));
    }
    protected override void OnRefreshViewData()
    {
    }
    protected override void OnReleaseViewData()
    {
    }
}
public class UnlockLevelInstance : ModuleBase
{
    private UnlockLevelSubViewHolder subView;
    public static UnlockLevelInstance Instance { get; private set; }
    protected override void OnBindUI()
    {
        // Holds whichever instance was bound last; unbinding any instance clears it.
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
public class UnlockLevelSubView : ModelBase
{
    protected override void OnLoadModel()
    {
    }
    protected override void OnUnloadModel()
    {
    }
}
public class UnlockLevelSubViewHolder : ModelBase
{
    protected override void OnLoadModel()
    {
    }
    protected override void OnUnloadModel()
    {
    }
}
public class UnlockLevelView : UIBase
{
    UnlockLevelModule uiOwner;
    UnlockLevelSubView uiView;
    UnlockPopup assetUIView;
    /// <summary>
    /// Config row for uiLevel, read again on every OnShow and captured by every click handler set
    /// up in Btn_State.
    /// </summary>
    LevelUnlockConfig lock_info;
    int uiLevel;
    /// <summary>
    /// Image loaders whose textures OnHide disposes; the list is emptied on hide.
    /// </summary>
    System.Collections.Generic.List<ImageLoader> ipList = new System.Collections.Generic.List<ImageLoader>();
    public UnlockLevelView(UnlockLevelModule owner) : base(owner)
    {
        uiName = "UnlockLevelUI";
        uiOwner = owner;
    }
    protected override void ConfigureUI(UIConfig assetConf)
    {
        assetConf.packageName = "LG_End";
        assetConf.assetName = "com_unlockLevel";
        assetConf.layerType = UILayer.Popup;
        assetConf.isNeedOpenAnim = false;
        assetConf.isNeedCloseAnim = false;
        assetConf.isNeedUIMask = true;
    }
    protected override void RegisterListeners()
    {
        // Paired with the removal in UnregisterListeners; a VIP purchase while the popup is up
        // triggers VoucherCallback.
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.BuyVip, new System.Action<object>(VoucherCallback));
    }
    protected override void OnInitialize()
    {

    }
    protected override void BindView()
    {
        assetUIView = baseUI as UnlockPopup;
    }
    protected override void OnOpenAnimation()
    {
    }
    /// <summary>
    /// 关卡编号
    /// </summary>
    /// <param name="args"></param>
    protected override void OnShow(object args)
    {
        // Args must be a boxed int; null or another type throws on this unboxing cast before
        // anything is shown.
        uiLevel = (int)args;
        Debug.Log(uiLevel);
        // The same loader child is looked up each refresh and kept once, so OnHide disposes its
        // texture exactly once.
        if (!ipList.Contains(assetUIView.com_loader.GetChild("loader") as ImageLoader))
        {
            ipList.Add(assetUIView.com_loader.GetChild("loader") as ImageLoader);
        }
        

        // The lookup must find uiLevel; the same row then drives the image name, the button layout
        // and the tracking branch below.
        lock_info = ConfigManager.GetLevelUnlockConfig()[uiLevel];
        // Loads the image named by the level's Name from LevelAlbums, and once the load completes
        // blurs the same loader child.
        ImageLoader2.SetImgLoader(assetUIView.com_loader.GetChild("loader") as ImageLoader, lock_info.Name,(ImageLoadResult x)=> ImageLoader2.SetImageBlur(assetUIView.com_loader.GetChild("loader") as ImageLoader), "LevelAlbums/", "LevelAlbums", true, false, false);
        // Must run after lock_info is set, since Btn_State reads LeveType and GoldCoins from it.
        Btn_State();
        //Ads广告统计！！！！
        if (lock_info.LeveType == 1)
        {
            // Only LeveType 1 and 2 send a view event; any other value sends none.
            TrackingService.SendEvent(GameEvents2.Special, GameEvents2.ShopEvents.speciallevel, 1);
        }
        else if (lock_info.LeveType == 2)
        {
            TrackingService.SendEvent(GameEvents2.VipLevel, GameEvents2.ShopEvents.viplevel, 1);
        }
    }
    
    /// <summary>
    /// Receives the video ad result: true unlocks and closes like the VIP path, false leaves the
    /// popup open. The video tracking event is sent in both cases.
    /// </summary>
    private void ButtonCallback(bool callback)
    {
        if (callback)
        {
            GameData.LevelUnlockList.Value.Add(uiLevel);
            GameHelper.ShowTips("unlocked", true);
            GameData.LevelUnlockList.Save();
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UnlockLevelsuccess, null);
            CtrlCloseUI();
        }
        TrackingService.SendEvent(GameEvents2.Special, GameEvents2.ShopEvents.speciallevelvideo, 1);
    }
    private void Btn_State()
    {
        // Index 1 of have_vip marks the VIP button as owned when the VipLevel privilege holds;
        // nothing here sets it back to 0.
        if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.VipLevel, 0, null, null)))
        {
            //解锁关卡的VIP按钮的文件
            (assetUIView.btn_vip as VipClaimButton).have_vip.selectedIndex = 1;
        }
        // Same for the watch button, keyed on the SLVLevel privilege instead.
        if(GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.SLVLevel, 0, null, null)))
        {
            (assetUIView.btn_watch as ClaimStateButton).have_vip.selectedIndex = 1;
        }

        if (lock_info.LeveType == 1)
        {
            // LeveType 1 selects type index 0 and binds btn_pay and btn_watch; btn_vip gets no
            // handler in this branch.
            assetUIView.type.selectedIndex = 0;
            assetUIView.btn_pay.text = lock_info.GoldCoins.ToString();
            ButtonUtil.SetClick(assetUIView.btn_pay, delegate
            {
                // Equal coins are enough: with 100 coins and a GoldCoins cost of 100 the unlock
                // goes through and leaves 0.
                if (GameData.Coin.Value >= lock_info.GoldCoins)
                {
                    //花费金币解锁并跳转过去
                    GameData.Coin.Value -= lock_info.GoldCoins;
                    // Gold_refresh follows the deduction so listeners read the new balance.
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
                    GameData.LevelUnlockList.Value.Add(uiLevel);
                    GameHelper.ShowTips("unlocked", true);
                    GameData.LevelUnlockList.Save();
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UnlockLevelsuccess, null);
                    CtrlCloseUI();
                    TrackingService.SendEvent(GameEvents2.Special, GameEvents2.ShopEvents.speciallevelcoin, 1);
                }
                else
                {
                    // Short of coins, the popup stays open while the buy-gold UI is requested.
                    GameHelper.ShowTips("no_enough_gold", true);
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                }

            }, false, true);
            ButtonUtil.SetClick(assetUIView.btn_watch, delegate
            {
                // Holders of the SLVLevel privilege skip the ad and unlock at once; others go
                // through ShowVideoAd, whose result lands in ButtonCallback.
                if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.SLVLevel, 0, null, null)))
                {
                    //vip直接解锁并跳转过去
                    GameData.LevelUnlockList.Value.Add(uiLevel);
                    GameHelper.ShowTips("unlocked", true);
                    GameData.LevelUnlockList.Save();
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UnlockLevelsuccess, null);
                    CtrlCloseUI();
                }
                else
                {
                    GameHelper.ShowVideoAd("UnlockSpecialLevel", ButtonCallback);
                }
            }, false, true);
        }
        else if(lock_info.LeveType == 2)
        {
            // LeveType 2 selects type index 1 and binds btn_pay and btn_vip instead of btn_watch.
            assetUIView.type.selectedIndex = 1;
            assetUIView.btn_pay.text = lock_info.GoldCoins.ToString();
            ButtonUtil.SetClick(assetUIView.btn_pay, delegate
            {
                if (GameData.Coin.Value >= lock_info.GoldCoins)
                {
                    //花费金币解锁并跳转过去
                    GameData.Coin.Value -= lock_info.GoldCoins;
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
                    GameData.LevelUnlockList.Value.Add(uiLevel);
                    GameHelper.ShowTips("unlocked", true);
                    GameData.LevelUnlockList.Save();
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UnlockLevelsuccess, null);
                    TrackingService.SendEvent(GameEvents2.VipLevel, GameEvents2.ShopEvents.viplevelcoin, 1);
                    CtrlCloseUI();
                }
                else
                {
                    GameHelper.ShowTips("no_enough_gold", true);
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                }
            }, false, true);

            ButtonUtil.SetClick(assetUIView.btn_vip, delegate
            {
                // Without the VipLevel privilege, the VIP club UI is opened with argument 2 and
                // the prompt is tracked; the popup stays open, and the BuyVip listener refreshes
                // the buttons if a purchase follows.
                if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.VipLevel, 0, null, null)))
                {
                    //vip直接解锁并跳转过去
                    GameData.LevelUnlockList.Value.Add(uiLevel);
                    GameHelper.ShowTips("unlocked", true);
                    GameData.LevelUnlockList.Save();
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UnlockLevelsuccess, null);
                    CtrlCloseUI();
                }
                else
                {
                    UIDispatcher.Dispatch(UiMessageIds.VipClubViewUI_Open, 2);
                    TrackingService.SendEvent(GameEvents2.VipLevel, GameEvents2.ShopEvents.viplevelsub, 1);
                }
            }, false, true);
        }
        // Closing without unlocking still advances the current level by one, for example from 5 to
        // 6. It then closes NewEndUI if that UI exists, or opens the game UI otherwise.
        ButtonUtil.SetClick(assetUIView.btn_close, delegate
        {
            GameHelper.SetLevel(GameHelper.GetLevel() + 1);
            if (GartaZa.SingletonUnity<GartaZa.UIManager>.Instance.IsExistUI("NewEndUI"))
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NewEndUI_Close, null);
            }
            else
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Open, null);
            }
            CtrlCloseUI();
        }, false, true);
    }
    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.BuyVip, new System.Action<object>(VoucherCallback));
    }
    protected override void OnHide()
    {
        for (int i = 0; i < ipList.Count; i++)
        {
            if (ipList[i] != null && !ipList[i].isDisposed && ipList[i].texture != null)
            {
                // Only live loaders that hold a texture are disposed, and the field is nulled so a
                // later pass cannot dispose it twice.
                ipList[i].texture.Dispose();
                ipList[i].texture = null;
            }
        }
        ipList.Clear();
    }
    void VoucherCallback(object args = null)
    {
        // The last argument true makes this DOTween delay ignore Time.timeScale; after half a
        // second the button states are rebuilt from the current privileges.
        DOVirtual.DelayedCall(0.5f, () => {
            Btn_State();
        }, true);
    }
}
