// ReSharper disable once CheckNamespace
public class HeartsBoard : UiComponent {
    public UiImage xin_1;
    public UiImage xin_2;
    public UiImage xin_3;

    public const string URL = "ui://sjl9teijrsd4b";

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // xin_1, xin_2 and xin_3 are children 3, 4 and 5 in order; children 0 to 2 are skipped,
        // and each cast throws if that child is not a UiImage.
        xin_1 = (UiImage)GetChildAt(3);
	    xin_2 = (UiImage)GetChildAt(4);
	    xin_3 = (UiImage)GetChildAt(5);
    }

    public static HeartsBoard CreateInstance() {
        return (HeartsBoard) ObjectFactory.CreateObject("Arrow_game", "HeartsPanel");
    }
}
