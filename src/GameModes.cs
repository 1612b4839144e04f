using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameModes : MonoBehaviour {

    public int numOfEpisodes = 1; // number of episodes to unlock
    public int panelSizeForContent = 320; // in pixels
    public Object EpisodePanelPrefab;
    public GameObject ContentPanel;

    Sniper3DLevelManager _LevelScreenManager;
    public int Modes;
    MainMenuManager menuScript;
    // Use this for initialization
    IEnumerator Start () {
        // Waits 0.2 seconds before looking up MainMenuManager.Instance and the level manager,
        // which may not be ready on the first frame.
        yield return new WaitForSeconds(0.2f);
        menuScript = MainMenuManager.Instance;
        Initializer();
	}

	public void Initializer ()
    {
	    //Find the level manager object.
        _LevelScreenManager = FindObjectOfType<Sniper3DLevelManager>();
        //Update the number of episodes to the number of episodes in the level manager
        numOfEpisodes = _LevelScreenManager._EpisodeInfo._EpisodeData.Length;

        //Generate the episode panels
        for (int i = 1; i <= numOfEpisodes; i++)
        {

            // Widens the scroll content by 320 pixels for each panel, so 3 episodes add 960
            // pixels; this uses the fixed value, not panelSizeForContent.
            ContentPanel.GetComponent<RectTransform>().sizeDelta =
            new Vector2(ContentPanel.GetComponent<RectTransform>().rect.width + 320,
            ContentPanel.GetComponent<RectTransform>().rect.height);

            GameObject temp = (GameObject)Instantiate(EpisodePanelPrefab, Vector3.one, Quaternion.identity);
            temp.transform.parent = ContentPanel.transform;
            temp.GetComponent<RectTransform>().localScale = Vector3.one;
            // Copies the loop variable so each button's listener keeps its own episode number
            // instead of the loop's final value.
            int i_Temp = i;

            //Subscribe button for the current panel to a method with a parameter to identify the button.
            temp.GetComponentInChildren<Button>().onClick.AddListener(() => OnEpisode(i_Temp));

            temp.GetComponent<EpisodePanelData>().initialize(i);
        }
        //Current level of the player
        int current_level = PreferenceManager.GetLevel();

        // TO UNLOCK THE EPISODE IN THE LIST AFTER THE PLAYER HAS REACHED THE UNLOCK LEVEL
        EpisodePanelData[] panelComponents = gameObject.GetComponentsInChildren<EpisodePanelData>();


        // Assumes the panels come back in creation order and match _EpisodeData one to one; more
        // panels than entries would index past the array.
        for (int i = 0; i < panelComponents.Length; i++)
        {
            // Strict less-than, so at current level 5 an episode with unlock level 5 stays locked
            // until level 6.
            if (_LevelScreenManager._EpisodeInfo._EpisodeData[i].LevelToUnlockEpisode < current_level)
                panelComponents[i].UnlockEpisode();
        }       
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnTraining()
    {
    }

    public void OnCampaign()
    {
    }

    public void OnSurvival()
    {
    }
    public void OnEpisode1()
    {
    }
    public void OnEpisode()
    {
    }

    public void OnEpisode(int EpNum)
    {
        _LevelScreenManager.GenerateLevelsPanelForEpisode(EpNum);
    }
}
