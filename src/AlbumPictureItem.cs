/// <summary>
/// Component for com_pic in LG_secretAlbums that follows the same pattern as the detail item,
/// keeping the image loader from child slot 1.
/// </summary>
public class AlbumPictureItem : UiComponent
{
    public ImageLoader picture;

    public const string URL = "ui://t5s0mx99q9py17";

    public static AlbumPictureItem CreateInstance()
    {
        return (AlbumPictureItem)ObjectFactory.CreateObject("LG_secretAlbums", "com_pic");
    }

    public AlbumPictureItem()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        picture = (ImageLoader)GetChildAt(1);
    }
}
