/*
 * Registers RecordPopup, RecordItem and RecordPanel with PackageRegistry in three forms. BindAll
 * uses each class's URL constant, and BindEncodedA and BindEncodedB use separate opaque keys, each
 * listing the three types in the same order. The popup nests a panel that nests rows, so all three
 * types need registering before a popup is built for its nested casts to succeed.
 */
using UnityEngine;

public class RecordBinder
{
	public static void BindEncodedA() {
		PackageRegistry.SetPackageItemExtension("BHRVbORL5T/9WGV8v3fCobvYXKlStxR/aLIyfeir2G4=", typeof(RecordPopup));
		PackageRegistry.SetPackageItemExtension("nZKHK+4UKexjtbbzxUOdZb7we3zB9HhNX9YEMRloVlI=", typeof(RecordItem));
		PackageRegistry.SetPackageItemExtension("gPbfLe+Wsqavb0adACG5JBXNv/gvW62pGTnMGBD40/s=", typeof(RecordPanel));
	}
	
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(RecordPopup.URL, typeof(RecordPopup));
		PackageRegistry.SetPackageItemExtension(RecordItem.URL, typeof(RecordItem));
		PackageRegistry.SetPackageItemExtension(RecordPanel.URL, typeof(RecordPanel));
	}
	
	public static void BindEncodedB() {
		PackageRegistry.SetPackageItemExtension("ZHPPZG91Jz3UzVGu200+HN8bS6hdIiRJNhS2ypqWtps=", typeof(RecordPopup));
		PackageRegistry.SetPackageItemExtension("Sj2crerApViXulqOW/o97I37MdyIUgFBT4UuW75doz4=", typeof(RecordItem));
		PackageRegistry.SetPackageItemExtension("FrVjnbCRMR518hGiyJXuO9bJPJ5k2hP3O1pdZZJKmTo=", typeof(RecordPanel));
	}
}
