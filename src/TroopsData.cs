using UnityEngine;

/// <summary>
/// Base stats of each troop, by TroopId - 1; TroopsDetailTanks holds the tanks, then from index 8
/// the helicopters.
/// </summary>
public class TroopsData : MonoBehaviour
{
    [System.Serializable]
    public class TroopDetail
    {
        public float attack;
        public float health;
        public float accoracy;
        public float fire_rate;
    }

    public TroopDetail[] TroopsDetail;
    public TroopDetail[] TroopsDetailTanks;
}
