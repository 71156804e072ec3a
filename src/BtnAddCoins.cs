using UnityEngine;
using DG.Tweening;

public class MainPackageBinder2
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxazyrcw", typeof(ProgressEndView));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxccp2c6", typeof(LoaderMask));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxccp2c8", typeof(CircleLoaderMask));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxccp2cc", typeof(AlbumsButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxcv0e8", typeof(ProgressLiveView));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxcy61ecy", typeof(UnlockButton2));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxmhxped2", typeof(ClaimTimerButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxp4po17", typeof(ClaimButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxp4po1a", typeof(ClaimStateButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxp4po1b", typeof(VipClaimButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxpjnnce", typeof(SecretButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxpjnncf", typeof(LiveButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxpjnncg", typeof(VipButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxpjnnci", typeof(TaskButton));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxr8lg4q", typeof(WheelView));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxr8lg4r", typeof(WheelItem));
		PackageRegistry.SetPackageItemExtension("ui://c9mmg3dxr8lg4t", typeof(WheelSlots));
	}

	public static void BindAllAlternate()
	{
		PackageRegistry.SetPackageItemExtension("9uzqBguFPz4BTPsoKHtydFJlRPIErtRyCqDxvrmFu8o=", typeof(ProgressEndView));
		PackageRegistry.SetPackageItemExtension("xSf1Eq8uXxYTgha424TlBpdtB9KZ7XdIGHf8apSBhXs=", typeof(LoaderMask));
		PackageRegistry.SetPackageItemExtension("kTFjAIVgxCMFLt+BlxuWhbvrJkt96DDXsKz5NzH0gpE=", typeof(CircleLoaderMask));
		PackageRegistry.SetPackageItemExtension("/ZonqiHlgDep481rDvWx/OF3r6hbOv6oAItP2GaM8hA=", typeof(AlbumsButton));
		PackageRegistry.SetPackageItemExtension("q02D/PTsZNZr76KZG8TJuvv9VrpF2TbDnH6plZWn0Bw=", typeof(ProgressLiveView));
		PackageRegistry.SetPackageItemExtension("8bzAwHG0B/QS2T1rmGSNPMKU3Wk2N8vSF8BgdUPOQMM=", typeof(UnlockButton2));
		PackageRegistry.SetPackageItemExtension("HoaoXgQJSEf1YqdrnMorN/Ft0wDJZ+W58e2osVORsUQ=", typeof(ClaimTimerButton));
		PackageRegistry.SetPackageItemExtension("mHlNErwuN7hLlnPTkF81TJQohNX6P/m2oO5sFmCX82M=", typeof(ClaimButton));
		PackageRegistry.SetPackageItemExtension("sGPTInwZe8I1GrQz9BIpkrhcHCsN20lYf5dxzcEgWLQ=", typeof(ClaimStateButton));
		PackageRegistry.SetPackageItemExtension("og8jLIwTz3utwaDfi8bCjsXaXgN6yFbVGXqj5aetABU=", typeof(VipClaimButton));
		PackageRegistry.SetPackageItemExtension("wgNN6N/0QlDLgA4CA7gNlbQaWGzSIPbrqO2CKvJo1G6=", typeof(SecretButton));
		PackageRegistry.SetPackageItemExtension("wIodijXdn8jUunfaSgqasKzpEMOlGVNtxrUroenzNKI=", typeof(LiveButton));
		PackageRegistry.SetPackageItemExtension("zH6KsExDg/dEQBIH3V+QrrNiZYbYEFqmN6/Ef7L93uE=", typeof(VipButton));
		PackageRegistry.SetPackageItemExtension("hdQNy3/pY2llGX5lB0yPZyV87oeOrcm7JON5nH4EREc=", typeof(TaskButton));
		PackageRegistry.SetPackageItemExtension("YTCCCVLEL8n//CG/kvWe6h9dWjYOV1LXClGnm3DG6mE=", typeof(WheelView));
		PackageRegistry.SetPackageItemExtension("1DcD18qGFGBMJYeRjAopL0SOfCGqDjgK3ar+AB2TWDg=", typeof(WheelItem));
		PackageRegistry.SetPackageItemExtension("Er/qWvHHIJhI+enpz8FK/yd4VuJJyLbG/vn5H4gUQrk=", typeof(WheelSlots));
	}

	/// <summary>
	/// Binds the same 17 classes a third time, to keys that differ from both BindAll and
	/// BindAllAlternate. Each of the three methods therefore adds mappings the other two do not.
	/// </summary>
	public static void BindAllLegacy()
	{
		PackageRegistry.SetPackageItemExtension("i47tRBcoX/qPwKd2vLjRj2IYze+AbZZ/GSgw1lfTQBw=", typeof(ProgressEndView));
		PackageRegistry.SetPackageItemExtension("3nSEvfwC7MUsDfcXlc78Gq/fLrP3tk0d920r7/iJors=", typeof(LoaderMask));
		PackageRegistry.SetPackageItemExtension("f4uYRzMUkmArCMNydn/qSysVJniljSQnJ2bGj9b8zKM=", typeof(CircleLoaderMask));
		PackageRegistry.SetPackageItemExtension("azyXCja05ptNzofv89uneIPfxONiKhbxZnAgzU0CiS4=", typeof(AlbumsButton));
		PackageRegistry.SetPackageItemExtension("Ox8GOuffFXYviirWBjU0S79OC/Y46UBAJaajxZQZTko=", typeof(ProgressLiveView));
		PackageRegistry.SetPackageItemExtension("RFi009RtkKPKTbPY/z/rMTzUDf72kvZR38UUQTtP4hY=", typeof(UnlockButton2));
		PackageRegistry.SetPackageItemExtension("O+CRrYFgd1G9aCvrNmdB5rpyib8LT1OxYmL0DllPZ3s=", typeof(ClaimTimerButton));
		PackageRegistry.SetPackageItemExtension("ap2cH609r9xdvEGOZgobeIQthsjFIwrsjOBLHmtp+G4=", typeof(ClaimButton));
		PackageRegistry.SetPackageItemExtension("ALCBmMohOHzCrWJPDsRKWEd8iSvIn7VHkrCTzfKRcPQ=", typeof(ClaimStateButton));
		PackageRegistry.SetPackageItemExtension("w9KOtomCrWP1CQYYwLvdx5Xz1+/fzaVh+zkGGo5rijE=", typeof(VipClaimButton));
		PackageRegistry.SetPackageItemExtension("PW9HAkkGeiLFHzt/pFaF06VXJF+6hQU0VE40H9nL4Dr=", typeof(SecretButton));
		PackageRegistry.SetPackageItemExtension("f9TbUjCikQAkEiC4lubIXrMuR8Myi3e8WZQOCNl+SDw=", typeof(LiveButton));
		PackageRegistry.SetPackageItemExtension("Uqw/xMEzpzA5ONqnX1tgR2VcnE1KEVf0XB74m5SIJqU=", typeof(VipButton));
		PackageRegistry.SetPackageItemExtension("yeRm6qYDnH+HF4n6sM9c/TTHo33i+vFBVUtnozoLm7A=", typeof(TaskButton));
		PackageRegistry.SetPackageItemExtension("ETTee/V1oGG/HcYzh1xDjcH7Z8zlqcPP8yWVWpv5RHs=", typeof(WheelView));
		PackageRegistry.SetPackageItemExtension("e9jpe/HhCL4mQb3FNL65+Afa4T+kzstncQ6H0OBFxcY=", typeof(WheelItem));
		PackageRegistry.SetPackageItemExtension("2Eq3rnPIm9/zqKaj7P6aNWucUsEYBNetDYEK4lo33uA=", typeof(WheelSlots));
	}
}

