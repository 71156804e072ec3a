/*
 * UI component classes built from a package description. Each class's ConstructFromXML lets the
 * base class build the component first, then reads selected children by fixed position and casts
 * each into a typed field. Static factories ask ObjectFactory for an instance by package name and
 * component name, and the variant factories do the same with other string pairs. Child positions
 * must match the layout of the component being built, since a child of another type makes the cast
 * throw InvalidCastException.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class AccountPanel : UiComponent
{
    public ConfirmPanel com_email;
    public SuccessPanel com_first_name;
    public LastNamePanel com_last_name;
    public UiButton btn_confirm;
    public const string URL = "ui://e9w4rbkqkbzo4";

    public static AccountPanel CreateInstance()
    {
        // Returns whatever ObjectFactory builds for package ZM_Petty and component com_account,
        // cast to AccountPanel; an object of a different type throws InvalidCastException.
        return (AccountPanel)ObjectFactory.CreateObject("ZM_Petty", "com_account");
    }

    public static AccountPanel CreateVariantA()
    {
        return (AccountPanel)ObjectFactory.CreateObject("EW5UW6SUY4et2KY0Pl0xZoEIJc0jf1b1h42onVF5HDs=", "kO2+EsVNwtn4yKpYNnYKbCeVmEzcV/WSGF7TFuzFNTM=");
    }

    public static AccountPanel CreateVariantB()
    {
        return (AccountPanel)ObjectFactory.CreateObject("a6RQnx+gNEVM1FvU/b8Rgzt1vOHPXjj3K/lmeazsM5I=", "dp3K0rnNCPRkB5CDmr0bn8GTsE94UusNa1h0JTq6mV8=");
    }

    public static AccountPanel CreateVariantC()
    {
        return (AccountPanel)ObjectFactory.CreateObject("cPmKvukXwK77d4Rm3zY8ohOfMSJY+bhU3XNfnBaAt+8=", "2ecqwF5PCeKWbwOSx2NrBMjWNdMFk7l3QDXgdrgjmHs=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        // The base call comes first and the positional lookups follow; positions 0 to 3 are not
        // bound to fields.
        base.ConstructFromXML(xml);

        com_email = (ConfirmPanel)GetChildAt(4);
        com_first_name = (SuccessPanel)GetChildAt(5);
        com_last_name = (LastNamePanel)GetChildAt(6);
        btn_confirm = (UiButton)GetChildAt(7);
    }

    public static AccountPanel CreateVariantD()
    {
        return (AccountPanel)ObjectFactory.CreateObject("lI34DHtDxJZPjOn2Jo15CFvUQErj6kUtsoApb5Mqctc=", "h9Iy1XP3TZNxPbUH0IEaqGZtXE9XMdyqSMpZ+xlVAiU=");
    }
}
public class DetailPanel : UiComponent
{
    public TextLabel text_amount;
    public TextLabel text_data;
    public TextLabel text_order;
    public TextLabel text_email;
    public TextLabel text_limit;
    public UiButton btn_redeem;
    public const string URL = "ui://e9w4rbkqkbzob";

    public static DetailPanel CreateVariantA()
    {
        // Uses a different package and component pair from CreateInstance but casts to the same
        // class, so that pair must produce a DetailPanel.
        return (DetailPanel)ObjectFactory.CreateObject("jn6vZlKbR6ftDiQjJQ1yqWEsWKECyKLkb/gkVcwxKLw=", "Q+wfuSkBwu7HK2yOrmjoFKqM7c6oyUrF28v3Wnbx27w=");
    }

    public static DetailPanel CreateInstance()
    {
        return (DetailPanel)ObjectFactory.CreateObject("ZM_Petty", "com_detail");
    }

    public static DetailPanel CreateVariantB()
    {
        return (DetailPanel)ObjectFactory.CreateObject("Z+A47rmAX2lp2tdcFDUGDxCrP0RZFHqhWd1dCmh31U8=", "r6hGiLAm8AyNZD/uc2nGlfBKZkWceIxTZpaV2yJVAfI=");
    }

    public static DetailPanel CreateVariantC()
    {
        return (DetailPanel)ObjectFactory.CreateObject("XW3ex7gYPOMaI7G9ZmFZ47qpbjHi0V+7qoLJQeKv1SM=", "P7b7BkdyAoAiva06rTfYaBWKDtJanNKLDSIdNk76AGo=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // The five labels sit at consecutive positions 2 to 6 and the button at position 10, so
        // positions 0, 1 and 7 to 9 are left unbound.
        text_amount = (TextLabel)GetChildAt(2);
        text_data = (TextLabel)GetChildAt(3);
        text_order = (TextLabel)GetChildAt(4);
        text_email = (TextLabel)GetChildAt(5);
        text_limit = (TextLabel)GetChildAt(6);
        btn_redeem = (UiButton)GetChildAt(10);
    }
}
public class ConfirmPanel : UiComponent
{
    public InputField enter_email;
    public const string URL = "ui://e9w4rbkqkbzo5";

    public static ConfirmPanel CreateVariantA()
    {
        return (ConfirmPanel)ObjectFactory.CreateObject("fgiqrdzmTeLdbWyoIbynWcJkBWwCHMusmrtwgyaJOZo=", "b/wTtcfexxtLEBUn/gEg+XsjK7Xyn71iPf4SIHXKu1M=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Only the input at position 2 is bound to a field.
        enter_email = (InputField)GetChildAt(2);
    }

    public static ConfirmPanel CreateVariantB()
    {
        return (ConfirmPanel)ObjectFactory.CreateObject("zh4FiEg8I/8RtI5pwfLaDPSFVMH/JNxPZctOCAcF9Q8=", "YBZE/Samo3dTk3u7kr1xjKMBmfPylWqpQbYjfO0a+As=");
    }

    public static ConfirmPanel CreateVariantC()
    {
        return (ConfirmPanel)ObjectFactory.CreateObject("SHaDdEex60+Q/X9rdRVHCaoVpSPkIUIF9jkjcgg4krE=", "TW+M/s2HFZNuVriBEhwsL+yzd5KMcCAnM35+Do55R1c=");
    }

    public static ConfirmPanel CreateInstance()
    {
        return (ConfirmPanel)ObjectFactory.CreateObject("ZM_Petty", "com_email");
    }

    public static ConfirmPanel CreateVariantD()
    {
        return (ConfirmPanel)ObjectFactory.CreateObject("1Isu7xbIGh0Qj7I3G/MhGZAU6jhjTenqvFqmcet8imk=", "wZd+2melxFo64+F01XVR+1xFWaZIfpKHoUQzvCGoMpM=");
    }
}
public class SuccessPanel : UiComponent
{
    public InputField enter_first_name;

    public const string URL = "ui://e9w4rbkqkbzo8";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Same single-input layout as ConfirmPanel, with the InputField at position 2.
        enter_first_name = (InputField)GetChildAt(2);
    }

    public static SuccessPanel CreateInstance()
    {
        return (SuccessPanel)ObjectFactory.CreateObject("ZM_Petty", "com_firstName");
    }
}
