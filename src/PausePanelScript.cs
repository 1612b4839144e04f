/*
 * Handles the pause panel's resume and main-menu buttons. Both unpause and restore the time scale
 * and audio. Main menu also shows a wait overlay and loads UIMain later.
 */
using UnityEngine;
using ChartboostSDK;

public class PausePanelScript : MonoBehaviour {

	public void onResumePressed()
	{
		CommonMethods.resumeGame ();
		Time.timeScale = Constant.GAME_TIMESCALE;
		AudioListener.volume = 1f;

		gameObject.SetActive (false);
	}

	public void onMainMenuPressed()
	{
		transform.FindChild ("BGWait").gameObject.SetActive (true);
		// After a lost battle no player troop stands.
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player)
			player.GetComponent<Collider> ().enabled = false;
		CommonMethods.resumeGame ();
		Time.timeScale = Constant.GAME_TIMESCALE;
		AudioListener.volume = 1f;
		// Invoke counts scaled time, so the time scale set above governs this two-second delay.
		Invoke ("loadLevel", 2);
	}
	

	private void loadLevel()
	{
		UGUI_Constants.isComingFromGameplay = true;
		Application.LoadLevel ("UIMain");
	}
}
