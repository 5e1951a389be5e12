/*
 * Stand-in for the game's loot component, not the game's own class: only the two price fields
 * that RandomValueService reflects on. A real mod references the game's assembly instead.
 */
public class ValuableObject : UnityEngine.MonoBehaviour
{
    public float dollarValueCurrent;
    public float dollarValueOriginal;
}
