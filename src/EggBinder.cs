/// <summary>
/// Registers EggRewardPanel and EggItem with PackageRegistry. BindAll uses each class's URL
/// constant, and BindEncodedA, B and C register the same two types, in the same order, under their
/// own key pairs. The casts in the factories and in EggRewardPanel's ConstructFromXML need these
/// subclass types.
/// </summary>
public class EggBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(EggRewardPanel.URL, typeof(EggRewardPanel));
		PackageRegistry.SetPackageItemExtension(EggItem.URL, typeof(EggItem));
	}
	public static void BindEncodedA() {
		PackageRegistry.SetPackageItemExtension("zpqSIIsWf3lqfQtOftzxWcq/SP8H37mhySPZsQhuCMY=", typeof(EggRewardPanel));
		PackageRegistry.SetPackageItemExtension("N3xJxKs37i2Gjf/XKlTnJyD1/jLGoonu4PFXaDzNcPw=", typeof(EggItem));
	}
	public static void BindEncodedB() {
		PackageRegistry.SetPackageItemExtension("yvH5YebsK5ulnhipaowU80LQoXfhJ4v1T5ciOYwEDUk=", typeof(EggRewardPanel));
		PackageRegistry.SetPackageItemExtension("DtdsiN3DVzf61dgNGF49V3lDBQZqVDajZQQRT8nyD6E=", typeof(EggItem));
	}

	public static void BindEncodedC() {
		PackageRegistry.SetPackageItemExtension("RBcBkyyuk9EbeHnf4nd0O7GREm/VAJXzWuO534XwuB0=", typeof(EggRewardPanel));
		PackageRegistry.SetPackageItemExtension("A2LlPeaU80dqYaopDw/+euItiztdjJ9EgQ04SfSzTCs=", typeof(EggItem));
	}
}
