// ReSharper disable once CheckNamespace
public class FingerHint : UiComponent {
    public UiImage finger;
    public UiTransition ShowTransition;

    public const string URL = "ui://sjl9teijrsd4f";

    public static FingerHint CreateInstance() {
        // Creates com_finger from Arrow_game and casts the result to FingerHint.
        return (FingerHint) ObjectFactory.CreateObject("Arrow_game", "com_finger");
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);

        // finger is child 0 and ShowTransition is transition 0; both stay null until base
        // construction and these lookups have run.
        finger = (UiImage)GetChildAt(0);
	    ShowTransition = GetTransitionAt(0);
    }
}
