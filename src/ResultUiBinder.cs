/// <summary>
/// Registers five GameResult_08 classes by their URL constants. These include the nested types that
/// GameEndPanel casts to: CashSuccessPanel, CashBroadView inside it, and ArrowEndPopup.
/// </summary>
public class ResultUiBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(CashSuccessPanel.URL, typeof(CashSuccessPanel));
		PackageRegistry.SetPackageItemExtension(CashBroadView.URL, typeof(CashBroadView));
		PackageRegistry.SetPackageItemExtension(ArrowEndPopup.URL, typeof(ArrowEndPopup));
		PackageRegistry.SetPackageItemExtension(ArrowEndAgainPopup.URL, typeof(ArrowEndAgainPopup));
		PackageRegistry.SetPackageItemExtension(GameEndPanel.URL, typeof(GameEndPanel));
	}
}
