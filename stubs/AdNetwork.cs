// Stands in for the ad network's SDK: it shows no ad, it records and prints the placement.
using System;
using System.Collections.Generic;

public static class AdNetwork {
    public static List<string> shown = new List<string>();

    public static void Show(string placement) {
        shown.Add(placement);
        Console.WriteLine("Ad shown at " + placement);
    }
}
