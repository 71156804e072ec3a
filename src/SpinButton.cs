// ReSharper disable once CheckNamespace
public class SpinButton : UiButton {
    /// <summary>
    /// Defaults to 0 like Spin_none and State_None; the two constant groups overlap, since 0 and 1
    /// appear in both and only State_Limit uses 2.
    /// </summary>
    public int _Spin_none;
    public int _State_None;
    public const int Spin_none = 0;
    public const int Spin_grey = 1;
    public const int State_None = 0;
    public const int State_Video = 1;
    public const int State_Limit = 2;

    public UiController cont_spin;
    public UiController cont_state;
    public TextLabel text_time;

    public const string URL = "ui://8k6ttzvxn6lkt";

    public int _Spin_grey = 1;
    public int _State_Video = 1;
    public int _State_Limit = 2;

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // cont_spin is controller 0 and cont_state is controller 1; text_time is child 3, with
        // children 0 to 2 unbound.
        cont_spin = GetControllerAt(0);
        cont_state = GetControllerAt(1);
        text_time = (TextLabel)GetChildAt(3);
    }

    public static SpinButton CreateInstance() {
        // Built from btn_go1 in ZM_Turntable_11 and cast to SpinButton.
        return (SpinButton) ObjectFactory.CreateObject("ZM_Turntable_11", "btn_go1");
    }
}
