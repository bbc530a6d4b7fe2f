/*
 * Shows the continue offer and plays a rewarded video; any result hides the offer, and only a
 * finished video continues the game through the handler.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class TCS_UAdsWatchVideoToContinue : MonoBehaviour
{
	public GameObject content;

	public void ShowContent ()
	{
		content.SetActive (true);
	}

	public void WatchVideo ()
	{
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	void HandleShowResult (ShowResult result)
	{
		content.SetActive (false);
		if (result == ShowResult.Finished)
			TCS_GameplayHandler.Instance.ContinueToGame ();
	}
}
