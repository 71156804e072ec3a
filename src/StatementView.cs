/*
 * Shows the statement popup, a horizontally paged list with two page indicators and a back button
 * that closes it. OnShow raises HallManager.openTipsTimes, dispatches StopArrowTouch with false
 * and binds the scroll-end handler and the back button. OnHide dispatches StopArrowTouch with
 * true, then opens the game UI when IsShowOpenGameUI holds and the counter equals 1.
 */
using DG.Tweening;
using GartaZa;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>UI: statement UI.</summary>
public class StatementView : UIBase
{
    /// <summary>Module.</summary>
    private StatementModule module;
    /// <summary>Model.</summary>
    private StatementViewModel model;
    /// <summary>Statement component.</summary>
    private StatementDialog statementPanel;

    public StatementView(StatementModule module) : base(module)
    {
        uiName = "StatementViewUI";
        this.module = module;
    }

    /// <summary>Callback for the close.</summary>
    protected override void OnHide()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
        // openTipsTimes is raised in OnShow, so on this view's first display it reads 1 if no
        // other code changed it.
        if (GameHelper.IsShowOpenGameUI() && SingletonUnity<HallManager>.Instance.openTipsTimes == 1)
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Open, null);
        }
    }

    /// <summary>Model initialization.</summary>
    protected override void OnInitialize()
    {
        // The model is looked up by name, and the cast yields null if the registered model is of
        // another type.
        model = ModelCenter<ModelKey>.Instance.GetModel("StatementViewModel") as StatementViewModel;
    }

    /// <summary>Set a reference.</summary>
    protected override void BindView()
    {
        statementPanel = baseUI as StatementDialog;
    }

    /// <summary>Sets the UI parameters.</summary>
    /// <param name="parameter">UI parameters.</param>
    protected override void ConfigureUI(UIConfig parameter)
    {

        parameter.packageName = "ZM_Lobby_03";
        parameter.assetName = "com_statement";
        parameter.layerType = UILayer.Popup;
        parameter.isNeedOpenAnim = false;
        parameter.isNeedCloseAnim = false;
        parameter.isNeedUIMask = true;
    }

    /// <summary>Display callback.</summary>
    protected override void OnShow(object args)
    {
        SingletonUnity<HallManager>.Instance.openTipsTimes++;
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        ReSetRewardState();
    }

    #region List state.

    /// <summary>Binds the list and the back button.</summary>
    private void ReSetRewardState()
    {
        // The handler is added once per OnShow, when the scroll pane stops moving.
        statementPanel.list.scrollPane.onScrollEnd.Add(new ClickCallback(ListHandle));
        ButtonUtil.SetClick(statementPanel.btn_back, CtrlCloseUI, false, true);
    }

    /// <summary>Operating the list.</summary>
    private void ListHandle()
    {
        // Page 0 selects the first indicator and page 1 the second; any other page leaves both
        // unchanged.
        int index = statementPanel.list.scrollPane.currentPageX;
        if (index == 0)
        {
            statementPanel.state1.state.selectedIndex = 1;
            statementPanel.state2.state.selectedIndex = 0;
        }
        else if (index == 1)
        {
            statementPanel.state1.state.selectedIndex = 0;
            statementPanel.state2.state.selectedIndex = 1;
        }
    }
    #endregion
}
