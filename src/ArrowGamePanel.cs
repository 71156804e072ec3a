// ReSharper disable once CheckNamespace
public class ArrowGamePanel : UiComponent {
    /// <summary>
    /// mode is controller 0 and state is controller 1; both stay null until ConstructFromXML runs.
    /// </summary>
    public UiController mode;
    public UiController state;
    public FlickerView com_ficker;
    public ViewContainer view_container_parent;
    public ArrowPoint point;
    public UiButton btn_close;
    public UiComponent com_money;
    public HeartsBoard HeartsPanel;
    public AnimBase samll_point;
    public TextLabel text_level;
    public BottomBar com_bottom;
    public UiButton btn_signin;
    public PettyButton btn_petty;
    public SavingPotButton btn_saveingpot;
    public UiButton btn_statement;
    public UiGroup panel;
    public FingerHint com_finger;
    public UiButton btn_wv;
    public ProgressBar ch_progress;
    public UiButton com_gem;
    public GiftView com_gift;
    public UiTransition ShowTransition;

    /// <summary>
    /// Package item URL for this component; unlike the turntable classes, this constant is not
    /// registered in ExtensionBinder.
    /// </summary>
    public const string URL = "ui://sjl9teijrsd40";

    public override void ConstructFromXML(XmlNode xml) {
        // Base construction runs first, and every field below is then read by child, controller or
        // transition index, so reordering children in the layout shifts which object each field
        // receives.
        base.ConstructFromXML(xml);

        mode = GetControllerAt(0);
        state = GetControllerAt(1);
        // Each explicit cast throws InvalidCastException if the child at that index has a
        // different type.
        com_ficker = (FlickerView)GetChildAt(2);
        view_container_parent = (ViewContainer)GetChildAt(3);
        point = (ArrowPoint)GetChildAt(4);
        btn_close = (UiButton)GetChildAt(5);
        com_money = (UiComponent)GetChildAt(6);
        HeartsPanel = (HeartsBoard)GetChildAt(7);
        samll_point = (AnimBase)GetChildAt(8);
        // Children 9 and 11 are not bound to any field, so the indices jump from 8 to 10 and from
        // 10 to 12.
        text_level = (TextLabel)GetChildAt(10);
        com_bottom = (BottomBar)GetChildAt(12);
        btn_signin = (UiButton)GetChildAt(13);
        btn_petty = (PettyButton)GetChildAt(14);
        btn_saveingpot = (SavingPotButton)GetChildAt(15);
        btn_statement = (UiButton)GetChildAt(16);
        panel = (UiGroup)GetChildAt(17);
        com_finger = (FingerHint)GetChildAt(18);
        btn_wv = (UiButton)GetChildAt(19);
        ch_progress = (ProgressBar)GetChildAt(20);
        com_gem = (UiButton)GetChildAt(21);
        com_gift = (GiftView)GetChildAt(22);
	    ShowTransition = GetTransitionAt(0);
    }

  
    public static ArrowGamePanel CreateInstance() {
        // Creates item com_arrow_game from package Arrow_game and casts it; a null result passes
        // through the cast as null.
        return (ArrowGamePanel) ObjectFactory.CreateObject("Arrow_game", "com_arrow_game");
    }
}
