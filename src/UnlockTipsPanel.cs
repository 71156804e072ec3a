/// <summary>
/// Popup shown when a feature unlocks, with the feature picked by an int passed to OnShow: 1, 2 or
/// 3. OnShow stores that type, then sets the localized tip text, raises the matching GameData
/// unlock flag from 0 to 1, sends a tracking event and binds both buttons. OnShow writes to _vUI,
/// so BindView must run first. The stored type is read again when the popup closes.
/// </summary>
public class UnlockTipsPanel : UIBase
    {
        private UnlockTipsController _v0;
        private UnlockLevelView2 m_vData;
        private UnlockTipsUI _vUI;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public UnlockTipsPanel(UnlockTipsController userData) : base(userData)
        {
            uiName = "UnlockTipsUI";
            _v0 = userData;
        }

        protected override void OnHide()
        {

        }

        private int type = 0;

        /// <summary>
        /// A null argument returns at once, leaving the buttons unbound and type at its previous
        /// value. Any other argument must be a boxed int, or the cast throws.
        /// </summary>
        protected override void OnShow(object a)
        {
            if (a == null)
            {
                return;
            }

            // Kept in a field because OnclickClose reads it later.
            type = (int)a;
            // text_id and event_value stay null for any type other than 1, 2 or 3.
            string text_id = null;
            if (type == 1)
            {
                text_id = "unlocked_secret";
            }
            else if (type == 2)
            {
                text_id = "unlocked_live";
            }
            else if (type == 3)
            {
                text_id = "unlocked_assitant";
            }

            _vUI.text_tips.text = Localization.GetContent(text_id);
            // A flag only moves from 0 to 1, and a flag that is already set is left unchanged.
            if (type == 1 && GameData.IsUnlockSecret.Value == 0)
            {
                GameData.IsUnlockSecret.Value = 1;
            }

            if (type == 2 && GameData.IsUnlockLive.Value == 0)
            {
                GameData.IsUnlockLive.Value = 1;
            }
            else if (type == 3 && GameData.IsUnlockChat.Value == 0)
            {
                GameData.IsUnlockChat.Value = 1;
            }

            string event_value = null;
            switch (type)
            {
                case 1:
                    event_value = GameEvents2.ShopEvents.secret_albums_unclock;
                    break;
                case 2:
                    event_value = GameEvents2.ShopEvents.live_unclock;
                    break;
                case 3:
                    event_value = GameEvents2.ShopEvents.chat_unclock;
                    break;
            }

            TrackingService.SendEvent(GameEvents2.Special, event_value, 1);

            UIBtnEevent();
        }

        /// <summary>
        /// Shown on the popup layer behind a UI mask, with no open or close animation.
        /// </summary>
        protected override void ConfigureUI(UIConfig a)
        {
            a.packageName = "ZM_Toast_23";
            a.assetName = "com_unclok_tips";
            a.layerType = UILayer.Popup;
            a.isNeedOpenAnim = false;
            a.isNeedCloseAnim = false;

            a.isNeedUIMask = true;
        }

        protected override void BindView()
        {
            _vUI = baseUI as UnlockTipsUI;
        }

        /// <summary>
        /// For type 2 the live UI open message goes out before the close message. Every other type
        /// sends only the close message.
        /// </summary>
        private void OnclickClose()
        {
            if (type == 2)
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LiveUI_Open, null);
            }
            
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.UnlockTipsUI_Close, null);
        }

        private void UIBtnEevent()
        {
            // Both buttons share one handler, so go and close act the same way.
            ButtonUtil.SetClick(_vUI.btn_go, OnclickClose, false, true);
            ButtonUtil.SetClick(_vUI.btn_close, OnclickClose, false, true);
        }
    }
