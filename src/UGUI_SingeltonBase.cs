using UnityEngine;

/// <summary>
/// A scene's single instance of T, set in Awake.
/// </summary>
public class UGUI_SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance;

    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
