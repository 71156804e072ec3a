/// <summary>
/// Button subclass binding an animation host at child 1 and a level label at child 2. HallView
/// holds two of these at its children 21 and 22. Its factories cast what ObjectFactory returns.
/// </summary>
public class PlayButton : UiButton {
    public AnimBase btn_parent;
    public TextLabel text_lv;
    public const string URL = "ui://gytj501cun4ap";

    /// <summary>
    /// Base construction runs first; child 0 is not bound.
    /// </summary>
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        btn_parent = (AnimBase)GetChildAt(1);
        text_lv = (TextLabel)GetChildAt(2);
    }
    /// <summary>
    /// Declared after ConstructFromXML here; member order does not matter in C#.
    /// </summary>
    public static PlayButton CreateInstance() { return (PlayButton)ObjectFactory.CreateObject("ZM_Lobby_03", "btn_play"); }
    public static PlayButton CreatePlayButtonA() { return (PlayButton)ObjectFactory.CreateObject("9Na49bXM5aV4/eVwA0cJemIMrYSvg6ggi0hd7kvUrf0=", "ZV2ENuNr/MyIvZpGCtuf8k4QDbHOFLNxLZhpbW72WqM="); }
    public static PlayButton CreatePlayButtonD() { return (PlayButton)ObjectFactory.CreateObject("tbt/tEJee8fKTyIDMfAwdVPbyMtO/3BuI6TmOSUqXPQ=", "daSpP/WC1Mnfmpu0Fgh+VzMNwmyYTUa2SxCRnndCoZ8="); }
    public static PlayButton CreatePlayButtonB() { return (PlayButton)ObjectFactory.CreateObject("LY2MRvB/0Ab+7LNju1gbJY4FGGjwXChe8/Tk8TZSnPg=", "+8LoevERQo3xZZlgklKQt3Z46TyJNwLRZC1S/Jve0Kw="); }
    public static PlayButton CreatePlayButtonC() { return (PlayButton)ObjectFactory.CreateObject("u2f4cKA0fcKKdorDyMygYy17vWlfb8S/FxbEvkbyE5U=", "7BDX65dH1URsev7AeA2bYbGYbWMSQ/BLojlYim++fJg="); }
}
