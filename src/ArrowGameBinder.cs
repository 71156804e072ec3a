using UnityEngine;

public class ArrowGameBinder
{
    public static void BindAll()
    {
        // Each call pairs one identifier with one type. Nothing here stops a type from being
        // listed under several identifiers, as the two methods together show.
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijq8to1u", typeof(GiftView));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrsd40", typeof(ArrowGamePanel));
        // ArrowEndIcon, ArrowPoint and GreenButton reuse their classes' URL constants, so editing
        // one of those constants moves this registration with it. The remaining entries are
        // literals that have to be kept in step by hand.
        PackageRegistry.SetPackageItemExtension(ArrowEndIcon.URL, typeof(ArrowEndIcon));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrsd48", typeof(LineTile));
        PackageRegistry.SetPackageItemExtension(ArrowPoint.URL, typeof(ArrowPoint));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrsd4b", typeof(HeartsBoard));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrsd4f", typeof(FingerHint));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrsd4g", typeof(WatchButton));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrto31e", typeof(SavingPotButton));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrto31f", typeof(PettyButton));
        PackageRegistry.SetPackageItemExtension(GreenButton.URL, typeof(GreenButton));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrto31o", typeof(TipsDialog));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrto31q", typeof(ViewContainer));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrto31r", typeof(FlickerView));
        PackageRegistry.SetPackageItemExtension("ui://sjl9teijrto3x", typeof(BottomBar));
    }
    /// <summary>
    /// Same fifteen types, in the same order as BindAll, but under opaque keys. A type added to one
    /// method appears in the other only if that method is edited too.
    /// </summary>
    public static void BindEncodedItems() {
        PackageRegistry.SetPackageItemExtension("eJAAj489hKSuVLECW6VkHRUTOSaGoGmLDY83lertenc=", typeof(GiftView));
        PackageRegistry.SetPackageItemExtension("UlnZL+qTxvKPdcKuBVmRoQHJSqWhH8/YJ3SCAAXuusE=", typeof(ArrowGamePanel));
        PackageRegistry.SetPackageItemExtension("2jmvAss1MoJNRpcR3bqGs/2WlCGi1NYziQEHdRDG7KA=", typeof(ArrowEndIcon));
        PackageRegistry.SetPackageItemExtension("uwHUy6qP1syWyFhah776be7OAm9amB4FY3t5yi29cYc=", typeof(LineTile));
        PackageRegistry.SetPackageItemExtension("WfZV3Oa6CW7Ax4vae3uryweah0LDfUYi4s5nLhULntg=", typeof(ArrowPoint));
        PackageRegistry.SetPackageItemExtension("VtEAkWgdhjTFlK+SDUOK6NCuwpM1L8PcsDL5GFLaWLQ=", typeof(HeartsBoard));
        PackageRegistry.SetPackageItemExtension("KLKDqnsaYukTUnwuzbMVnkR/XWdIC6InDSPgNSNt4eo=", typeof(FingerHint));
        PackageRegistry.SetPackageItemExtension("O/tqW7/fbbZL2X/jspUP/B1b1NJ88GsdD1ycVzksxaY=", typeof(WatchButton));
        PackageRegistry.SetPackageItemExtension("cJHy0km63mQSpxxvi790eBTkGMiZD21Lj0xLY0IWfR8=", typeof(SavingPotButton));
        PackageRegistry.SetPackageItemExtension("FNlyIKI8s2N8b7/V1PuRT+gkQlUU/AxhI6dC/G57Ifw=", typeof(PettyButton));
        PackageRegistry.SetPackageItemExtension("Kvxbsk1T1tgwtEwpT5h3lLr8ex7TJwsXzBD8+vm29QA=", typeof(GreenButton));
        PackageRegistry.SetPackageItemExtension("TsOr16DfApROaSRfsOMSizCuQXIAAygC8UPlPFbb3no=", typeof(TipsDialog));
        PackageRegistry.SetPackageItemExtension("v0zbjO2f89v65s9qA6tn6f5xyUt0gv9KmqnlXPnFPXM=", typeof(ViewContainer));
        PackageRegistry.SetPackageItemExtension("i6qfYweGnpC7ZngaM77+Rdz8PuURkwU8TJDyQ7mW4TQ=", typeof(FlickerView));
        PackageRegistry.SetPackageItemExtension("qFzfWQwD4XfTOJANCuUX26qggP2GWGH3pGMXdpRa1yQ=", typeof(BottomBar));
    }
}
