/*
 * Static helpers shared across the game. They cover gated logging, filling troop stats from a
 * TroopsData component, and saving player data as JSON in preferences. They also control
 * background music, handle the pause state and animate counter text. Pausing works through the
 * shared Constant.GAME_TIMESCALE and the isPausedVar flag. pauseGame and resumeGame set both and
 * change every legacy Animation's speed, while _sync and PauseRoutine let coroutines wait until
 * the time scale is back to 1. Other helpers wrap text to a line length, convert angles between
 * ranges and pick randomized start delays for troops.
 */
using UnityEngine;
using System.Collections;
using System;
using Newtonsoft.Json;
using UnityEngine.UI;
using ObveNia;

public class CommonMethods
{

    /// <summary>
    /// Tracks pause state for isPaused; set only by pauseGame and resumeGame.
    /// </summary>
    static bool isPausedVar = false;

    /// <summary>
    /// Filled on the first getSoundManager call and reused until the component compares equal to
    /// null.
    /// </summary>
    private static SoundManagerScript soundManager = null;

    public static void Log(string message)
    {
        if (GameConstants.IsLogsEnabled)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// Fills each troop in place from the TroopsData found in the scene and returns the same array.
    /// If no TroopsData exists, the troops are returned untouched. TroopIds are 1-based, so TroopId
    /// 1 reads index 0.
    /// </summary>
    public static TroopInfo[] LoadTroopsBasicData(TroopInfo[] Troops)
    {
        TroopsData Handler = GameObject.FindObjectOfType<TroopsData>();
        if (Handler != null)
        {
            foreach (TroopInfo troop in Troops)
            {
                if (troop.Type == GameConstants.TroopType.Soldier)
                {
                    troop.Damage = Handler.TroopsDetail[troop.TroopId - 1].attack;
                    troop.MaxHealth = Handler.TroopsDetail[troop.TroopId - 1].health;
                    // Current health is reset to full whenever stats are loaded.
                    troop.CurrentHealth = troop.MaxHealth;
                    troop.FireRate = Handler.TroopsDetail[troop.TroopId - 1].fire_rate;
                    troop.FiringAccoracy = Handler.TroopsDetail[troop.TroopId - 1].accoracy;


                }
                else if (troop.Type == GameConstants.TroopType.Tank)
                {
                    troop.Damage = Handler.TroopsDetailTanks[troop.TroopId - 1].attack;
                    troop.MaxHealth = Handler.TroopsDetailTanks[troop.TroopId - 1].health;
                    troop.CurrentHealth = troop.MaxHealth;
                    troop.FireRate = Handler.TroopsDetailTanks[troop.TroopId - 1].fire_rate;
                    troop.FiringAccoracy = Handler.TroopsDetailTanks[troop.TroopId - 1].accoracy;
                }
                else if (troop.Type == GameConstants.TroopType.Helicopter)
                {
                    // Helicopters also read from TroopsDetailTanks, offset by 8, so helicopter
                    // TroopId 1 reads index 8.
                    troop.Damage = Handler.TroopsDetailTanks[8 + troop.TroopId - 1].attack;
                    troop.MaxHealth = Handler.TroopsDetailTanks[8 + troop.TroopId - 1].health;
                    troop.CurrentHealth = troop.MaxHealth;
                    troop.FireRate = Handler.TroopsDetailTanks[8 + troop.TroopId - 1].fire_rate;
                    troop.FiringAccoracy = Handler.TroopsDetailTanks[8 + troop.TroopId - 1].accoracy;
                }
            }
        }



        return Troops;


    }


    public static void SetPlayerDate(PlayerGameData playerdata)
    {

        // Serializes through JsonController and stores the string via PreferenceManager;
        // GetPlayerDate reverses both steps.
        string json = JsonController.GetJSONFromObject(playerdata);
        PreferenceManager.SetPlayerData(json);

    }

    public static PlayerGameData GetPlayerDate()
    {
        string json = PreferenceManager.GetPlayerData();
        PlayerGameData playerdata = JsonController.GetValueFromJSON<PlayerGameData>(json);
        return playerdata;
    }

    public static SoundManagerScript getSoundManager()
    {

        if (soundManager == null)
        {
            soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManagerScript>();
        }
        return soundManager;
    }

    public static void handleSound()
    {
        GameObject obj = GameObject.FindGameObjectWithTag("BGMusic");

        if (isMusicEnabled)
        {
            obj.GetComponent<AudioSource>().Pause();
        }
        else
        {
            obj.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// true pauses the "BGMusic" source only if it is playing, and false resumes it only if it is
    /// stopped. Nothing happens when no object carries that tag.
    /// </summary>
    public static void pauseMenuMusic(bool flag)
    {
        GameObject obj = GameObject.FindGameObjectWithTag("BGMusic");
        if (obj == null)
            return;
        if (flag)
        {
            if (obj.GetComponent<AudioSource>().isPlaying == true)
            {
                obj.GetComponent<AudioSource>().Pause();
            }
        }
        else
        {
            if (obj.GetComponent<AudioSource>().isPlaying == false)
            {
                obj.GetComponent<AudioSource>().Play();
            }
        }
    }

    /// <summary>
    /// Returns null when the game is not paused or the object is inactive, since StartCoroutine
    /// cannot run on an inactive object. Otherwise it returns a coroutine that a caller can yield
    /// on until play resumes. Yielding the null result just waits one frame.
    /// </summary>
    public static Coroutine _sync(MonoBehaviour onBehaviour)
    {
        if (Constant.GAME_TIMESCALE == 1)
        {
            return null;
        }
        if (!onBehaviour.gameObject.activeSelf)
        {
            return null;
        }
        return onBehaviour.StartCoroutine(PauseRoutine());
    }

    public static IEnumerator PauseRoutine()
    {
        // Polls on each fixed update while Constant.GAME_TIMESCALE is not 1, then waits for the
        // end of the frame before finishing.
        while (Constant.GAME_TIMESCALE != 1)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return new WaitForEndOfFrame();
    }

    public static bool isPaused()
    {
        return isPausedVar;
    }

    /// <summary>
    /// Does nothing if already paused. The return value is the pause state after the call, so it is
    /// true either way.
    /// </summary>
    public static bool pauseGame()
    {
        if (isPausedVar == false)
        {
            isPausedVar = true;
            Constant.GAME_TIMESCALE = 0;
            // Pausing is signalled through Constant.GAME_TIMESCALE rather than Unity's time scale,
            // so legacy Animation states are frozen by hand here. Animations created after this
            // call keep their speed.
            Animation[] animations = GameObject.FindObjectsOfType<Animation>();
            foreach (Animation animation in animations)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = 0;
                }
            }
        }
        return isPausedVar;
    }

    /// <summary>
    /// Mirror of pauseGame: it only acts when paused and returns false after resuming.
    /// </summary>
    public static bool resumeGame()
    {
        if (isPausedVar == true)
        {
            isPausedVar = false;
            Constant.GAME_TIMESCALE = 1;
            Animation[] animations = GameObject.FindObjectsOfType<Animation>();
            foreach (Animation animation in animations)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = 1;
                }
            }

        }

