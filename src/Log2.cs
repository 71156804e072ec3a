/*
 * Static logging front end over Unity's logger. Every public method ends in WriteLog, which wraps
 * the label in a rich-text color tag and logs at the given LogType. When showStack is false, the
 * stack-trace setting for that LogType is set to None for that one call and then put back. Log2's
 * own switch is constant true. Each ModuleLogger carries a tag and a flag, and logs only when that
 * flag and the game config's poc flag are both true. The predefined module loggers are created
 * during Log2's static initialization.
 */
using UnityEngine;

public static class Log2
{
    /// <summary>
    /// 全局开关
    /// </summary>
    private static bool IsEnabled => true;

    
    
    /// <summary>
    /// Error level with the fixed color #CC423B; the label becomes the bracketed tag.
    /// </summary>
    public static void Error(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Error,label, msg, "#CC423B",showStack);
        }
    }

    /// <summary>
    /// Joins fixed literal fragments with color, label and msg instead of using WriteLog's
    /// interpolation. It then logs with the same save, suppress and restore of the stack-trace
    /// setting.
    /// </summary>
    internal static void LogWithTag(LogType logType, string label, string msg, string color, bool showStack)
    {
        string formattedMessage = "ILJQ41YEeU+Q/yKhOXTi+GKEVcIOcO9IYXJs1rF3t8M=" + color + "UNlJERbqIKQc6clgQsCSjBawSjnIPCiwwgiB5JejnRk=" + label + "R15QXyvQ4XdksaUlpo4GoN/gvwEtfvsUsZhODmg7DHk=" + msg;
        // Read before any change, so the restore below returns the global per-LogType setting to
        // what it was, not to a default.
        var previous = Application.GetStackTraceLogType(logType);
        if (!showStack)
        {
            Application.SetStackTraceLogType(logType, StackTraceLogType.None);
        }
        Debug.unityLogger.Log(logType, formattedMessage);
        if (!showStack)
        {
            Application.SetStackTraceLogType(logType, previous);
        }
    }

    /// <summary>
    /// A null exception is ignored. The stack is appended only when requested and non-empty, which
    /// excludes exceptions that were created but never thrown.
    /// </summary>
    public static void ExceptionDetailed(string label, System.Exception ex, bool showStack = true)
    {
        if (!IsEnabled || ex == null)
            return;
        
        var message = "MWMzAvIMPAUjXqaqF2+uZR+bai8rrqNdRO2///AaPjM=" + ex.Message;
        if (showStack && !string.IsNullOrEmpty(ex.StackTrace))
        {
            message += "Ogmbo20NnvhoxEfVT7jif2iODngm306DwNW+BUw8FAk=" + ex.StackTrace;
        }
        WriteLog(LogType.Error, label, message, "H3JwDtML+BL8csZnZs4Niwo/lmELxQ1buhfjl06Zqys=",showStack);
    }
    
    /// <summary>
    /// Produces "Exception: &lt;message&gt;" plus a newline and the trace, logged at Error level in
    /// the named color red.
    /// </summary>
    public static void Exception(string label, System.Exception ex, bool showStack = true)
    {
        if (!IsEnabled || ex == null) 
            return;
        
        string message = $"Exception: {ex.Message}";
        if (showStack && !string.IsNullOrEmpty(ex.StackTrace))
        {
            message += $"\n{ex.StackTrace}";
        }
        WriteLog(LogType.Error, label, message, "red",showStack);
    }

    /// <summary>
    /// Same shape as Warning, differing only in the color string passed to WriteLog.
    /// </summary>
    public static void WarningAlert(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Warning,label, msg, "qzQY4H4j9+jjygO0I/ySpjSNT1p/+x/c6ER4oFWrA+8=",showStack);
        }
    }
    
    public static void InfoNotice(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Log,label, msg, "DmLKx/nuVXimtoihoYY6axzfiLk6EkLu37R1tSP7s5g=",showStack);
        }
    }
    
    public static void WarningNotice(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Warning,label, msg, "89sGUztgZcJRL3jrK5B5In3GJUjZLq8UO/g6qleSN8Y=",showStack);
        }
    }
    /// <summary>
    /// Twin of LogWithTag with its own literal fragments; control flow is identical.
    /// </summary>
    internal static void LogWithTagAlt(LogType logType, string label, string msg, string color, bool showStack)
    {
        string formattedMessage = "MWzGowcZOCrZJRcVU0tuZAAu/qWOU8VmdAsa3+IP1Wk=" + color + "URXengncuRxXfuoC/qaUcUmptHUE70ndpmAv+/5YR8o=" + label + "T63DPm3PWiR14k4QacNnzXaoljhaYGVhywD4qay9Hv4=" + msg;
        var previous = Application.GetStackTraceLogType(logType);
        if (!showStack)
        {
            Application.SetStackTraceLogType(logType, StackTraceLogType.None);
        }
        Debug.unityLogger.Log(logType, formattedMessage);
        if (!showStack)
        {
            Application.SetStackTraceLogType(logType, previous);
        }
    }

    /// <summary>
    /// Same null check and optional trace append as ExceptionDetailed, with its own literal
    /// fragments and color string.
    /// </summary>
    public static void ExceptionTrace(string label, System.Exception ex, bool showStack = true)
    {
        if (!IsEnabled || ex == null)
            return;
        
        var message = "PrXdSNSrXZb7e7MY5xzxxzP6Daay/VlkFFO8KGDEY8Y=" + ex.Message;
        if (showStack && !string.IsNullOrEmpty(ex.StackTrace))
        {
            message += "m7coGTBCNpM5yxBKWUPT+/HQG56ehfxAW3k0gO81NTc=" + ex.StackTrace;
        }
        WriteLog(LogType.Error, label, message, "GO18L/PYl/DEeW3n7Q8K0IDANpCoxCcWu+i9tw61owM=",showStack);
    }

    public static void WarningCaution(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Warning,label, msg, "RjAgjFL4LOqYLsym8byz/33Y5N2nlMUs8RdCJrprvvc=",showStack);
        }
    }
    /// <summary>
    /// Plain warning in #CC9A06; showStack false hides the trace for this call only.
    /// </summary>
    public static void Warning(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Warning,label, msg, "#CC9A06",showStack);
        }
    }

    public static void WarningDetail(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Warning,label, msg, "1+VgWJUqzfleQQDibko7hqrZulPpbLFq9Js7tgUvLG8=",showStack);
        }
    }

    public static void InfoDetail(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Log,label, msg, "w3k1eviCNEsgcEhnuZbiqHgRTGGJgItWxYPNEVBt2BQ=",showStack);
        }
    }

    /// <summary>
    /// Info level in #4CAF50, the same color ModuleLogger.Info uses.
    /// </summary>
    public static void Info(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Log,label, msg, "#4CAF50",showStack);
        }
    }
    
    public static void ErrorDetail(string label, string msg, bool showStack = true)
    {
        if (IsEnabled)
        {
            WriteLog(LogType.Error, label, msg, "GddTp+euFuRIU8RJg8wHoBCRBKTJazP1Y/ruF/MuFJE=",showStack);
        }
    }
    
    /// <summary>
    /// Single sink for both classes. Example: (Log, "Net", "ok", "#4CAF50", false) logs
    /// "&lt;color=#4CAF50&gt;[Net]&lt;/color&gt; ok", with the Log stack-trace type set to None
    /// during the call and restored after it. The setting is process-wide per LogType, so the
    /// restore step has to follow the log call.
    /// </summary>
    internal static void WriteLog(LogType logType, string label, string msg, string color, bool showStack)
    {
        string formattedMessage = $"<color={color}>[{label}]</color> {msg}";
        
        var previous = Application.GetStackTraceLogType(logType);
        
        if (!showStack)
        {
            Application.SetStackTraceLogType(logType, StackTraceLogType.None);
        }
        
        Debug.unityLogger.Log(logType, formattedMessage);
        
        if (!showStack)
        {
            Application.SetStackTraceLogType(logType, previous);
        }
    }
    
    /// <summary>
    /// 预定义的日志类型
    /// </summary>
    public static readonly ModuleLogger Common = new ModuleLogger("Common",true);
    /// <summary>
    /// The Net flag is read once here. A missing network config asset gives false, and later
    /// changes to showNetworkLog do not reach this instance.
    /// </summary>
    public static readonly ModuleLogger Net = new ModuleLogger("Net",ConfigAssets.NetworkConfigAsset?.showNetworkLog ?? false);
    public static readonly ModuleLogger MarkdownKit = new ModuleLogger("MarkdownKit",true);
    public static readonly ModuleLogger ApplePay = new ModuleLogger("ApplePay",true);
    public static readonly ModuleLogger ConfigLoader = new ModuleLogger("ConfigLoader",true);
    public static readonly ModuleLogger NetKit = new ModuleLogger("NetKit",true);
    public static readonly ModuleLogger DataStorage = new ModuleLogger("DataStorage",true);
    public static readonly ModuleLogger IAP = new ModuleLogger("IAP",true);
}

