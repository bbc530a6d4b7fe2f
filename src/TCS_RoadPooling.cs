/*
 * Caches the scene's instance on first use and holds the road's reference transform.
 */
using UnityEngine;

public class TCS_RoadPooling : MonoBehaviour
{
	private static TCS_RoadPooling _Instance;

	public static TCS_RoadPooling Instance {
		get {
			if (_Instance == null)
				_Instance = FindObjectOfType<TCS_RoadPooling> ();
			return _Instance;
		}
	}

	public Transform reference;
}
