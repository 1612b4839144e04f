/*
 * Holds a shared static table mapping twelve integer keys, in runs 1–4, 13–16 and 26–29, each to
 * 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunsUnlockData : MonoBehaviour
{
    public static int maxKeys = 10;
    public static Dictionary<int, int> _GunsUnlockData = new Dictionary<int, int>(){ {1,1},
    { 2,1},
    { 3,1},
    { 4,1},
    { 13,1},
    { 14,1},
    { 15,1},
    { 16,1},
    { 26,1},
    { 27,1},
    { 28,1},
    { 29,1}
    };

	void Start () {
	}
	
	void Update () {
	
	}
}
