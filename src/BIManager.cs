using UnityEngine;

/// <summary>
/// Business reports of purchases (paid, failed, cancelled ...), written to the log.
/// </summary>
public class BIManager
{
    public static BIManager Instance { get; } = new BIManager();

    public void TrackPurchase(double amount, string currency, string platform, string productId, string result)
    {
        Debug.Log($"[BI] purchase {result}: {productId} {amount} {currency} platform {platform}");
    }
}
