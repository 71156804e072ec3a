/// <summary>
/// Registers RewardDialog with PackageRegistry under its URL constant.
/// </summary>
public class RewardBinder
{
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension(RewardDialog.URL, typeof(RewardDialog));
    }
}
