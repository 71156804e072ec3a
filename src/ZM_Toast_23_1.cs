/*
 * Toast and tip components whose ConstructFromXML binds controllers, transitions and children by
 * position after the base build, with factories that ask ObjectFactory for components in package
 * ZM_Toast_23. PackageBinder2 registers all four classes with PackageRegistry under string keys.
 * One method keys them by the classes' URL constants, and the other uses a second set of keys.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class NetworkErrorTipsWindow : UiComponent
{
    public UiController state;
    public TextLabel text_tips;
    public const string URL = "ui://gyce6fovcmho4";

    public static NetworkErrorTipsWindow CreateInstance()
    {
        return (NetworkErrorTipsWindow)ObjectFactory.CreateObject("ZM_Toast_23", "com_net_tips");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Binds the first controller and the label at child position 2.
        state = GetControllerAt(0);
        text_tips = (TextLabel)GetChildAt(2);
    }
}
public class TipsToast : UiComponent
{
    public WordTipsToast node_tips;
    public UiTransition ShowTransition;
    public const string URL = "ui://gyce6fovopwg0";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // The nested WordTipsToast is expected as the first child and ShowTransition as the first
        // transition; a child of another type throws InvalidCastException.
        node_tips = (WordTipsToast)GetChildAt(0);
        ShowTransition = GetTransitionAt(0);
    }

    public static TipsToast CreateInstance()
    {
        return (TipsToast)ObjectFactory.CreateObject("ZM_Toast_23", "com_tips");
    }
}
public class UnlockTipsUI : UiComponent
{
    public UiButton btn_close;
    public UiButton btn_go;
    public TextLabel text_tips;
    public const string URL = "ui://gyce6fovmoeq2";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        btn_close = (UiButton)GetChildAt(1);
        btn_go = (UiButton)GetChildAt(2);
        // Position 3 is skipped, so text_tips comes from position 4.
        text_tips = (TextLabel)GetChildAt(4);
    }

    public static UnlockTipsUI CreateInstance()
    {
        return (UnlockTipsUI)ObjectFactory.CreateObject("ZM_Toast_23", "com_unclok_tips");
    }

    public static UnlockTipsUI CreateVariant()
    {
        return (UnlockTipsUI)ObjectFactory.CreateObject("rK0loj0ppTtCIF7sIHaQJpMrbJeK3MmhmYbNxTcCqRY=", "rfKnTbrQa6zQGiEtdS7k7pMhnzPRn/3P5IQJtlzgBEA=");
    }
}
public class WordTipsToast : UiComponent
{
    public TextLabel text_tips;
    public const string URL = "ui://gyce6fovopwg1";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // The label is at position 1, and position 0 is left unbound.
        text_tips = (TextLabel)GetChildAt(1);
    }

    public static WordTipsToast CreateInstance()
    {
        return (WordTipsToast)ObjectFactory.CreateObject("ZM_Toast_23", "com_word");
    }

    public static WordTipsToast CreateVariant()
    {
        return (WordTipsToast)ObjectFactory.CreateObject("v8DHb7ucK2qi3jEWYnZEDvTXaTXGtE/wFuC2Le+2IFE=", "tNxzEdiOFEdYnxR9ru3dAAIwOPbYNvwLcNdY2ub9eus=");
    }
}

public class PackageBinder2
{
    /// <summary>
    /// Registers the same four classes as BindAll, but under these string keys instead of the URL
    /// constants.
    /// </summary>
    public static void RegisterEncryptedExtensions()
    {
        PackageRegistry.SetPackageItemExtension("wyHcJ5/SQSgDtSu+fSl4fuBnoQA1OmFbJCm/zoxX/c8=", typeof(NetworkErrorTipsWindow));
        PackageRegistry.SetPackageItemExtension("+tIzt1rUbJ6VL9cx0rttlWjjpZyRNTCJwIEDdhJznKs=", typeof(UnlockTipsUI));
        PackageRegistry.SetPackageItemExtension("t1vEq/XAJAv6A2sGYjCIaLspZamxYT3Foar22NH2iyE=", typeof(TipsToast));
        PackageRegistry.SetPackageItemExtension("kyt5dvfCn6e/mqGOySomkPiauukN8/lWHv4JS8pLOgQ=", typeof(WordTipsToast));
    }
    /// <summary>
    /// Keys each class by its own URL constant, so PackageRegistry associates that identifier with
    /// the class.
    /// </summary>
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension(NetworkErrorTipsWindow.URL, typeof(NetworkErrorTipsWindow));
        PackageRegistry.SetPackageItemExtension(UnlockTipsUI.URL, typeof(UnlockTipsUI));
        PackageRegistry.SetPackageItemExtension(TipsToast.URL, typeof(TipsToast));
        PackageRegistry.SetPackageItemExtension(WordTipsToast.URL, typeof(WordTipsToast));
    }
}
