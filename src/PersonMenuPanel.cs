/*
 * Avatar picker popup. On show it reads the stored avatar id into selectAvatarIndex and fills a
 * list of totalAvatarCount entries, each loading avatar id index+1 and highlighting the selected
 * one. Clicking an entry changes the selection and resets numItems so the list re-renders. The
 * update button writes the choice to GameData.PlayerAvatarId and closes the panel, while the close
 * button closes it without saving. BindPersonView also runs again when HallManager raises its
 * gift-switch change while the listeners are registered.
 */
using UnityEngine;
using GartaZa;

/// <summary>
/// Person View UI
/// </summary>
public class PersonMenuPanel : UIBase
{
    PersonViewController uiRoot;
    PersonViewModel viewModel;
    private PersonDialog PersonViewUI_PersonViewUI_UI;

    /// <summary>
    /// 1-based avatar id of the current pick; -1 means no pick.
    /// </summary>
    private int selectAvatarIndex = -1;
    /// <summary>
    /// List length; the entries map to avatar ids 1 through 12.
    /// </summary>
    private int totalAvatarCount = 12;

    /// <summary>
    /// UI構造函數
    /// </summary>
    public PersonMenuPanel(PersonViewController root) : base(root)
    {
        uiName = "MenuUI";
        uiRoot = root;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Setting_07";
        config.assetName = "com_person";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    private void BindPersonView()
    {
        ButtonUtil.SetClick(PersonViewUI_PersonViewUI_UI.btn_update, OnSaveChangeClick, false, true);
        ButtonUtil.SetClick(PersonViewUI_PersonViewUI_UI.btn_close, CtrlCloseUI, false, true);

        PersonViewUI_PersonViewUI_UI.list.itemRenderer = HandleSetItem;

        // Setting numItems makes the list render its entries through HandleSetItem, so
        // itemRenderer must be assigned before this line.
        PersonViewUI_PersonViewUI_UI.list.numItems = totalAvatarCount;
    }

    private void HandleSetItem(int pIdx, ListItemBase data)
    {
        // List positions start at 0 but avatar ids start at 1, so position 0 shows avatar 1.
        int curIdx = pIdx + 1;
        HeadSettingButton headUI = data as HeadSettingButton;
        ChatAvatarButton avatarHead = headUI.head as ChatAvatarButton;
        ImageLoader2.SetAvatarToLoader(curIdx, avatarHead.load_avatar, true);
        // Controller page 1 marks the selected avatar and page 0 marks the rest; with
        // selectAvatarIndex 3, only position 2 is highlighted.
        headUI.head_select.selectedIndex = selectAvatarIndex == curIdx ? 1 : 0;

        ButtonUtil.SetClick(headUI, () =>
        {
            selectAvatarIndex = curIdx;
            // Reassigning the same count redraws every entry, which moves the highlight to the new
            // pick.
            PersonViewUI_PersonViewUI_UI.list.numItems = totalAvatarCount;
        }, false, true);
    }

    /// <summary>
    /// 保存頭像
    /// </summary>
    private void OnSaveChangeClick()
    {
        // Without a pick the stored avatar is left unchanged, and the panel still closes.
        if (selectAvatarIndex != -1)
        {
            GameData.PlayerAvatarId.Value = selectAvatarIndex;
        }

        CtrlCloseUI();
    }

    protected override void OnShow(object args)
    {
        // Starting from the stored id makes the current avatar appear selected, and saving without
        // a click writes that same value back.
        selectAvatarIndex = GameData.PlayerAvatarId.Value;
        BindPersonView();
    }

    /// <summary>
    /// Bind Model or ViewModel
    /// </summary>
    protected override void OnInitialize() 
    {
        viewModel = ModelCenter<ModelKey>.Instance.GetModel("PersonViewModel") as PersonViewModel;
    }

    /// <summary>
    /// OnShow your UI Componnet
    /// </summary>
    protected override void BindView()
    {
        PersonViewUI_PersonViewUI_UI = baseUI as PersonDialog;
    }

    /// <summary>
    /// Add Listener GiftBag Chg
    /// </summary>
    protected override void RegisterListeners()
    {
        // Added on open and removed on close.
        SingletonUnity<HallManager>.Instance.AddChangeGiftSwitch(BindPersonView);
    }

    /// <summary>
    /// Remove Listener GiftBag Chg
    /// </summary>
    protected override void UnregisterListeners()
    {
        SingletonUnity<HallManager>.Instance.RemoveChangeGiftSwitch(BindPersonView);
    }

    protected override void OnHide()
    {
        GameUtils.FadeOut(PersonViewUI_PersonViewUI_UI, 0.3f, 0f);
    }
}
