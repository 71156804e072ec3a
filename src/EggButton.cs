/// <summary>
/// Extends UiButton with two bound children, an image and a text label. Its factories cast the
/// object that ObjectFactory creates. ConstructFromXML reads children 1 and 3 after the base
/// construction, so children 0 and 2 keep no field.
/// </summary>
public class EggButton : UiButton {
    public UiImage time_bg;
    public TextLabel times;
    public const string URL = "ui://gytj501c9qjp2v";
    /// <summary>
    /// Fails with InvalidCastException if the created item is not an EggButton, for example if
    /// another component type is produced for this item.
    /// </summary>
    public static EggButton CreateInstance() { return (EggButton)ObjectFactory.CreateObject("ZM_Lobby_03", "btn_egg"); }
    public static EggButton CreateEggButtonD() { return (EggButton)ObjectFactory.CreateObject("T0uvH4Ik91qDlYrigqTEPtqLRA+bbpQhQNy5GwUwMOE=", "V9Dth4cx6zLjXyTq7SrGQ5r/k7mggO/hto7fpWrcVVI="); }
    public static EggButton CreateEggButtonC() { return (EggButton)ObjectFactory.CreateObject("qIuxtz22qKASLDxKqjMVFnaABZx2QNbgDND4UkXHBwk=", "0YVEnxSLXUjrGY5Ts5YLW8qP9FtQtu1otNGrbL5WWks="); }
    public static EggButton CreateEggButtonA() { return (EggButton)ObjectFactory.CreateObject("nm9VrFndMDMnyXMmFgcmuZ6qSGnFGcm0B71ZW8jP/QQ=", "YOfxRtv328nvmn6vBVJIhurRH2DpyFeFpaGlnITVa1c="); }
    public static EggButton CreateEggButtonB() { return (EggButton)ObjectFactory.CreateObject("Mnkl7nYB6yO8sV2ygy12xJ2HtdKruRqX3OpD3/CKlL4=", "Qi2AHOZsU44JN5MEkLUwpDWnIM6leHl5Xo0Ri74LMjI="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Positions are fixed, so inserting a child before index 3 in the layout moves the label
        // and breaks these casts.
        time_bg = (UiImage)GetChildAt(1);
        times = (TextLabel)GetChildAt(3);
    }
}
