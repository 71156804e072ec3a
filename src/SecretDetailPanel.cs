/*
 * Shows one secret-album image in a popup and lets the player save it through SaveImageToAlbum.
 * Saving costs coins, or is free with the free-download VIP privilege, or otherwise follows a
 * successful video ad. OnShow expects a SecretAlbumInfo and returns before Init when given null,
 * which leaves every button unwired. Init loads the image, sets the VIP and coin states and wires
 * the buttons. OnHide then clears the texture of the loader that Init kept.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class SecretDetailPanel : UIBase
{
    #region 字段

    private SecretDetailController ctrl;
    private SecretAlbumsPage model;
    private SecretDetailWindow view;
    private SecretAlbumInfo data;

    private ImageLoader img = new ImageLoader();

    #endregion

    #region 构造
    public SecretDetailPanel(SecretDetailController controller) : base(controller)
    {
        uiName = "SecretDetailUI";
        ctrl = controller;
    }
    #endregion

    protected override void BindView()
    {
        view = baseUI as SecretDetailWindow;
    }

    protected override void OnShow(object argsObj)
    {
        if (argsObj == null)
        {
            return;
        }

        // A non-null argument of any other type throws InvalidCastException here.
        data = (SecretAlbumInfo)argsObj;

        Init();
    }

    void Init()
    {
        ButtonUtil.SetClick(view.btn_close, CtrlCloseUI);
        // Kept so OnHide can drop the texture that this loader holds.
        img = view.com_loader.GetChild("loader") as ImageLoader;
        // The "SecretAlbums" string passed here is the same one that every save call below passes
        // together with data.Name.
        ImageLoader2.SetImgLoader(view.com_loader.GetChild("loader") as ImageLoader, data.Name, null, data.Name1, "SecretAlbums", true);
        var coinBtn = (UnlockButton2)view.btn_download_coin;
        var num = ConfigManager.GetCommonConf().CoinsDownload;
        coinBtn.title = num.ToString();
        // The privilege sets the starting look: VIP states on both the free button and the view,
        // or otherwise the non-VIP view with the coin button in its download state.
        if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.FreeDownImage)))
        {
            (view.btn_download as ClaimButton).have_vip.selectedIndex = 1;
            view.is_vip.selectedIndex = 1;
        }
        else
        {
            view.is_vip.selectedIndex = 0;
            coinBtn.down_load.selectedIndex = 1;
        }
        // The price num is read once when Init runs. With a price of 50 and Get101 returning 120,
        // 50 is deducted, Update101 is dispatched and the image is saved. With 30, a tip shows and
        // the buy-gold popup opens.
        ButtonUtil.SetClick(coinBtn, () =>
        {
            if (GameHelper.Get101() >= num)
            {
                GameHelper.AddGold(-num);
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, null);
                ImageLoader2.SaveImageToAlbum(data.Name, "SecretAlbums");
            }
            else
            {
                GameHelper.ShowTips("no_enough_gold", true);
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, null);
            }
        });
        ButtonUtil.SetClick(view.btn_download, () =>
        {
            // Checked again at click time, so a privilege gained or lost after Init takes effect.
            if (GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.FreeDownImage)))
            {
                ImageLoader2.SaveImageToAlbum(data.Name, "SecretAlbums");
            }
            else
            {
                GameHelper.ShowVideoAd("secret_albnums", (bool success) =>
                {
                    if (success)
                    {
                        ImageLoader2.SaveImageToAlbum(data.Name, "SecretAlbums");
                    }
                });
            }
        });
    }

    protected override void OnHide()
    {
        // Only the texture reference is cleared; the loader itself is not disposed here.
        if (img != null && !img.isDisposed)
        {
            if (img.texture != null)
            {
                img.texture = null;
            }
        }
        // Dropping the reference makes a later OnHide skip the clearing.
        img = null;
    }

    protected override void RegisterListeners()
    {
    }

    protected override void ConfigureUI(UIConfig model_data)
    {
        model_data.packageName = "LG_secretAlbums";
        model_data.assetName = "com_secretDetail";
        model_data.layerType = UILayer.Popup;
        model_data.isNeedOpenAnim = false;
        model_data.isNeedCloseAnim = false;
        model_data.isNeedUIMask = true;
    }

    protected override void UnregisterListeners()
    {
    }
}
