/*
 * Plays the game's sound effects from AudioSource fields set in the inspector. It exposes one
 * instance through a static accessor. playSound maps each Constant.Sounds value to a source and
 * does nothing while the sound preference is off.
 */
using UnityEngine;
public class SoundManagerScript : MonoBehaviour {

	public static SoundManagerScript INSTANCE;

	public AudioSource PlayerHit;
	public AudioSource PlayerShieldHit;
	public AudioSource PlayerDie;
	public AudioSource PlayerDropBomb,PlayerPickUpSound;
	public AudioSource bulletEndSound;
	public AudioSource Fire1;
	public AudioSource Fire2;
	public AudioSource Fire3;
	public AudioSource Fire4;
	public AudioSource FireLazer;
	public AudioSource EnemyDie;
	public AudioSource EnemyHeliDie;
	public AudioSource MissileExplosion;
	public AudioSource LevelComplete;
	public AudioSource LevelFail;
	public AudioSource CounterSound;
	public AudioSource ShipAccelerate;
	public AudioSource XpIncrease,waterSync;
	public AudioSource ButtonPress;

	/// <summary>
	/// Lazily looks up the object tagged SoundManager. Unity's bool conversion also treats a
	/// destroyed instance as missing, so it is looked up again.
	/// </summary>
	public static SoundManagerScript GetInstance(){
		if (!INSTANCE)
		{
			INSTANCE = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManagerScript>();
		}
		return INSTANCE;
	}

	// Use this for initialization
	void Start () {
        // Adds the AudioSource that PlayOneShot plays through.
        gameObject.AddComponent<AudioSource>().playOnAwake = false;

	}

	// Update is called once per frame
	void Update () {
	
	}


	public void  playSound(Constant.Sounds soundName){
		// A stored value of 0 means sound is off, and the method returns before any source plays.
		if (PreferenceManager.GetSoundOn()==0)
		{
		 	return;
		}
		
		switch (soundName)
		{
			// Several values share a source: PLAYERHIT plays MissileExplosion, BOSSHIT plays
			// PlayerHit, BOSSEXPLODE plays PlayerDie, and NEWHIGHSCORE plays PlayerPickUpSound.
			// Any value not listed falls to default and stays silent.
			case Constant.Sounds.PLAYERHIT:
			case Constant.Sounds.MISSILEEXPLOSION:
			MissileExplosion.Play ();
			break;
			case  Constant.Sounds.BULLETSEND:
			bulletEndSound.Play();
			break;
		case Constant.Sounds.BOSSHIT:
			PlayerHit.Play ();
			break;
		case Constant.Sounds.PLAYERSHIELDHIT:
			PlayerShieldHit.Play();
			break;
			case Constant.Sounds.PLAYERDIE:
			PlayerDie.Play();
			break;
		case Constant.Sounds.BOSSEXPLODE:
			PlayerDie.Play ();
			break;
		case Constant.Sounds.PLAYERDROPBOMB:
			PlayerDropBomb.Play ();
			break;
		case Constant.Sounds.PLAYERPICKUPSOUND:
                print("pick up sound playing");
			PlayerPickUpSound.Play ();
			break;
		case Constant.Sounds.FIRE1:
			Fire1.Play ();
			break;
		case Constant.Sounds.FIRE2:
			Fire2.Play ();
			break;
		case Constant.Sounds.FIRE3:
			Fire3.Play ();
			break;
		case Constant.Sounds.FIRE4:
			Fire4.Play ();
			break;
		case Constant.Sounds.FIRELAZER:
			FireLazer.Play ();
			break;
		case Constant.Sounds.XP_INCREASE:
			XpIncrease.Play ();
			break;
		case Constant.Sounds.WATER_SYNC:
			waterSync.Play ();
			break;
		case Constant.Sounds.ENEMYDIE:
			EnemyDie.Play ();
			break;
		case Constant.Sounds.ENEMYHELIDIE:
			// PlayOneShot lets overlapping deaths layer their sounds. Play on the other sources
			// restarts a sound that is already playing.
			EnemyHeliDie.PlayOneShot(EnemyHeliDie.clip);
			break;
		case Constant.Sounds.NEWHIGHSCORE:
			PlayerPickUpSound.Play ();
			break;
		case Constant.Sounds.LEVELCOMPLETE:
				LevelComplete.Play();
			break;
		case Constant.Sounds.LEVELFAIL:
			LevelFail.Play ();
			break;
		case Constant.Sounds.COUNTER:
			// Repeated COUNTER requests are ignored while the clip is playing, so the sound does
			// not restart on every call.
			if (!CounterSound.isPlaying) {
				CounterSound.Play ();
			}
			break;
		case Constant.Sounds.SHIPACCELERATION:
				ShipAccelerate.Play ();
			break;
		case Constant.Sounds.BUTTONPRESS:
			ButtonPress.Play ();
			break;
		default:
			break;

		}
		
	}

	public void PlayOneShot( AudioClip clip , float vol){
		// Uses whichever AudioSource GetComponent returns first, which is the one Start added
		// unless another source is already attached.
		GetComponent<AudioSource>().PlayOneShot(clip,vol);
	}
}
