/*
 * Caches the scene's instance on first use; Show activates the panel content, then writes the
 * state text and the coin count as digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class TCS_GameOverPanel : MonoBehaviour
{
	private static TCS_GameOverPanel _Instance;

	public static TCS_GameOverPanel Instance {
		get {
			if (_Instance == null)
				_Instance = FindObjectOfType<TCS_GameOverPanel> ();
			return _Instance;
		}
	}

	public GameObject content;
	public Text stateText;
	public Text coinsText;

	public void Show (string state, int coins)
	{
		content.SetActive (true);
		stateText.text = state;
		coinsText.text = coins.ToString ();
	}
}
