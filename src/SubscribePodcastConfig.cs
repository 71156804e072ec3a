/*
 * Row type for the "SubscribePodcast" table; PodcastSubscriptionLists splits both strings on
 * commas.
 */
using UnityEngine;

[ConfigPath("SubscribePodcast", true)]
public class SubscribePodcastConfig
{
    public string user_name;
    public string Subscribe;
   /// <summary>
		///<para>无参构造函数</para>
		/// </summary>
		public SubscribePodcastConfig()
    {
    }
}
