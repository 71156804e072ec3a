// ReSharper disable once CheckNamespace
public class GiftView : UiComponent {
    public TextLabel text_gift;

    public const string URL = "ui://sjl9teijq8to1u";

    public static GiftView CreateInstance() {
        return (GiftView) ObjectFactory.CreateObject("Arrow_game", "com_gift");
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // text_gift is child 2; children 0 and 1 are not bound, so inserting a child before index
        // 2 changes what this cast reads.
        text_gift = (TextLabel)GetChildAt(2);
    }
}
