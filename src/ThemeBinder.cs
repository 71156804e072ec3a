/*
 * Registers ThemePanel and ThemeSwitchButton with PackageRegistry. BindAll uses the URL constants,
 * and BindEncodedA, B and C each use their own opaque key pair in the same order. ThemePanel casts
 * four of its children to ThemeSwitchButton, so that type's mapping has to exist before a panel is
 * built.
 */
using UnityEngine;

public class ThemeBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(ThemePanel.URL, typeof(ThemePanel));
		PackageRegistry.SetPackageItemExtension(ThemeSwitchButton.URL, typeof(ThemeSwitchButton));
	}

	public static void BindEncodedA() {
		PackageRegistry.SetPackageItemExtension("3qtbx3VLblbc1GQSAFQfg5KpN6NgYZlm/8yp9dJSQH8=", typeof(ThemePanel));
		PackageRegistry.SetPackageItemExtension("2KTada+n/Bukq6/ysBBF2Nv+ka2z+Z19EvTIqaJ4hIo=", typeof(ThemeSwitchButton));
	}

	public static void BindEncodedB() {
		PackageRegistry.SetPackageItemExtension("5TpbeqnU660b/7Sxp7XvhtEZ1MGTy94HXWO631J5Kyc=", typeof(ThemePanel));
		PackageRegistry.SetPackageItemExtension("JV7L1eleMiml/5f66MtrPtgi0V6vyf8ZW1QcRhkMWqI=", typeof(ThemeSwitchButton));
	}

	public static void BindEncodedC() {
		PackageRegistry.SetPackageItemExtension("jYxI6hmccueqG5M05B+R+HsGL6jMd1xesXqVQewQmaQ=", typeof(ThemePanel));
		PackageRegistry.SetPackageItemExtension("9CZaPyJTv4VedwWubOV3NYpOnQUr+gYWL+k5nwcx+5o=", typeof(ThemeSwitchButton));
	}
}
