// Ad stand-in for the AdMob plug-in: an interstitial is announced on standard output.
using System;

public class AdMobManager
{
	public static readonly AdMobManager _AdMobInstance = new AdMobManager ();

	public void showInterstitial ()
	{
		Console.WriteLine ("interstitial ad");
	}
}
