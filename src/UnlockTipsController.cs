/// <summary>
/// Controller for the unlock tips popup, driven by the UnlockTipsUI open and close message IDs.
/// MessageCenter calls OpenUI and CloseUI once RegisterEvents has run, and UnregisterEvents removes
/// both listeners again. It keeps at most one UnlockTipsPanel, creating it on open and dropping it
/// on close.
/// </summary>
public class UnlockTipsController : UIControllerBase
    {
        protected override void OnBindUI()
        {

        }

        protected override void OnUnbindUI()
        {

        }

        private UnlockTipsPanel UnlockTipsUI;
        private UnlockLevelView2 m_vData;

        /// <summary>
        /// While a panel is held, a repeated open is ignored, including any new type argument it
        /// carries.
        /// </summary>
        public override void OpenUI(object args = null)
        {
            if (UnlockTipsUI == null)
            {
                UnlockTipsUI = new UnlockTipsPanel(this);
                UnlockTipsUI.Open(args);
            }
        }

        public override void CloseUI(object args = null)
        {
            if (UnlockTipsUI != null && !UnlockTipsUI.isClose)
            {
                UnlockTipsUI.Close();
            }

            // The reference is released even if the panel was already closed, so the next open
            // builds a new one.
            UnlockTipsUI = null;
        }

        private uint uiOpenMsg = UiMessageIds.UnlockTipsUI_Open;
        private uint uiCloseMsg = UiMessageIds.UnlockTipsUI_Close;

        /// <summary>
        /// Returns the same ID for any uiName.
        /// </summary>
        public override uint GetOpenUIMsg(string uiName)
        {
            return uiOpenMsg;
        }

        public override uint GetCloseUIMsg(string uiName)
        {
            return uiCloseMsg;
        }

        protected override void RegisterEvents()
        {
            MessageCenter.AddListener(uiOpenMsg, OpenUI);
            MessageCenter.AddListener(uiCloseMsg, CloseUI);
        }


        protected override void UnregisterEvents()
        {
            MessageCenter.RemoveListener(uiOpenMsg, OpenUI);
            MessageCenter.RemoveListener(uiCloseMsg, CloseUI);
        }

        protected override void OnRefreshViewData()
        {
        }

        protected override void OnReleaseViewData()
        {
        }
    }
