/*
 * Caches the scene's instance on first use, finding it again once the cached one is destroyed, and
 * counts any reachability but NotReachable as connected.
 */
using UnityEngine;

public class TCS_CheckInternetConnection : MonoBehaviour
{
	private static TCS_CheckInternetConnection _Instance;

	public static TCS_CheckInternetConnection Instance {
		get {
			if (_Instance == null)
				_Instance = FindObjectOfType<TCS_CheckInternetConnection> ();
			return _Instance;
		}
	}

	public bool hasConnection => Application.internetReachability != NetworkReachability.NotReachable;
}
