/*
 * Drives the login page. OnShow wires the login, privacy, link, space and error buttons, starts
 * the looping login-button animation, hides the loading screen and records the button-show step. A
 * login click records the click step, dispatches Game_Start and closes the panel. OnHide kills any
 * float tween, fades the page out over 0.3 s and asks the background UI to close.
 */
using System;
using DG.Tweening;
using GartaZa;

public class LoginPanel : UIBase
{
	private LoginController mController;
	private LoginBackgroundView mModel;
	private LoginPage mView;
	private System.Action mLoginFxCallback;
	private Tween mFloatTween;
	private void _OnPrivacyAgreementClick()
	{
		EventDispatcher<UIEventType, uint, System.Object>.Instance.Dispatch(UiMessageIds.PrivacyUI_Open, 0);
	}

	protected override void BindView()
	{
		mView = baseUI as LoginPage;
	}
	private void _OnBtnErrorClick()
	{
		// Writing index 10 of a five-element array throws IndexOutOfRangeException. The catch
		// turns it into an error log, so the click produces a logged runtime error without ending
		// the app.
		int[] array = new int[5];
		//报错
		try
		{
			UnityEngine.Debug.Log("devtest This is a runtime error for testing purposes.");

			array[10] = 1; // 数组越界
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogError(e.Message);
		}
	}
	protected override void OnInitialize()
	{
	}
	private void _InitLoginButton()
	{
		var fxLogin = GartaZa.SingletonUnity<GartaZa.FXManager>.Instance.SetFx<Spine.Unity.SkeletonAnimation>(mView.btn_login.anim, FxId.fx_login_btn, ref mLoginFxCallback);
		// Plays on track 0 with looping on, so the button animation repeats until it is replaced.
		fxLogin.state.SetAnimation(0, "animation", true);
		ButtonUtil.SetClick(mView.btn_login, OnClickBtn, true, true);
		LoadingUtility.HideLoadingUI(false);
		ButtonUtil.SetClick(mView.text_privacy_user.text_privacy_user, _OnPrivacyAgreementClick, false, true);
		mView.text_privacy_user.text_privacy_user.onClickLink.Add(_OnHrefClick);
		ButtonUtil.SetClick(mView.btn_space, _OnBtnSpaceClick, false, true);
		ButtonUtil.SetClick(mView.btn_error, _OnBtnErrorClick, false, true);
	}
	public void OnClickBtn()
	{
		TrackingService.TrackLoginFunnel(FunnelStep.EnterButtonClick, "");
		EventDispatcher<AdEventGroup, uint, System.Object>.Instance.Dispatch(GameEvents.Game_Start, null);
		CtrlCloseUI();
	}
	private void _OnUserPrivacyAgreementClick()
	{
		EventDispatcher<UIEventType, uint, System.Object>.Instance.Dispatch(UiMessageIds.PrivacyUI_Open, 1);
	}
	private void _OnBtnSpaceClick()
	{
	}
	protected override void ConfigureUI(UIConfig OptionsNow)
	{
		OptionsNow.packageName = "ZM_Login_05";
		OptionsNow.assetName = "com_login_page";
		OptionsNow.layerType = UILayer.Normal;
	}
	protected override void OnHide()
	{
		Tween twnFloat = mFloatTween;
		if (twnFloat != null)
		{
			// Passing false kills the tween without jumping it to its end state.
			TweenExtensions.Kill(twnFloat, false);
		}
		GameUtils.FadeOut(mView, 0.3f, 0f);
		EventDispatcher<UIEventType, uint, System.Object>.Instance.Dispatch(UiMessageIds.OpenBgUI_Close, null);
	}
	public LoginPanel(LoginController argCtr) : base(argCtr)
	{
		uiName = "GameLoginUI";
		mController = argCtr;
	}
	protected override void OnOpenAnimation()
	{
		GameUtils.FadeIn(mView, 0.3f, 0f);
	}
	private void _OnHrefClick(LinkClickEvent OptionsNow)
	{
		// Link data that is missing or not a string is ignored. link_href opens the privacy dialog
		// with 1, link_href1 opens it with 0, and any other value does nothing.
		var _linkValue = OptionsNow.data as System.String;
		if(_linkValue != null)
		{
			if (_linkValue == "link_href")
			{
				_OnUserPrivacyAgreementClick();
			}
			else if (_linkValue == "link_href1")
			{
				_OnPrivacyAgreementClick();
			}
		}
	}
	protected override void OnShow(System.Object OptionsNow)
	{
		_InitLoginButton();
		TrackingService.TrackLoginFunnel(FunnelStep.EnterButtonShow, "");
	}
}
