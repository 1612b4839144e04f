using Newtonsoft.Json;

/// <summary>
/// The player's profile, saved as JSON by CommonMethods.SetPlayerDate. Gold, level, XP and the XP a
/// level needs are PreferenceManager's saved values, so every class reads and writes one record.
/// </summary>
[System.Serializable]
public class PlayerGameData
{
    public int PlayerFlagID;

    [JsonIgnore]
    public int PlayerCoins { get { return PreferenceManager.GetCoins(); } set { UGUI_Constants.setPlayerCoins(value); } }

    [JsonIgnore]
    public int PlayerLevel { get { return PreferenceManager.GetCurrentLevelNumber(); } set { PreferenceManager.SetCurrentLevelNumber(value); } }

    [JsonIgnore]
    public int RankLevel { get { return PlayerLevel; } set { PlayerLevel = value; } }

    [JsonIgnore]
    public int RankLevelCurrentXP { get { return PreferenceManager.GetCurrentXP(); } set { PreferenceManager.SetCurrentXP(value); } }

    [JsonIgnore]
    public int RankLevelMaxXP { get { return PreferenceManager.GetNextLevelUpXP(); } set { PreferenceManager.SetNextLevelUpXP(value); } }
}
