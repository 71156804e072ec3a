/// <summary>
/// Button with one controller, one transition and three children at indexes 3 to 5, bound after the
/// base construction. HallView holds ten of these.
/// </summary>
public class PlayItemButton : UiButton {
    public UiController state;
    public AnimBase anim;
    public TextLabel level;
    public TextLabel level1;
    public UiTransition t0;
    public const string URL = "ui://gytj501cnq231y";

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Controller index 0, separate from child indexes.
        state = GetControllerAt(0);
        anim = (AnimBase)GetChildAt(3);
        level = (TextLabel)GetChildAt(4);
        level1 = (TextLabel)GetChildAt(5);
        // Transition index 0, counted apart from children and controllers.
        t0 = GetTransitionAt(0);
    }
    public static PlayItemButton CreateInstance() { return (PlayItemButton)ObjectFactory.CreateObject("ZM_Lobby_03", "btn_item_play"); }
    public static PlayItemButton CreatePlayItemButtonA() { return (PlayItemButton)ObjectFactory.CreateObject("rrR103D3sJ0al5BsoDpRP0UaLybjlowZcArzd5JrTyw=", "6Yry8CaxZXSnLlQunqhAo1WOOV/7dDcXJ1tiZQQ4C68="); }
}
