/// <summary>
/// Registers the task view classes. Four of them use literal URLs and the reward panel uses its URL
/// constant, so each literal must match its item exactly or the class will not be associated.
/// </summary>
public class TaskViewBinder
{
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension("ui://gsmwqt5zp44v0", typeof(TaskView2));
        PackageRegistry.SetPackageItemExtension("ui://gsmwqt5zp44ve", typeof(TaskTab));
        PackageRegistry.SetPackageItemExtension("ui://gsmwqt5zp44vf", typeof(TaskItem));
        PackageRegistry.SetPackageItemExtension("ui://gsmwqt5zp44vh", typeof(ClaimButton2));
        PackageRegistry.SetPackageItemExtension(TaskRewardPanel.URL, typeof(TaskRewardPanel));
    }
}
