/*
 * Shows the VIP subscription page with three plans, indexed 0 for week, 1 for month and 2 for
 * year, and lets the player buy one. GetVipGoodId, the three plan buttons and the VipClubConfig
 * list all use these indexes. OnShow loads the benefit keys through InitData, chooses the starting
 * plan, loads plan prices and then calls UpdateUI, which fills the prices, binds the buttons and
 * calls SelectBtn to redraw the benefit list through Render. The field select is shared state read
 * by SelectBtn, Render and OnclickBuy. GameHelper.IsGiftSwitch decides whether the gift key list
 * or the regular list drives both the row count and the row contents.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// _vUI is set in BindView, and bgImage follows the background loader from OnShow until OnHide.
/// </summary>
public class VipClubPanel : UIBase
    {
        private VipClubController _v0;
        private UnlockTipsView m_vData;
        private VipDialog _vUI;
        /// <summary>
        /// Keys of benefit entries whose Type is not 1, shown when the gift switch is off and
        /// index-aligned with ids.
        /// </summary>
        readonly List<string> list = new List<string>();
        /// <summary>
        /// Keys of Type 1 benefit entries, used only when the gift switch is on.
        /// </summary>
        readonly List<string> list_gift = new List<string>();
        /// <summary>
        /// Full benefit config. Render indexes it by a plan's benefit id minus one.
        /// </summary>
        List<SubscriptionBenefitConfig> _c1 = new List<SubscriptionBenefitConfig>();
        /// <summary>
        /// Plan configs indexed by plan 0 to 2, replaced in OnShow before the first UpdateUI.
        /// </summary>
        List<VipClubConfig> mWeekTotalPrice = new List<VipClubConfig>();
        /// <summary>
        /// Starting value 2 is overwritten in OnShow before any rendering.
        /// </summary>
        int select = 2;
        private ImageLoader bgImage = new ImageLoader();
        /// <summary>
        /// Config ids of the non-gift entries, in the same order as list.
        /// </summary>
        private List<int> ids = new List<int>();

        /// <summary>
        /// 构造函数。
        /// </summary>
        public VipClubPanel(VipClubController userData) : base(userData)
        {
            uiName = "VipClubViewUI";
            _v0 = userData;
        }

        /// <summary>
        /// Undoes the SetDarkThough(false) call from OnShow and detaches the background loader's
        /// completed callback. OnShow assigns bgImage again on the next show.
        /// </summary>
        protected override void OnHide()
        {
            DontConfuse.WebviewManager.Instance.SetDarkThough(true);
            if (bgImage != null && !bgImage.isDisposed && bgImage.completed != null)
            {
                bgImage.completed = null;
            }

            bgImage = null;
        }

        /// <summary>
        /// Runs on purchase success. It refreshes only for content starting with vip_club, the
        /// shopName prefix built in OnclickBuy (for example vip_club2 for the yearly plan).
        /// </summary>
        private void OnStart(object a)
        {
            string content = (string)a;
            if (content.StartsWith("vip_club"))
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// 根据id获取对应的商品
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetVipGoodId(int type)
        {
            string goods;
            switch (type)
            {
                case 0:
                    goods = GartaZa.IAPPayManager.PRODUCT_VIP_WEEK;
                    break;
                case 1:
                    goods = GartaZa.IAPPayManager.PRODUCT_VIP_MONTH;
                    break;
                case 2:
                    goods = GartaZa.IAPPayManager.PRODUCT_VIP_YEAR;
                    break;
                // Any index outside 0 to 2 falls back to the weekly product.
                default:
                    goods = GartaZa.IAPPayManager.PRODUCT_VIP_WEEK;
                    break;
            }

            return goods;
        }

        #region === UI相关

        private void InitData()
        {
            // Entries are appended to the existing lists, not replacing them.
            _c1 = ConfigManager.GetConfig<SubscriptionBenefitConfig>();
            Debug.Log(JsonConvert.SerializeObject(_c1));
            // With no config the lists and ids stay empty.
            if (_c1 == null)
            {
                return;
            }

            // 订阅type 
            // 1 礼包版本
            var show = _c1.Where(a => a != null).ToList();
            foreach (var item in show)
            {
                // Type 1 entries go only to list_gift. Every other Type adds to list and ids
                // together, which keeps the two aligned for Render.
                if (item.Type == 1)
                {
                    list_gift.Add(item.key);
                }
                else
                {
                    list.Add(item.key);
                    Debug.Log(JsonConvert.SerializeObject(item));
                    ids.Add(item.id);
                }
            }

            Debug.Log(JsonConvert.SerializeObject(ids));
        }

        private void RefreshVipLevel(object args = null)
        {
            // A VIP level of zero or below clamps to 0, which hides the icon. For example, level 2
            // selects controller page 2 and loads the vip_2 icon.
            int level = GameHelper.GetVipLevel() > 0 ? GameHelper.GetVipLevel() : 0;
            _vUI.vip_lv.selectedIndex = level;
            _vUI.vip_icon_loader.visible = level > 0;
            _vUI.vip_icon_loader.url = $"ui://LG_Common/vip_{level}";
        }

        /// <summary>
        /// 选择时刷新
        /// </summary>
        /// <param name="i"></param>
        private void SelectBtn(int i, int day)
        {
            Debug.Log($"lvele============{i}");
            select = i;
            // The title shows the discounted price and the day count. For example, SelectBtn(1,
            // 30) formats the month plan's DiscountPrice together with "30". The day value is used
            // only here, while i must be 0 to 2 to index mWeekTotalPrice.
            _vUI.btn_sub.title =
                Localization.GetContentParams("vip_buy", new[] {GameHelper.getPrice((decimal)mWeekTotalPrice[i].DiscountPrice), day.ToString()});

            _vUI.btn_week.img_select.visible = select == 0;
            _vUI.btn_month.img_select.visible = select == 1;
            _vUI.btn_year.img_select.visible = select == 2;
            // The row count comes from the same list Render reads, so row indexes stay within list
            // or list_gift.
            _vUI.list.itemRenderer = Render;
            _vUI.list.numItems = GameHelper.IsGiftSwitch() ? list_gift.Count : list.Count;

            int is_buy = 0;
            // Plans at or below the current VIP tier count as owned. With VIP level 2, select 0 or
            // 1 sets is_buy to 1, and OnclickBuy then ignores the tap.
            if (select <= GameHelper.GetVipLevel() - 1)
            {
                is_buy = 1;
            }

            _vUI.btn_sub.is_buy.selectedIndex = is_buy;
        }

        private void UpdateUI(object args = null)
        {
            RefreshVipLevel();

            // Needs at least three plan entries, with indexes 0, 1 and 2 mapped to the week, month
            // and year buttons.
            _vUI.btn_week.text_price.text = GameHelper.getPrice((decimal)mWeekTotalPrice[0].DiscountPrice);
            _vUI.btn_month.text_price.text = GameHelper.getPrice((decimal)mWeekTotalPrice[1].DiscountPrice);
            _vUI.btn_year.text_price.text = GameHelper.getPrice((decimal)mWeekTotalPrice[2].DiscountPrice);

            _vUI.btn_week.text_price_old.text = GameHelper.getPrice((decimal)mWeekTotalPrice[0].Price);
            _vUI.btn_month.text_price_old.text = GameHelper.getPrice((decimal)mWeekTotalPrice[1].Price);
            _vUI.btn_year.text_price_old.text = GameHelper.getPrice((decimal)mWeekTotalPrice[2].Price);
            ButtonUtil.SetClick(_vUI.btn_close, CtrlCloseUI, false, true);
            // The restore button is visible only when the gift switch is off.
            _vUI.btn_restore.visible = !GameHelper.IsGiftSwitch();
            ButtonUtil.SetClick(_vUI.btn_restore, () => { }, false, true);
            // Reapplies the current selection so the title, markers and rows match the refreshed
            // prices.
            SelectBtn(select, 365);
            ButtonUtil.SetClick(_vUI.btn_week, OnclickWeek, false, true);
            ButtonUtil.SetClick(_vUI.btn_month, OnclickMonth, false, true);
            ButtonUtil.SetClick(_vUI.btn_year, OnclickYear, false, true);
            ButtonUtil.SetClick(_vUI.btn_sub, OnclickBuy, false, true);
        }

        private void OnclickWeek()
        {
            SelectBtn(0, 7);
        }

        private void OnclickMonth()
        {
            SelectBtn(1, 30);
        }

        private void OnclickYear()
        {
            SelectBtn(2, 365);
        }

        private void OnclickBuy()
        {
            // A plan marked as owned by SelectBtn cannot be bought again.
            if (_vUI.btn_sub.is_buy.selectedIndex == 1)
            {
                return;
            }

            // OnStart matches this name when the purchase succeeds.
            string shopName = "vip_club" + select.ToString();
            // The amount is in cents, rounded: a DiscountPrice of 9.99 gives 9.99 * 100, which
            // rounds to 999.
            PaymentRecord record = new PaymentRecord
            {
                amount = (int)System.Math.Round((double)(mWeekTotalPrice[select].DiscountPrice * 100f)),
                Sku = GetVipGoodId(select),
                currency = "USD",
                shopName = shopName
            };
            PayManager.Instance.Buy(record);
        }

        #endregion

        #region === 事件处理

        /// <summary>
        /// Everything else here reads _vUI, so this cast must succeed before OnShow.
        /// </summary>
        protected override void BindView()
        {
            _vUI = baseUI as VipDialog;
        }

        protected override void OnShow(object a)
        {
            // Captured so OnHide can detach the loader's callback.
            bgImage = _vUI.bg_loader;
            InitData();
            
            // A nonzero gap between the screen height and the top of the safe area moves the group
            // down by 68.
            if (Screen.height - Screen.safeArea.yMax != 0)
            {
                _vUI.group_.y += 68;
            }

            // Paired with SetDarkThough(true) in OnHide.
            DontConfuse.WebviewManager.Instance.SetDarkThough(false);

            if (GameHelper.IsGiftSwitch())
            {
               string icon= GameHelper.GetBackgroundName(4);
                ImageLoader2.SetImgLoader(_vUI.bg_loader, icon, null, "Background/", "Background", true, false, false);

            }

            TrackingService.SendEvent(GameEvents2.Subscription, GameEvents2.ShopEvents.vip_show_page, 1);
            GameHelper.CheckVipExpiration();
            // The default plan is the current VIP level minus one, so level 3 selects plan 2.
            // Without VIP it selects plan 2. A non-null argument overrides this and must be a
            // boxed int.
            select = GameHelper.GetVipLevel() > 0 ? GameHelper.GetVipLevel() - 1 : 2;
            if (a != null)
            {
                select = (int)a;
            }

            // Must load before UpdateUI, which indexes plans 0 to 2 straight away.
            mWeekTotalPrice = ConfigManager.GetConfig<VipClubConfig>();

            UpdateUI();
            ButtonUtil.SetClick(_vUI.btn_terns, () => { EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PrivacyUI_Open, 1); }, false, true);
            ButtonUtil.SetClick(_vUI.btn_pri, () => { EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PrivacyUI_Open, 0); }, false, true);
            
            if (GameHelper.IsGiftSwitch())
            {
                // The int overload returns 0 to 99, so VIPGuideRate works as a percentage. For
                // example, a rate of 30 passes on rolls 0 to 29.
                int random = UnityEngine.Random.Range(0, 100);

                bool openWindow = false;
                if (random < GameHelper.GetCommonModel().VIPGuideRate)
                {
                    int level = GameHelper.GetLevel();
                    // A VIP player at or beyond the VIPGuide level opens the sub-unlock window
                    // when live or secret content is enabled. The level must be at least that
                    // content's preview level and below the second entry of its unlock array.
                    if (GameHelper.GetVipLevel() > 0 && level >= GameHelper.GetCommonModel().VIPGuide)
                    {
                        // 内容解锁的时间范围
                        if (GameHelper.GetCommonModel().Live == 1 && level >= GameHelper.GetCommonModel().LivePreview && level < GameHelper.GetCommonModel().UnlockLive[1])
                        {
                            openWindow = true;
                        }

                        if (GameHelper.GetCommonModel().Secret == 1 && level >= GameHelper.GetCommonModel().SecretPreview && level < GameHelper.GetCommonModel().UnlockSecret[1])
                        {
                            openWindow = true;
                        }
                    }

                    if (openWindow)
                    {
                        UIDispatcher.Dispatch(UiMessageIds.SubUnlockUI_Open, null);
                        // Returning here skips the second trigger below, so the window is
                        // dispatched once.
                        return;
                    }

                    // Otherwise the window also opens when the VIP level is below zero and the
                    // player level reaches VIPGuide.
                    if (GameHelper.GetVipLevel() < 0 && level >= GameHelper.GetCommonModel().VIPGuide)
                    {
                        UIDispatcher.Dispatch(UiMessageIds.SubUnlockUI_Open, null);
                    }
                }
            }
        }

        /// <summary>
        /// 监听
        /// </summary>
        protected override void RegisterListeners()
        {
            // Both listeners are removed in UnregisterListeners under the same IDs.
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.IAP_PAY_SUCCESS, OnStart);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.BuyVip, UpdateUI);
        }

        /// <summary>
        /// 取消监听
        /// </summary>
        protected override void UnregisterListeners()
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.IAP_PAY_SUCCESS, OnStart);
            EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.BuyVip, UpdateUI);
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="i"> 下标</param>
        /// <param name="_item"> 单元格</param>
        private void Render(int i, ListItemBase _item)
        {
            VipListItem item = _item as VipListItem;
            int isHava;
            string text_title;
            // In gift mode row i stands for benefit i+1. The have controller is 0 when the
            // selected plan's SubscriptionBenefits2 contains that number and 1 otherwise, and the
            // icon is icon_{i+1}.
            if (GameHelper.IsGiftSwitch())
            {
                isHava = 1;
                text_title = GameHelper.getLanguageByKey(list_gift[i]);

                if (mWeekTotalPrice[select].SubscriptionBenefits2.Contains(i + 1))
                {
                    isHava = 0;
                }

                item.title.text = text_title;
                item.have.selectedIndex = isHava;

                item.icon_loader.url = $"ui://LG_Vip/icon_{i + 1}";
                return;
            }


            isHava = 1;

            // In regular mode, inclusion is checked with the row's own config id from ids against
            // SubscriptionBenefits1.
            if (mWeekTotalPrice[select].SubscriptionBenefits1.Contains(ids[i]))
            {
                isHava = 0;
            }

            // The title comes from the plan's i-th benefit id rather than the row's key. For
            // example, id 4 reads _c1[3].key. Rows beyond the array length get no title here.
            if (mWeekTotalPrice[select].SubscriptionBenefits1 != null && i < mWeekTotalPrice[select].SubscriptionBenefits1.Length)
            {


                int text_id =  mWeekTotalPrice[select].SubscriptionBenefits1[i]-1;
                item.title.text = GameHelper.getLanguageByKey(_c1[text_id].key);
            }

            item.have.selectedIndex = isHava;

            // Rows 0 to 3 receive fixed icons, with rows 2 and 3 sharing icon_6. Later rows get no
            // icon here.
            if (i == 0)
            {
                item.icon_loader.url ="ui://LG_Vip/icon_3";
            }
            if (i == 1)
            {
                item.icon_loader.url ="ui://LG_Vip/icon_5";
            }
            if (i == 2)
            {
                item.icon_loader.url ="ui://LG_Vip/icon_6";
            }
            if (i == 3)
            {
                item.icon_loader.url ="ui://LG_Vip/icon_6";
            }
        }

        /// <summary>
        /// Popup layer with a UI mask and no open or close animations.
        /// </summary>
        protected override void ConfigureUI(UIConfig a)
        {
            a.packageName = "LG_Vip";
            a.assetName = "com_vip";
            a.layerType = UILayer.Popup;
            a.isNeedOpenAnim = false;
            a.isNeedCloseAnim = false;
            a.isNeedUIMask = true;
        }

        #endregion
    }
