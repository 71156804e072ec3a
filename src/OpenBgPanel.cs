/*
 * Loading-background panel. ConfigureUI puts it on the background layer with a mask and no open or
 * close animation. BindView casts the loaded layout. OnShow then shifts the icon by the top
 * safe-area inset and starts a looping Spine effect under bg_parent.
 */
using GartaZa;
using System;
using UnityEngine;
using Spine.Unity;

public class OpenBgPanel : UIBase
{
    private OpenBgController _controller;
    private OpenBgModel _model;
    private LoadingBackground _view;
    private Action _fxRelease;

    public OpenBgPanel(OpenBgController controller) : base(controller)
    {
        uiName = "OpenBgUI";
        _controller = controller;
    }

    #region 生命周期函数

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Img_02";
        config.assetName = "com_loadingBg";
        config.layerType = UILayer.Background;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        // _view is null if the loaded layout is not a LoadingBackground, and OnShow would then
        // throw.
        _view = baseUI as LoadingBackground;
    }

    protected override void OnHide()
    {
    }

    protected override void RegisterListeners()
    {
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnShow(object args)
    {
        // Screen.height minus safeArea.yMax is the gap above the safe area. For example, height
        // 2400 with yMax 2320 adds 80 to img_icon.y, and no inset leaves it untouched.
        if (Screen.height - Screen.safeArea.yMax != 0f)
        {
            _view.img_icon.y += Screen.height - Screen.safeArea.yMax;
        }
        // The effect's release action is written into _fxRelease by reference, and track 0 loops
        // the "animation" clip.
        SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(_view.bg_parent, FxId.fx_login, ref _fxRelease).state.SetAnimation(0, "animation", true);
    }

    #endregion
}
