/*
 * Opens and closes the login panel in response to its two messages. These are registered in
 * RegisterEvents and removed in UnregisterEvents.
 */
using System;
using GartaZa;

public class LoginController : UIControllerBase
{
	private LoginPanel mPanel;
	private LoginBackgroundView mModel;

	private uint m_UIOpenMsg = UiMessageIds.GameLoginUI_Open;
	private uint m_UICloseMsg = UiMessageIds.GameLoginUI_Close;
	protected override void OnBindUI()
	{
	}
	protected override void OnUnbindUI()
	{
	}
	public override void OpenUI(System.Object args = null)
	{
		// An open request while a panel exists is ignored, not queued.
		if (mPanel == null)
		{
			mPanel = new LoginPanel(this);
			mPanel.Open(args);
			return;
		}
	}
	public override void CloseUI(System.Object args = null)
	{
		if (mPanel != null && !mPanel.isClose)
		{
			mPanel.Close();
		}
		// Cleared even if the panel had already closed itself, so the next open builds a fresh
		// LoginPanel.
		mPanel = null;
	}
	public override uint GetOpenUIMsg(System.String uiName)
	{
		return m_UIOpenMsg;
	}
	public override uint GetCloseUIMsg(System.String uiName)
	{
		return m_UICloseMsg;
	}
	protected override void RegisterEvents()
	{
		MessageCenter.AddListener(m_UIOpenMsg, OpenUI);
		MessageCenter.AddListener(m_UICloseMsg, CloseUI);
	}
	protected override void UnregisterEvents()
	{
		MessageCenter.RemoveListener(m_UIOpenMsg, OpenUI);
		MessageCenter.RemoveListener(m_UICloseMsg, CloseUI);
	}
}
