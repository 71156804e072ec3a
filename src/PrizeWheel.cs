// ReSharper disable once CheckNamespace
public class PrizeWheel : UiComponent {
    public AnimBase point;
    public PrizeDisc disc;
    public AnimBase light_parent;
    public UiButton close;
    public SpinButton btn_spin;
    public TextLabel title1;
    public RichTextBase limit;

    public const string URL = "ui://8k6ttzvxsebxa";
    
    public PrizeWheel() {}

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);

        // Children 1 and 3 to 8 are bound; children 0 and 2 are skipped.
        point = (AnimBase)GetChildAt(1);
        // disc and btn_spin are cast to PrizeDisc and SpinButton, both types whose URLs
        // ExtensionBinder registers alongside this class.
        disc = (PrizeDisc)GetChildAt(3);
        light_parent = (AnimBase)GetChildAt(4);
        close = (UiButton)GetChildAt(5);
        btn_spin = (SpinButton)GetChildAt(6);
        title1 = (TextLabel)GetChildAt(7);
        limit = (RichTextBase)GetChildAt(8);
    }

    public static PrizeWheel CreateInstance() {
        // Creates com_wheel from ZM_Turntable_11 and casts it to PrizeWheel.
        return (PrizeWheel) ObjectFactory.CreateObject("ZM_Turntable_11", "com_wheel");
    }
}
