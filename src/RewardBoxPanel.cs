/*
 * Runs the reward box popup. On show it reads the base gold and multipliers, wires the buttons,
 * and starts an eight-slot wheel that loops by replaying its spin transition from its own
 * completion callback. Tapping the main button switches the wheel into a fast mode that slows by
 * 0.3 per lap; this happens directly while free claims remain, and otherwise after a successful
 * video ad. Once the wheel is slow enough and slot 4 shows the ceiling multiplier, it pays gold
 * times that multiplier, counts the claim, saves, and dispatches close after 1.5 seconds.
 */
using System.Collections.Generic;
using DG.Tweening;

public class RewardBoxPanel:UIBase
{

    private RewardBoxPanelManager m_Module;
    private RewardModel m_Model;
    private GiftRewardBox binddata;
    public RewardBoxPanel(RewardBoxPanelManager module) : base(module)
    {
        uiName = "RewardboxUI";
        this.m_Module = module;
    }


    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Game_04";
        config.assetName = "com_rewardbox";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        binddata = baseUI as GiftRewardBox;
    }
    
    /// <summary>
    /// Multipliers from GetRewardBoost(2), read in SetWheel and indexed by both rotateIndex and
    /// index.
    /// </summary>
    private int[] systemValueArray;
    /// <summary>
    /// Eight multipliers for the current lap, rebuilt from systemValueArray starting at
    /// rotateIndex.
    /// </summary>
    private List<int>systemValue=new List<int>();
    
    private List<WheelItem> items;
    /// <summary>
    /// Advances once per completed spin and shifts both the multipliers and the three-way slot type
    /// pattern. It starts at zero on every open because the manager builds a new panel each time.
    /// </summary>
    private int rotateIndex;
    /// <summary>
    /// 1 while idling and 2 after CloseAllClick; it picks the WheelLoopFunc branch.
    /// </summary>
    private int _wheeltype = 1;
    protected override void OnShow(object args)
    {
        if (GameHelper.IsGiftSwitch())
        {
            binddata.switchgift.selectedIndex = 1;
        }
        else
        {
            binddata.switchgift.selectedIndex = 0;
        }
        // 从系统参数获取奖励系数数组
        float[] rewardCoefficients = GameHelper.GetRewardValue(2);
        // 从系统参数获取免费次数
        if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
        {
            // 显示"免费领取"按钮
            (binddata.btn_lookad as GetButton).state.selectedIndex = 1;
        }
        // 初始化按钮点击事件
        ButtonUtil.SetClick(binddata.btn_lookad, OnClickClose1, false, true);
        // Closing without claiming only dispatches the close message and calls addInterAdnumber;
        // no reward is paid.
        ButtonUtil.SetClick(binddata.btn_close, () =>
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RewardboxUI_Close,null);
            GameHelper.addInterAdnumber();
        }, false, true);

        if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.DoubleChestReward, 0, null, null)))
        {
            (binddata.wheel as WheelView).have_vip.selectedIndex = 1;
        }

        // Coefficient 0 is the base gold and coefficient 1 is the multiplier the wheel must stop
        // on to pay out; for example, 100 and 5 pay 500.
        gold_Integer=(int)rewardCoefficients[0];
        
        ad_ceiling_Integer=(int)rewardCoefficients[1];
        binddata.gold_text.text = gold_Integer.ToString();

        ////  设置转盘
        SetWheel();
      
    }

    protected override void OnHide()
    {
        GameHelper.showGameUI = true;
    }

    /// <summary>
    /// Position in systemValueArray used for the button's preview reward; it starts at 3 and
    /// advances on every stop transition.
    /// </summary>
    private int index = 3;
    
    ////  看广告,奖励 跳转转盘
    private void OnClickClose1()
    {
        // Free path with no ad; the claim is counted later, when the wheel pays out in
        // WheelLoopFunc.
        if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
        {
            CloseAllClick();
            binddata.btn_lookad.touchable = binddata.btn_close.touchable = false;
            return;
        }
        // The fast spin starts only when the ad callback reports true; otherwise both buttons stay
        // active.
        GameHelper.ShowVideoAd("RewardBox", OnRewardedAdResult);
    }

    private void OnRewardedAdResult(bool val)
    {
        if (val)
        {
            CloseAllClick();
            binddata.btn_lookad.touchable = binddata.btn_close.touchable = false;
        }
    }

    
    //// 设置转盘 item  以及 显示金币
    private void SetWheel()
    {
        systemValueArray = GameHelper.GetRewardBoost(2);
        
        (binddata.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(WheelLoopFunc);
        (binddata.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(()=>
        {
            index++;
            // Here the index wraps by its length, like the other handlers.
            binddata.btn_lookad.text=(gold_Integer*systemValueArray[index%systemValueArray.Length]).ToString()??"";
        });
        binddata.btn_lookad.text=(gold_Integer*systemValueArray[index]).ToString()??"";
        var item = binddata.wheel.GetChild("wheel_") as WheelSlots;
        items = new List<WheelItem>()
        {
            item.Slot0,
            item.Slot1,
            item.Slot2,
            item.Slot3,
            item.Slot4,
            item.Slot5,
            item.Slot6,
            item.Slot7
        };

        for (int i = 0; i < items.Count; i++)
        {
            // Slot type cycles 0, 1, 2 by position plus rotateIndex; for example, rotateIndex 1
            // gives 1,2,0,1,2,0,1,2.
            items[i].type.selectedIndex=(i+rotateIndex)%3;
            items[i].text_rate.text = $"X{systemValueArray[i%systemValueArray.Length]}";
        }
    }

    private float gold_Integer;
    private int ad_ceiling_Integer;

    /// <summary>
    /// Completion callback of SpinTransition. In mode 1 it rotates the slots and replays itself; in
    /// mode 2 it also brakes and may pay out.
    /// </summary>
    private void WheelLoopFunc()
    {
        
        if (_wheeltype == 1)
        {
            rotateIndex++;
            systemValue.Clear();
        
            for (int i = 0; i < 8; i++)
            {
                // With the array {1,2,3,5} and rotateIndex 1, this yields 2,3,5,1,2,3,5,1.
                systemValue.Add(systemValueArray[(rotateIndex + i) % systemValueArray.Length]);
            }
        
            for (int i = 0; i < items.Count; i++)
            {
                items[i].type.selectedIndex=(i+rotateIndex)%3;
                items[i].text_rate.text = $"X{systemValue[i]}";
            }
        
            (binddata.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(()=>
            {
                index++;
                binddata.btn_lookad.text=GameHelper.Get101Str((decimal)gold_Integer * systemValueArray[index%systemValueArray.Length]);
            });
            (binddata.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(WheelLoopFunc);
      
        }
        else
        {
            rotateIndex++;
            systemValue.Clear();
        
            for (int i = 0; i < 8; i++)
            {
                systemValue.Add(systemValueArray[(rotateIndex + i) % systemValueArray.Length]);
            }
            // Slot 4's text is checked before this lap's update, so it is the value shown during
            // the lap just finished. Payout also needs timeScale below 2, which is reached from 5
            // after about eleven 0.3 steps.
            if ((binddata.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale < 2f && items[4].text_rate.text == $"X{ad_ceiling_Integer}")
            {
                // For example, gold 100 and ceiling 5 give 500, which becomes 1000 with the VIP
                // privilege.
                var money=gold_Integer * ad_ceiling_Integer;
                if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.DoubleChestReward, 0, null, null)))
                {
                    money *= 2 ;
                }
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Ad_success, money);
                // Counting the claim here uses up a free claim, so once FreeClaims is reached,
                // later opens go through the ad.
                SaveManager.GetSaveObject().LargeRewardNum++;
                SaveManager.SaveDataFunc();
                // No further spin is played, so the loop ends here. The close waits 1.5 seconds,
                // and DOTween ignores Unity's time scale for this delay.
                DOVirtual.DelayedCall(1.5f, () =>
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RewardboxUI_Close,null);
                  
                }, true);
               
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    items[i].type.selectedIndex=(i+rotateIndex)%3;
                    items[i].text_rate.text = $"X{systemValue[i]}";
                }
            
                (binddata.wheel.GetChild("wheel_") as WheelSlots).StopTransition.Play(()=>
                {
                    index++;
                    binddata.btn_lookad.text=GameHelper.Get101Str((decimal)gold_Integer * systemValueArray[index%systemValueArray.Length]);
                });
                (binddata.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.Play(WheelLoopFunc);
                // Brakes after each lap. Once the scale is below 2 it stays fixed, and the wheel
                // keeps spinning until slot 4 shows the ceiling multiplier.
                if ((binddata.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale >= 2f)
                    (binddata.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale -= 0.3f;

            }
        }
       
        
    }

    /// <summary>
    /// Turns the main button into a no-op so repeat taps do nothing, speeds the spin to 5, and
    /// switches WheelLoopFunc to its stopping branch.
    /// </summary>
    private void CloseAllClick()
    {
        ButtonUtil.SetClick(binddata.btn_lookad, () => { }, false, true);
        (binddata.wheel.GetChild("wheel_") as WheelSlots).SpinTransition.timeScale = 5f;
        _wheeltype = 2;
    }

    
}
