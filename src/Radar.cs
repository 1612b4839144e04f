using UnityEngine;

/// <summary>
/// The HUD's radar, shown once the player recalibrates.
/// </summary>
public class Radar : MonoBehaviour
{
}
