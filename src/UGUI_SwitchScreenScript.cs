using UnityEngine;

/// <summary>
/// The loading scene's script: opens the scene named in Target.
/// </summary>
public class UGUI_SwitchScreenScript : MonoBehaviour
{
    public static string Target;

    void Start()
    {
        Application.LoadLevel(Target);
    }
}
