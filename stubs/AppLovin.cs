// Stand-in for the AppLovin SDK, with no network: it prints what it is asked to do.
using System;

public static class AppLovin
{
    public static void InitializeSdk() => Console.WriteLine("AppLovin: initialise the SDK");
    public static void PreloadInterstitial() => Console.WriteLine("AppLovin: preload an interstitial");
    public static void ShowInterstitial() => Console.WriteLine("ad: AppLovin interstitial");
}
