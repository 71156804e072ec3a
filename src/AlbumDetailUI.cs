/*
 * Drives the album detail dialog from message-center events: registering the listeners ties the
 * open and close message ids to OpenUI and CloseUI, which create, open and close one dialog
 * instance held in a field.
 */
using UnityEngine;

public class AlbumDetailUI : UIControllerBase
{
    private AlbumDetailDialog mAlbumDetailUI;
    private BuySlotView mBuySlotView;

    //监听打开和关闭消息
    private uint OpenMsgId = UiMessageIds.AlbumDetailUI_Open;
    private uint CloseMsgId = UiMessageIds.AlbumDetailUI_Close;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        // While a dialog is held, further open messages are ignored along with their args.
        if (mAlbumDetailUI == null)
        {
            mAlbumDetailUI = new AlbumDetailDialog(this);
            mAlbumDetailUI.Open(args);
        }
    }
    public override void CloseUI(object args = null)
    {
        if (mAlbumDetailUI != null)
        {
            if(mAlbumDetailUI.isClose == false)
            {
                mAlbumDetailUI.Close();
            }
        }
        // Cleared even if the dialog had already closed itself, so the next open builds a new one.
        mAlbumDetailUI = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        // Returns the same id whatever uiName is given.
        return OpenMsgId;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return CloseMsgId;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(OpenMsgId, OpenUI);
        MessageCenter.AddListener(CloseMsgId, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(OpenMsgId, OpenUI);
        MessageCenter.RemoveListener(CloseMsgId, CloseUI);
    }

    protected override void OnRefreshViewData()
    {

    }
    protected override void OnReleaseViewData()
    {

    }
}
