using System;



/// <summary>
/// A token with its expiry time as a long.
/// </summary>
public class AuthTokenInfo{
    /// <summary>
		///<para>token</para>
		/// </summary>
		public System.String token;
    /// <summary>
		///<para>过期时间</para>
		/// </summary>
		public long expires_at;
}
