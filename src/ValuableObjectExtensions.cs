/*
 * Lets callers write vo.ApplyRandomPrice(config), which forwards the same arguments to
 * RandomValueService.
 */
namespace RandomValueLib
{
    public static class ValuableObjectExtensions
    {
        public static float ApplyRandomPrice(this ValuableObject vo, RandomizationConfig config, int? extraSeed = null)
        {
            return RandomValueService.ApplyRandomPrice(vo, config, extraSeed);
        }
    }
}
