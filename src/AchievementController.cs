/*
 * Gives static access to a PlayServicesHandler on the same GameObject. Start stores this component
 * in a static field and caches the handler, and each static method then forwards to that handler.
 * The static methods can only be called once Start has run, because the static reference is unset
 * before then. The string constants are achievement ids for the id parameter.
 */
using UnityEngine;

public class AchievementController : MonoBehaviour {

	public const string AchievementFirstEnemy = "ACHIEVEMENT_ID_FIRST_ENEMY";
	public const string AchievementBoss = "ACHIEVEMENT_ID_BOSS";
	public const string AchievementBomb = "ACHIEVEMENT_ID_BOMB";
	public const string AchievementCoins = "ACHIEVEMENT_ID_COINS";
	public const string AchievementEP1 = "ACHIEVEMENT_ID_EP1";
	public const string AchievementEP2 = "ACHIEVEMENT_ID_EP2";
	public const string AchievementEP3 = "ACHIEVEMENT_ID_EP3";
	public const string AchievementEP4 = "ACHIEVEMENT_ID_EP4";
	public const string AchievementEP5 = "ACHIEVEMENT_ID_EP5";
	public const string AchievementNoHit = "ACHIEVEMENT_ID_NO_HIT";
	public const string Incremental25Enemies = "ACHIEVEMENT_ID_25_ENEMIES";
	public const string Incremental100Enemies = "ACHIEVEMENT_ID_100_ENEMIES";
	public const string Incremental250Enemies = "ACHIEVEMENT_ID_250_ENEMIES";
	public const string Incremental500Enemies = "ACHIEVEMENT_ID_500_ENEMIES";
	public const string Incremental1000Enemies = "ACHIEVEMENT_ID_1000_ENEMIES";
	public const string IncrementalNoHit5 = "ACHIEVEMENT_ID_NO_HIT_5";
	public const string IncrementalNoHit10 = "ACHIEVEMENT_ID_NO_HIT_10";
	public const string IncrementalNoHit25 = "ACHIEVEMENT_ID_NO_HIT_25";



	/// <summary>
	/// Start sets this. If several controllers start, the last one to run Start replaces the
	/// earlier ones.
	/// </summary>
	static AchievementController instance;
	PlayServicesHandler handler;


	// Use this for initialization
	void Start () {
		instance = this;
		// GetComponent looks only on this GameObject, so the handler has to sit next to this
		// component.
		handler = GetComponent<PlayServicesHandler>();
	}

	public static void SignIn()
	{
		instance.handler.SignInToServices();
	}

	public static void UnlockAchievement(string id)
	{
	}

	public static void UnlockIncrementalAchievement(string id, int count)
	{
		     // The id and count go to the handler unchanged. How the count is applied is up to the
		     // handler.
		     instance.handler.incrementAchievement (id, count);
	}

	public static void DisplayAchievement()
	{
		instance.handler.displayAchievement();
	}

	public static bool IsLoggedIn()
	{
		return instance.handler.isSignedIn ();
	}

}
