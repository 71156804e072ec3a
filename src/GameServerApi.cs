/*
 * Wraps the game client's server calls. Each method packs its arguments into a small request
 * object and posts it to one route through the shared NetKit.Instance. It then turns the
 * ApiResponse2 reply into a simpler UnityAction callback. The generic methods pass back IsSuccess
 * together with Data cast to T. The version/data methods pass back only IsSuccess, and three
 * methods give no callback at all. The class keeps no state, so each call stands alone and the
 * caller decides the order.
 */
using PrivoVel.Common.Base;
using PrivoVel.NetKit;
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Has no fields. Every request object is created fresh inside its method, and all sending goes
/// through NetKit.Instance.
/// </summary>
public static class GameServerApi
{
    /// <summary>
    /// H5广告点击事件上报接口
    /// </summary>
    /// <param name="link">广告落地页地址</param>
    public static void SetClickAdEvent<T>(string link,string type,UnityAction<bool,T> onCompleted = null)
    {
        // Adapts the ApiResponse2<T> reply to the caller's two-argument callback. If onCompleted
        // is null, the post is still made and the reply is simply dropped.
        UnityAction<ApiResponse2<T>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess, (T)result.Data);
        };
        // T only shapes how the reply data is read. The request body is the same LinkInfo whatever
        // T is.
        LinkInfo param = new LinkInfo()
        {
            link = link,
            type = type,
        };
        NetKit.Instance.Post("event/h5Clicks",param,onCompletedHandler);
        
    }


    /// <summary>
    /// 推广H5
    /// </summary>
    public static void H5RefreshTimes<T>(string link, string type, UnityAction<bool, T> onCompleted = null)
    {
		
        UnityAction<ApiResponse2<T>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess, (T)result.Data);
        };
        // Uses LinkInfo2 with capitalised Link/Type, while the click event uses LinkInfo with
        // lowercase fields. Keep each type paired with its route.
        LinkInfo2 param = new LinkInfo2()
        {
            Link = link,
            Type = type,
        };
        NetKit.Instance.Post("event/h5Impressions",param,onCompletedHandler);
        
    }


    /// <summary>
    /// Pix充值查询
    /// </summary>
    public static void PixPayOrderQuery<T>(string orderID, UnityAction<bool,T> onCompleted = null)
    {
        UnityAction<ApiResponse2<T>> onCompletedHandler = result =>
        {

            onCompleted?.Invoke(result.IsSuccess,(T)result.Data);
        };

        // Only OrderID is filled in on PaymentOrderResult, so this object serves here as the query
        // body rather than as a result.
        PaymentOrderResult param = new PaymentOrderResult()
        {
            OrderID = orderID,
        };
        NetKit.Instance.Post("shop/pixPayOrderQuery", param, onCompletedHandler);
    }


    /// <summary>
    /// Pix提现的用户信息提交
    /// </summary>
    public static void PayOutUserInfo<T>(string email,string firstName,string lastName, UnityAction<bool,T> onCompleted = null)
    {
        UnityAction<ApiResponse2<T>> onCompletedHandler = result =>
        {

            onCompleted?.Invoke(result.IsSuccess,(T)result.Data);
        };

        // First and last name travel as separate fields, so a caller holding a full name must
        // split it before calling.
        UserProfile param = new UserProfile()
        {
            Email = email,
            FirstName = firstName,
            LastName = lastName,
        };
        NetKit.Instance.Post("shop/payOutUserInfo", param, onCompletedHandler);
    }

    /// <summary>
    /// 一局游戏结束后上报
    /// </summary>
    public static void SettleUp(int gameType, LevelProgressData stageData, UnityAction<bool> onCompleted = null)
    {
        // Only success is passed on. The reply is read as object and its data is ignored.
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {

            onCompleted?.Invoke(result.IsSuccess);
        };
        // The stage data goes out as an indented JSON string in Result, so the server gets JSON
        // nested as a string value, with gameType beside it in Type.
        string resultStr = JsonHelper2.ToJsonIndented(stageData);
        ResultTypeInfo param = new ResultTypeInfo()
        {
            Type = gameType,
            Result = resultStr
        };
        NetKit.Instance.Post("game/settleUp", param, onCompletedHandler);
    }

    /// <summary>
    /// 上传玩家数据
    /// </summary>
    public static void UploadPlayerDataUpdate(long version, string data)
    {
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        // There is no callback, so the caller never learns whether this upload succeeded. It also
        // passes two extra boolean arguments that the callback overload below leaves out.
        NetKit.Instance.Post<object>("user/updateData", param, null, true, false);
    }

    /// <summary>
    /// 上传玩家数据
    /// </summary>
    public static void UploadPlayerDataUpdate(long version, string data,UnityAction<bool> onCompleted)
    {
        // Same route and body as the overload above, but it reports the outcome and uses the
        // shorter Post call.
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        NetKit.Instance.Post("user/updateData", param, onCompletedHandler);
    }

    /// <summary>
    /// Sends the same version/data pair as UploadPlayerDataUpdate, but to user/deltaUpdateData. The
    /// caller decides what data holds.
    /// </summary>
    public static void DeltaUpdateData(long version, string data, UnityAction<bool> onCompleted)
    {
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        NetKit.Instance.Post("user/deltaUpdateData", param, onCompletedHandler);
    }


    /// <summary>
    /// 请求下载玩家数据
    /// </summary>
    public static void RequestPlayerData(UnityAction<bool,string> onCompleted)
    {
        // The reply is typed as string, so result.Data arrives as raw text that the caller must
        // parse. It is handed on as is, alongside IsSuccess, even when the call fails.
        UnityAction<ApiResponse2<string>> onCompletedHandler = result =>
        {


            if (onCompleted != null)
                onCompleted(result.IsSuccess, result.Data);
        };
        // Posts a null body, so the route alone decides what the server returns.
        NetKit.Instance.Post("user/userData", null, onCompletedHandler);
    }

    /// <summary>
    /// Pix充值
    /// </summary>
    public static void PixPayIn<T>(string account, string phone, string email, int amount, UnityAction<bool, T> onCompleted = null)
    {
        UnityAction<ApiResponse2<T>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess, (T)result.Data);
        };
        // account is sent as Name and phone as Tel, so the names in the request differ from the
        // parameter names. Amount is an int taken as given, so 1050 is sent as 1050 and any unit
        // scaling must happen before the call.
        PaymentPayer param = new PaymentPayer()
        {
            Name = account,
            Tel = phone,
            Email = email,
            Amount = amount,
        };
        NetKit.Instance.Post("shop/pixPayIn", param, onCompletedHandler);
    }

    /// <summary>
    /// From here on, each method posts a DataVersionInfo body to a route written as a string
    /// literal that Post receives unchanged. They differ only in that route string and in whether a
    /// callback is taken.
    /// </summary>
    public static void SyncPlayerData(long version, string data, UnityAction<bool> onCompleted)
    {
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        // The route string is used exactly as written, so changing any character sends the request
        // to a different route.
        NetKit.Instance.Post("RLBbxvx+P9IU5MKMhLirOj3/zCCvXtvQ3DcudSF5X8I=", param, onCompletedHandler);
    }

    public static void SaveGameProgress(long version, string data, UnityAction<bool> onCompleted)
    {
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        // Callback handling matches SyncPlayerData: a null onCompleted is tolerated by the
        // null-conditional call.
        NetKit.Instance.Post("b7F9KuYwWWP49ktqHr6xZwdBBVzhENasTq8B5EF+l4k=", param, onCompletedHandler);
    }

    public static void SaveSettings(long version, string data, UnityAction<bool> onCompleted)
    {
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        NetKit.Instance.Post("tald6m/jPmWGc6mMYzlwOKmbR7zOp7G7chNB+CS09hc=", param, onCompletedHandler);
    }

    /// <summary>
    /// No result is reported back: this uses the same call shape as the first
    /// UploadPlayerDataUpdate overload, with a null callback and the two trailing flags.
    /// </summary>
    public static void SendPlayerDataSilently(long version, string data)
    {
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        NetKit.Instance.Post<object>("WYWyhbzBBGWAjYa2PhVfnUg3mKWSnj9ywKpf6A1LD74=", param, null, true, false);
    }

    /// <summary>
    /// Same call shape as SendPlayerDataSilently. Only the route string differs.
    /// </summary>
    public static void SendPlayerDataUnchecked(long version, string data)
    {
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        NetKit.Instance.Post<object>("Yt7TWmT3D0UOWe/9xYdlXhAaRXGrI2wSrwUPAvn+muM=", param, null, true, false);
    }

    public static void SyncGameState(long version, string data, UnityAction<bool> onCompleted)
    {
        // Only IsSuccess reaches the caller, and any data in the reply is discarded.
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        NetKit.Instance.Post("srtFUXlB48TXW0acs2HZ8OOumTYM2w73ondcokVA0n0=", param, onCompletedHandler);
    }

    public static void UploadDeltaData(long version, string data, UnityAction<bool> onCompleted)
    {
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        // The version and data are passed through exactly as received, with no check or change
        // before sending.
        NetKit.Instance.Post("EnoBC0FFhx0P/PHpwSpIOQdAl7ypXOXUiunET8qwmoU=", param, onCompletedHandler);
    }

    public static void SaveCloudData(long version, string data, UnityAction<bool> onCompleted)
    {
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        NetKit.Instance.Post("bAGz2FNZQAwrleVcce+vZLDHAj3hukZAxRJhG1c0fcg=", param, onCompletedHandler);
    }

    /// <summary>
    /// Body and callback handling are identical to UploadDeltaData. Only the route string differs,
    /// so the two methods cannot stand in for each other.
    /// </summary>
    public static void UploadDeltaChanges(long version, string data, UnityAction<bool> onCompleted)
    {
        UnityAction<ApiResponse2<object>> onCompletedHandler = result =>
        {
            onCompleted?.Invoke(result.IsSuccess);
        };
        DataVersionInfo param = new DataVersionInfo()
        {
            Version = version,
            Data = data,
        };
        NetKit.Instance.Post("63E+qS78ukQCoGLp5xsN5TwaOMcG97aVLIFXgDdTXmE=", param, onCompletedHandler);
    }
}
