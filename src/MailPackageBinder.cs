/*
 * Registers the two mail-package URLs against MailItemView and MailView; both strings match those
 * classes' URL constants.
 */
using UnityEngine;

public class MailPackageBinder {
    public MailPackageBinder()
    {
    }

    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension("ui://oi9nwct7gb0v3", typeof(MailItemView));
        PackageRegistry.SetPackageItemExtension("ui://oi9nwct7m0oh0", typeof(MailView));
    }
}
