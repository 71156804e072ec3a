/// <summary>
/// Binds the lobby component's controller and a long run of typed children to fields by position.
/// The ten PlayItemButton, two PlayButton, SignButton, TaskPassButton and EggButton children each
/// need their own class to be produced for that child, or the cast in ConstructFromXML throws.
/// State_a and State_b name controller pages 0 and 1, mirrored by instance fields. Children 0, 1,
/// 14 and 17 are left unbound.
/// </summary>
public class HallView : UiComponent {
    public UiController state;
    public ImageLoader bg_loader;
    public PlayItemButton btn_play10;
    public PlayItemButton btn_play9;
    public PlayItemButton btn_play8;
    public PlayItemButton btn_play7;
    public PlayItemButton btn_play6;
    public PlayItemButton btn_play5;
    public PlayItemButton btn_play4;
    public PlayItemButton btn_play3;
    public PlayItemButton btn_play2;
    public PlayItemButton btn_play1;
    public UiGroup panel;
    public UiButton btn_setting;
    public AnimBase bg_parent;
    public TextLabel text_name;
    public UiButton btn_head;
    public UiButton btn_gold;
    public PlayButton btn_play;
    public PlayButton btn_play_1;
    public UiButton btn_album;
    public UiButton btn_secret;
    public UiButton btn_vip;
    public UiButton btn_live;
    public UiButton btn_wheel;
    public SignButton btn_sign;
    public UiButton btn_wv;
    public UiButton btn_shop;
    public TaskPassButton btn_pass;
    public UiButton btn_three_day;
    public UiButton btn_task;
    public UiButton btn_noads;
    public UiButton btn_record;
    public UiButton btn_restore;
    public EggButton btn_egg;
    public UiGroup top_panel;
    public UiButton btn_chat;
    /// <summary>
    /// Defaults to 0 through the int default, matching State_a.
    /// </summary>
    public int _State_a;
    public int _State_b = 1;
    public const string URL = "ui://gytj501copwg9";
    public static HallView CreateInstance() { return (HallView)ObjectFactory.CreateObject("ZM_Lobby_03", "com_hall"); }
    public static HallView CreateHallViewA() { return (HallView)ObjectFactory.CreateObject("FR1LVsmLydYmyvWymT+BeuBmX0hsp8ZxnSILUcnd4pY=", "dCv5m+pVFhSYTCWheUKedsfmWz3SNlFtVtq5p393DEg="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        state = GetControllerAt(0);
        // Binding starts at child 2; children 0 and 1 stay reachable only through GetChildAt.
        bg_loader = (ImageLoader)GetChildAt(2);
        // The play item buttons are bound in reverse: btn_play10 is child 3 and btn_play1 is child
        // 12, so btn_playN sits at index 13 minus N, for example btn_play4 at 9.
        btn_play10 = (PlayItemButton)GetChildAt(3);
        btn_play9 = (PlayItemButton)GetChildAt(4);
        btn_play8 = (PlayItemButton)GetChildAt(5);
        btn_play7 = (PlayItemButton)GetChildAt(6);
        btn_play6 = (PlayItemButton)GetChildAt(7);
        btn_play5 = (PlayItemButton)GetChildAt(8);
        btn_play4 = (PlayItemButton)GetChildAt(9);
        btn_play3 = (PlayItemButton)GetChildAt(10);
        btn_play2 = (PlayItemButton)GetChildAt(11);
        btn_play1 = (PlayItemButton)GetChildAt(12);
        // Child 14 is skipped between panel and btn_setting, so setting is at 15.
        panel = (UiGroup)GetChildAt(13);
        btn_setting = (UiButton)GetChildAt(15);
        // Child 17 is skipped after bg_parent, so text_name is at 18.
        bg_parent = (AnimBase)GetChildAt(16);
        text_name = (TextLabel)GetChildAt(18);
        btn_head = (UiButton)GetChildAt(19);
        btn_gold = (UiButton)GetChildAt(20);
        // Two adjacent PlayButton children, 21 and 22, each of which binds its own label and
        // animation host in its ConstructFromXML.
        btn_play = (PlayButton)GetChildAt(21);
        btn_play_1 = (PlayButton)GetChildAt(22);
        btn_album = (UiButton)GetChildAt(23);
        btn_secret = (UiButton)GetChildAt(24);
        btn_vip = (UiButton)GetChildAt(25);
        btn_live = (UiButton)GetChildAt(26);
        btn_wheel = (UiButton)GetChildAt(27);
        btn_sign = (SignButton)GetChildAt(28);
        btn_wv = (UiButton)GetChildAt(29);
        btn_shop = (UiButton)GetChildAt(30);
        btn_pass = (TaskPassButton)GetChildAt(31);
        btn_three_day = (UiButton)GetChildAt(32);
        btn_task = (UiButton)GetChildAt(33);
        btn_noads = (UiButton)GetChildAt(34);
        btn_record = (UiButton)GetChildAt(35);
        btn_restore = (UiButton)GetChildAt(36);
        // The EggButton child binds its time image and counter label itself when built.
        btn_egg = (EggButton)GetChildAt(37);
        top_panel = (UiGroup)GetChildAt(38);
        btn_chat = (UiButton)GetChildAt(39);
    }
    /// <summary>
    /// Constants for the controller read at controller index 0; code that selects pages can use
    /// these in place of raw numbers.
    /// </summary>
    public const int State_a = 0;
    public const int State_b = 1;
}
