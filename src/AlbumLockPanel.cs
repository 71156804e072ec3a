/*
 * Builds the album lock popup from the LG_Unlock package. Each time it is shown, it starts a
 * looping Spine effect, hooks up the close button and fills in the unlock count text. BindView
 * casts the base UI to AlbumLockView, and InitData depends on that view being set.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;
using GartaZa;

public class AlbumLockPanel : UIBase
{
    private AlbumLockController controller;
    private SavingPotState state;
    private AlbumLockView view;

    public AlbumLockPanel(AlbumLockController uiController) : base(uiController)
    {
        uiName = "ScAlbumLockUI";
        controller = uiController;
    }

    protected override void ConfigureUI(UIConfig info)
    {
        info.packageName = "LG_Unlock";
        info.assetName = "com_scAlbumLock";
        info.layerType = UILayer.Popup;
        info.isNeedOpenAnim = false;
        info.isNeedCloseAnim = false;
        info.isNeedUIMask = true;
    }

    protected override void OnInitialize()
    {
    }

    private void InitData() {
        Action onFxLoaded = null;
        // SetFx returns the skeleton whose state plays the clip named animation on track 0,
        // looping.
        SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(view.anim, FxId.fx_secret_girl, ref onFxLoaded).state.SetAnimation(0, "animation", true);
        ButtonUtil.SetClick(view.btn_close, OnClickClose, false, true);
        // The num variable takes element 1 of UnlockSecret, and FlushVars applies it to the text.
        view.text_unlock.SetVar("num", GameHelper.GetCommonModel().UnlockSecret[1].ToString()).FlushVars();
    }

    protected override void BindView()
    {
        view = baseUI as AlbumLockView;
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void RegisterListeners()
    {

    }

    protected override void OnShow(object args)
    {
        InitData();
    }

    protected override void OnHide()
    {
    }

    private void OnClickClose()
    {
        CtrlCloseUI();
    }
}
