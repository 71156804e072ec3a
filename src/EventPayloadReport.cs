using System;



/// <summary>
/// Log event report; the payload field holds the event body as a string.
/// </summary>
public class EventPayloadReport{
    /// <summary>
		///<para>用户ID</para>
		/// </summary>
		public long uid;
    /// <summary>
		///<para>访问ID</para>
		/// </summary>
		public System.String trace_id;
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
		///<para>渠道</para>
		/// </summary>
		public System.String channel;
        /// <summary>
		///<para>日志级别</para>
		/// </summary>
		public System.String type;
		/// <summary>
		/// Free-form event body.
		/// </summary>
		public System.String payload;
}
