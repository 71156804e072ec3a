using UnityEngine;

/// <summary>
/// Pairs the eight ZM_Petty classes with their URLs. Four of them use their URL constants, and four
/// use literal strings.
/// </summary>
public class PettyPackageBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(PettyAwardDialog.URL, typeof(PettyAwardDialog));
		PackageRegistry.SetPackageItemExtension(RewardGetPanel.URL, typeof(RewardGetPanel));
		// AccountPanel, ConfirmPanel, SuccessPanel and DetailPanel are keyed by string literals,
		// so a URL change for them has to be made here.
		PackageRegistry.SetPackageItemExtension("ui://e9w4rbkqkbzo4", typeof(AccountPanel));
		PackageRegistry.SetPackageItemExtension("ui://e9w4rbkqkbzo5", typeof(ConfirmPanel));
		PackageRegistry.SetPackageItemExtension("ui://e9w4rbkqkbzo8", typeof(SuccessPanel));
		PackageRegistry.SetPackageItemExtension(LastNamePanel.URL, typeof(LastNamePanel));
		PackageRegistry.SetPackageItemExtension("ui://e9w4rbkqkbzob", typeof(DetailPanel));
		PackageRegistry.SetPackageItemExtension(SecondConfirmPanel.URL, typeof(SecondConfirmPanel));
	}
}
