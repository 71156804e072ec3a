/*
 * Runs the level-end popup. It shows a won or lost result, a spinning multiplier wheel, and
 * buttons to claim coins, restart, continue or download the level picture. OnShow casts the
 * incoming data to a LevelResult, picks the level config and calls InitData, which fills the view,
 * starts the wheel loop and schedules ShowResultScreen to wire the buttons. The wheel loop runs
 * through SpinTransition completion callbacks into abtest_rote. A claim switches spinMode to 2, so
 * the loop slows and stops on the result rate, and add_reward_fleay then grants coins and, on
 * success, advances the level and sets up the picture downloads. Button handlers check
 * GetCloseResult first, and OnHide disposes the textures gathered in PoolSamples and decides which
 * screen opens next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json;
using GartaZa;
using Spine.Unity;
using UnityEngine;


/// <summary>
/// Popup view bound to an EndPanel in BindView. OnShow does not reset spinMode, rotateIndex or
/// boostIndex; only the field initializers and the wheel code set them.
/// </summary>
public class LevelEndPanel : UIBase
{

    /// <summary>
    /// Passed by ref to FXManager.SetFx in ShowResultScreen so SetFx can fill it, and invoked in
    /// OnHide. Only the win path calls SetFx.
    /// </summary>
    private Action closeCallback;
    private EndUIController pageData;
    /// <summary>
    /// The eight wheel slots Slot0 to Slot7, built in InitData only when boost_array is not null.
    /// abtest_rote indexes it alongside temp_list_0, which also holds eight values.
    /// </summary>
    private List<WheelItem> wheelItems;
    /// <summary>
    /// Index of the next level config whose LeveType is not 0, from GetBeforeLevel. It sets the
    /// progress bar maximum and the level-type label.
    /// </summary>
    private int beforeLevelIndex;
    private EndPanel win_lose_ui;
    /// <summary>
    /// Set by YounewShow when the unlock UI opens, so that OnHide skips dispatching OpenGameUI_Open
    /// or CheckEnd.
    /// </summary>
    private bool isNeedShowLimitTime;
    /// <summary>
    /// Config for levelResult.level - 1, clamped to the last entry in OnShow. Its Name is the
    /// picture used below MultiModal and as the fallback.
    /// </summary>
    private LevelUnlockConfig currentLevelConfig;
    private LevelResult levelResult;
    /// <summary>
    /// Image loaders whose textures OnHide disposes. InitData and the reward callback add to it
    /// behind a Contains check, so each loader appears once.
    /// </summary>
    private List<ImageLoader> PoolSamples = new List<ImageLoader>();
    /// <summary>
    /// Scratch list of eight multipliers for the current wheel rotation, rebuilt on each
    /// abtest_rote call.
    /// </summary>
    private List<int> temp_list_0= new List<int>();
    public LevelEndPanel(EndUIController a):base(a)
    {
        this.uiName = "NewEndUI";
        this.pageData = a;
    }
    //转盘奖励
    private void abtest_rote()
    {
        // Mode 1 is the idle loop. Each completed spin shifts the wheel by one and replays, with
        // no reward and no slowdown.
        if (this.spinMode == 1)
        {
            this.rotateIndex++;
            this.temp_list_0.Clear();
            // Takes eight values from boost_array, starting at rotateIndex and wrapping. With
            // boost_array [1,2,3,5,10] and rotateIndex 2, the list is 3,5,10,1,2,3,5,10.
            for (int i = 0; i < 8; i++)
            {
                this.temp_list_0.Add(this.levelResult.boost_array[(this.rotateIndex + i) % this.levelResult.boost_array.Length]);
            }

            // Slot styles cycle through three states, so slot i uses (i + rotateIndex) % 3. At
            // rotateIndex 2, slot 0 gets style 2 and slot 1 gets style 0.
            for (int i = 0; i < this.wheelItems.Count; i++)
            {
                this.wheelItems[i].type.selectedIndex = (i + this.rotateIndex) % 3;
                this.wheelItems[i].text_rate.text = "X" + this.temp_list_0[i];
            }

            ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).StopTransition.Play(abtest_rote_chajin);
            ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).SpinTransition.Play(abtest_rote);
            // Ends here so the mode 2 slowdown below never runs in idle mode. The replay started
            // just above keeps the loop going.
            return;
        }
        // Mode 2 is entered through abtest_btn_claim with a duration of 5. The wheel keeps
        // shifting, but each round the spin gets 0.3 shorter until it can stop.
        this.rotateIndex++;
        this.temp_list_0.Clear();
        for (int i = 0; i < 8; i++)
        {
            this.temp_list_0.Add(this.levelResult.boost_array[(this.rotateIndex + i) % this.levelResult.boost_array.Length]);
        }
        // Stops only once the duration is below 2.2 and slot 4 already shows the result rate from
        // the previous round, because the slots are not redrawn until further down. From 5, the
        // duration reaches 2.0 after ten cuts (4.7, 4.4 … 2.3, 2.0), so at least ten more spins
        // run before a stop is possible.
        if (((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).SpinTransition.duration < 2.2f && this.wheelItems[4].text_rate.text == "X" + this.levelResult.rate)
        {
            //添加奖励
            float reward = this.levelResult.ch_number * this.levelResult.rate;
            // The reward is ch_number times rate. For example, 50 coins at rate 3 gives 150, which
            // the DoubleLevelReward privilege doubles to 300.
            if (GameHelper.GetVipPrivilege(ConfigKeys.DoubleLevelReward.As<int>()))
            {
                reward *= 2f;
            }
            // No replay is started on this path, so the spin loop ends here and the wheel stays on
            // its last layout.
            add_reward_fleay(reward);
            //更新下特殊关卡数量
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshMakeupData, null);

            // LargeRewardNum counts multiplied claims. ShowResultScreen and ClaimWithAdOrFree
            // compare it with FreeClaims to decide whether the next claim needs an ad, and it is
            // saved right after the increment.
            SaveManager.GetSaveObject().LargeRewardNum++;
            SaveManager.SaveDataFunc();

            return;
        }

        // Not stopping yet: redraw the slots for the new offset, replay with the mode 2 stop
        // callback, then shorten the spin by 0.3.
        for (int i = 0; i < this.wheelItems.Count; i++)
        {
            this.wheelItems[i].type.selectedIndex = (i + this.rotateIndex) % 3;
            this.wheelItems[i].text_rate.text = "X" + this.temp_list_0[i];
        }
        ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).StopTransition.Play(abtest_rote_chajin_rote);
        ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).SpinTransition.Play(abtest_rote);
        ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).SpinTransition.duration -= 0.3f;
    }
    /// <summary>
    /// 1 is the idle spin loop started by InitData, and 2 is the stopping mode set by
    /// abtest_btn_claim.
    /// </summary>
    private int spinMode = 1;
    /// <summary>
    /// Offset into boost_array for the wheel layout. It grows by one per completed spin and is
    /// never reset; every use takes it modulo the array length, so boost_array must not be empty.
    /// </summary>
    private int rotateIndex = 0;
    //奖励倍数
    private int boostIndex = 3;

    /// <summary>
    /// Called by ClaimWithAdOrFree after a free or ad claim. It resets the spin to 5 and turns on
    /// mode 2, so the next SpinTransition completion enters the slowdown branch of abtest_rote.
    /// </summary>
    private void abtest_btn_claim()
    {
        ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).SpinTransition.duration = 5f;
        this.spinMode = 2;
    }
    private void abtest_rote_chajin()
    {
        // StopTransition callback in mode 1. It advances boostIndex and shows ch_number times that
        // multiplier on btn_mult, wrapping with the modulo; with ch_number 40 and multiplier 5 the
        // title shows Get101Str(200).
        this.boostIndex++;
        this.win_lose_ui.btn_mult.title = GameHelper.Get101Str((decimal)this.levelResult.ch_number * (decimal)this.levelResult.boost_array[this.boostIndex % this.levelResult.boost_array.Length]);
    }
    /// <summary>
    /// Same update as abtest_rote_chajin, used as the StopTransition callback once mode 2 is
    /// running.
    /// </summary>
    private void abtest_rote_chajin_rote()
    {
        this.boostIndex++;
        this.win_lose_ui.btn_mult.title = GameHelper.Get101Str((decimal)this.levelResult.ch_number * (decimal)this.levelResult.boost_array[this.boostIndex % this.levelResult.boost_array.Length]);
    }
    /// <summary>
    /// Same update again, hooked to StopTransition once by InitData for the first spin.
    /// </summary>
    private void BumpMultiplierSecond()
    {
        this.boostIndex++;
        this.win_lose_ui.btn_mult.title = GameHelper.Get101Str((decimal)this.levelResult.ch_number * (decimal)this.levelResult.boost_array[this.boostIndex % this.levelResult.boost_array.Length]);
    }
    //转盘奖励
    private void add_reward_fleay(float e)
    {
        // myThis and awardNum are captured by the completion lambda and by the download button
        // closures, which run later.
        var myThis = this;
        float awardNum = e;
        UiButton transformFrom = this.win_lose_ui.btn_mult;
        // Screen start and end points for the flying-coin effect, from btn_mult to btn_gold.
        var startPosition = GameHelper.GetUICenterPosition(transformFrom, false);
        Vector2 endPosition = GameHelper.GetUICenterPosition(this.win_lose_ui.btn_gold, false);
        // Runs when the reward display finishes. When closeB is false nothing happens and the
        // panel stays open.
        Action<bool> successCallback = closeB =>
        {
            if (closeB)
            {
                // Animates the gold label with the award amount and 101, rather than the -1
                // default that reads the balance.
                myThis.RefreshGoldAnim((decimal)awardNum, 101);

                if (myThis.levelResult.IsLevelSuccess)
                {
                    // Keeps the result picture's loader in PoolSamples so OnHide can dispose
                    // its pooled resource. The Contains check stops repeat rewards from adding it
                    // twice.
                    if (!myThis.PoolSamples.Contains(myThis.win_lose_ui.com_loader.GetChild("loader") as ImageLoader))
                    {
                        myThis.PoolSamples.Add(myThis.win_lose_ui.com_loader.GetChild("loader") as ImageLoader);
                    }

                    //获取一个全新图片
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, null);

                    // Below MultiModal, the picture comes from the current level config. From
                    // MultiModal on, it comes from this level's LevelUnlockListNew entry. GetLevel
                    // is read here, before the SetLevel increment further down.
                    if (GameHelper.GetLevel() < GameHelper.GetCommonModel().MultiModal)
                    {
                        ImageLoader2.SetImgLoader(myThis.win_lose_ui.com_loader.GetChild("loader") as ImageLoader, myThis.currentLevelConfig.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                        // The cost is read once and captured, so clicks charge the cost read at
                        // reward time.
                        var downloadCoinNum = ConfigManager.GetCommonConf().CoinsDownload;
                        // The coin route checks the balance, deducts the cost and redraws the gold
                        // label before saving the picture. With too few coins, a tip shows and the
                        // gold shop opens instead.
                        ButtonUtil.SetClick(myThis.win_lose_ui.btn_download_coin, () =>
                        {
                            //验证金币是否足够
                            if (GameHelper.Get101() >= downloadCoinNum)
                            {
                                //扣除kin币
                                GameHelper.AddGold(-downloadCoinNum);
                                myThis.win_lose_ui.btn_gold.GetChild("text_gold").text = $"{GameData.Coin.Value:N0}";

                                //保存图片到相册
                                ImageLoader2.SaveImageToAlbum(myThis.currentLevelConfig.Name, "LevelAlbums", null);
                                TrackingService.SendEvent(GameEvents2.Coinsbuy, GameEvents2.ShopEvents.download, 1);
                                myThis.YounewShow();
                            }
                            else
                            {
                                GameHelper.ShowTips("no_enough_gold", true);
                                myThis.UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                            }
                        }, false, true);
                        // Subscribers with FreeDownImage save at once. Others must finish a
                        // rewarded video, and an ad that reports false saves nothing.
                        ButtonUtil.SetClick(myThis.win_lose_ui.btn_download, () =>
                        {
                            if (GameHelper.GetVipPrivilege(ConfigKeys.FreeDownImage.As<int>()))
                            {
                                ImageLoader2.SaveImageToAlbum(myThis.currentLevelConfig.Name, "LevelAlbums", null);
                                myThis.YounewShow();
                                return;
                            }
                            GameHelper.ShowVideoAd("DownloadImage", (isB) =>
                            {
                                if (isB)
                                {
                                    //保存图片到本地
                                    ImageLoader2.SaveImageToAlbum(myThis.currentLevelConfig.Name, "LevelAlbums", null);

                                    myThis.YounewShow();
                                }
                            });
                        }, false, true);
                    }
                    else
                    {
                        // Finds this level's entry. Types 0 to 3 pick the free, ad, special or VIP
                        // image list.
                        var single = GameData.LevelUnlockListNew.Value.FirstOrDefault(a => a.level_ == GameHelper.GetLevel());
                        string file_name = "";
                        if (single != null)
                        {
                            if (single.type == 0)
                            {
                                // config_index is clamped to the last item, and the clamp is
                                // written back into the stored entry; for example, index 9 with 6
                                // free images becomes 5.
                                if (single.config_index >= ConfigManager.GetFreeImageConfig().Count)
                                {
                                    single.config_index = ConfigManager.GetFreeImageConfig().Count - 1;
                                }

                                var v = ConfigManager.GetFreeImageConfig()[single.config_index];
                                ImageLoader2.SetImgLoader(myThis.win_lose_ui.com_loader.GetChild("loader") as ImageLoader, v.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                                file_name = v.Name;
                            }
                            else if (single.type == 1)
                            {
                                if (single.config_index >= ConfigManager.GetADImageConfig().Count)
                                {
                                    single.config_index = ConfigManager.GetADImageConfig().Count - 1;
                                }
                                var v = ConfigManager.GetADImageConfig()[single.config_index];
                                ImageLoader2.SetImgLoader(myThis.win_lose_ui.com_loader.GetChild("loader") as ImageLoader, v.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                                file_name = v.Name;
                            }
                            else if (single.type == 2)
                            {
                                if (single.config_index >= ConfigManager.GetSpecialImageConfig().Count)
                                {
                                    single.config_index = ConfigManager.GetSpecialImageConfig().Count - 1;
                                }

                                var v = ConfigManager.GetSpecialImageConfig()[single.config_index];
                                ImageLoader2.SetImgLoader(myThis.win_lose_ui.com_loader.GetChild("loader") as ImageLoader, v.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                                file_name = v.Name;
                            }
                            else if (single.type == 3)
                            {
                                if (single.config_index >= ConfigManager.GetVIPImageConfig().Count)
                                {
                                    single.config_index = ConfigManager.GetVIPImageConfig().Count - 1;
                                }

                                var v = ConfigManager.GetVIPImageConfig()[single.config_index];
                                ImageLoader2.SetImgLoader(myThis.win_lose_ui.com_loader.GetChild("loader") as ImageLoader, v.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                                file_name = v.Name;
                            }
                        }
                        else
                        {
                            // With no entry for this level, the current level config's image is
                            // used.
                            ImageLoader2.SetImgLoader(myThis.win_lose_ui.com_loader.GetChild("loader") as ImageLoader, myThis.currentLevelConfig.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                            file_name = myThis.currentLevelConfig.Name;
                        }

                        // file_name is captured, so both buttons save the same picture that was
                        // just loaded into the loader.
                        var downloadCoinNum = ConfigManager.GetCommonConf().CoinsDownload;
                        ButtonUtil.SetClick(myThis.win_lose_ui.btn_download_coin, () =>
                        {
                            //验证金币是否足够
                            if (GameHelper.Get101() >= downloadCoinNum)
                            {
                                //扣除kin币
                                GameHelper.AddGold(-downloadCoinNum);
                                myThis.win_lose_ui.btn_gold.GetChild("text_gold").text = $"{GameData.Coin.Value:N0}";
                                ImageLoader2.SaveImageToAlbum(file_name, "LevelAlbums", null);
                                TrackingService.SendEvent(GameEvents2.Coinsbuy, GameEvents2.ShopEvents.download, 1);
                                myThis.YounewShow();
                            }
                            else
                            {
                                GameHelper.ShowTips("no_enough_gold", true);
                                myThis.UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null);
                            }
                        }, false, true);
                        ButtonUtil.SetClick(myThis.win_lose_ui.btn_download, () =>
                        {
                            if (GameHelper.GetVipPrivilege(ConfigKeys.FreeDownImage.As<int>()))
                            {
                                ImageLoader2.SaveImageToAlbum(file_name, "LevelAlbums", null);
                                myThis.YounewShow();
                            }
                            else
                            {
                                GameHelper.ShowVideoAd("DownloadImage", (isB) =>
                                {
                                    if (isB)
                                    {
                                        //保存图片到本地
                                        ImageLoader2.SaveImageToAlbum(file_name, "LevelAlbums", null);

                                        myThis.YounewShow();
                                    }
                                });
                            }
                        }, false, true);
                    }
                    //继续关卡逻辑
                    GameHelper.SetLevel(GameHelper.GetLevel() + 1);
                    // The level has already advanced. After 1.5 s on unscaled time, the gift flow
                    // moves to step 2; otherwise the panel closes.
                    DOVirtual.DelayedCall(1.5f, () =>
                    {
                        if (GameHelper.IsGiftSwitch())
                        {
                            myThis.win_lose_ui.step.selectedIndex = 2;
                        }
                        else//直接退出
                        {
                            myThis.CtrlCloseUI();
                        }
                    }, true);
                }
                else
                {
                    // A failed level closes right after the coin animation, without advancing the
                    // level.
                    myThis.CtrlCloseUI();
                }
            }
        };
        // Holds one reward of item 101 for awardNum, shown as a value change plus a flying icon.
        // Dispatching GetReward hands it on, and successCallback is registered as its completion.
        var rd = new RewardCollection();
        rd.AddReward(new RewardEntry(101, (decimal)awardNum, RewardSource.Play, 0)
        {
            startPosition = startPosition,
            endPosition = new Vector2(endPosition.x, endPosition.y)
        });
        rd.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        rd.AddCompleted(successCallback);
        //给玩家道具
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rd);
    }

    /// <summary>
    /// num -1 is a sentinel meaning use the current coin balance; any value below zero takes that
    /// path.
    /// </summary>
    private void RefreshGoldAnim(decimal num = -1, int i = 102)
    {
        if (num < 0M)
        {
            num = (decimal)GameData.Coin.Value;
        }
        GameUtils.ShowNumAnim((this.win_lose_ui.btn_gold as GoldComponent).text_gold, num, i, 1f);
    }
    protected override void BindView()
    {
        // Every other method reaches the view through win_lose_ui. The as-cast leaves it null if
        // baseUI is not an EndPanel.
        this.win_lose_ui = this.baseUI as EndPanel;
    }
    protected override void UnregisterListeners()
    {
        // Removes exactly the two handlers that RegisterListeners adds, so repeated shows do not
        // stack them.
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.UnlockLevelsuccess, Level_Unlock_success);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update101, OnUpdate101);
    }
    //金币刷新
    public void OnUpdate101(object a = null)
    {
        (this.win_lose_ui.btn_gold as GoldComponent).text_gold.text = $"{GameData.Coin.Value:N0}";
    }
    /// <summary>
    /// Scans configs from index levelResult.level, the entry after the current level's (which sits
    /// at level - 1), for the first LeveType other than 0. At level 5, with index 7 the first such
    /// entry, it returns 7; if there is none it returns 0.
    /// </summary>
    private int GetBeforeLevel()
    {
        var levelIndex = this.levelResult.level;
        List<LevelUnlockConfig> list = ConfigManager.GetLevelUnlockConfig();
        for (int i = levelIndex; i < list.Count; i++)
        {
            if (list[i].LeveType != 0)
            { return i; }
        }
        return 0;
    }

    protected override void OnShow(object mData)
    {

        // A safe area that ends below the top of the screen moves the gold button down by 68.
        if (Screen.height - Screen.safeArea.yMax != 0)//说明有刘海屏
        {
            this.win_lose_ui.btn_gold.y += 68;//修撑坐标
        }

        Debug.Log("//////////////////////0");
        Debug.Log(JsonConvert.SerializeObject(mData));
        // mData must be a LevelResult; the explicit cast throws otherwise.
        this.levelResult = (LevelResult)mData;

        // Casting through int drops any fractional part, so later awards and titles use a whole
        // amount.
        this.levelResult.ch_number = (int)this.levelResult.ch_number;

        var levelConf = ConfigManager.GetLevelUnlockConfig();
        // level is one-based here, so level 1 reads entry 0 and a level past the end uses the last
        // entry. With no configs, currentLevelConfig is left unchanged.
        int levelIndex = this.levelResult.level - 1;
        if (levelConf != null && levelConf.Count > 0)
        {
            if (levelIndex >= 0 && levelIndex < levelConf.Count)
            {
                this.currentLevelConfig = levelConf[levelIndex];
            }
            else
            {
                this.currentLevelConfig = levelConf[levelConf.Count - 1];
            }
        }
        else
        {
            Debug.LogError("LevelUnlockModel DataList is null or empty");
        }

        //下载图片金币
        var download_coin = (UnlockButton2)this.win_lose_ui.btn_download_coin;
        // The coin price on the download button comes from CoinsDownload, the same value the click
        // handlers charge.
        var downloadCoinNum = ConfigManager.GetCommonConf().CoinsDownload;
        download_coin.title = downloadCoinNum.ToString();
        //设置默认金币
        this.win_lose_ui.btn_gold.GetChild("text_gold").text = $"{GameData.Coin.Value:N0}";

        //免费下载权益
        if (GameHelper.GetVipPrivilege(ConfigKeys.FreeDownImage.As<int>()))
        {
            ((ClaimButton)this.win_lose_ui.btn_download).have_vip.selectedIndex = 1;

            this.win_lose_ui.is_vip.selectedIndex = 1;//当前是否是订阅用户
        }
        else
        {
            this.win_lose_ui.is_vip.selectedIndex = 0;//当前是否是订阅用户
            download_coin.down_load.selectedIndex = 1;
        }

        // The close-result flag gates ClaimWithAdOrFree, AwardAfterDelayTwo and CloseAfterRestart.
        // Only the else branch sets it here, so on the gift success path those buttons ignore
        // clicks until it becomes true.
        if (GameHelper.IsGiftSwitch()&&this.levelResult.IsLevelSuccess)
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Open, null);
            GameHelper.PlayGameTimeEvent(1, () =>
            {
                GameHelper.RequestGameConfig();
            });
        }
        else
        {
            GameHelper.SetCloseResult(true);
        }

        Debug.Log("//////////////////////3");

        // InitData reads levelResult and currentLevelConfig, so it must run after they are set
        // above.
        this.InitData();
    }

    private void Level_Unlock_success(object a = null)
    {
        // Closes the panel when UnlockLevelsuccess is dispatched.
        this.CtrlCloseUI();
    }

    protected override void OnHide()
    {
        // Clears the flag first, so button handlers that fire after hiding return early.
        GameHelper.SetCloseResult(false);
        this.closeCallback?.Invoke();

        // Skipped when YounewShow already opened the unlock UI. A successful level outside first
        // login opens the game UI with IsWin; everything else dispatches CheckEnd.
        if (!this.isNeedShowLimitTime)
        {
            if (this.levelResult.IsLevelSuccess && !GameHelper.is_first_login)
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Open, (object)this.levelResult.IsWin);
            }
            else
            {
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.CheckEnd, null);
            }
        }

        // Disposes the textures of collected loaders, skipping disposed or empty ones, then clears
        // the list so the next show starts empty.
        foreach (var item in PoolSamples)
        {
            if (item != null && !item.isDisposed && item.texture != null)
            {
                item.texture.Dispose();
                item.texture = null;
            }
        }
        PoolSamples.Clear();
        MemoryMonitor.CleanMemoryMonitor();
    }

    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.UnlockLevelsuccess, Level_Unlock_success);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update101, OnUpdate101);
    }

    /// <summary>
    /// Fills the view from levelResult, builds the wheel and schedules ShowResultScreen. It runs
    /// once per OnShow.
    /// </summary>
    private void InitData()
    {
        // With the gift switch on, the background loader shows the level picture and joins
        // PoolSamples for disposal.
        if (GameHelper.IsGiftSwitch())
        {
            if (!this.PoolSamples.Contains(this.win_lose_ui.loader_bgimg))
            {
                this.PoolSamples.Add(this.win_lose_ui.loader_bgimg);
            }
            if (GameHelper.GetLevel() < GameHelper.GetCommonModel().MultiModal)
            {
                // GetLevel() - 1 is clamped into 0..count-1. Level 0 reads entry 0, and level 30
                // with 20 configs reads entry 19.
                int index = GameHelper.GetLevel() - 1;
                if (index < 0)
                {
                    index = 0;
                }
                if (index >= ConfigManager.GetLevelUnlockConfig().Count)
                {
                    index = ConfigManager.GetLevelUnlockConfig().Count - 1;
                }
                ImageLoader2.SetImgLoader(this.win_lose_ui.loader_bgimg, ConfigManager.GetLevelUnlockConfig()[index].Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
            }
            else
            {
                // Same lookup and clamping as in the reward callback. The clamp is written back
                // into the entry, and a missing entry falls back to the level config list.
                var single = GameData.LevelUnlockListNew.Value.FirstOrDefault(a => a.level_ == GameHelper.GetLevel());
                if (single != null)
                {
                    if (single.type == 0)
                    {
                        if (single.config_index >= ConfigManager.GetFreeImageConfig().Count)
                        {
                            single.config_index = ConfigManager.GetFreeImageConfig().Count - 1;
                        }
                        var v = ConfigManager.GetFreeImageConfig()[single.config_index];
                        ImageLoader2.SetImgLoader(this.win_lose_ui.loader_bgimg, v.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                    }
                    else if (single.type == 1)
                    {
                        if (single.config_index >= ConfigManager.GetADImageConfig().Count)
                        {
                            single.config_index = ConfigManager.GetADImageConfig().Count - 1;
                        }
                        var v = ConfigManager.GetADImageConfig()[single.config_index];
                        ImageLoader2.SetImgLoader(this.win_lose_ui.loader_bgimg, v.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                    }
                    else if (single.type == 2)
                    {
                        if (single.config_index >= ConfigManager.GetSpecialImageConfig().Count)
                        {
                            single.config_index = ConfigManager.GetSpecialImageConfig().Count - 1;
                        }
                        var v = ConfigManager.GetSpecialImageConfig()[single.config_index];
                        ImageLoader2.SetImgLoader(this.win_lose_ui.loader_bgimg, v.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                    }
                    else if (single.type == 3)
                    {
                        if (single.config_index >= ConfigManager.GetVIPImageConfig().Count)
                        {
                            single.config_index = ConfigManager.GetVIPImageConfig().Count - 1;
                        }
                        var v = ConfigManager.GetVIPImageConfig()[single.config_index];
                        ImageLoader2.SetImgLoader(this.win_lose_ui.loader_bgimg, v.Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                    }
                }
                else
                {
                    int index = GameHelper.GetLevel() - 1;
                    if (index < 0)
                    {
                        index = 0;
                    }
                    if (index >= ConfigManager.GetLevelUnlockConfig().Count)
                    {
                        index = ConfigManager.GetLevelUnlockConfig().Count - 1;
                    }
                    ImageLoader2.SetImgLoader(this.win_lose_ui.loader_bgimg, ConfigManager.GetLevelUnlockConfig()[index].Name, null, "LevelAlbums/", "LevelAlbums", true, false, false);
                }
            }
        }
        this.win_lose_ui.tetx_level.text = Localization.GetContentParams("level", new object[] { this.levelResult.level });
        this.win_lose_ui.text_award.text = this.levelResult.ch_number.ToString();
        Debug.Log(JsonConvert.SerializeObject(this.levelResult) + "/////////////////");
        Debug.Log("/////////////////4");
        Debug.Log(GetBeforeLevel());
        // beforeLevelIndex drives both the label and the progress bar. When the config there has
        // LeveType 0, the label keeps its current text.
        this.beforeLevelIndex = GetBeforeLevel();
        LevelUnlockConfig levelConfig = ConfigManager.GetLevelUnlockConfig()[this.beforeLevelIndex];
        if (levelConfig.LeveType == 1)
        {
            this.win_lose_ui.text_levelType.text = "Special level";
        }
        else if (levelConfig.LeveType == 2)
        {
            this.win_lose_ui.text_levelType.text = "VIP level";
        }
        // The bar runs from the current level toward the next special or VIP level's index; with
        // level 5 and index 7 it shows 5 of 7. When GetBeforeLevel finds none, the maximum is 0.
        this.win_lose_ui.progress_level.max = this.beforeLevelIndex;
        this.win_lose_ui.progress_level.value = this.levelResult.level;
        // Continue goes through YounewShow, which may open the unlock UI before closing.
        ButtonUtil.SetClick(this.win_lose_ui.btn_continue, YounewShow, false, true);
        ((GiftClaimButton)this.win_lose_ui.btn_claim).title = string.Format("{0}", this.levelResult.ch_number);
        // A successful win with the gift switch on waits 1 s before showing the results. Losses,
        // and any result with the gift switch off, show at once.
        float delayTime = this.levelResult.IsLevelSuccess ? 1f : 0f;
        if (!this.levelResult.IsWin)
        {
            delayTime = 0f;
            this.win_lose_ui.win_lose.selectedIndex = 0;
        }
        else
        {
            this.win_lose_ui.win_lose.selectedIndex = 1;
        }
        if (!GameHelper.IsGiftSwitch())
        {
            delayTime = 0f;
        }
        // Step 0 shows first only for a successful win; ShowResultScreen then switches to step 1.
        this.win_lose_ui.step.selectedIndex = (this.levelResult.IsLevelSuccess && this.levelResult.IsWin) ? 0 : 1;
        Debug.Log("/////////////////5");
        // The delay runs on unscaled time and passes delayTime through only for logging.
        DOVirtual.DelayedCall(delayTime, () => ShowResultScreen(delayTime), true);
        if (GameHelper.GetVipPrivilege(ConfigKeys.DoubleLevelReward.As<int>()))
        {
            ((WheelView)this.win_lose_ui.wheel).have_vip.selectedIndex = 1;
        }
        // The wheel runs only when boost_array is given. The spin loop and the first
        // StopTransition callback are hooked up before the slot list is built in this same call.
        if (this.levelResult.boost_array != null)
        {
            ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).SpinTransition.Play(abtest_rote);
            ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).StopTransition.Play(BumpMultiplierSecond);
            // The first title indexes boost_array with boostIndex 3 directly, so the array needs
            // at least four entries here.
            this.win_lose_ui.btn_mult.title = GameHelper.Get101Str((decimal)this.levelResult.ch_number * (decimal)this.levelResult.boost_array[this.boostIndex]);
            this.wheelItems = new List<WheelItem>
            {
                ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).Slot0,
                ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).Slot1,
                ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).Slot2,
                ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).Slot3,
                ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).Slot4,
                ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).Slot5,
                ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).Slot6,
                ((WheelSlots)this.win_lose_ui.wheel.GetChild("wheel_")).Slot7,
            };
            // The first layout uses rotateIndex (0 on a first show) and boost_array[i % length],
            // the same offset scheme that abtest_rote continues.
            for (int i = 0; i < this.wheelItems.Count; i++)
            {
                this.wheelItems[i].type.selectedIndex = (i + this.rotateIndex) % 3;
                this.wheelItems[i].text_rate.text = "X" + this.levelResult.boost_array[i % this.levelResult.boost_array.Length];
            }
        }
    }

    /// <summary>
    /// Shows the result step. On a win it wires the claim buttons; on a loss it wires only restart.
    /// </summary>
    private void ShowResultScreen(float delayTime)
    {
        Debug.Log(delayTime);
        Debug.Log("/////////////////6");
        this.win_lose_ui.step.selectedIndex = 1;
        if (this.levelResult.IsWin)
        {
            // Plays the win effect's "out" animation looping and lets SetFx fill closeCallback for
            // OnHide.
            SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(this.win_lose_ui.GetChild("congra_parent") as AnimBase, FxId.fx_win, ref this.closeCallback).state.SetAnimation(0, "out", true);
            // btn_mult state is 1 while LargeRewardNum is below FreeClaims and 0 after that, the
            // same test ClaimWithAdOrFree uses.
            if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
            {
                ((GetButton)this.win_lose_ui.btn_mult).state.selectedIndex = 1;
            }
            else
            {
                ((GetButton)this.win_lose_ui.btn_mult).state.selectedIndex = 0;
            }
            ButtonUtil.SetClick(this.win_lose_ui.btn_mult, ClaimWithAdOrFree, false, true);
            ButtonUtil.SetClick(this.win_lose_ui.btn_claim, AwardAfterDelayTwo, false, true);
            SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("Victoriously", 0f, false, true);
            return;
        }
        // A lost level offers only restart.
        ButtonUtil.SetClick(this.win_lose_ui.btn_restart, CloseAfterRestart, false, true);
    }

    private void ClaimWithAdOrFree()
    {
        // Ignored until the close-result flag is true.
        if (!GameHelper.GetCloseResult())
        {
            return;
        }
        // Free path: lock both buttons so neither can fire again, save, and start the wheel's
        // stopping mode. The coins come from abtest_rote when the wheel stops.
        if (SaveManager.GetSaveObject().LargeRewardNum < ConfigManager.GetCommonConf().FreeClaims)
        {
            this.win_lose_ui.btn_mult.touchable = this.win_lose_ui.btn_claim.touchable = false;
            SaveManager.SaveDataFunc();
            this.abtest_btn_claim();
            return;
        }
        // Otherwise the claim needs a rewarded video, and the buttons lock only after the ad
        // succeeds.
        GameHelper.ShowVideoAd("GameEnd", (isB) =>
        {
            if (isB)
            {
                this.win_lose_ui.btn_mult.touchable = this.win_lose_ui.btn_claim.touchable = false;
                this.abtest_btn_claim();
            }
        });
    }

    /// <summary>
    /// Plain claim of ch_number, with no wheel multiplier and no VIP doubling, so 50 gives 50
    /// coins. Both buttons lock first, so the multiplied claim cannot also run.
    /// </summary>
    private void AwardAfterDelayTwo()
    {
        if (!GameHelper.GetCloseResult())
        {
            return;
        }
        this.win_lose_ui.btn_mult.touchable = this.win_lose_ui.btn_claim.touchable = false;
        // The interstitial counter is bumped 2 s later, on unscaled time.
        DOVirtual.DelayedCall(2f, () => GameHelper.addInterAdnumber(), true);
        this.add_reward_fleay(this.levelResult.ch_number);
    }

    private void CloseAfterRestart()
    {
        if (!GameHelper.GetCloseResult())
        {
            return;
        }
        GameHelper.addInterAdnumber();
        // A lost level sets level state 3 before the close message is dispatched.
        if (!this.levelResult.IsWin)
        {
            GameHelper.SetLevelstate(3);
        }
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NewEndUI_Close, null);
    }

    /// <summary>
    /// Loads com_newend from the LG_End package as a masked popup with no open or close animation.
    /// </summary>
    protected override void ConfigureUI(UIConfig a)
    {
        a.packageName = "LG_End";
        a.assetName = "com_newend";
        a.layerType = UILayer.Popup;
        a.isNeedOpenAnim = false;
        a.isNeedCloseAnim = false;
        a.isNeedUIMask = true;
    }

    private void YounewShow()
    {
        var gameModel = GameHelper.GetCommonModel();
        var boolVar = gameModel.MultiModal;
        var levelnumber = GameHelper.GetLevel();
        // At or past MultiModal the unlock UI opens. isNeedShowLimitTime stops OnHide from
        // opening another screen.
        if (levelnumber >= GameHelper.GetCommonModel().MultiModal)
        {
            this.UIDispatcher.Dispatch(UiMessageIds.UnlockLevelNewUI_Open, null);
            this.isNeedShowLimitTime = true;
        }
        // Always closes the panel. OnHide then picks the next screen unless isNeedShowLimitTime
        // was set above.
        CtrlCloseUI();
    }
}
