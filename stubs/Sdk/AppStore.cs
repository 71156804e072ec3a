// Plain stand-in for the app store's billing service (not a real store SDK): it initialises with the game's
// product ids, takes a purchase or subscription of one of them and leaves it unpaid; only a test's own MarkPaid
// call pays one, which it then delivers. Restore delivers the paid subscriptions again. It logs what it is asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppStore
{
    class Order { public string productId; public bool subscription, paid; }

    static readonly List<string> products = new List<string>();
    static readonly List<Order> orders = new List<Order>();
    static Action<string> deliver;

    // Answers onInitSuccess(true) when it has products to sell, else onInitFailed(false).
    public static void Init(string[] productIds, Action<bool> onInitSuccess, Action<bool> onInitFailed, Action<string> onDeliver)
    {
        products.Clear();
        products.AddRange(productIds);
        deliver = onDeliver;
        Debug.Log($"[AppStore stand-in] init with {products.Count} products");
        if (products.Count > 0) onInitSuccess(true); else onInitFailed(false);
    }

    public static void Purchase(string productId) => Take(productId, false);
    public static void Subscribe(string productId) => Take(productId, true);

    static void Take(string productId, bool subscription)
    {
        string kind = subscription ? "subscription" : "purchase";
        if (!products.Contains(productId))
        {
            Debug.Log($"[AppStore stand-in] {kind} {productId}: unknown product, refused");
            return;
        }
        orders.Add(new Order { productId = productId, subscription = subscription });
        Debug.Log($"[AppStore stand-in] {kind} {productId}: unpaid");
    }

    // For tests only: pays the oldest unpaid order of the product and delivers it; false when there is none.
    public static bool MarkPaid(string productId)
    {
        Order order = orders.Find(o => o.productId == productId && !o.paid);
        if (order == null) return false;
        order.paid = true;
        Debug.Log($"[AppStore stand-in] {productId}: paid, delivered");
        deliver?.Invoke(productId);
        return true;
    }

    public static void Restore()
    {
        List<Order> paid = orders.FindAll(o => o.subscription && o.paid);
        Debug.Log($"[AppStore stand-in] restore: {paid.Count} paid subscriptions");
        foreach (Order o in paid) deliver?.Invoke(o.productId);
    }
}
