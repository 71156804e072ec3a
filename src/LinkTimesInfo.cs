/*
 * Pairs a link string with an integer count named times.
 */
using System;



public class LinkTimesInfo{
		public System.String link;
		public int times;
}
