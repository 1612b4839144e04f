/*
 * Pairs every tagged player troop with an enemy troop and every enemy with a player, keeps the
 * UI's remaining-troop counts current, and decides the match once one side is empty. FindTargets
 * collects both sides by tag, reports the counts, and then hands out targets round-robin,
 * switching each troop's AI on when AutoAIEnabled is set. UpdateTroopRemainingCount reads the list
 * sizes fresh on each call, so it reflects any removals made before it runs. The result is
 * reported once; the winning side's AI is then stopped and its soldiers dance after staggered
 * random delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerTroopsController : MonoBehaviour {

	public List<GameObject> Players;
	public List<GameObject> Enemies;
	public GameplayUIController UICont;
    public bool AutoAIEnabled = true;

    /// <summary>
    /// Latches after the first result so later count updates can't report a win or loss again;
    /// nothing here resets it.
    /// </summary>
    bool IsResultCall;

	void Start () {
        UICont = FindObjectOfType<GameplayUIController>();
    }
		
	public void FindTargets(){
        // AddRange appends, so any entries already in the lists are kept.
        Players.AddRange(GameObject.FindGameObjectsWithTag("Player"));
        Enemies.AddRange(GameObject.FindGameObjectsWithTag("Enemy"));

        // Counts are reported and win/fail checked before the early return, so a side with no
        // troops ends the match at once.
        UpdateTroopRemainingCount();

        if (Players == null || (Players.Count == 0) || Enemies == null || (Enemies.Count == 0)) return;

		int counter = 0;
		int maxSize = Enemies.Count;
		// Round-robin example: 5 players and 3 enemies give players the targets enemy 0, 1, 2, 0,
		// 1.
		foreach(GameObject item in Players){
            item.GetComponent<TroopAIController>().SetTarget(Enemies[counter].GetComponent<TroopController>().TargetPoint);
            if(AutoAIEnabled)
                item.GetComponent<TroopAIController>().EnableAI();
            
			counter++;
			// Wraps back to the first enemy after the last index, so every player gets a target
			// even when players outnumber enemies.
			if(counter > maxSize-1){
				counter = 0;
			}
		}

		counter = 0;
		maxSize = Players.Count;
		foreach(GameObject item in Enemies){
            item.GetComponent<TroopAIController>().SetTarget(Players[counter].GetComponent<TroopController>().TargetPoint);
            if(AutoAIEnabled)
                item.GetComponent<TroopAIController>().EnableAI();
            
			counter++;
			if(counter > maxSize-1){
				counter = 0;
			}
		}
	}

    public void EnableAllTroopsAI(){
        foreach (GameObject item in Enemies)
        {
            item.GetComponent<TroopAIController>().EnableAI();
        }
            
        foreach (GameObject item in Players)
        {
            item.GetComponent<TroopAIController>().EnableAI();
        }
    }

    public void UpdateTroopRemainingCount(){
        UICont.UpdatePlayerRemainingCount(Players.Count);  
        UICont.UpdateEnemyRemainingCount(Enemies.Count);

        CheckWinFail();
    }

    void CheckWinFail(){
        if (Enemies.Count > 0 && Players.Count == 0)
        {
            if (!IsResultCall)
            {
                IsResultCall = true;
                // A loss passes no scores; the surviving enemies are the ones who stop and
                // celebrate.
                UICont.SetResult(false, null);
                StopAllAI(Enemies);
            }

        }
        else if (Players.Count > 0 && Enemies.Count == 0)
        {
            if (!IsResultCall)
            {
                IsResultCall = true;
                // Gathers each surviving player's TroopInfo for the victory result.
                List<TroopInfo> scores = new List<TroopInfo>();
                foreach (GameObject item in Players)
                {
                    scores.Add(item.GetComponent<TroopController>().info);
                }
                UICont.SetResult(true, scores);
                StopAllAI(Players);
            }
        }
    }

    void StopAllAI(List<GameObject> gos){
        foreach (GameObject item in gos)
        {
            item.GetComponent<TroopAIController>().DisableAI();
            // One coroutine per troop, so each dance starts on its own timer.
            StartCoroutine(StartDanse(item));
        }
    }

    IEnumerator StartDanse(GameObject go) {

        // Random delay between 0.1 and 1.5 seconds.
        yield return new WaitForSeconds((UnityEngine.Random.Range(0.1f, 1.5f)));

        // Troops without a SoldierController just stop, with no animation.
        if (go.GetComponent<SoldierController>() != null)
        {
            go.GetComponent<SoldierController>().PlayDanseAnim();
        }
    }
}
