/*
 * Returns a per-device identifier cached in LocalConfig. Each getter reads a stored string; only
 * when that is null or empty does it take Unity's SystemInfo.deviceUniqueIdentifier and write it
 * back, so later calls return the stored value. The three getters differ only in the LocalConfig
 * key literals they read and write.
 */
using UnityEngine;

/// <summary>
/// 设备ID管理器
/// </summary>
public static class DeviceIdentity
{
    /// <summary>
    /// 设备ID不存在时，存储到持久化存储
    /// </summary>
    private const string IDFV_KEY = "IDFV";    

    /// <summary>
    /// 获取本地UUID
    /// </summary>
    public static string GetDeviceID(string deviceName = "TestUser001")
    {
        //每次得不到就重新生成
        deviceName = LocalConfig.ReadString(IDFV_KEY);
        // Null and empty both count as missing, so an empty stored string is replaced on the next
        // call.
        if (string.IsNullOrEmpty(deviceName))
        {
            deviceName = SystemInfo.deviceUniqueIdentifier;
            LocalConfig.WriteString(IDFV_KEY, deviceName);
        }
        return deviceName;
    }

    public static string GetDeviceIdSecondary(string deviceName = "TestUser001")
    {
        //每次得不到就重新生成
        deviceName = LocalConfig.ReadString("NZD8qHCgdp3GQ6wzrcX4g8uJ34TvL0n85S9eA98jS2k=");
        if (string.IsNullOrEmpty(deviceName))
        {
            deviceName = SystemInfo.deviceUniqueIdentifier;
            LocalConfig.WriteString("4PDpqrwm/GkZqpsdUc4UYI2VZyrVgAoGRwDCQEJzvqI=", deviceName);
        }
        return deviceName;
    }

    public static string GetDeviceIdTertiary(string deviceName = "TestUser001")
    {
        //每次得不到就重新生成
        deviceName = LocalConfig.ReadString("QlK83E3GpIx1akSTK6oXG/11SbsglGDl42O8ZLwnpuw=");
        if (string.IsNullOrEmpty(deviceName))
        {
            deviceName = SystemInfo.deviceUniqueIdentifier;
            LocalConfig.WriteString("+CUPe1eEQM/DnV8VxXIbVaolRP105tit8db46glA0E4=", deviceName);
        }
        return deviceName;
    }
} 
