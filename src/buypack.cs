/*
 * Declares a reward dialog and four reward cell components: coin, undo, move-out and refresh. The
 * three item cells share one layout, a state controller plus a count label at child 1, and the
 * coin cell has only the label. RewardDialog2 caches one cell of each kind in its node_ fields,
 * three more in its add_ fields, and its first transition. RewardPanelBinder maps these classes to
 * item keys so the dialog's casts to the cell types succeed. The factories create items from
 * package "bkg_reward_new" or from literal string pairs.
 */
using GartaZa;

public class MoveOutRewardCell : UiComponent
{
    /// <summary>
    /// Matches the URL that RewardPanelBinder.BindAll registers for this class.
    /// </summary>
    public const string URL = "ui://xwnagx5bq6oz9";

    /// <summary>
    /// Two state indices, normal 0 and add 1, each with an instance copy of the same value.
    /// </summary>
    public const int State_normal = 0;

    public const int State_add = 1;

    public int _State_normal;

    public int _State_add = 1;

    public UiController state;

    public TextLabel lab_num;

    public static MoveOutRewardCell CreateMoveOutRewardB()
    {
        return (MoveOutRewardCell)ObjectFactory.CreateObject("5HDFUETGop3kjXKWt4ztIWsu9OYGLC+C2zijOXZ4aP0=", "nG29IRzyG1OEcMCQkcHLFD3Orkcs7Qq4QEN1CyNpJms=");
    }

    public static MoveOutRewardCell CreateInstance()
    {
        // Builds the cell from package "bkg_reward_new" and item "com_reward_moveout".
        return (MoveOutRewardCell)ObjectFactory.CreateObject("bkg_reward_new", "com_reward_moveout");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // The state controller is index 0 and the label is child 1; child 0 is not cached.
        state = GetControllerAt(0);
        lab_num = (TextLabel)GetChildAt(1);
    }
}

/// <summary>
/// Same layout as MoveOutRewardCell: a normal/add state controller and a count label at child 1.
/// </summary>
public class RefreshRewardCell : UiComponent
{
    public const string URL = "ui://xwnagx5bq6oza";

    public const int State_normal = 0;

    public const int State_add = 1;

    public int _State_normal;

    public int _State_add = 1;

    public UiController state;

    public TextLabel lab_num;

    public static RefreshRewardCell CreateRefreshRewardB()
    {
        return (RefreshRewardCell)ObjectFactory.CreateObject("it6V60Yi7bk+hiJxna3Ls2d5eZl6hZ05MhpEKDRvfQc=", "skjjoAoZXCn5Ea2l2JHTmoBjy1vZUtEEQFy5K97FhM8=");
    }

    public static RefreshRewardCell CreateRefreshRewardC()
    {
        return (RefreshRewardCell)ObjectFactory.CreateObject("EqBilmye8Rptj/uoyiDRrmIF4Nh9DzAaSlRsHMaBRHE=", "yTU1i4t0S6JSW56TbX6gBKNM58rrK/sDcEdLFzLUU+w=");
    }

    public static RefreshRewardCell CreateInstance()
    {
        // Builds the cell from item "com_reward_refresh" in the same package.
        return (RefreshRewardCell)ObjectFactory.CreateObject("bkg_reward_new", "com_reward_refresh");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Relies on the same layout positions as the other reward cells.
        state = GetControllerAt(0);
        lab_num = (TextLabel)GetChildAt(1);
    }
    public static RefreshRewardCell CreateRefreshRewardD()
    {
        return (RefreshRewardCell)ObjectFactory.CreateObject("G75UyiuoThxQn2jY+GGgR6qo0aMiLV923l+uYDFLNIw=", "3Zy90n7QVbp8P4myaCtI+hjjNB2zK+btX93ry/ru6gU=");
    }
    public static RefreshRewardCell CreateRefreshRewardE()
    {
        return (RefreshRewardCell)ObjectFactory.CreateObject("3Ppco83I2VIWJ+KkrA6zF7NHTRYW2bK1z3Og5InAjlQ=", "hEeMMOxWSxtayp0EA0myzzezRqed7lQDSKbUWij1yFU=");
    }
}

/// <summary>
/// Same layout as MoveOutRewardCell and RefreshRewardCell.
/// </summary>
public class UndoRewardCell : UiComponent
{
    public const string URL = "ui://xwnagx5bq6oz8";

    public const int State_normal = 0;

    public const int State_add = 1;

    public int _State_normal;

    public int _State_add = 1;

    public UiController state;

    public TextLabel lab_num;

    public static UndoRewardCell CreateUndoRewardB()
    {
        return (UndoRewardCell)ObjectFactory.CreateObject("NrHkiI3wQZZqWqspz72woSd9V9S6FWAJ2eFtUDeLjhY=", "Qe+s+cCi8Rxoi+wVsELaGUY2V5OtmfAgUNqvq4PxXt8=");
    }

    public static UndoRewardCell CreateUndoRewardC()
    {
        return (UndoRewardCell)ObjectFactory.CreateObject("6sJPUDRYmx0PbLmdn9pVG6IOnyvcvdJWuPIk01ClSXU=", "iieHNkqVprKjOTuIiZ68mi7bq4OcIYYs7/iYQjTHzGk=");
    }

