/*
 * Holds one episode's panel: initialize stores the episode number and shows it in the title, and
 * UnlockEpisode hides the inactive panel and shows the active one.
 */
using UnityEngine;
using UnityEngine.UI;

public class EpisodePanelData : MonoBehaviour {
	
    public int EpiNum = 0;
    public Text Title;
    public GameObject ActivePanel;
    public GameObject InActivePanel;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void initialize(int i)
    {
        EpiNum = i;
        Title.text = "EPISODE " + i;
    }

    public void UnlockEpisode()
    {
        InActivePanel.SetActive(false);
        ActivePanel.SetActive(true);
    }
}
