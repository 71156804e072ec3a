/*
 * Routes effect-play messages to a single effect window, creating the window when needed.
 * FxWindowController listens for its open, close and PlayUIFX messages once RegisterEvents runs. A
 * PlayUIFX message makes sure a window exists, then passes its argument, cast to FxPlayData, to
 * that window. GameResultRoot exposes Instance only between bind and unbind, and its other hooks,
 * like GameResultView's, are empty.
 */
using System;
using GartaZa;
using DG.Tweening;

public class FxWindowController : UIControllerBase
{
	private FxWindowUI mWindow;
	private FirstRewardView mModel;
	private bool mIsOpen;

	private uint m_UIOpenMsg = UiMessageIds.FXWndUI_Open;
	private uint m_UICloseMsg = UiMessageIds.FXWndUI_Close;
	/// <summary>
	/// OpenUI is called whenever mIsOpen is false, and it keeps a window that is still open, so the
	/// effect plays on the live window. An argument of another type makes the cast throw.
	/// </summary>
	private void _OnUIFx(System.Object arg)
	{
		if (!mIsOpen)
		{
			OpenUI();
		}
		var msgArg = (FxPlayData)arg;
		mWindow.PlayFx(msgArg);
	}
	public override void OpenUI(System.Object args = null)
	{
		// A window that has closed itself counts as gone, so a fresh FxWindowUI replaces it.
		if (mWindow == null || mWindow.isClose)
		{
			mWindow = new FxWindowUI(this);
			mWindow.Open(args);
		}
	}
	public override void CloseUI(System.Object args = null)
	{
		if (mWindow != null && !mWindow.isClose)
		{
			mWindow.Close();
		}
		// Cleared even when the window was already closed, so the next OpenUI builds a new one.
		mWindow = null;
	}
	public override uint GetOpenUIMsg(System.String uiName)
	{
		return m_UIOpenMsg;
	}
	public override uint GetCloseUIMsg(System.String uiName)
	{
		return m_UICloseMsg;
	}
	protected override void OnBindUI()
	{
	}
	protected override void OnUnbindUI()
	{
	}
	protected override void RegisterEvents()
	{
		// Every register here must match a remove in UnregisterEvents, or the handlers stay
		// attached.
		MessageCenter.AddListener(m_UIOpenMsg, OpenUI);
		MessageCenter.AddListener(m_UICloseMsg, CloseUI);
		MessageCenter.AddListener(UiMessageIds.PlayUIFX, _OnUIFx);
	}
	protected override void UnregisterEvents()
	{
		MessageCenter.RemoveListener(m_UIOpenMsg, OpenUI);
		MessageCenter.RemoveListener(m_UICloseMsg, CloseUI);
		MessageCenter.RemoveListener(UiMessageIds.PlayUIFX, _OnUIFx);
	}
	protected override void OnReleaseViewData()
	{
	}
	protected override void OnRefreshViewData()
	{
	}
}

/// <summary>
/// Publishes itself through Instance only between OnBindUI and OnUnbindUI.
/// </summary>
public class GameResultRoot : ModuleBase
{
	private GameResultView mModel;
	public static GameResultRoot Instance { get; private set; }
	protected override void OnBindUI()
	{
		Instance = this;
	}
	protected override void OnUnbindUI()
	{
		Instance = null;
	}
	protected override void UnregisterEvents()
	{
	}
	protected override void OnRefreshViewData()
	{
	}
	protected override void RegisterEvents()
	{
	}
	protected override void OnReleaseViewData()
	{
	}
}

public class GameResultView : ModelBase
{
	protected override void OnLoadModel()
	{
	}
	protected override void OnUnloadModel()
	{
	}
	protected override void OnDisposeModel()
	{
	}
	protected override void OnInitModel()
	{
	}
}
