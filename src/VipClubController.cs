/// <summary>
/// Controller for the VIP club page, listening on MessageCenter for the VipClubViewUI open and
/// close IDs. It holds at most one VipClubPanel: OpenUI creates and opens it only when none is
/// held, and CloseUI closes it and drops it. The register and unregister hooks add and remove the
/// same two listeners.
/// </summary>
public class VipClubController : UIControllerBase
    {
        protected override void OnBindUI()
        {

        }

        protected override void OnUnbindUI()
        {

        }

        private VipClubPanel _vVipUI;
        private UnlockTipsView m_vData;

        /// <summary>
        /// args reach the panel's OnShow, where a non-null value picks the initially selected plan.
        /// </summary>
        public override void OpenUI(object args = null)
        {
            if (_vVipUI == null)
            {
                _vVipUI = new VipClubPanel(this);
                _vVipUI.Open(args);
            }
        }

        public override void CloseUI(object args = null)
        {
            if (_vVipUI != null && !_vVipUI.isClose)
            {
                _vVipUI.Close();
            }

            // Released unconditionally so the null check in OpenUI works on the next open.
            _vVipUI = null;
        }

        private uint uiOpenMsg = UiMessageIds.VipClubViewUI_Open;
        private uint uiCloseMsg = UiMessageIds.VipClubViewUI_Close;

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