/// <summary>
/// Tagged logger. Every method checks IsEnabled and then forwards to Log2.WriteLog with the stored
/// tag as the label.
/// </summary>
public class ModuleLogger
{
    private readonly bool enabled;
    private readonly string tag;
    /// <summary>
    /// Mirrors Log2.Exception, but a disabled logger drops the exception before the message is
    /// built.
    /// </summary>
    public void Exception(System.Exception ex, bool showStack = true)
    {
        if (!IsEnabled() || ex == null) 
            return;
        
        string message = $"Exception: {ex.Message}";
        if (showStack && !string.IsNullOrEmpty(ex.StackTrace))
        {
            message += $"\n{ex.StackTrace}";
        }
        Log2.WriteLog(LogType.Error, tag, message, "red",showStack);
    }
    public void InfoMessage(string msg, bool showStack = true)
    {
        if (IsEnabled())
        {
            Log2.WriteLog(LogType.Log,tag, msg, "diIwrYB6Mluq432ujxoMhzdVlq/FT38zg87D/MKrcms=",showStack);
        }
    }

    public void Error(string msg, bool showStack = true)
    {
        if (IsEnabled())
        {
            Log2.WriteLog(LogType.Error,tag, msg, "#CC423B",showStack);
        }
    }

    /// <summary>
    /// Tag and flag are fixed for the instance's life; there is no setter.
    /// </summary>
    public ModuleLogger(string tag, bool enabled = true)
    {
        this.tag = tag;
        this.enabled = enabled;
    }
    public void InfoNote(string msg, bool showStack = true)
    {
        if (IsEnabled())
        {
            Log2.WriteLog(LogType.Log,tag, msg, "E73fsFc2aWqPHoC/AANnxojxTpUqMCaj/SmytjWY/nE=",showStack);
        }
    }

