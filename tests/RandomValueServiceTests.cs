/*
 * Checks RandomValueLib's jobs through its own code, with items made as the example makes them:
 * randomizing a valuable's price in place, the seeded price and its clamps, and which items change.
 */
using System.Collections.Generic;
using RandomValueLib;
using UnityEngine;
using Xunit;

public class RandomValueServiceTests
{
    /// <summary>
    /// Builds an item the way the example program does, with both price fields set to the same
    /// value so that either one read back gives the starting price.
    /// </summary>
    private static ValuableObject MakeItem(string name, float price)
    {
        ValuableObject vo = new GameObject(name).AddComponent<ValuableObject>();
        vo.dollarValueCurrent = price;
        vo.dollarValueOriginal = price;
        return vo;
    }

    [Fact]
    public void ApplyRandomPriceWritesTheSeededPriceInPlace()
    {
        RandomizationConfig config = new RandomizationConfig();
        ValuableObject vo = MakeItem("Gold Bar", 1000f);
        // Under the default settings the test expects a 1000 price to land between 500 and 2000,
        // and the same value to be written to both fields and read back by GetItemPrice.
        float newPrice = vo.ApplyRandomPrice(config);

        Assert.InRange(newPrice, 500f, 2000f);
        Assert.Equal(RandomValueService.GetRandomPrice(vo.gameObject.GetInstanceID(), 1000f, config), newPrice);
        Assert.Equal(newPrice, vo.dollarValueCurrent);
        Assert.Equal(newPrice, vo.dollarValueOriginal);
        Assert.Equal(newPrice, RandomValueService.GetItemPrice(vo));

        ValuableObject seeded = MakeItem("Gold Bar", 1000f);
        // A second item gets a fresh instance ID, so the extra seed 7 must feed the same
        // calculation as GetRandomPrice, not only agree with the first item.
        Assert.Equal(RandomValueService.GetRandomPrice(seeded.gameObject.GetInstanceID(), 1000f, config, 7), seeded.ApplyRandomPrice(config, 7));
    }

    [Fact]
    public void ApplyRandomPriceLeavesNullUnpricedAndRejectedItems()
    {
        RandomizationConfig config = new RandomizationConfig();
        // A null item, a negative price and a name containing "Surplus" are each expected to come
        // back unchanged, and without a write to the current field.
        Assert.Equal(0f, RandomValueService.ApplyRandomPrice(null, config));

        ValuableObject unpriced = MakeItem("Gold Bar", -5f);
        Assert.Equal(-5f, unpriced.ApplyRandomPrice(config));
        Assert.Equal(-5f, unpriced.dollarValueCurrent);

        ValuableObject cashBag = MakeItem("Surplus Bag", 500f);
        Assert.Equal(500f, cashBag.ApplyRandomPrice(config));
        Assert.Equal(500f, cashBag.dollarValueCurrent);
    }

    [Fact]
    public void GetRandomPriceIsSeeded()
    {
        RandomizationConfig config = new RandomizationConfig();
        float price = RandomValueService.GetRandomPrice(42, 1000f, config);
        Assert.Equal(price, RandomValueService.GetRandomPrice(42, 1000f, config));
        Assert.NotEqual(price, RandomValueService.GetRandomPrice(42, 1000f, config, 99));
        Assert.NotEqual(500f, RandomValueService.GetRandomPrice(0, 1000f, config));
    }

    [Fact]
    public void GetRandomPriceClampsSettingsAndResult()
    {
        RandomizationConfig tiny = new RandomizationConfig { MinMultiplier = 0f, MaxMultiplier = 0.05f };
        // Multipliers of 0 to 0.05 would give 0 to 50, but the range 100 to 200 is expected, so
        // the settings themselves are limited before use; prices of 1 and -3 are expected to pass
        // through unchanged.
        Assert.InRange(RandomValueService.GetRandomPrice(42, 1000f, tiny), 100f, 200f);
        Assert.Equal(1f, RandomValueService.GetRandomPrice(42, 1f, tiny));
        Assert.Equal(-3f, RandomValueService.GetRandomPrice(42, -3f, tiny));

        RandomizationConfig large = new RandomizationConfig { MinMultiplier = 2f, MaxMultiplier = 3f };
        // 800000 times 2 to 3 would be at least 1600000, yet exactly 1000000 is expected, so the
        // result has a ceiling.
        Assert.Equal(1000000f, RandomValueService.GetRandomPrice(42, 800000f, large));
    }

    [Fact]
    public void ShouldRandomizeRejectsCashBagsAndHighValueItems()
    {
        RandomizationConfig config = new RandomizationConfig { ExcludeHighValueItems = true };
        // "SURPLUS" in upper case is still caught, so the cash-bag match ignores case; 50000 is
        // excluded while 49999 passes.
        Assert.False(RandomValueService.ShouldRandomize(MakeItem("Old SURPLUS Sack", 10f).gameObject, config));
        Assert.False(RandomValueService.ShouldRandomize(MakeItem("Gold Bar", 50000f).gameObject, config));
        Assert.True(RandomValueService.ShouldRandomize(MakeItem("Gold Bar", 49999f).gameObject, config));

        config.RandomizeCashBags = true;
        Assert.True(RandomValueService.ShouldRandomize(MakeItem("Old SURPLUS Sack", 10f).gameObject, config));
    }

    [Fact]
    public void ShouldRandomizeFollowsBlacklistAndWhitelist()
    {
        GameObject vase = MakeItem("Big Vase", 100f).gameObject;
        GameObject goldBar = MakeItem("Gold Bar", 100f).gameObject;
        RandomizationConfig config = new RandomizationConfig { BlacklistKeywords = new List<string> { "vase" } };
        // Both "vase" and "Vase" reject "Big Vase", so blacklist matching ignores case.
        Assert.False(RandomValueService.ShouldRandomize(vase, config));
        config.BlacklistKeywords = new List<string> { "Vase" };
        Assert.False(RandomValueService.ShouldRandomize(vase, config));

        config.EnableBlacklist = false;
        Assert.True(RandomValueService.ShouldRandomize(vase, config));

        config.EnableWhitelist = true;
        config.WhitelistKeywords = new List<string> { "gold" };
        // Once the whitelist is on, only names that contain a listed keyword pass, in either case.
        Assert.True(RandomValueService.ShouldRandomize(goldBar, config));
        Assert.False(RandomValueService.ShouldRandomize(vase, config));
        config.WhitelistKeywords = new List<string> { "Gold" };
        Assert.True(RandomValueService.ShouldRandomize(goldBar, config));
    }
}
