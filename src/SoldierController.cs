using UnityEngine;

/// <summary>
/// A soldier's animations.
/// </summary>
public class SoldierController : MonoBehaviour
{
    public string DanseAnimation = "Danse";

    public void PlayDanseAnim()
    {
        GetComponent<Animation>().Play(DanseAnimation);
    }
}
