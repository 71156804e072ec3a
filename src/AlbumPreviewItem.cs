/// <summary>
/// Preview cell with a state controller, a nested picture detail item at child 0 and a detail
/// button at child 3, all bound after the base layout is read. Creation goes through the factory,
/// either by name or by one of two key pairs.
/// </summary>
public class AlbumPreviewItem : UiComponent {
    public static AlbumPreviewItem CreateWithKeysA() {
        return (AlbumPreviewItem)ObjectFactory.CreateObject("TbfGNqoPDh3/UFKBX7ZIUVFPNfuCTnhQv8SwauOkpXM=", "9gvr1rASSorIQJpRe69/q1ACDA5aj2j+PnZ25l+jOVs=");
    }
    public static AlbumPreviewItem CreateInstance() {
        return (AlbumPreviewItem)ObjectFactory.CreateObject("LG_secretAlbums", "item_scAlbumPreview");
    }
    public AlbumPreviewItem() {
    }
    public static AlbumPreviewItem CreateWithKeysB() {
        return (AlbumPreviewItem)ObjectFactory.CreateObject("MjRQbh34ol9dyzbR5CZNIhFUAlRVAlXv1smaRM/S3+g=", "GR3vohIDNwIDA4H2OY53SfSa1l2aoc0w3mGYU15ej4s=");
    }
    public UiController state;
    public AlbumPictureDetailItem PicIn;
    public UiButton btn_detail;
    public const string URL = "ui://t5s0mx99cv0ee";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        state = GetControllerAt(0);
        // The cast to AlbumPictureDetailItem needs AlbumBinder's mapping for that item; children 1
        // and 2 stay unbound.
        PicIn = (AlbumPictureDetailItem)GetChildAt(0);
        btn_detail = (UiButton)GetChildAt(3);
    }
}
