/*
 * Shows a popup with terms, privacy or credits text, chosen by an integer passed on show. On show
 * it sets the title and requests a text asset; when the asset arrives, it splits the text into
 * fixed-size chunks and adds each one to the list. SetDarkThough is called with false on show and
 * with true on hide.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.UI;
using DG.Tweening;
public class PrivacyPanel : UIBase
{
    private PrivacyDialog binding;
    private PrivacyPanelController _controller;
    /// <summary>
    /// 1：tos /2:credits
    /// </summary>
    private int type;
    private string data;
    public PrivacyPanel(PrivacyPanelController _managedColleague) : base(_managedColleague)
    {
        uiName = "PrivacyUI";
        _controller = _managedColleague;
    }

    protected override void OnOpenAnimation()
    {
        if (binding == null) return;
        ButtonUtil.FadeIn(binding, 0.3f, 0);
    }

    protected override void OnInitialize()
    {
    }

    protected override void ConfigureUI(UIConfig _uinode)
    {
        _uinode.packageName = "ZM_Privacy_24";
        _uinode.assetName = "com_privacy";
        _uinode.layerType = UILayer.Popup;
        _uinode.isNeedOpenAnim = true;
        _uinode.isNeedCloseAnim = true;
        _uinode.isNeedUIMask = true;
    }

    protected override void OnHide()
    {
        if (binding != null)
        {
            ButtonUtil.FadeOut(binding, 0.3f, 0);
        }
        DontConfuse.WebviewManager.Instance.SetDarkThough(true);
    }

    protected override void BindView()
    {
        binding = baseUI as PrivacyDialog;
    }
    /// <summary>
    /// Splits strs into ceil(Length/len) pieces of len characters, with the last piece holding the
    /// rest: 40000 characters with len 16327 give pieces of 16327, 16327 and 7346, and an empty
    /// string gives an empty array.
    /// </summary>
    public string[] getstr(String strs, int len)
    {
        String[] last = new String[int.Parse(Math.Ceiling((strs.Length*1.0)/(len*1.0)).ToString(System.Globalization.CultureInfo.InvariantCulture))];
        for (int i = 0; i < last.Length; i++)
        {
            // Clamps len to what is left so the last Substring stays in range.
            len = len <= strs.Length ? len : strs.Length;
            last[i] = strs.Substring(0, len);
            strs = strs.Substring(len, strs.Length - len);
        }
        return last;
    }
    private void OnTextLoaded(TextAsset text)
    {
        data = text.text;
        string[] newtext = getstr(data, 16327);
        foreach (string str in newtext)
        {
            // Each chunk becomes its own rich-text child, as wide as AudioSettings.root and as
            // tall as its text needs.
            RichTextBase textImg = new RichTextBase();
            textImg.SetSize(AudioSettings.root.width, 100);
            textImg.color = new Color(172f / 255f, 131f / 255f, 113f / 255f);
            textImg.textFormat.size = 42;
            textImg.autoSize = SizeAxis.Height;
            textImg.AddRelation(AudioSettings.root, Dimension.Width);
            textImg.text = str;
            binding.text_list.AddChild(textImg);
        }

        binding.text_list.EnsureBoundsCorrect();
    }
    protected override void OnShow(object _data)
    {
        if (_data != null)
        {
            // _data must be a boxed int; when it is null, type keeps its value, which is 0 on a
            // fresh panel and so selects the privacy text.
            type = (int)_data;
        }
        DontConfuse.WebviewManager.Instance.SetDarkThough(false);
        init_tos();
        binding.show.selectedIndex =type ==2 ? 1 :0;
    }

    private void init_tos()
    {
        // isp is true only for type 1, so every other type, 2 included, loads the Privacy asset,
        // while only type 2 is titled View Credits.
        bool isp = type < 2 && type == 1;
        string str = isp ? Localization.GetContent("terms_service") : Localization.GetContent("privacy");
        binding.title.text = type == 2 ? "View Credits" : str;
        SingletonBase<AssetLoader>.Instance.LoadAsset<TextAsset>("TextAsset", isp ? "Term" : "Privacy", OnTextLoaded, true);
        ButtonUtil.SetClick(binding.btn_close, CtrlCloseUI, false, true);
    }
}