    public void Warning(string msg, bool showStack = true)
    {
        if (IsEnabled())
        {
            Log2.WriteLog(LogType.Warning,tag, msg, "#CC9A06",showStack);
        }
    }
    
    /// <summary>
    /// Checks the global poc flag on every call, so that flag can switch all module loggers at
    /// runtime. A missing game config asset disables them whatever their own flag says.
    /// </summary>
    private bool IsEnabled() => (ConfigAssets.GameConfigAsset?.poc ?? false) && enabled;
    
    public void Info(string msg, bool showStack = true)
    {
        if (IsEnabled())
        {
            Log2.WriteLog(LogType.Log,tag, msg, "#4CAF50",showStack);
        }
    }

    public void WarningMessage(string msg, bool showStack = true)
    {
        if (IsEnabled())
        {
            Log2.WriteLog(LogType.Warning,tag, msg, "e10t1uAfLEQ1MP9zg8pcNjq6I9X/45c7sy2EsjT3IA8=",showStack);
        }
    }

    /// <summary>
    /// Like Exception, but with its own literal fragments and color string around the message and
    /// trace.
    /// </summary>
    public void ExceptionWithStack(System.Exception ex, bool showStack = true)
    {
        if (!IsEnabled() || ex == null) 
            return;
        
        string message = "CpixES9o5fv1pImm51r/XURNPIWYxfEjspt6ED0Q8MY=" + ex.Message;
        if (showStack && !string.IsNullOrEmpty(ex.StackTrace))
        {
            message += "B0NSnYmo9GwZ56GXKYacVzWZ3MJw9e9Epo5ek+7VveU=" + ex.StackTrace;
        }
        Log2.WriteLog(LogType.Error, tag, message, "tMOepAhi1JtY0GywJFr5LP4i2qQ0LVYSVA32+kphfkQ=",showStack);
    }
}
