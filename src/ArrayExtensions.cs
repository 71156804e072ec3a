/// <summary>
/// 按权重从数组中随机取一个元素
/// </summary>
public static class ArrayExtensions
{
	public static T Random<T>(this T[] items, T fallback = null) where T : class, IWeightedItem
    {
        // A null array would make WeightedRandom's sum throw, so null and empty both return
        // fallback here.
        if (items == null || items.Length == 0) return fallback;
        return WeightedRandom.RandomByWeight<T>(items, fallback);
    }
}
