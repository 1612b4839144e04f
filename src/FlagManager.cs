using UnityEngine;

/// <summary>
/// manages players and enemies flags
/// </summary>
public class FlagManager : MonoBehaviour
{
    public GameObject PlayerFlag;
    public GameObject EnemyFlag;
    public Texture[] Flags;
    public Material FlagMaterial;
    public Material EnemyFlagMaterial;

    // Use this for initialization
    void Start()
    {
        if (GameConstants.PLAYER_DATA != null)
        {
            // PlayerFlagID is used directly as an index into Flags, so it must lie within 0 to
            // Flags.Length - 1.
            FlagMaterial.mainTexture = Flags[GameConstants.PLAYER_DATA.PlayerFlagID];                   //set player flag
        }

        // Parenting waits one second, which gives the tagged Player and Enemy objects time to
        // appear in the scene.
        Invoke("setFlagParent", 1);

        int rand;
        while(true)
        {
            // The upper bound of Random.Range(int, int) is exclusive, so rand is 0 to 16 and Flags
            // needs at least 17 entries.
            rand = Random.Range(0, 17);
            // The loop draws again until the enemy flag differs from the player's, and with no
            // player data any draw is accepted.
            if(GameConstants.PLAYER_DATA == null || rand != GameConstants.PLAYER_DATA.PlayerFlagID)
            {
                break;
            }
        }

        EnemyFlagMaterial.mainTexture = Flags[rand];                    //set enemy flag to random one
    }

    void setFlagParent()
    {
        GameObject player_obj = GameObject.FindGameObjectWithTag("Player");                               //get player object
        GameObject enemy_obj = GameObject.FindGameObjectWithTag("Enemy");                                 //get enemy object

        if (player_obj)
        {
            PlayerFlag.transform.parent = player_obj.transform;
            PlayerFlag.transform.position = player_obj.transform.position;
            // This local offset is applied after parenting, so it is measured in the player's
            // space.
            PlayerFlag.transform.localPosition = new Vector3(0, 38, -5.5f);                              //set local position
        }

        if (enemy_obj)
        {
            EnemyFlag.transform.parent = enemy_obj.transform;
            EnemyFlag.transform.position = enemy_obj.transform.position;
            EnemyFlag.transform.localPosition = new Vector3(0, 38, 0);                                 //set local position
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
