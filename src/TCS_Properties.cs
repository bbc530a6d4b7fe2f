/*
 * Caches the scene's instance on first use and holds settings: the time scale, the switch for
 * continuing through ads, and the ad cooldown.
 */
using UnityEngine;

public class TCS_Properties : MonoBehaviour
{
	private static TCS_Properties _Instance;

	public static TCS_Properties Instance {
		get {
			if (_Instance == null)
				_Instance = FindObjectOfType<TCS_Properties> ();
			return _Instance;
		}
	}

	public float timeScale = 1f;
	public bool useUnityAdsForContinueTheGame = true;
	public float coolDownTimeForSecondAd = 60f;
}
