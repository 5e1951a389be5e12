/*
 * Rewrites loot prices by reflecting on ValuableObject's price fields, which the static
 * constructor looks up once. ApplyRandomPrice reads the current price and skips items whose price
 * is not positive or that ShouldRandomize rejects. Otherwise it asks GetRandomPrice for a
 * multiplier seeded by the object's instance ID and writes the result into both the current and
 * the original field. The same seed always gives the same multiplier, but a second call starts
 * from the already changed price.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Reflection;

namespace RandomValueLib
{
    public static class RandomValueService
    {
        private const BindingFlags FieldFlags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public;

        // Cache reflection field infos in static constructor for efficiency
        private static FieldInfo dollarValueCurrentField;
        private static FieldInfo dollarValueOriginalField;

        static RandomValueService()
        {
            Type t = typeof(ValuableObject);
            dollarValueCurrentField = t.GetField("dollarValueCurrent", FieldFlags);
            dollarValueOriginalField = t.GetField("dollarValueOriginal", FieldFlags);
        }

        public static float GetItemPrice(ValuableObject vo)
        {
            // If the field was not found, every price reads as 0, so ApplyRandomPrice leaves the
            // item unchanged.
            if (dollarValueCurrentField == null)
                return 0f;

            return (float)dollarValueCurrentField.GetValue(vo);
        }

        public static void SetItemPrice(ValuableObject vo, float newPrice)
        {
            dollarValueCurrentField?.SetValue(vo, newPrice);
            dollarValueOriginalField?.SetValue(vo, newPrice);
        }

        /// <summary>
        /// Deterministically adjusts price within configured range, scaled relative to initial price.
        /// Seeds Xorshift steps from instanceID, combined with optional extraSeed.
        /// Does NOT store per-instance adjusted value to memory.
        /// </summary>
        public static float GetRandomPrice(int instanceID, float originalPrice, RandomizationConfig config, int? extraSeed = null)
        {
            // Min is at least 0.1 and max at least 0.1 above it, which keeps both logarithms
            // finite and the range non-empty; settings of 0 and 0.05 become 0.1 and 0.2.
            float min = Math.Max(0.1f, config.MinMultiplier);
            float max = Math.Max(min + 0.1f, config.MaxMultiplier);

            // Seed from instanceID, optionally mixed with extraSeed
            int seed = instanceID;
            if (extraSeed.HasValue)
            {
                seed ^= extraSeed.Value;
            }
            uint x = (uint)seed;
            // A zero state would stay zero through every shift-and-xor round, so it is replaced
            // with a fixed nonzero value.
            if (x == 0)
            {
                x = 0x9E3779B9;
            }

            // Four Xorshift rounds to scramble the state
            for (int i = 0; i < 4; i++)
            {
                x ^= x << 13;
                x ^= x >> 17;
                x ^= x << 5;
            }

            // Normalize to [0,1)
            double normalized = x / 4294967296.0;

            // Log-uniform distribution between min and max
            double logMin = Math.Log(min);
            double logMax = Math.Log(max);
            // The spread is even in log space: with the defaults 0.5 and 2.0, a normalized value
            // of 0.5 gives exp(0) = 1, so halving and doubling are equally likely.
            float multiplier = (float)Math.Exp(logMin + normalized * (logMax - logMin));

            float result = originalPrice;

            if (originalPrice > 0f)
            {
                result = originalPrice * multiplier;
                // For example, 800000 times 2 is capped at 1000000, and a result below 1 is raised
                // to 1.
                result = Mathf.Clamp(result, 1f, 1000000f);
            }

            return result;
        }

        public static bool ShouldRandomize(GameObject obj, RandomizationConfig config)
        {
            // Keywords are compared, lower-cased, against this lower-cased name, and each check
            // below can reject the item by itself.
            string name = obj.name.ToLower();

            // Cash bags check
            if (name.Contains("surplus") && !config.RandomizeCashBags)
                return false;

            // High value check
            if (config.ExcludeHighValueItems)
            {
                ValuableObject vo = obj.GetComponent<ValuableObject>();
                if (vo != null && GetItemPrice(vo) >= config.HighValueThreshold)
                    return false;
            }

            // Blacklist check
            if (config.EnableBlacklist && config.BlacklistKeywords != null && config.BlacklistKeywords.Count > 0)
            {
                if (config.BlacklistKeywords.Any(k => name.Contains(k.ToLower())))
                    return false;
            }

            // Whitelist check
            if (config.EnableWhitelist && config.WhitelistKeywords != null && config.WhitelistKeywords.Count > 0)
            {
                if (!config.WhitelistKeywords.Any(k => name.Contains(k.ToLower())))
                    return false;
            }

            return true;
        }

        public static float ApplyRandomPrice(ValuableObject vo, RandomizationConfig config, int? extraSeed = null)
        {
            if (vo == null)
                return 0f;

            int instanceID = vo.gameObject.GetInstanceID();
            float initialPrice = GetItemPrice(vo);
            if (initialPrice <= 0f)
                return initialPrice;

            if (!ShouldRandomize(vo.gameObject, config))
                return initialPrice;

            float newPrice = GetRandomPrice(instanceID, initialPrice, config, extraSeed);

            SetItemPrice(vo, newPrice);

            return newPrice;
        }
    }
}
