/*
 * Does the game's and a mod's part: each argument NAME=PRICE becomes a GameObject holding a
 * ValuableObject at that price, which gets a new price under the default settings. Prints one
 * line per item: NAME: OLD -> NEW.
 */
using System;
using System.Globalization;
using RandomValueLib;
using UnityEngine;

RandomizationConfig config = new RandomizationConfig();
foreach (string argument in args)
{
    int split = argument.LastIndexOf('=');
    string name = argument.Substring(0, split);
    float price = float.Parse(argument.Substring(split + 1), CultureInfo.InvariantCulture);
    ValuableObject vo = new GameObject(name).AddComponent<ValuableObject>();
    vo.dollarValueCurrent = price;
    vo.dollarValueOriginal = price;
    float newPrice = vo.ApplyRandomPrice(config);
    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1} -> {2}", name, price, newPrice));
}
