/*
 * The main game screen. After base layout construction it caches one controller and 23 children by
 * position into typed fields, several of which use this package's own component types, such as
 * BattleButton, StageStateView, AddButton, PropButton and LookAdButton. CreateInstance builds the
 * screen by package and item name and casts the result.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GameView : UiComponent {
    public UiController gift_switch;
    public UiImage Background;
    public UiButton btn_head;
    public BattleButton btn_pass;
    public UiButton btn_three_day;
    public UiButton btn_game_menu;
    public StageStateView com_stage;
    public UiButton btn_gold;
    public UiButton btn_record;
    public UiButton btn_noads;
    public UiButton btn_live;
    public UiButton btn_vip;
    public UiButton btn_album;
    public UiButton btn_chat;
    public UiButton btn_wv;
    public UiGroup group_;
    public UiComponent slot;
    public AnimBase out_parent;
    public UiButton btn_secret;
    public AddButton btn_add;
    public PropButton btn_back;
    public PropButton btn_remove;
    public PropButton btn_refresh;
    public LookAdButton btn_look_ad;
    public const string URL = "ui://g3iqdlgcopwgw";

    new public static GameView CreateInstance()
    {
        return (GameView)ObjectFactory.CreateObject("ZM_Game_04", "com_game");
    }

    /// <summary>
    /// Every index is a position in the built child list. If the layout's child order changes, a
    /// field can end up pointing at a different child of a compatible type, or the cast throws
    /// InvalidCastException.
    /// </summary>
    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        gift_switch = GetControllerAt(0);
        Background = (UiImage)GetChildAt(0);
        btn_head = (UiButton)GetChildAt(1);
        // Children 2, 5 and 19 to 23 must be created as their custom types, or these casts fail.
        btn_pass = (BattleButton)GetChildAt(2);
        btn_three_day = (UiButton)GetChildAt(3);
        btn_game_menu = (UiButton)GetChildAt(4);
        com_stage = (StageStateView)GetChildAt(5);
        btn_gold = (UiButton)GetChildAt(6);
        btn_record = (UiButton)GetChildAt(7);
        btn_noads = (UiButton)GetChildAt(8);
        btn_live = (UiButton)GetChildAt(9);
        btn_vip = (UiButton)GetChildAt(10);
        btn_album = (UiButton)GetChildAt(11);
        btn_chat = (UiButton)GetChildAt(12);
        btn_wv = (UiButton)GetChildAt(13);
        // Index 14 is skipped: that child gets no field, and binding continues at 15.
        group_ = (UiGroup)GetChildAt(15);
        slot = (UiComponent)GetChildAt(16);
        out_parent = (AnimBase)GetChildAt(17);
        btn_secret = (UiButton)GetChildAt(18);
        btn_add = (AddButton)GetChildAt(19);
        // Three PropButton instances sit at 20, 21 and 22; which prop each one shows is set
        // through its own controller.
        btn_back = (PropButton)GetChildAt(20);
        btn_remove = (PropButton)GetChildAt(21);
        btn_refresh = (PropButton)GetChildAt(22);
        btn_look_ad = (LookAdButton)GetChildAt(23);
    }

    public GameView()
    {
    }
}
