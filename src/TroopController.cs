using UnityEngine;

/// <summary>
/// A troop on the battlefield: its stats and the point that others aim at. Rounds that reach it
/// take its health; at 0 it falls.
/// </summary>
public class TroopController : MonoBehaviour
{
    public Transform TargetPoint;
    public TroopInfo info;

    void Start()
    {
        CommonMethods.LoadTroopsBasicData(new[] { info });
    }

    public void TakeDamage(float damage)
    {
        info.CurrentHealth -= damage;
        if (info.CurrentHealth <= 0)
        {
            GetComponent<TroopAIController>().DisableAI();
            PlayerTroopsController troops = FindObjectOfType<PlayerTroopsController>();
            troops.Players.Remove(gameObject);
            troops.Enemies.Remove(gameObject);
            troops.UpdateTroopRemainingCount();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves a round toward its target at speed; on reaching it the target's troop takes the damage
    /// when it is on the round's TargetTag side. False once the round is done: it hit, or it had no
    /// target and missed.
    /// </summary>
    public static bool Fly(Transform round, Transform target, string targetTag, float damage, float speed)
    {
        if (target == null)
            return false;
        Vector3 toTarget = target.position - round.position;
        if (toTarget.magnitude > speed * Time.deltaTime)
        {
            round.position = round.position + toTarget.normalized * speed * Time.deltaTime;
            return true;
        }
        TroopController troop = target.parent.GetComponent<TroopController>();
        if (troop.tag == targetTag)
            troop.TakeDamage(damage);
        return false;
    }
}
