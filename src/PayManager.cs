/*
 * Sends each purchase either to the in-app purchase service or to a web order created by the
 * server, then tracks web orders in a JSON dictionary kept in PlayerPrefs and polls the server for
 * their status. The Buy variants roll a random number against PayRate and, on the web path, store
 * the record on the save object and call MaxPay. MaxPay posts the amount, saves the returned order
 * as status 1 and opens the payment URL. ProcessPayData, started by the coroutine starters, later
 * queries every saved order still at status 1. OnOrderQueried then rewrites the saved status (2
 * paid, 3 failed, any other value 4), fires tracking and UI events and, after a delay, clears the
 * save object's pending record. The singleton shares lastPayStatus and the coroutine handle
 * between the polling coroutine and the query callbacks.
 */
using System.Collections;
using DG.Tweening;
using Lhorion.Runtime;
using Newtonsoft.Json;
using GartaZa;
using PrivoVel.Common.Base;
using PrivoVel.NetKit;
using System;
using System.Collections.Generic;
using System.Linq;
using Spine;
using UnityEngine;
using Random = System.Random;

/// <summary>
/// Only one instance exists, reached through Instance, because the constructor is private; the
/// coroutine handle and lastPayStatus therefore hold state for the whole process.
/// </summary>
public class PayManager
{
    #region ===== Fields =====

    public static readonly PayManager Instance = new();

    /// 是否正在支付
    public static bool isPay = false;

    /// <summary>
    /// Records which route the latest Buy call took: true for the in-app service, false for the web
    /// order.
    /// </summary>
    public static bool isIOSPay = false;

    /// 最近一次支付状态
    private int lastPayStatus = -1;

    /// 处理支付数据的协程
    private Coroutine processPayDataCoroutine;

    #endregion

    private PayManager()
    {
    }

    #region ===== Methods =====

    // ---------- 支付流程 ----------

    /// 下单入口
    public void Buy(PaymentRecord _data)
    {
        // Without a connection the tip is shown and the method returns before the loading UI opens
        // or any purchase starts.
        if (!GameHelper.IsConnect())
        {
            GameHelper.ShowTips("no_connect", true);
            return;
        }

        // On the web path this loading UI is closed in MaxPay's response callback or by the
        // order-query handlers.
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Open, null);

        // Random.Next excludes its upper bound, so the roll is 0 to 99. With PayRate 30, rolls 0
        // to 29 (30 percent) pass the check below while the gift switch is on.
        int paymentMethod = new Random().Next(0, 100);
        int payRate = GameHelper.GetCommonModel().PayRate;
        Debug.Log($"[max] paymentMethod:{paymentMethod}  PayRate:{payRate} _data.Sku=={_data.Sku}");

        // The in-app route is chosen when the gift switch is off or the roll is below PayRate, and
        // then only for SKUs not containing "secret_albnums". Such SKUs always fall through to the
        // web order. Example: switch on, PayRate 70, roll 85 gives the web order.
        if (!GameHelper.IsGiftSwitch() || paymentMethod < payRate)
        {
            if (!_data.Sku.Contains("secret_albnums"))
            {
                isIOSPay = true;
                // The record's fields are copied into a new PayRequest, and nothing is saved
                // locally on this route.
                IapPurchaseService.Purchase(new PayRequest
                {
                    sku = _data.Sku,
                    amount = _data.amount,
                    currency = _data.currency,
                    shopName = _data.shopName,
                    type = _data.type
                });
                return;
            }
        }

