// Stand-in for the Appodeal ad SDK (AppodealAds.Unity.Api): there is no ad network here. It keeps
// the ad types that initialize asked for, and prints a line for each ad it shows.
using System;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		static int types;

		public static void confirm (int adTypes) { }
		public static void disableNetwork (string network) { }
		public static void disableLocationPermissionCheck () { }
		public static void setTesting (bool testing) { }

		public static void initialize (string appKey, int adTypes)
		{
			types = adTypes;
		}

		public static bool isLoaded (int adTypes)
		{
			return adTypes != 0 && (types & adTypes) == adTypes;
		}

		public static bool show (int adTypes)
		{
			if (!isLoaded (adTypes))
				return false;
			Console.WriteLine ("ad shown: type " + adTypes);
			return true;
		}
	}
}
