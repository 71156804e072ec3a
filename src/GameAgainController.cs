/*
 * Opens the play-again panel when its messages arrive. An open request that comes while a panel
 * exists is queued, one at a time, and replayed shortly after the panel closes.
 */
using System;
using GartaZa;
using DG.Tweening;

public class GameAgainController : UIControllerBase
{
	private GameAgainPanel mPanel;
	private GameResultView mModel;

	private uint m_UIOpenMsg = UiMessageIds.GameAgainUI_Open;
	private uint m_UICloseMsg = UiMessageIds.GameAgainUI_Close;
	private System.Object msgOpenArg;
	protected override void OnBindUI()
	{
	}
	protected override void OnUnbindUI()
	{
	}
	public override void OpenUI(System.Object args = null)
	{
		if (mPanel == null)
		{
			mPanel = new GameAgainPanel(this);
			mPanel.Open(args);
			return;
		}
		// Only the first pending argument is kept, and a null argument is never queued. For
		// example, open A shows the panel, open B is queued, and open C is dropped.
		if(msgOpenArg == null)
		{
			msgOpenArg = args;
		}
	}
	public override void CloseUI(System.Object args = null)
	{
		if (mPanel != null && !mPanel.isClose)
		{
			mPanel.Close();
		}
		mPanel = null;
		// About 0.2 s after close, the queued argument opens a new panel, and then the queue is
		// cleared.
		if(msgOpenArg != null)
		{
			DG.Tweening.DOVirtual.DelayedCall(0.2f, () =>
			{
				OpenUI(msgOpenArg);
				msgOpenArg = null;
			});
		}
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
	protected override void OnRefreshViewData()
	{
	}
	protected override void OnReleaseViewData()
	{
	}
}
