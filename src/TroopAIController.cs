using UnityEngine;

/// <summary>
/// A troop's AI: the target it attacks and whether it is on.
/// </summary>
public class TroopAIController : MonoBehaviour
{
    public Transform Target;
    public bool IsAIEnabled;

    public void SetTarget(Transform target)
    {
        Target = target;
    }

    public void EnableAI()
    {
        IsAIEnabled = true;
    }

    public void DisableAI()
    {
        IsAIEnabled = false;
    }
}
