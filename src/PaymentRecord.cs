/// <summary>
/// One purchase: the store SKU, the price in cents and, for web payments, the server order and its
/// status (1 pending, 2 paid, 3 failed, 4 timed out). Kept as JSON in PlayerPrefs and SaveData2.
/// </summary>
public class PaymentRecord
{
    public int amount;
    public string Sku;
    public string currency;
    public string shopName;
    public string type;
    public int status;
    public string innerOrderId;
}

/// <summary>
/// A store purchase request (IapPurchaseService), also sent to the server to record a paid one.
/// </summary>
public class PayRequest
{
    public string sku;
    public int amount;
    public string currency;
    public string shopName;
    public string type;
    public bool isCompleted;
}

// Body of the web payment order (shop/paMPayIn): the price in cents.
public class CustomerInfo
{
    public int amount;
}

// Body of the order queries.
public class OrderIdRequest
{
    public string order_id;
}
