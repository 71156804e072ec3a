/// <summary>
/// Wrapper component from the LG_LuckyGift package around a single image loader at child 1, bound
/// after the base layout is read. It offers a named factory path and four keyed ones, all cast to
/// this class.
/// </summary>
public class LuckyGiftPicture : UiComponent {
    public static LuckyGiftPicture CreateWithKeysD() {
        return (LuckyGiftPicture)ObjectFactory.CreateObject("dwXw/rCAUsg9QyfNPFO0Ax0M6AY94H+0507APS3Am0o=", "Exlq1ar/pw7pyCeGnIscXfKbE3/QpzyXhjsXYb8Umnw=");
    }
    public static LuckyGiftPicture CreateWithKeysA() {
        return (LuckyGiftPicture)ObjectFactory.CreateObject("CRiclCROgfwhgnlrwsl/FIU9tLu08dEHX5uq0Chy4dw=", "xB5/xtGb/X8cDecXwrVy/nrz/lAAOkUYRpU0iaSx1K4=");
    }
    public static LuckyGiftPicture CreateWithKeysB() {
        return (LuckyGiftPicture)ObjectFactory.CreateObject("3Loi6N9YHmXaHHW5+BhcMmJLkawcemvd0k9u50VO1C4=", "qt7A0fp1E0L1GfaLx96NIrsuXckIz4tiTkUVkOk2H4s=");
    }
    public LuckyGiftPicture() {
    }
    public ImageLoader picture;
    public const string URL = "ui://8f5ysgjwksdzk";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Child 0 is left unbound. If the loader moves in the layout, this index must move with
        // it; otherwise the cast throws when the child at 1 is not an ImageLoader.
        picture = (ImageLoader)GetChildAt(1);
    }
    public static LuckyGiftPicture CreateInstance() {
        return (LuckyGiftPicture)ObjectFactory.CreateObject("LG_LuckyGift", "com_pic");
    }
    public static LuckyGiftPicture CreateWithKeysC() {
        return (LuckyGiftPicture)ObjectFactory.CreateObject("Rg4aWIo47ThOtwOD4BXzwUwsF/ELJdpSXoK1X4JZvvk=", "a0OAz3LKMPZvkbkYiN5uLyHOnQoImTwhNMj6CIOOtfU=");
    }
}
