/*
 * Holds the settings the price service reads: the multiplier range, keyword lists with on/off
 * switches, the high-value cutoff, and whether cash bags may change. By default both keyword lists
 * are empty.
 */
using System.Collections.Generic;

namespace RandomValueLib
{
    public class RandomizationConfig
    {
        public float MinMultiplier { get; set; } = 0.5f;
        public float MaxMultiplier { get; set; } = 2.0f;
        public bool EnableBlacklist { get; set; } = true;
        public List<string> BlacklistKeywords { get; set; } = new List<string>();
        public bool EnableWhitelist { get; set; } = false;
        public List<string> WhitelistKeywords { get; set; } = new List<string>();
        public float HighValueThreshold { get; set; } = 50000f;
        public bool ExcludeHighValueItems { get; set; } = false;
        public bool RandomizeCashBags { get; set; } = false;
    }
}
