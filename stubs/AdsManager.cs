// Stand-in for the ad service, which is not rebuilt here: each call prints the one line that an ad
// would show there, and shows nothing.
using System;

public class AdsManager
{
	public static AdsManager Instance { get; } = new AdsManager();

	public void showInterstatial() => Console.WriteLine("ad interstitial");

	public void showAdOnMainMenuPlayButton(int number) => Console.WriteLine($"ad main menu play button {number}");
}
