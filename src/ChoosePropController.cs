/*
 * Routes the choose-prop open and close messages to a single panel: RegisterEvents subscribes
 * OpenUI and CloseUI, which either create and open the panel or close and release it, and
 * UnregisterEvents removes the same handlers.
 */
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.UI;

public class ChoosePropController : UIControllerBase
{
    private ChoosePropPanel mUIModule;
    private uint m_OpenUIMsg = UiMessageIds.ChoosePropUI_Open;
    private uint m_CloseUIMsg = UiMessageIds.ChoosePropUI_Close;
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(m_OpenUIMsg, OpenUI);
        MessageCenter.AddListener(m_CloseUIMsg, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(m_OpenUIMsg, OpenUI);
        MessageCenter.RemoveListener(m_CloseUIMsg, CloseUI);
    }
    public override void OpenUI(object args = null)
    {
        // A second open message while a panel already exists is ignored, so panels never stack.
        if(mUIModule == null)            
        {
            mUIModule = new ChoosePropPanel(this);     
            mUIModule.Open(args);
        }
    }
    public override void CloseUI(object args = null)
    {
        if (mUIModule != null)
        {
            if (!mUIModule.isClose)
            {
                mUIModule.Close();
            }
        }
        // Cleared even when the panel had already closed itself, so the next open builds a new
        // one.
        mUIModule = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return m_OpenUIMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return m_CloseUIMsg;
    }

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
