/*
 * Reads the first SubscribePodcastConfig entry once, during static initialization, and splits its
 * comma-separated user_name and Subscribe strings into two static lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PodcastSubscriptionLists {
  /// <summary>
		///<para>无参构造函数</para>
		/// </summary>
		public PodcastSubscriptionLists()
    {
    }
    /// <summary>
    /// Null when the config yields no entries; the ?. checks below then give empty lists. Split
    /// keeps empty parts, so "a,,b" gives three items, one of them "".
    /// </summary>
    private static SubscribePodcastConfig podcastConfig = ConfigManager.GetConfig<SubscribePodcastConfig>().FirstOrDefault();
  /// <summary>
  ///  用户列表
  /// </summary>
  public static List<string> UserNameList { get; private set; } = !string.IsNullOrEmpty(podcastConfig?.user_name) 
      ? podcastConfig.user_name.Split(',').ToList() 
      : new List<string>();
  /// <summary>
  /// 订阅列表
  /// </summary>
  public static List<string> SubscribeList { get; private set; } = !string.IsNullOrEmpty(podcastConfig?.Subscribe) 
      ? podcastConfig.Subscribe.Split(',').ToList() 
      : new List<string>();
}
