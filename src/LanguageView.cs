/*
 * Builds the language picker popup: it configures the popup asset, binds the LanguageDialog and
 * fills its list with one button per supported language. A button is highlighted when its language
 * matches the current one. Clicking a button sets that language and rebuilds the list, so the
 * highlight moves to it.
 */
using UnityEngine;

public class LanguageView : UIBase
{
    private LanguageUI mLanguageUI;
    private LanguageModel mLanguageModel;
    private LanguageDialog mLanguageView;

    public LanguageView(LanguageUI a) : base(a)
    {
        uiName = "MenuUI";
        mLanguageUI = a;
    }

    protected override void ConfigureUI(UIConfig a)
    {
        a.packageName = "ZM_Setting_07";
        a.assetName = "com_language";
        a.layerType = UILayer.Popup;
        a.isNeedOpenAnim = false;
        a.isNeedCloseAnim = false;
        a.isNeedUIMask = true;
    }

    protected override void OnInitialize()
    {
        mLanguageModel = ModelCenter<ModelKey>.Instance.GetModel("LanguageModel") as LanguageModel;
    }

    protected override void OnHide()
    {
        GameUtils.FadeOut(mLanguageView, 0.3f, 0f);
    }

    protected override void BindView()
    {
        mLanguageView = baseUI as LanguageDialog;
    }

    /// <summary>
    /// Parallel to mselecLanguagStr: the same index gives a language and its display name, so both
    /// arrays must keep the same order and length.
    /// </summary>
    SystemLanguage[] mselectSystemLanguage = new SystemLanguage[] {
        SystemLanguage.English,
        SystemLanguage.French,
        SystemLanguage.German,
        SystemLanguage.Spanish,
        SystemLanguage.Portuguese,
        SystemLanguage.Japanese,
        SystemLanguage.Korean,
        SystemLanguage.Russian,
    };
    string[] mselecLanguagStr = new string[]
    {
        "English",
        "Français",
        "Deutsch",
        "Español",
        "Português",
        "日本語",
        "한국어",
        "Русский язык",
    };
    /// <summary>
    /// Item count for the list; it must not exceed the arrays' length of 8, or the renderer indexes
    /// past their end.
    /// </summary>
    int mlayoutColumn = 8;
    protected override void OnShow(object args)
    {
        ShowGotoPage();
        ButtonUtil.SetClick(mLanguageView.btn_close, CtrlCloseUI, false, true);
    }
    void ShowGotoPage()
    {
        mLanguageView.list.itemRenderer = (int a, ListItemBase b) =>
        {
            int index = a;
            LanguageButton item = b as LanguageButton;
            // State 0 is set first, so on a re-render an item is highlighted only if it matches
            // the newly current language.
            item.select.selectedIndex = 0;
            item.lab_name.text = mselecLanguagStr[index];
            if (Localization.GetSystemLanguageCode(Localization.getCurrentLanguage()) == mselectSystemLanguage[index])
            {
                item.select.selectedIndex = 1;
            }
            ButtonUtil.SetClick(item, () =>
            {
                Localization.setCurrentLanguage(Localization.getISOCode(mselectSystemLanguage[index]));
                // Rebuilding the list runs the highlight check again against the language just
                // set.
                ShowGotoPage();
            }, false, true);
        };
        mLanguageView.list.numItems = mlayoutColumn;
    }
}
