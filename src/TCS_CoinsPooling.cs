/*
 * Caches the scene's instance on first use and holds the player's car transform.
 */
using UnityEngine;

public class TCS_CoinsPooling : MonoBehaviour
{
	private static TCS_CoinsPooling _Instance;

	public static TCS_CoinsPooling Instance {
		get {
			if (_Instance == null)
				_Instance = FindObjectOfType<TCS_CoinsPooling> ();
			return _Instance;
		}
	}

	public Transform playerVehicle;
}
