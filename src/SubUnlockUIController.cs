/*
 * Opens and closes the SubUnlockUI popup in response to two message ids and keeps at most one
 * instance. OpenUI creates and opens a popup only when none is held. CloseUI closes any open one
 * and always drops the reference, so the next open builds a fresh popup. SubUnlockModule exposes
 * itself through the static Instance only between OnBindUI and OnUnbindUI.
 */
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SubUnlockUIController:UIControllerBase
{
    SubUnlockUI _ui;
    SignInViewModel rs;
    private uint _message_open = (uint)UiMessageIds.SubUnlockUI_Open;
    private uint _message_close = (uint)UiMessageIds.SubUnlockUI_Close;

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(_message_open, new Action<object>(OpenUI));
        MessageCenter.AddListener(_message_close, new Action<object>(CloseUI));
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(_message_open, new Action<object>(OpenUI));
        MessageCenter.RemoveListener(_message_close, new Action<object>(CloseUI));
    }

    public override void OpenUI(object args = null)
    {
        if (_ui == null)
        {
            _ui = new SubUnlockUI(this);
            _ui.Open(args);
        }

    }

    public override void CloseUI(object args = null)
    {
        // Close is skipped when the popup already reports itself closed, and the reference is
        // cleared either way.
        if (_ui != null && !_ui.isClose)
        {
            _ui.Close();
        }
        _ui = null;
    }

    /// <summary>
    /// Both lookups ignore uiName and return this controller's fixed ids.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return _message_open;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return _message_close;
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
public class SubUnlockModule:ModuleBase
{
	SubUnlockSubsystem _control;
	protected override void OnBindUI()
	{
		Instance = this;
	}

	protected override void OnUnbindUI()
	{
		Instance = null;
	}

    public static SubUnlockModule Instance {get; private set;}
}
public class SubUnlockSubsystem:ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
