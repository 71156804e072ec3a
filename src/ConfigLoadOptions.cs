/*
 * Carries the requested config name, server base URL, and the result, per-entry error and finish
 * callbacks into ConfigLoader.Init.
 */
using System;

public class ConfigLoadOptions
{
    // 传入的配置文件
    public string SettingName { get; set; }

    // 服务器链接
    public string BaseUrl { get; set; }

    // 加载配置表结果回调
    public System.Action<ConfigLoadResult> OnLoadCompleted { get; set; }
    // 对外回调的日志
    public Action<string, string> OnConfigEntry { get; set; }
    // 加载配置表成功
    public Action OnFinished { get; set; }
}