    public static UndoRewardCell CreateInstance()
    {
        // Builds the cell from item "com_reward_undo".
        return (UndoRewardCell)ObjectFactory.CreateObject("bkg_reward_new", "com_reward_undo");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        state = GetControllerAt(0);
        lab_num = (TextLabel)GetChildAt(1);
    }
    public static UndoRewardCell CreateUndoRewardD()
    {
        return (UndoRewardCell)ObjectFactory.CreateObject("RBN4Uh7RDGjsh6OCSs0ZNYmldfnG2GmgWkZS/GR+3Gw=", "0WVEi0RIDwqeGq+a46qlK38MqiJXcFxrqdf32H8QBG0=");
    }
    public static UndoRewardCell CreateUndoRewardE()
    {
        return (UndoRewardCell)ObjectFactory.CreateObject("sYbB0azWeue3lfKJ6EWC8fJlAUdrdSlMTbWI6KpqMgg=", "x5n0TphXSPLbsdeKcviZ5toLP1ZK9EM8XHSD902RPEw=");
    }
}

/// <summary>
/// The coin cell has no state controller, only a count label.
/// </summary>
public class CoinRewardCell : UiComponent
{
    public static CoinRewardCell CreateCoinRewardB()
    {
                return (CoinRewardCell)ObjectFactory.CreateObject("w84LbSP0xcg1qqvfEDFdPf/CPRKwcsmn1/1ylsYvQUI=", "cOP3lxuyCLeHa8OkAQa1/2ro3OtUxC1QBGSVJYIuAgY=");
    }

    public const string URL = "ui://xwnagx5bq6oz5";

    public TextLabel lab_num;

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // The label is read from child 1, matching the other reward cells; child 0 is not cached.
        lab_num = (TextLabel)GetChildAt(1);
    }

    public static CoinRewardCell CreateInstance()
    {
        // Builds the cell from item "com_reward_coin".
        return (CoinRewardCell)ObjectFactory.CreateObject("bkg_reward_new", "com_reward_coin");
    }
}
/// <summary>
/// The reward dialog: a claim button, a button named btn_mul, animation nodes, two groups, and two
/// sets of reward cells.
/// </summary>
public class RewardDialog2 : UiComponent
{
    public const string URL = "ui://xwnagx5bq6oz0";

    public UiButton btn_claim;

    public AnimBase ani_node;

    public CoinRewardCell node_coin;

    public UndoRewardCell node_undo;

    public RefreshRewardCell node_refresh;

    public MoveOutRewardCell node_move_out;

    public UiGroup node_group;

    public UiButton btn_mul;

    public UndoRewardCell add_undo;

    public AnimBase node_end;

    public MoveOutRewardCell add_move_out;

    public RefreshRewardCell add_refresh;

    public UiGroup ani_group;

    public UiTransition ShowTransition;
    public static RewardDialog2 CreateRewardDialogB()
    {
        return (RewardDialog2)ObjectFactory.CreateObject("hxfCJSFyzQay+FgFJlZECSgf1BEzcVtfWX0HDa72soo=", "HWB6DfDtWFCpi4By19Ep3JbowO1lrnoWu2PLpGvAV7s=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Fields are filled in child-index order, 0 to 13, skipping 8, rather than in the order
        // they are declared. Each cast requires the layout to create that exact type at that
        // index.
        ani_node = (AnimBase)GetChildAt(0);
        // Children 1 to 4 are the coin, undo, move-out and refresh cells in that order. Note that
        // move-out sits at index 3 and refresh at 4.
        node_coin = (CoinRewardCell)GetChildAt(1);
        node_undo = (UndoRewardCell)GetChildAt(2);
        node_move_out = (MoveOutRewardCell)GetChildAt(3);
        node_refresh = (RefreshRewardCell)GetChildAt(4);
        node_group = (UiGroup)GetChildAt(5);
        btn_mul = (UiButton)GetChildAt(6);
        btn_claim = (UiButton)GetChildAt(7);
        node_end = (AnimBase)GetChildAt(9);
        // Children 10 to 12 are a second undo, move-out and refresh cell of the same types as
        // children 2 to 4; there is no second coin cell.
        add_undo = (UndoRewardCell)GetChildAt(10);
        add_move_out = (MoveOutRewardCell)GetChildAt(11);
        add_refresh = (RefreshRewardCell)GetChildAt(12);
        ani_group = (UiGroup)GetChildAt(13);
        // Caches the first transition; a layout with no transitions gives no usable value here.
        ShowTransition = GetTransitionAt(0);
    }

    public static RewardDialog2 CreateRewardDialogC()
    {
        return (RewardDialog2)ObjectFactory.CreateObject("uoaKRK8kpdFIcyzdUlburLankrcc4jVYab07mJeIxaQ=", "xo8xzTnooOC+xN0OAiSzEnnCd5IzajDXUDLb8ukMOr8=");
    }

    public static RewardDialog2 CreateInstance()
    {
        // Builds the dialog from item "com_reward_mul" in package "bkg_reward_new".
        return (RewardDialog2)ObjectFactory.CreateObject("bkg_reward_new", "com_reward_mul");
    }
    public static RewardDialog2 CreateRewardDialogD()
    {
        return (RewardDialog2)ObjectFactory.CreateObject("cyy9fZ7vKxf3sJ1DJxI+gLHdY6Wfoj6rYW+DiHpDbRU=", "Qshf+RRepmEUMZrV42VSzDlj2jqt+d/Q7RIbL2uinLM=");
    }
    public static RewardDialog2 CreateRewardDialogE()
    {
        return (RewardDialog2)ObjectFactory.CreateObject("zejG2zcZOsaEZ6fx6YeHUyt2xjbEJW7mY1KNIrTl6TM=", "xCwK6WMAX8+FJ+FH0yXR20RQP0mRhYGoet935IsYEZ4=");
    }
}

public class RewardPanelBinder
{
    /// <summary>
    /// Maps the five reward classes under a first set of literal key strings, in the same class
    /// order as BindAll.
    /// </summary>
    public static void RegisterHashedRewardItemsA()
    {
        PackageRegistry.SetPackageItemExtension("F/Z1Wm79/2RvjQeVGrxRzCZjkkhXrljKUuApFIF6SLA=", typeof(RewardDialog2));
        PackageRegistry.SetPackageItemExtension("hu9yKfuDEL03akFXnIETgxH+r+vwnHhpnaoHjtTq4vU=", typeof(CoinRewardCell));
        PackageRegistry.SetPackageItemExtension("RFcPK0kn0aJT1BDsbAAu0cylA4LKXL/qdwiMUHyB6U0=", typeof(UndoRewardCell));
        PackageRegistry.SetPackageItemExtension("h0sTRHLoOeotDJgci4v9nHs1wS7nYCvnmCS0QZqAJtE=", typeof(MoveOutRewardCell));
        PackageRegistry.SetPackageItemExtension("68NlIO3qX+RrGFS9xKNe7Avw1EbAumYnICusTTT4T60=", typeof(RefreshRewardCell));
    }

