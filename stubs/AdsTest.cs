// Stands in for the ad service: no ad is shown here, the request is printed.
using System;

public static class AdsTest
{
    public static void _ShowAdmobIntertitial() => Console.WriteLine("Ad: interstitial requested");
}
