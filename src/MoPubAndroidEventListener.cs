/*
 * Declares two boolean fields and no behaviour.
 */
using UnityEngine;
using ChartboostSDK;

public class MoPubAndroidEventListener : MonoBehaviour 
{
	public  bool ShouldPreloadInterstatial = false;

	private bool initialize = true;
}