    public static void BindAll()
    {
        // Each URL equals the URL constant of the mapped class. RewardDialog2's casts to the cell
        // types depend on the cell mappings registered here.
        PackageRegistry.SetPackageItemExtension("ui://xwnagx5bq6oz0", typeof(RewardDialog2));
        PackageRegistry.SetPackageItemExtension("ui://xwnagx5bq6oz5", typeof(CoinRewardCell));
        PackageRegistry.SetPackageItemExtension("ui://xwnagx5bq6oz8", typeof(UndoRewardCell));
        PackageRegistry.SetPackageItemExtension("ui://xwnagx5bq6oz9", typeof(MoveOutRewardCell));
        PackageRegistry.SetPackageItemExtension("ui://xwnagx5bq6oza", typeof(RefreshRewardCell));
    }
    public static void RegisterHashedRewardItemsB()
    {
        // A second alternate key set covering the same five classes.
        PackageRegistry.SetPackageItemExtension("WZYHVAkAM/tpqP6MqeXyRZl3LQxIGlv6CI9V0wdyLcI=", typeof(RewardDialog2));
        PackageRegistry.SetPackageItemExtension("9gSBGKQv512s0Sw+4oQN+5FFofQBHQI+Ow1Leatg8/c=", typeof(CoinRewardCell));
        PackageRegistry.SetPackageItemExtension("ezuVpGPaoWqQz2B37hwXg4JZQcHQOMHZAkLdluNtskw=", typeof(UndoRewardCell));
        PackageRegistry.SetPackageItemExtension("3jXDpu9pmLekN2QyvYtPH/XH91IeMSZDeryiIfwKhiI=", typeof(MoveOutRewardCell));
        PackageRegistry.SetPackageItemExtension("HROZuVhxlBjBiR2Y048bdvK9oRt1Xy2sDoAsMsd3upk=", typeof(RefreshRewardCell));
    }
        public static void RegisterHashedRewardItemsC()
    {
        // A third alternate key set covering the same five classes; each of these methods
        // registers only its own keys.
        PackageRegistry.SetPackageItemExtension("QhWp8pbGhDLfkZQUjXDqoCsuP2lqrb3l7KvYRWJRSs8=", typeof(RewardDialog2));
        PackageRegistry.SetPackageItemExtension("g+eRenKEXPcd6JbNmZiAD0GSnEh7MEaUV8MF6u0+0I4=", typeof(CoinRewardCell));
        PackageRegistry.SetPackageItemExtension("R8WQpt5wLqbRR0yCF+9MVCrIA8+0AVNTofwirn9xCd4=", typeof(UndoRewardCell));
        PackageRegistry.SetPackageItemExtension("GAeG1AfaMdBk9ncz48R9Z3ewwCQ6AdlGcTwE4k1/Jl8=", typeof(MoveOutRewardCell));
        PackageRegistry.SetPackageItemExtension("PW5pD2l4TFCXM2u+iR9w3X67N86x5aMXLkBjy9ZPg+Q=", typeof(RefreshRewardCell));
    }
}
