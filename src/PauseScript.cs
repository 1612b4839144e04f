using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	private bool isPaused = false;
	
	[SerializeField]
	GameObject PausePanel;

	// Use this for initialization
	void Start () {
	}

public void onPauseClicked()
{
		// Pausing is ignored before Begin is pressed and while the level complete screen shows.
		if (!GameConstants.IsBeginPressed)
		return;

	if (Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE)
				return;
		
		// This stops the game's timescale, shows the pause panel and mutes audio only if a
		// CameraHolder exists.
		CommonMethods.pauseGame ();
		Time.timeScale = Constant.GAME_TIMESCALE;
		PausePanel.SetActive (true);
		if (GameObject.FindGameObjectWithTag ("CameraHolder") != null) 
		{
			AudioListener.volume = 0f;
		}
}

	// Update is called once per frame
	void Update () {
	}

	void 	OnEnable()
	{
	}
	void OnDisable()
	{
	}
	
	/// <summary>
	/// Any content display request routes through the same guards as a pause click.
	/// </summary>
	public void  onWillDisplayContent(int reqId)
	{
		onPauseClicked();	
	}
}
