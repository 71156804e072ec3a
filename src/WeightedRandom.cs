using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 根据 psn 权重随机选择元素
/// </summary>
public static class WeightedRandom
{
    private static readonly Random random = new Random();

    /// <summary>
    /// 根据权重随机获取一个元素（推荐使用，泛型版本）
    /// </summary>
    /// <typeparam name="T">必须实现 IWeightedItem 接口</typeparam>
    /// <param name="items">元素数组</param>
    /// <param name="fallback">数组为空或权重非法时返回的回退元素</param>
    /// <returns>随机选中的元素，若无有效元素则返回 fallback</returns>
    public static T RandomByWeight<T>(IList<T> items, T fallback) where T : class, IWeightedItem
    {
        // 1. 计算总权重
        int total = items.Sum(e => e.SerialNumber);
        // LINQ's int Sum is checked, so an oversized total throws OverflowException. A zero or
        // negative total returns fallback.
        if (total <= 0)
            return fallback;

        // 2. 随机落点 [0, total)
        int pick = random.Next(0, total);

        // 3. 根据落点找到要返回的元素
        int acc = 0;
        foreach (var e in items)
        {
            acc += e.SerialNumber;
            // With weights 1 and 3, total is 4. Pick 0 selects the first item and picks 1–3 select
            // the second, so the chance is proportional to weight.
            if (pick < acc) return e;
        }
        return items.Last();          // 理论不会走到这里
    }
}
