/*
 * Panel from GameResult_08 holding a nested CashBroadView, a progress image and text, a button and
 * a rich text, all bound by child index in ConstructFromXML. GameEndPanel nests it as com_ch.
 */
using UnityEngine;

public class CashSuccessPanel : UiComponent
{
    public CashBroadView broad;
    public UiImage progress;
    public TextLabel progress_text;
    public UiButton btn_cash;
    public RichTextBase ch_text;
    
    public const string URL = "ui://8sjqw0q3cgqgl";

    public static CashSuccessPanel CreateInstance()
    {
        return (CashSuccessPanel)ObjectFactory.CreateObject("GameResult_08", "com_success_cash");
    }

    public static CashSuccessPanel CreateFromKeysA() {
        return (CashSuccessPanel)ObjectFactory.CreateObject("Z7pPcqK10OmfgDKDaS/LClYQcbGkv7nZlshRbeDuob4=", "GTWRMai4UzEb+qZA856MVqyvY7GZQ8ynAXXc2WNiCbA=");
    }

    public CashSuccessPanel()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // This cast needs the child at index 2 to be created as a CashBroadView, which rests on
        // ResultUiBinder mapping CashBroadView.URL to that type.
        broad = (CashBroadView)GetChildAt(2);
        // Children 0, 1 and 3 have no field. Indexes 4 to 7 are consecutive, so one child inserted
        // before them shifts all four.
        progress = (UiImage)GetChildAt(4);
        progress_text = (TextLabel)GetChildAt(5);
        btn_cash = (UiButton)GetChildAt(6);
        ch_text = (RichTextBase)GetChildAt(7);
    }
    public static CashSuccessPanel CreateFromKeysB() {
        return (CashSuccessPanel)ObjectFactory.CreateObject("tQWuMLw7yGKT+Gs0TythjLaESOT8kw8otwKBBleeiAQ=", "ev+4v9fmm6hjyQ+l+Ov3K/Xm7ORFwSYi9oZ4urrCC/U=");
    }

    public static CashSuccessPanel CreateFromKeysC() {
        return (CashSuccessPanel)ObjectFactory.CreateObject("dGo0nppinr1AlakZeOb4PPrAMYvvJNVp6S8y23nNufE=", "9WB/M1i3EkzF81muIo6Ij+ScaKLXJe9Plcu1ajDCRHM=");
    }
}