        return isPausedVar;
    }

    public static void AnimateText(MonoBehaviour mono, Text txt, int from, int to, float time)
    {
        mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
    }

    /// <summary>
    /// Moves a float by (to - from) / time per second, e.g. 0 to 100 over 2 s gives 50 per second.
    /// The text is updated after each frame's yield, with the value truncated to an int. The final
    /// line sets the exact target, since the last step usually overshoots. When from equals to, the
    /// speed is 0, so the else loop ends at once and only the target is written.
    /// </summary>
    private static IEnumerator animateTextCoroutine(Text txt, float from, float to, float time)
    {
        float speed = (to - from) / time;
        if (speed > 0)
        {
            while (from < to)
            {
                from = from + speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
            }
        }
        else
        {
            while (from > to)
            {
                from = from + speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
            }
        }
        txt.text = ((int)to).ToString();
    }

    public static string ResolveTextSize(string input, int lineLength)
    {

        // Split our string into chunks
        string[] wordArray = input.Split(" "[0]);

        // The output string will be ever growing
        string o = "";

        // The temp variable stores the str and tests its length
        string temp = "";

        for (int i = 0; i < wordArray.Length; i++)
        {

            string word = wordArray[i];

            // The purpose of temp here is to test the length of the original string
            // plus the next string in the array
            string tempo = temp + " " + word;

            // If the str is longer than lineLength remove the last
            // word add it to the o and continue
            if (tempo.Length > lineLength)
            {
                // A single word longer than lineLength is never broken. It ends the current line
                // and starts the next one.
                o += temp + "\n";
                temp = word;
            }
            else
            {
                temp = tempo;
            }
        }
        o += temp;

        // Example: "ab cd ef" with lineLength 5 builds " ab\ncd ef" and returns "ab\ncd ef". Empty
        // input with lineLength 0 gives "\n", which becomes "".
        return o.Substring(1, o.Length - 1);

    }

    /// <summary>
    /// Instead of simple eased animation this animates numer text with counter sound
    /// </summary>
    public static void AnimateTextWithSound(MonoBehaviour mono, Text txt, float from, float to, float time)
    {
        mono.StartCoroutine(animateTextCoroutineWithSound(txt, from, to, time));
    }

    private static IEnumerator animateTextCoroutineWithSound(Text txt, float from, float to, float time)
    {
        float speed = (to - from) / time;
        if (speed > 0)
        {
            while (from < to)
            {
                from = from + speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
                // Plays the counter sound once per frame while the number is still changing, but
                // not on the final exact value.
                SoundManagerScript.GetInstance().playSound(Constant.Sounds.COUNTER);
            }
        }
        else
        {
            while (from > to)
            {
                from = from + speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
                SoundManagerScript.GetInstance().playSound(Constant.Sounds.COUNTER);
            }
        }
        txt.text = ((int)to).ToString();
    }

    private static bool can_DrawDebugLine = false;
    public static void DrawDebugLine(Vector3 Source, Vector3 Target)
    {
        if (can_DrawDebugLine)
        {
            Debug.DrawLine(Source, Target, Color.red);
        }
    }

    /// <summary>
    /// Maps 0..360 to -180..180, e.g. 270 gives -90. Exactly 180 stays 180.
    /// </summary>
    public static float StraightAngle(float angle)
    {
        if (angle > 180f)
        {
            return angle - 360f;
        }
        return angle;
    }

    /// <summary>
    /// The inverse of StraightAngle: maps -180..180 to 0..360, e.g. -90 gives 270.
    /// </summary>
    public static float WrappedAngle(float angle)
    {
        if (angle < 0f)
        {
            return angle + 360f;
        }
        return angle;
    }

    public static bool isMusicEnabled
    {
        get
        {
            return PlayerPreferenceManager.IsMusicOn();
        }
    }

    public static bool isSoundEnabled
    {
        get
        {
            return PlayerPreferenceManager.IsSoundOn();

        }
    }

    /// <summary>
    /// Picks a random start delay. Under 20 troops, the position is ignored. With 20 to 49 troops,
    /// each band of 10 position indices gets a 1-second window that starts 2 s later than the
    /// previous one, e.g. PositionIndex 25 gives 7 to 8 s. With 50 or more troops, the windows are
    /// 2 s wide and start 5 s apart up to 38 to 40 s, then 41 to 43 and 45 to 47 s.
    /// </summary>
    public static float GetInitialWait(TroopInfo info, float troopCout)
    {
        if (troopCout < 10)
        {
            return UnityEngine.Random.Range(3f, 5f);
        }
        else if (troopCout < 20)
        {
            return UnityEngine.Random.Range(3f, 6f);
        }
        else if (troopCout < 50)
        {
            if (info.PositionIndex < 10)
            {
                return UnityEngine.Random.Range(3f, 4f);
            }
            else if (info.PositionIndex < 20)
            {
                return UnityEngine.Random.Range(5f, 6f);
            }
            else if (info.PositionIndex < 30)
            {
                return UnityEngine.Random.Range(7f, 8f);
            }
            else if (info.PositionIndex < 40)
            {
                return UnityEngine.Random.Range(9f, 10f);
            }
            else if (info.PositionIndex < 50)
            {
                return UnityEngine.Random.Range(11f, 12f);
            }
            else if (info.PositionIndex < 60)
            {
                return UnityEngine.Random.Range(13f, 14f);
            }
            else if (info.PositionIndex < 70)
            {
                return UnityEngine.Random.Range(15f, 16f);
            }
            else if (info.PositionIndex < 80)
            {
                return UnityEngine.Random.Range(17f, 18f);
            }
            else if (info.PositionIndex < 90)
            {
                return UnityEngine.Random.Range(19f, 20f);
            }
            else
            {
                return UnityEngine.Random.Range(21f, 22f);
            }
        }
        else
        {
            if (info.PositionIndex < 10)
            {
                return UnityEngine.Random.Range(3f, 5f);
            }
            else if (info.PositionIndex < 20)
            {
                return UnityEngine.Random.Range(8f, 10f);
            }
            else if (info.PositionIndex < 30)
            {
                return UnityEngine.Random.Range(13f, 15f);
            }
            else if (info.PositionIndex < 40)
            {
                return UnityEngine.Random.Range(18f, 20f);
            }
            else if (info.PositionIndex < 50)
            {
                return UnityEngine.Random.Range(23f, 25f);
            }
            else if (info.PositionIndex < 60)
            {
                return UnityEngine.Random.Range(28f, 30f);
            }
            else if (info.PositionIndex < 70)
            {
                return UnityEngine.Random.Range(33f, 35f);
            }
            else if (info.PositionIndex < 80)
            {
                return UnityEngine.Random.Range(38f, 40f);
            }
            else if (info.PositionIndex < 90)
            {
                return UnityEngine.Random.Range(41f, 43f);
            }
            else
            {
                return UnityEngine.Random.Range(45f, 47f);
            }
        }
    }
}
