using System;
using System.Collections.Generic;
using GartaZa;
using PrivoVel.NetKit;

/// <summary>
/// The game's store wrapper over IAPPayManager: product maps, store purchases and the server record
/// of a paid one. The store answers by IAP_PAY_SUCCESS only when a purchase is paid.
/// </summary>
public static class IapPurchaseService
{
    // Coin pack SKU -> its row in Paidcoins; VIP SKU -> its VipClub row.
    public static readonly Dictionary<string, string> ShopProductMap = new Dictionary<string, string>();
    public static readonly Dictionary<string, string> VipProductMap = new Dictionary<string, string>();

    public static void SetShopMapValue()
    {
        ShopProductMap.Clear();
        List<PaidCoinsConfig> packs = ConfigManager.GetConfig<PaidCoinsConfig>();
        for (int i = 0; i < packs.Count; i++)
        {
            if (!string.IsNullOrEmpty(packs[i].SKU))
            {
                ShopProductMap[packs[i].SKU] = i.ToString();
            }
        }
        VipProductMap.Clear();
        VipProductMap[IAPPayManager.PRODUCT_VIP_WEEK] = "0";
        VipProductMap[IAPPayManager.PRODUCT_VIP_MONTH] = "1";
        VipProductMap[IAPPayManager.PRODUCT_VIP_YEAR] = "2";
    }

    public static void Purchase(PayRequest request)
    {
        if (VipProductMap.ContainsKey(request.sku))
        {
            IAPPayManager.Instance?.SubscribeProduct(request.sku, request.shopName);
        }
        else
        {
            IAPPayManager.Instance?.BuyProduct(request.sku, request.shopName);
        }
    }

    public static void SendEventClickByName(string productId, string type) => AdRewardManager.Instance.SendEventClickByName(productId, type);

    // Records a paid store purchase on the server.
    public static void ApplePayCreate<T>(T request, Action<ApiResponse2<object>> onCompleted)
    {
        NetKit.Instance.Post("shop/applePayCreate", request, r => onCompleted?.Invoke(r));
    }
}