        // Stops a running poll coroutine before the new web order begins.
        StopPayCoroutine();
        isIOSPay = false;
        // MaxPay's callback writes the server order id into this saved object. The order-query
        // handlers and OnPayFailed set it back to null afterwards.
        SaveManager.GetSaveObject().max_pay_object = _data;
        MaxPay(_data);
    }

    /// <summary>
    /// Same flow as Buy, but the roll is 0 to 88. With PayRate 30 and the switch on, 30 of the 89
    /// possible rolls reach the in-app check.
    /// </summary>
    public void BuyWithExtendedRoll(PaymentRecord _data)
    {
        if (!GameHelper.IsConnect())
        {
            GameHelper.ShowTips("nI72Yf79eS5DnfK8eBJw4DSW/ILhBYJX5V7FfmJDujs=", true);
            return;
        }

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Open, null);

        int paymentMethod = new Random().Next(0, 89);
        int payRate = GameHelper.GetCommonModel().PayRate;
        Debug.Log(string.Format("XsuLQYsZDWChM4YR2cMIgKS897su55cMn3ugN/rM/+I=", paymentMethod, payRate, _data.Sku));

        if (!GameHelper.IsGiftSwitch() || paymentMethod < payRate)
        {
            if (!_data.Sku.Contains("t6EaR+SeqHzvIUDR/EULm739vYfDf+x3M3+iEHjVZdQ="))
            {
                isIOSPay = true;
                IapPurchaseService.Purchase(new PayRequest
                {
                    sku = _data.Sku,
                    amount = _data.amount,
                    currency = _data.currency,
                    shopName = _data.shopName,
                    type = _data.type
                });
                return;
            }
        }

        StopPayCoroutine();
        isIOSPay = false;
        SaveManager.GetSaveObject().max_pay_object = _data;
        MaxPay(_data);
    }

    /// <summary>
    /// Same flow with a roll of 0 to 30. Any PayRate of 31 or more lets every roll pass, so every
    /// SKU that passes the Contains check takes the in-app route.
    /// </summary>
    public void BuyWithShortRoll(PaymentRecord _data)
    {
        if (!GameHelper.IsConnect())
        {
            GameHelper.ShowTips("Q/zZoOpf7x2Za69EmHZ26oNGg7HWo4FPicmx6MLm7wk=", true);
            return;
        }

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Open, null);

        int paymentMethod = new Random().Next(0, 31);
        int payRate = GameHelper.GetCommonModel().PayRate;
        Debug.Log(string.Format("HdyVe5wRO74Lexk0UdyZ3ugVd+Xlh6B6ihchrgZbsnw=", paymentMethod, payRate, _data.Sku));

        if (!GameHelper.IsGiftSwitch() || paymentMethod < payRate)
        {
            if (!_data.Sku.Contains("plt7muFv5jRH88snaBo37BgK2dB3IwOVOxvwhPCNt7A="))
            {
                isIOSPay = true;
                IapPurchaseService.Purchase(new PayRequest
                {
                    sku = _data.Sku,
                    amount = _data.amount,
                    currency = _data.currency,
                    shopName = _data.shopName,
                    type = _data.type
                });
                return;
            }
        }

        StopPayCoroutine();
        isIOSPay = false;
        SaveManager.GetSaveObject().max_pay_object = _data;
        MaxPay(_data);
    }

    /// <summary>
    /// Stops the tracked ProcessPayData coroutine if one was started. The field keeps its reference
    /// afterwards.
    /// </summary>
    public void StopPayCoroutine()
    {
        if (processPayDataCoroutine != null)
        {
            CoroutineHost.StopCoroutine(processPayDataCoroutine);
        }
    }

    /// <summary>
    /// Does the same as StopPayCoroutine.
    /// </summary>
    public void CancelPayCoroutine()
    {
        if (processPayDataCoroutine != null)
        {
            CoroutineHost.StopCoroutine(processPayDataCoroutine);
        }
    }

    public void reCreatPur()
    {
    }

    public void ClearPayLog()
    {
    }

    public void ClearPayCache()
    {
    }

    private bool IsUIExist(string uiName)
    {
        return UIManager.Instance.IsExistUI(uiName);
    }

    /// <summary>
    /// Checks whether the named UI is open and then sends the tracking event, so if the UI check
    /// throws, no event is sent. Any exception is logged with the SKU and rethrown, which ends
    /// OnOrderQueried before the success event.
    /// </summary>
    private bool HandleSkuUIAction(string sku, string uiName, string eventName)
    {
        try
        {
            bool uiExists = IsUIExist(uiName);
            TrackingService.SendEvent(GameEvents2.MaxPayEvent, eventName, 1);
            return uiExists;
        }
        catch (Exception e)
        {
            Debug.LogError($"Error handling SKU {sku}: {e.Message}");
            throw;
        }
    }

    #endregion

    // ================= 网络请求 =================

    public void PaySuccess(string orderId)
    {
        var req = new OrderIdRequest()
        {
            order_id = orderId
        };

        // The response is passed to OnOrderQueried together with the id sent here, which that
        // method uses for its local lookups.
        NetKit.Instance.Post<OrderStatusResponse>("shop/paMPayOrderQuery", req, response => OnOrderQueried(orderId, response), true, true, null);
    }

    public void RequestOrderStatus(string orderId)
    {
        var req = new OrderIdRequest()
        {
            order_id = orderId
        };

        // Same query flow as PaySuccess, posting to the endpoint string given here.
        NetKit.Instance.Post<OrderStatusResponse>("0qPyJntPqbDs96v+HyVejlGpfNtjG9iNZZ5e/v0q+hw=", req, response => OnOrderQueried(orderId, response), true, true, null);
    }

    public void RequestOrderQuery(string orderId)
    {
        var req = new OrderIdRequest()
        {
            order_id = orderId
        };

        // Same query flow as PaySuccess, posting to the endpoint string given here.
        NetKit.Instance.Post<OrderStatusResponse>("APIsD006Ld+tpFWsS6aQ+MdFvPXbJ2THce87L7WziEE=", req, response => OnOrderQueried(orderId, response), true, true, null);
    }

    /// <summary>
    /// Reads the local record by the requested orderId but saves it under response.Data.order_id.
    /// The status is updated in place only when the two ids match; a different id adds a new entry
    /// instead.
    /// </summary>
    private void OnOrderQueried(string orderId, ApiResponse2<OrderStatusResponse> response)
    {
        Debug.Log($"max 支付订单查询: id= {orderId}  is succ={response.IsSuccess}");
        if (response.IsSuccess)
        {
            // Stored before branching so that ProcessPayData's final check sees the last queried
            // status.
            lastPayStatus = response.Data.status;
            // A still-pending order is rewritten with status 1, which keeps it in the set that
            // ProcessPayData polls next time.
            if (response.Data.status == 1)
            {
                // 待支付
                PaymentRecord data = GetPayData(orderId);
                if (data != null)
                {
                    data.status = 1;
                    SavePayData(response.Data.order_id, data);
                }
            }
            else if (response.Data.status == 2)
            {
                // 支付成功
                PaymentRecord data1 = GetPayData(orderId);
                if (data1 != null)
                {
                    data1.status = 2;
                    SavePayData(response.Data.order_id, data1);
                }

                // The loading UI closes even when no local record exists. Without a record the
                // method returns before any tracking or success event.
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
                if (data1 == null)
                    return;

                // SKU checks run in order and the first match wins: fixed products, the shop map,
                // pass bonus, secret-album prefix, then the VIP map. Any other SKU logs an error
                // and throws, which skips both the success event and the delayed clear.
                if (data1.Sku == IAPPayManager.PRODUCT_SPACE_BONUS)
                {
                    HandleSkuUIAction(data1.Sku, "AddViewUI", GameEvents2.ShopEvents.buy_one_success);
                }
                else if (data1.Sku != null && data1.Sku == IAPPayManager.PRODUCT_REMOVE_ADS)
                {
                    HandleSkuUIAction(data1.Sku, "LuckyPackUI", GameEvents2.ShopEvents.remove_ad_receive);
                }
                else if (data1.Sku == IAPPayManager.PRODUCT_FIRST_GIFT)
                {
                    HandleSkuUIAction(data1.Sku, "LuckyPackUI", GameEvents2.ShopEvents.lucky_gift_receive);
                }
                else if (data1.Sku != null && IapPurchaseService.ShopProductMap.TryGetValue(data1.Sku, out var shopSkuName))
                {
                    string eventName = GameEvents2.ShopEvents.shop_receive_ + shopSkuName;
                    HandleSkuUIAction(data1.Sku, "BuygoldUI", eventName);
                }
                else if (data1.Sku == IAPPayManager.PRODUCT_PASS_BONUS)
                {
                    HandleSkuUIAction(data1.Sku, "PassViewUI", GameEvents2.ShopEvents.master_pass_receive);
                }
                else if (data1.Sku.StartsWith("secret_albnums"))
                {
                    string indexStr;
                    string sku = data1.Sku;
                    // For sku "secret_albnums3" the prefix is 14 characters long, leaving "3" as
                    // indexStr. The event name is therefore secret_albums_success_ followed by 3.
                    int prefixLength = "secret_albnums".Length;
                    indexStr = sku.Substring(prefixLength, sku.Length - prefixLength);
                    string eventName = GameEvents2.ShopEvents.secret_albums_success_ + indexStr;
                    HandleSkuUIAction(data1.Sku, "SecretAlbumsNextUI", eventName);
                }
                else if (data1.Sku != null && IapPurchaseService.VipProductMap.TryGetValue(data1.Sku, out var vipSkuName))
                {
                    string eventName = GameEvents2.ShopEvents.vip_success_ + vipSkuName;
                    HandleSkuUIAction(data1.Sku, "VipClubViewUI", eventName);
                }
                else
                {
                    Debug.LogError($"Unknown SKU: {data1.Sku}");
                    throw new ArgumentException("Unknown SKU");
                }

                string str = "";
                str = data1.Sku;
                // The success event carries the SKU string as its payload.
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.IAP_PAY_SUCCESS, str);

                // The pending record on the save object is cleared one second later. The final
                // true argument makes the DOTween delay ignore Unity's time scale.
                DOVirtual.DelayedCall(1f, () => { SaveManager.GetSaveObject().max_pay_object = null; }, true);
            }
            else if (response.Data.status == 3)
            {
                // 支付失败
                PaymentRecord data1 = GetPayData(orderId);
                // The failed status is saved first. OnPayFailed then reads the record back by
                // orderId for its report and does nothing when no record exists.
                if (data1 != null)
                {
                    data1.status = 3;
                    SavePayData(response.Data.order_id, data1);
                }
                OnPayFailed(orderId);
            }
            else
            {
                // 超时
                DOVirtual.DelayedCall(1f, () =>
                {
                    // Any status other than 1, 2 or 3 is handled after a one-second delay: the
                    // record is marked 4, the loading UI is closed and the pending record is
                    // cleared.
                    PaymentRecord data = GetPayData(orderId);
                    if (data != null)
                    {
                        data.status = 4;
                        SavePayData(response.Data.order_id, data);
                    }

                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
                    SaveManager.GetSaveObject().max_pay_object = null;
                }, true);
            }
        }
        else
        {
            // A failed request leaves the saved record untouched and only resets lastPayStatus.
            lastPayStatus = -1;
        }
    }

    /// <summary>
    /// Loads the saved map once, sorts it by key in descending order and queries each record still
    /// at status 1, waiting five seconds after each query. Records at other statuses are skipped
    /// with no wait. With pending keys "b" and "a", b is queried first, five seconds pass, then a
    /// is queried, followed by another five seconds.
    /// </summary>
    public IEnumerator ProcessPayData()
    {
        var datas = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("three_pay_data", "{}"))
            .OrderByDescending(x => x.Key);

        foreach (var data in datas)
        {
            bool hasPendingPay = false;
            if (data.Value.status == 1)
            {
                hasPendingPay = true;
            }
            if (hasPendingPay)
            {
                PaySuccess(data.Key);
                // The queries return asynchronously, and their responses update lastPayStatus and
                // the stored records as they arrive.
                yield return new WaitForSeconds(5f);
            }
        }

        // After the loop, any status other than pending is reset to -1, so the value 1 survives
        // only if the latest response received by then reported a pending order.
        if (lastPayStatus != 1)
        {
            lastPayStatus = -1;
        }
    }

    /// 以下为本地支付记录管理
    public void SavePayData(string orderId, PaymentRecord payData)
    {
        // Reads, modifies and writes back the whole JSON map stored under one PlayerPrefs key. The
        // entry for orderId is added or replaced, so the last save for an id wins. A missing key
        // starts from "{}", an empty map.
        var dict = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("three_pay_data", "{}"));
        if (dict.ContainsKey(orderId))
            dict[orderId] = payData;
        else
            dict.Add(orderId, payData);

        PlayerPrefs.SetString("three_pay_data",
            JsonConvert.SerializeObject(dict));
    }

    public void SavePayDataSecondary(string orderId, PaymentRecord payData)
    {
        // Same add-or-replace pattern as SavePayData, using the PlayerPrefs keys named in this
        // method.
        var dict = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("OKjBnAYTeswMpsUQWW8Fef0PeB83tKMTZfuYBBm8a50=", "WOvS8vxhtnNJs+DQbW9JoHNbaMW7hCKEBa03Cnp1sk8="));
        if (dict.ContainsKey(orderId))
            dict[orderId] = payData;
        else
            dict.Add(orderId, payData);

        PlayerPrefs.SetString("Oyi3bZ0SfZtYBNaE09Km9bL4kb1TpuHUyU7sTims+NM=",
            JsonConvert.SerializeObject(dict));
    }

    public void StorePayDataBackup(string orderId, PaymentRecord payData)
    {
        // Same add-or-replace pattern as SavePayData, using the PlayerPrefs keys named in this
        // method.
        var dict = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("kJREt9sDYN7MbLetnbAzB0FYguT1/JVH46NOJi9xrAs=", "A4NDPWE+1vUw34c5KiYsnblH6FR27guU//3UOLQ6rls="));
        if (dict.ContainsKey(orderId))
            dict[orderId] = payData;
        else
            dict.Add(orderId, payData);

        PlayerPrefs.SetString("wKuqGW31pQKBjLQVdVwcvHexbOeJWJUVeK4+Y2qdQfU=",
            JsonConvert.SerializeObject(dict));
    }

    public PaymentRecord GetPayData(string orderId)
    {
        // The stored map is deserialized on every call, so each caller gets a new object. Changes
        // to it take effect only once it is passed to SavePayData. An unknown id returns null.
        var dict = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("three_pay_data", "{}"));
        if (dict.ContainsKey(orderId))
            return dict[orderId];
        return null;
    }

    public PaymentRecord GetLegacyPayData(string orderId)
    {
        // Same lookup as GetPayData, reading the key given here; returns null when the id is
        // absent.
        var dict = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("eX98EjDEoeXS6Tn1H6LhF8ECzsfRaBaVob62QpjjS74=", "5UjjnUBkgahFo4Wr24OPm4FS3D4naFoQaOZxcQ1fTe4="));
        if (dict.ContainsKey(orderId))
            return dict[orderId];
        return null;
    }

    public PaymentRecord GetBackupPayData(string orderId)
    {
        // Same lookup as GetPayData, reading the key given here; returns null when the id is
        // absent.
        var dict = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("exDWv0TXXIEmgS7ia7oeLxrARQcNlnzu0jRZ8w+a5lU=", "lgxgcrncPXt/vAHmKy79LFNC854H55HklOftD31pcYs="));
        if (dict.ContainsKey(orderId))
            return dict[orderId];
        return null;
    }

    /// 是否有未完成的支付记录
    public bool GetPayStatus()
    {
        // Returns true as soon as any saved record has status 1. An empty map, or a null
        // deserialization result, gives false.
        bool hasPendingPayment = false;
        var dict = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("three_pay_data", "{}"));
        if (dict == null)
            return false;

        foreach (var pair in dict)
        {
            if (pair.Value.status == 1)
            {
                hasPendingPayment = true;
                break;
            }
        }

        return hasPendingPayment;
    }

    public bool HasPaidPayData()
    {
        bool hasPendingPayment = false;
        // Same scan as GetPayStatus, reading the key given here.
        var dict = JsonConvert
            .DeserializeObject<Dictionary<string, PaymentRecord>>(PlayerPrefs.GetString("TF5Zq3U+gsmHUJWVw6M2LJ/NpkhNrnt83tHuLv0WSnU=", "S1Lin9OozLQbPWBBT/4kSdhRyqTlU4ud493MpE9UzHE="));
        if (dict == null)
            return false;

        foreach (var kvp in dict)
        {
            if (kvp.Value.status == 1)
            {
                hasPendingPayment = true;
                break;
            }
        }

        return hasPendingPayment;
    }

    public void MaxPay(PaymentRecord data_)
    {
        // Sends a click tracking event chosen by SKU, then posts only the amount to create a
        // server order. A SKU that matches none of the checks sends no click event but still
        // creates the order. The check order differs from OnOrderQueried: the shop map comes
        // before the secret-album prefix, then the VIP map, then pass bonus.
        Debug.Log("[morgan] MaxPay----- " + JsonConvert.SerializeObject(data_));
        var paydata = data_;
        // pay_time records Unity's time since startup at the moment the order is requested.
        SaveManager.pay_time = Time.time;
        if (data_.Sku == IAPPayManager.PRODUCT_SPACE_BONUS)
        {
            TrackingService.SendEvent(GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.buy_one_click, 1);
        }
        else if (data_.Sku != null && data_.Sku == IAPPayManager.PRODUCT_REMOVE_ADS)
        {
            TrackingService.SendEvent(GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.remove_ad_click, 1);
        }
        else if (data_.Sku == IAPPayManager.PRODUCT_FIRST_GIFT)
        {
            TrackingService.SendEvent(GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.lucky_gift_click, 1);
        }
        else
        {
            if (data_.Sku != null && IapPurchaseService.ShopProductMap.TryGetValue(data_.Sku, out var aplnumsname))
            {
                TrackingService.SendEvent(GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.gold_click_ + aplnumsname, 1);
            }
            else
            {
                if (data_.Sku.StartsWith("secret_albnums"))
                {
                    string indexStr;
                    string sku_ = data_.Sku;
                    int prefixLength = "secret_albnums".Length;
                    indexStr = sku_.Substring(prefixLength, sku_.Length - prefixLength);
                    TrackingService.SendEvent(GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.secret_albums_click_ + indexStr, 1);
                }
                else
                {
                    if (data_.Sku != null && IapPurchaseService.VipProductMap.TryGetValue(data_.Sku, out var vipname))
                    {
                        TrackingService.SendEvent(GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.vip_click_ + vipname, 1);
                    }
                    else
                    {
                        if (data_.Sku == IAPPayManager.PRODUCT_PASS_BONUS)
                        {
                            TrackingService.SendEvent(GameEvents2.MaxPayEvent, GameEvents2.ShopEvents.master_pass_click, 1);
                        }
                    }
                }
            }
        }

        var req = new CustomerInfo
        {
            amount = data_.amount,
        };
        // On success the returned order id goes into the saved pending record, and the local
        // record is saved as status 1 under that id. That makes it visible to ProcessPayData and
        // GetPayStatus. The method then sets isPay and opens pay_url in the browser.
        NetKit.Instance.Post<PayOrderResponse>("shop/paMPayIn", req, a =>
        {
            // On failure nothing is saved and the loading UI is closed.
            if (a.IsSuccess)
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
                SaveManager.GetSaveObject().max_pay_object.innerOrderId = a.Data.order_id;
                paydata.status = 1;
                SavePayData(a.Data.order_id, paydata);
                PayManager.isPay = true;
                Application.OpenURL(a.Data.pay_url);
            }
            else
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
            }
        }, true, true, null);
    }

    /// 下单失败
    public void OnPayFailed(string orderId)
    {
        // Needs the local record for the report: with no record, the loading UI is not closed and
        // nothing is reported.
        PaymentRecord data = GetPayData(orderId);
        if (data == null)
            return;

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
        // Reports the failure using the record's amount, currency and SKU, with fixed code and
        // reason strings.
        BIManager.Instance.TrackPurchase(
            data.amount,
            data.currency,
            "1",
            data.Sku,
            "paid_err"
        );

        // Clears the pending record on the save object one second later, ignoring time scale.
        DOVirtual.DelayedCall(1f, () => { SaveManager.GetSaveObject().max_pay_object = null; }, true);
    }

    public void ReportCancelledPurchase(string orderId)
    {
        // Same sequence as OnPayFailed, with this method's own report values and its own delay
        // before the pending record is cleared.
        PaymentRecord data = GetPayData(orderId);
        if (data == null)
            return;

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
        BIManager.Instance.TrackPurchase(
            data.amount,
            data.currency,
            "Skd2mFXpU+SRE6ivPJh5MchS4HNZCPtNMg3ts76s0BM=",
            data.Sku,
            "+JBq28LDrlVcNw57CWbCqKoY/5KpMfVBTChlSPugJeU=");

        DOVirtual.DelayedCall(-2896f, () => { SaveManager.GetSaveObject().max_pay_object = null; }, true);
    }

    public void ReportPendingPurchase(string orderId)
    {
        // Same sequence as OnPayFailed, with this method's own report values and its own delay
        // before the pending record is cleared.
        PaymentRecord data = GetPayData(orderId);
        if (data == null)
            return;

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
        BIManager.Instance.TrackPurchase(
            data.amount,
            data.currency,
            "5+mqGcbwKp60DhOAEtqBUc1N+R7HQ0K1a4qJ08KrZ7o=",
            data.Sku,
            "ibHA9JEYYL12/35P4/WpJ7uXvWHxRGWkp/SuPGZX2wk=");

        DOVirtual.DelayedCall(-519f, () => { SaveManager.GetSaveObject().max_pay_object = null; }, true);
    }

    public void ReportDeferredPurchase(string orderId)
    {
        // Same sequence as OnPayFailed, with this method's own report values and its own delay
        // before the pending record is cleared.
        PaymentRecord data = GetPayData(orderId);
        if (data == null)
            return;

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
        BIManager.Instance.TrackPurchase(
            data.amount,
            data.currency,
            "sOSrhJ11iiKSI5FdiVb7DH08SesjuW7vgmCM/3SnwGQ=",
            data.Sku,
            "dZ+s4UWMEas2FaXt3afeOzEnrqGdMl32drsCPeiLruo=");

        DOVirtual.DelayedCall(12f, () => { SaveManager.GetSaveObject().max_pay_object = null; }, true);
    }

    public void ReportRefundedPurchase(string orderId)
    {
        // Same sequence as OnPayFailed, with this method's own report values and its own delay
        // before the pending record is cleared.
        PaymentRecord data = GetPayData(orderId);
        if (data == null)
            return;

        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
        BIManager.Instance.TrackPurchase(
            data.amount,
            data.currency,
            "9mEajcC07DuoyMTz0XXgYhgr7QbJRUsbTJxqJFYfI3U=",
            data.Sku,
            "qIr/SAwu1wl0tZyc37QiOFsEP7Abn4+xFf5AI0rI5Yk=");

        DOVirtual.DelayedCall(1873f, () => { SaveManager.GetSaveObject().max_pay_object = null; }, true);
    }

    public void PaySuccess()
    {
        // Starts the polling coroutine on CoroutineHost and keeps its handle so StopPayCoroutine
        // can end it. A coroutine that is already running is not stopped first, and the field
        // holds only the newest handle.
        processPayDataCoroutine = CoroutineHost.StartCoroutine(ProcessPayData());
    }

    public void RestartPayProcessing()
    {
        // Same as the parameterless PaySuccess.
        processPayDataCoroutine = CoroutineHost.StartCoroutine(ProcessPayData());
    }

    public void StartPayProcessing()
    {
        // Same as the parameterless PaySuccess.
        processPayDataCoroutine = CoroutineHost.StartCoroutine(ProcessPayData());
    }

    public void ClearPendingPay()
    {
    }

    public void ResumePayProcessing()
    {
        // Same as the parameterless PaySuccess.
        processPayDataCoroutine = CoroutineHost.StartCoroutine(ProcessPayData());
    }
}
