/// <summary>
/// A countdown that a gun upgrade waits on.
/// </summary>
public class GenericTimer
{
    public float RemainingSeconds;
}