/// <summary>
/// Progress bar variant that adds one controller. It derives from ProgressBar rather than
/// UiComponent, so base.ConstructFromXML runs the progress bar's own setup.
/// </summary>
public class ProgressEndView : ProgressBar
{
	public UiController StateController;
	public const string URL = "ui://c9mmg3dxazyrcw";

	public static ProgressEndView CreateInstance()
	{
		return (ProgressEndView)ObjectFactory.CreateObject("LG_Common","progress_end");
	}

	/// <summary>
	/// Controllers have their own index, so controller 0 is independent of any child index.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		StateController = GetControllerAt(0);
	}
	
	/// <summary>
	/// Alternate factory with another identifier pair. The cast throws if ObjectFactory returns
	/// something that is not a ProgressEndView.
	/// </summary>
	public static ProgressEndView CreateSecondary()
	{
		return (ProgressEndView)ObjectFactory.CreateObject("beTZsCRPOhxg/tmlPHbvSgkjXPjOARAzty8cgEJ93lg=", "Otl0Ze4Goa++3L+JO519VmA1w/1yRK5s06b59TK62uI=");
	}
}

/// <summary>
/// Mirrors ProgressEndView with its own URL and the item "progress_live". The two classes share no
/// state, and each instance caches its own controller 0.
/// </summary>
public class ProgressLiveView : ProgressBar
{
	public UiController StateController;
	public const string URL = "ui://c9mmg3dxcv0e8";

	/// <summary>
	/// The three numbered factories differ only in the identifier pair they pass. CreateInstance is
	/// the one that uses the readable package and item names.
	/// </summary>
	public static ProgressLiveView CreateSecondary()
	{
		return (ProgressLiveView)ObjectFactory.CreateObject("STP4ZR/sb91Fmi1qEGk0tCogveNa38XLppfSy8QucPc=", "qvtQmi/Ye4jGHLF5x2ofzbyw8x0qtBdqbS2/iBmkGBc=");
	}

	public static ProgressLiveView CreateTertiary()
	{
		return (ProgressLiveView)ObjectFactory.CreateObject("gaw68kKH+BqyxSAMueHl9isHkkgNrH0DAdxpujIaVNY=", "2cF7xgm7Kkyt30Jsms0oPpp0Nvr3E/XVLzfwZR0955c=");
	}
	
