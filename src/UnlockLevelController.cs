/// <summary>
/// Controller that opens and closes one UnlockLevelNewPanel when the UnlockLevelNewUI open and
/// close message IDs arrive. RegisterEvents subscribes OpenUI and CloseUI to MessageCenter under
/// those IDs, and UnregisterEvents removes the same pair. The panel reference is the only state
/// here. OpenUI builds a panel only while none is held, and CloseUI closes it and clears the
/// reference so the next open starts fresh.
/// </summary>
public class UnlockLevelController : UIControllerBase
    {
        protected override void OnBindUI()
        {

        }

        protected override void OnUnbindUI()
        {

        }

        private UnlockLevelNewPanel UnlockLevelNewUI;
        private UnlockLevelSubViewHolder m_vData;

        /// <summary>
        /// An open message that arrives while a panel is held does nothing, and its args are
        /// dropped.
        /// </summary>
        public override void OpenUI(object args = null)
        {
            if (UnlockLevelNewUI == null)
            {
                UnlockLevelNewUI = new UnlockLevelNewPanel(this);
                UnlockLevelNewUI.Open(args);
            }
        }

        public override void CloseUI(object args = null)
        {
            if (UnlockLevelNewUI != null && !UnlockLevelNewUI.isClose)
            {
                UnlockLevelNewUI.Close();
            }

            // Cleared even when the panel has already closed itself, so that the null check in
            // OpenUI allows a new panel on the next open.
            UnlockLevelNewUI = null;
        }

        private uint uiOpenMsg = UiMessageIds.UnlockLevelNewUI_Open;
        private uint uiCloseMsg = UiMessageIds.UnlockLevelNewUI_Close;

        /// <summary>
        /// uiName is ignored because this controller serves a single panel.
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
