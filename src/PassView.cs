/// <summary>
/// Binds nine children of the pass screen to fields by position after the base construction,
/// leaving indexes 0, 3, 4, 6, 7, 11 and 13 unbound. Children 2 and 8 need PassProgressBar and
/// PassListPanel to be produced for them, or the casts throw. The named factories differ from
/// CreateInstance only in the strings they pass.
/// </summary>
public class PassView : UiComponent {
    public UiButton btn_recive;
    public PassProgressBar progress_pass;
    public TextLabel text_level;
    public PassListPanel list_panel;
    public UiButton btn_tips;
    public UiButton gold;
    public TextLabel remain_time;
    public UiGroup group_;
    public UiButton close;
    public const string URL = "ui://wyu9msxws27h0";
    public static PassView CreateInstance() { return (PassView)ObjectFactory.CreateObject("ZM_Pass_14", "com_pass_view"); }
    /// <summary>
    /// Despite the name, this returns a PassView through the same cast as CreateInstance; only the
    /// strings differ.
    /// </summary>
    public static PassView CreateMessageView() { return (PassView)ObjectFactory.CreateObject("ZFbIiTy7eLi/eDZ2499+9rf35G5axhZt/2BwAmri9+M=", "an2oIGMx8xN7zdkJN0Gmi4qEE4/KwyadP1qJ20t2Tdw="); }
    public static PassView CreateMainView() { return (PassView)ObjectFactory.CreateObject("Zoa9zzEEQl2e8g2pFFaOqit7cGEnAbbCecqMH1gku0I=", "P7xZ8W19GdsBZBISgVQzCILrLfMwXdBlz/pVZngiBXk="); }
    public static PassView CreateSecondaryView() { return (PassView)ObjectFactory.CreateObject("ympX/Z09rmGUYMPupEAll4OdbPfIEuHs9CFyJ7Nj318=", "mNu36dsL5a1+kZv9DHYrui/P9IWYgm63iWsIe8uHrjE="); }
    public static PassView CreateFyiView() { return (PassView)ObjectFactory.CreateObject("UgxmN12ThgTQ8oztDTW+uuV35c5oGaZWC+AIpxjIBX8=", "/IfkNEBULPGMi/nQma8yJcohZf5oDRk5ZQ8sfYve6wg="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Binding starts at child 1; child 0 has no field.
        btn_recive = (UiButton)GetChildAt(1);
        progress_pass = (PassProgressBar)GetChildAt(2);
        text_level = (TextLabel)GetChildAt(5);
        // Indexes jump from 5 to 8, skipping children 6 and 7.
        list_panel = (PassListPanel)GetChildAt(8);
        btn_tips = (UiButton)GetChildAt(9);
        gold = (UiButton)GetChildAt(10);
        remain_time = (TextLabel)GetChildAt(12);
        // Child 13 is skipped before the group, and the close button is the last bound child at
        // 15.
        group_ = (UiGroup)GetChildAt(14);
        close = (UiButton)GetChildAt(15);
    }
}
