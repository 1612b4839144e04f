/// <summary>
/// The player's profile, saved as JSON by CommonMethods.SetPlayerDate.
/// </summary>
[System.Serializable]
public class PlayerGameData
{
    public int PlayerCoins;
    public int PlayerFlagID;
    public int PlayerLevel = 1;
    public int RankLevel = 1;
    public int RankLevelCurrentXP;
    public int RankLevelMaxXP = 100;
}
