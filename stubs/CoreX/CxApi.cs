// Stand-in for the CoreX ads service (not the service itself): no ad is served, each call prints one line.
using System;

namespace CoreX
{
	public static class CxApi
	{
		public static class Ads
		{
			public static void ShowAd() { Console.WriteLine("Ads: an ad would show here."); }

			public static void ShowGetMoreGames() { Console.WriteLine("Ads: the more-games page would show here."); }
		}
	}
}
