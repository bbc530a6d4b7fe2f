/*
 * Caches the scene's instance on first use and lists the player cars, each as a serializable entry
 * holding its car controller.
 */
using UnityEngine;

public class TCS_PlayerVehicles : MonoBehaviour
{
	private static TCS_PlayerVehicles _Instance;

	public static TCS_PlayerVehicles Instance {
		get {
			if (_Instance == null)
				_Instance = FindObjectOfType<TCS_PlayerVehicles> ();
			return _Instance;
		}
	}

	[System.Serializable]
	public class PlayerVehicle
	{
		public RCC_CarControllerV3 vehicle;
	}

	public PlayerVehicle[] vehicles;
}
