/// <summary>
/// Component for com_pic_in in LG_secretAlbums whose load step keeps its image loader, child slot
/// 1, in picture.
/// </summary>
public class AlbumPictureDetailItem : UiComponent
{
    public ImageLoader picture;

    public const string URL = "ui://t5s0mx99q9py1a";

    public static AlbumPictureDetailItem CreateInstance()
    {
        return (AlbumPictureDetailItem)ObjectFactory.CreateObject("LG_secretAlbums", "com_pic_in");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // A null child stays null after this cast, while a child of another type makes it throw.
        picture = (ImageLoader)GetChildAt(1);
    }

    public AlbumPictureDetailItem()
    {
    }
}
