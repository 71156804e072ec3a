using System;



/// <summary>
/// Error report sent with device, build and exception details; field names match the wire keys.
/// </summary>
public class ErrorReport{
    /// <summary>
		///<para>用户ID</para>
		/// </summary>
		public long uid;
    /// <summary>
		///<para>设备型号</para>
		/// </summary>
		public System.String device;
        /// <summary>
		///<para>系统ROM版本号</para>
		/// </summary>
		public System.String os_ver;
        /// <summary>
		///<para>网络状态</para>
		/// </summary>
		public System.String network;
        /// <summary>
		///<para>设备ID</para>
		/// </summary>
		public System.String device_id;
        /// <summary>
		///<para>包名</para>
		/// </summary>
		public System.String pack_name;
        /// <summary>
		///<para>版本号</para>
		/// </summary>
		public System.String version;
        /// <summary>
		///<para>设备等级</para>
		/// </summary>
		public System.String level;
        /// <summary>
		///<para>引发的异常消息</para>
		/// </summary>
		public System.String message;
        /// <summary>
		///<para>堆栈信息</para>
		/// </summary>
		public System.String stacktrace;
        /// <summary>
		///<para>渠道</para>
		/// </summary>
		public System.String channel;
}
