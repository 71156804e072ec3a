/*
 * Picks one item from a sequence by weight, returning fallback when the sequence is null or empty.
 */
using System.Linq;

public static class WeightedRandomExtensions
{
    public static T Random<T>(this System.Collections.Generic.IEnumerable<T> items, T fallback = null)
        where T :class, IWeightedItem
    {
        if (items == null)
            return fallback;

        // Reuses the input when it already is a list.
        var list = items as System.Collections.Generic.IList<T> ?? items.ToList();

        if (list.Count == 0)
            return fallback;

        return WeightedRandom.RandomByWeight(list, fallback);
    }
}
