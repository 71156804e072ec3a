// ReSharper disable once CheckNamespace
public class PettyButton : UiButton {
    public UiGroup kuang;
    public UiTransition ShowTransition;

    public const string URL = "ui://sjl9teijrto31f";

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // kuang is child 4, with children 0 to 3 unbound, and ShowTransition is transition 0; both
        // fields are null before this method runs.
        kuang = (UiGroup)GetChildAt(4);
        ShowTransition = GetTransitionAt(0);
    }

    public static PettyButton CreateInstance() {
        return (PettyButton) ObjectFactory.CreateObject("Arrow_game", "btn_petty");
    }
}
