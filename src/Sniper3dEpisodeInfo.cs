using UnityEngine;

public class Sniper3dEpisodeInfo : MonoBehaviour {

    /// <summary>
    /// Each entry is one episode with its missions.
    /// </summary>
    public Sniper3DLevelInfo[] _EpisodeData;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
