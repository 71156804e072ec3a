/*
 * Shows the play-again popup and turns each of its three buttons into a game action. Restart and
 * back both dispatch reset_game with false and then close. Revive builds a LevelResult from reward
 * slot 2, closes this popup, and then opens the level-success dialog after a short delay.
 */
using System;
using DG.Tweening;
using GartaZa;

public class GameAgainPanel : UIBase
{
	private GameAgainController mController;
	private GameResultView mModel;
	private ArrowEndAgainPopup mView;
	private System.Action mCallback;
	private LevelResult mResult;
	private int mValue;

	public GameAgainPanel(GameAgainController arg) : base(arg)
	{
		uiName = "GameAgainUI";
		mController = arg;
	}
	/// <summary>
	/// Sets up a popup layer with open and close animations and a mask behind it.
	/// </summary>
	protected override void ConfigureUI(UIConfig OptionsNow)
	{
		OptionsNow.packageName = "GameResult_08";
		OptionsNow.assetName = "com_arrow_end_again";
		OptionsNow.layerType = UILayer.Popup;
		OptionsNow.isNeedOpenAnim = true;
		OptionsNow.isNeedCloseAnim = true;
		OptionsNow.isNeedUIMask = true;
	}
	protected override void OnInitialize()
	{
	}
	protected override void OnHide()
	{
	}
	protected override void BindView()
	{
		mView = baseUI as ArrowEndAgainPopup;
	}
	protected override void OnShow(System.Object OptionsNow)
	{
		ButtonUtil.SetClick(mView.btn_revive, _btn_revive_click, false, true);
		ButtonUtil.SetClick(mView.btn_restart, _btn_restart_click, false, true);
		ButtonUtil.SetClick(mView.btn_back, _btn_back_click, false, true);
	}
	private void _btn_restart_click()
	{
		EventDispatcher<GameEventGroup, uint, System.Object>.Instance.Dispatch(GameMessageIds.reset_game, false);
		CtrlCloseUI();
	}
	private void _btn_back_click()
	{
		EventDispatcher<GameEventGroup, uint, System.Object>.Instance.Dispatch(GameMessageIds.reset_game, false);
		CtrlCloseUI();
	}
	private void _btn_revive_click()
	{
		var arr = GameHelper.GetRewardValue(2);
		var temp = new LevelResult();
		temp.IsWin = false;
		// The reward array holds the amount and the multiplier the result's wheel pays at.
		temp.ch_number = arr[0];
		temp.rate = (int)arr[1];
		// The result is flagged as a level success even though IsWin stays false.
		temp.IsLevelSuccess = true;
		temp.IsH5Reward = false;
		temp.boost_array = GameHelper.GetRewardBoost(2);
		// CtrlCloseUI runs first. The 0.1 s delay opens the success dialog after this popup has
		// started closing, with the captured temp as its argument.
		DG.Tweening.DOVirtual.DelayedCall(0.1f, () =>
		{
			EventDispatcher<UIEventType, uint, System.Object>.Instance.Dispatch(UiMessageIds.LevelSuccessUI_Open, temp);
		});
		CtrlCloseUI();
	}
}