	public static ProgressLiveView CreateQuaternary()
	{
		return (ProgressLiveView)ObjectFactory.CreateObject("Nr8VGJmEUqU0HD0tTAM7eAUPFDtSzPbj5iwBGfJvIgM=", "mU+Rqwq0IiygePWX2TwhKYMQFJUE29dqyDEybYI4ssU=");
	}
	
	public static ProgressLiveView CreateInstance()
	{
		return (ProgressLiveView)ObjectFactory.CreateObject("LG_Common","progress_live");
	}

	/// <summary>
	/// Performs the same single-controller lookup as ProgressEndView.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		StateController = GetControllerAt(0);
	}
}


/// <summary>
/// Wheel screen holding the have_vip controller, the WheelSlots ring and its own spin transition.
/// </summary>
public class WheelView : UiComponent
{
	public UiController have_vip;
	public WheelSlots wheel_;
	public UiTransition SpinTransition;
	public const string URL = "ui://c9mmg3dxr8lg4q";

	public static WheelView CreateInstance()
	{
		return (WheelView)ObjectFactory.CreateObject("LG_Common", "wheel");
	}

	/// <summary>
	/// Child 0 is cast to WheelSlots, so it must be built as that class, whose URL BindAll maps, or
	/// the cast throws. SpinTransition here is this component's transition 0, which is separate
	/// from the SpinTransition field of WheelSlots.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		have_vip = GetControllerAt(0);
		wheel_ = (WheelSlots)GetChildAt(0);
		SpinTransition = GetTransitionAt(0);
	}

	public static WheelView CreateSecondary()
	{
		return (WheelView)ObjectFactory.CreateObject("1l8KqQvYleJbjP69dybi2IG1qWjGMJyfqCO386LDqBw=", "Qf2TaSaJYaqiz2ptO9aFS62Vzjc+MhSlwmoB5yCiQJc=");
	}
	
	public static WheelView CreateTertiary()
	{
		return (WheelView)ObjectFactory.CreateObject("4nx6k3mx+FP+xfbGLmTSnmtFDfVx3Q/o7aa8iHqKAI8=", "0olZWQq4NOPV5EBtHd+TBS5JtFwzoXIEbZGl0vVw2HQ=");
	}
}

/// <summary>
/// Container for the eight wheel slots and their spin and stop transitions.
/// </summary>
public class WheelSlots : UiComponent
{
	public WheelItem Slot0;
	public WheelItem Slot1;
	public WheelItem Slot2;
	public WheelItem Slot3;
	public WheelItem Slot4;
	public WheelItem Slot5;
	public WheelItem Slot6;
	public WheelItem Slot7;
	public UiTransition SpinTransition;
	public UiTransition StopTransition;
	public const string URL = "ui://c9mmg3dxr8lg4t";

	/// <summary>
	/// Slot fields map to consecutive children: SlotN is child N+2, so Slot0 is child 2 and Slot7
	/// is child 9. Children 0 and 1 are not cached. Reordering children in the package shifts every
	/// slot, which makes a cast fail or binds the wrong slot. Transitions 0 and 1 are spin and
	/// stop, in that order.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		Slot0 = (WheelItem)GetChildAt(2);
		Slot1 = (WheelItem)GetChildAt(3);
		Slot2 = (WheelItem)GetChildAt(4);
		Slot3 = (WheelItem)GetChildAt(5);
		Slot4 = (WheelItem)GetChildAt(6);
		Slot5 = (WheelItem)GetChildAt(7);
		Slot6 = (WheelItem)GetChildAt(8);
		Slot7 = (WheelItem)GetChildAt(9);
		SpinTransition = GetTransitionAt(0);
		StopTransition = GetTransitionAt(1);
	}

	public static WheelSlots CreateSecondary()
	{
		return (WheelSlots)ObjectFactory.CreateObject("01hSrjHtILN6oa5PYy2HqShhQyibYJrNyGSV0q91nII=", "cizLx7kUXMhsZiUPjWodo3Ft+sJ4e99yvoXmzFhOAwU=");
	}

	public static WheelSlots CreateInstance()
	{
		return (WheelSlots)ObjectFactory.CreateObject("LG_Common","wheel_");
	}
	
	public static WheelSlots CreateTertiary()
	{
		return (WheelSlots)ObjectFactory.CreateObject("H4ydocsOErZZMdWjWzAXVOx5EmHtZQvMqLXr7/q1tQE=", "SgmC5WbLxZfAPhannyAMw422jBmgsDy5gdH5FiIjvKQ=");
	}
	
	public static WheelSlots CreateQuaternary()
	{
		return (WheelSlots)ObjectFactory.CreateObject("K9w3YcDvEwV6vDU6iz9dR/FgQnvaCvdNWQk0Lo9wHWI=", "IAphjuZCsX3mvP2+qjczRYiFZu3Biikh5ekItrrldQk=");
	}
}
