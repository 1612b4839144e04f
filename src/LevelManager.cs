using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] levels;

	// Use this for initialization
	void Start ()
    {
        initiliazeLevels();

    }
	
	// Update is called once per frame
	void Update () {

	}

    void initiliazeLevels()
    { 
        // Read once so every button gets the same level.
        int playerLevel = GameConstants.PLAYER_DATA.PlayerLevel;
        for (int startIndex = 0; startIndex < levels.Length; startIndex++)
        {
            // Every entry in levels must carry a LevelButtonController, which decides its own
            // unlock state.
            levels[startIndex].GetComponent<LevelButtonController>().init(playerLevel);
        }
    }

}
