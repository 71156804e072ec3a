using System;



/// <summary>
/// Device and build details reported for a device.
/// </summary>
public class DeviceInfoReport{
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
		public System.String app_version;
        /// <summary>
		///<para>渠道</para>
		/// </summary>
		public System.String channel;
		/// <summary>
		/// Flag sent under the key sim.
		/// </summary>
		public bool sim;
}
