using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// One mission's text and costs as serialized in the inspector.
/// </summary>
[System.Serializable]
public class Sniper3DLevelData {
    public string Title;
    public string Message1;
	public string Objective;
	public string Target;
	public string Intel;
    public string Message2;
    public string WinCaseMessage;
    public string FailCaseMessage;
    public int CashCost;
    public int EnergyCost;
    public int RecommendedGunId;
    public int MinimumXP;

    /// <summary>
    /// Auto-properties are not serialized by Unity, so lock and selection state are runtime only.
    /// </summary>
    public bool IsLocked { get; set;
    }

    public bool IsSelected { get;
        set;
    }
}

[System.Serializable]
public class Sniper3DLevelInfo 
{
	public string EpisodeName;
	/// <summary>
	/// Also the number of missions before this episode's first one, which offsets its missions'
	/// numbers.
	/// </summary>
	public int LevelToUnlockEpisode = 10;
    public Sniper3DLevelData[] _LevelData;
}
