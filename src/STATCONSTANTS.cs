using System.Linq;

/// <summary>
/// Each gun's stat limits, indexed like NewStoreScript.GunIDForGunMoveCounter; every gun spans
/// GunData's stat ranges and is priced in gold (1).
/// </summary>
public class STATCONSTANTS
{
    const int GunCount = 29;

    public static int[] GunMinDamage = Enumerable.Repeat(1, GunCount).ToArray();
    public static int[] GunMaxDamage = Enumerable.Repeat(350, GunCount).ToArray();
    public static float[] GunMinStability = Enumerable.Repeat(1f, GunCount).ToArray();
    public static float[] GunMaxStability = Enumerable.Repeat(75f, GunCount).ToArray();
    public static float[] GunMinZoom = Enumerable.Repeat(1f, GunCount).ToArray();
    public static float[] GunMaxZoom = Enumerable.Repeat(15f, GunCount).ToArray();
    public static float[] GunMinCapacity = Enumerable.Repeat(1f, GunCount).ToArray();
    public static float[] GunMaxCapacity = Enumerable.Repeat(8f, GunCount).ToArray();
    public static int[] gunPurchasePriceType = Enumerable.Repeat(1, GunCount).ToArray();
}
