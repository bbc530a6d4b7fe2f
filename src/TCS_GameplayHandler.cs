using UnityEngine;
using System;
using System.Collections;
using GoogleMobileAds.Api;

public class TCS_GameplayHandler : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private int firstCounter;
	private int secondCounter;

	private static TCS_GameplayHandler _Instance;

	/// <summary>
	/// Game types.
	/// </summary>
	public enum GameType
	{freeRoamMode,highwayMode,arenaMode}
	public GameType _gameType; //Current game type.

	/// <summary>
	/// Day types.
	/// </summary>
	public enum DayType
	{day,night}
	public DayType _dayType; //Current day type.


	public Transform spawnPoint; //Player spawn point.
	internal GameObject[] playerCars;
	internal TCS_VehicleCamera vehicleCamera; //Main camera component.
	internal bool gameStarted = false; //Check if the game started.
	internal TCS_PlayerHandler playerHandler; //Player handler component.

	/// <summary>
	/// Game Over states.
	/// </summary>
	public enum GameOverState
	{OutOfBattery,GameOver,Win}
	GameOverState gameOverState;


	/// <summary>
	/// Starting at 60 lets the first continue offer appear as soon as 60 reaches
	/// coolDownTimeForSecondAd, without any play time first.
	/// </summary>
	float cooldownTimeForVideoAd = 60;
	public delegate void onPlayerSpawned(TCS_PlayerHandler player);
	public static event onPlayerSpawned OnPlayerSpawned;
	public delegate void onPlayerDied();
	public static event onPlayerDied OnPlayerDied;

	/// <summary>
	/// Instance of this class.
	/// </summary>
	public static TCS_GameplayHandler Instance {

		get {

			// Unity's null check treats a destroyed instance as null, so a handler in a newly
			// loaded scene is found again.
			if (_Instance == null)
				_Instance = FindObjectOfType<TCS_GameplayHandler> ();

			return _Instance;
		}

	}

	/// <summary>
	/// Awake this instance and load available objects.
	/// </summary>
	void Awake ()
	{

		//Assign and set time scale by using TCS_Properties.
		Time.timeScale = TCS_Properties.Instance.timeScale;
		AudioListener.pause = false;

		vehicleCamera = FindObjectOfType<TCS_VehicleCamera> ();

		//Finding lights in game.
		Light[] lights = FindObjectsOfType<Light> ();

		//Disabling their flare settings to increase performance.
		if (PlayerPrefs.GetInt ("LensFlares", 1) == 0) {
		
			foreach (Light obj in lights)
				obj.flare = null;
		
			Camera[] cameras = FindObjectsOfType<Camera> ();
		
			foreach (Camera cam in cameras) {

				if (cam.GetComponent<FlareLayer> ())
					cam.GetComponent<FlareLayer> ().enabled = false;

			}
		}

	}

	/// <summary>
	/// Starting this instance.
	/// </summary>
	void Start ()
	{

		//Spawning vehicle.
		SpawnPlayer (PlayerPrefs.GetInt ("SelectedVehicleIndex"));
		// ShowInterstitial reads the interstitial created by this call, so it needs this call to
		// have run first.
		Invoke("RequestInterstitial", 1f);

	}




	void Update ()
	{
		

		// Time.deltaTime is scaled, so this timer stops while time is frozen at 0 after game over.
		cooldownTimeForVideoAd += Time.deltaTime;


	}

	/// <summary>
	/// Spawns the player.
	/// </summary>
	/// <param name="carIndex">Car index.</param>
	void SpawnPlayer (int carIndex)
	{

		//Spawning car.
		GameObject player = Instantiate (TCS_PlayerVehicles.Instance.vehicles[carIndex].vehicle.gameObject, spawnPoint.position, spawnPoint.rotation);

		// DontRequireReceiver lets vehicles without a matching method ignore the message without
		// an error.
		player.SendMessage ("EnableController", SendMessageOptions.DontRequireReceiver);

		//Enabling lights if day type is night.
		//All vehicles in this project have basic lighting system, so activate it.
		//You can customise lighting system from TCS_PlayerLights script.
		if (_dayType == DayType.night)
			player.SendMessage ("EnableLights", SendMessageOptions.DontRequireReceiver);

		//Sending OnPlayerSpawned message to every function.
		OnPlayerSpawned?.Invoke (player.GetComponent<TCS_PlayerHandler> ());
		// DelayedGameOver and ContinueToGame use this handler for coins and engine messages.
		playerHandler = player.GetComponent<TCS_PlayerHandler> ();
		//Depending on game type, spawning player.
		switch (_gameType) {

		case GameType.freeRoamMode:

			//Setting player in main camera.
			vehicleCamera.SetPlayerCar (player.gameObject);

			//Increasing play score.
			int plays = PlayerPrefs.GetInt ("FreeRoamPlays");
			plays++;
			PlayerPrefs.SetInt ("FreeRoamPlays", plays);
			
			gameStarted = true; //Game started. So, game can be ended.
			break;

		case GameType.highwayMode:

			//Setting road pooling cotroller of vehicle reference.
			TCS_RoadPooling.Instance.reference = player.transform;

			//Setting traffic pooling conroller of vehicle reference.
			TCS_TrafficPooling.Instance.playerVehicle = player.transform;

			//Setting coins pooling conroller of vehicle reference.
			TCS_CoinsPooling.Instance.playerVehicle = player.transform;

			//Accelerate player.
			player.GetComponent<Rigidbody> ().AddRelativeForce (player.transform.forward * 100f, ForceMode.VelocityChange);

			//Change steer angle.
			player.GetComponent<RCC_CarControllerV3>().highspeedsteerAngle = 15f;

			//Setting player in main camera.
			vehicleCamera.SetPlayerCar (player.gameObject);

			//Setting camera details for highway mode.
			vehicleCamera.distance = 6.5f;
			vehicleCamera.height = 7.5f;
			vehicleCamera.reverseCam = false;

			//Increasing play score.
			int hplays = PlayerPrefs.GetInt ("TotalHighwayPlays");
			hplays++;
			PlayerPrefs.SetInt ("TotalHighwayPlays", hplays);
			
			gameStarted = true; //Game started. So, game can be ended.
			break;
			 

		case GameType.arenaMode:

			//Setting vehicle of arena.
			TCS_ArenaHandler arenaHandler = FindObjectOfType<TCS_ArenaHandler>();
			arenaHandler.playerVehicle = player.gameObject;

			//Increasing play score.
			int aplays = PlayerPrefs.GetInt ("TotalArenaPlays");
			aplays++;
			PlayerPrefs.SetInt ("TotalArenaPlays", aplays);
			
			gameStarted = true;
			break;

		}

		// Counted for every mode. DelayedGameOver reads this count to pace interstitials.
		int totalPlays = PlayerPrefs.GetInt ("TotalPlays");
		totalPlays++;
		PlayerPrefs.SetInt ("TotalPlays", totalPlays);

	}

	/// <summary>
	/// Raises the on player dead event.
	/// </summary>
	/// <param name="state">State.</param>
	public void GameOver (GameOverState state)
	{

		//Stopping game.
		gameStarted = false;

		//Starting DelayedGameOver Coroutine.
		StartCoroutine ("DelayedGameOver", state);

		// Arena mode shows an interstitial right away. This is on top of the every-third-play one
		// after the delay.
		if(_gameType == GameType.arenaMode)
			ShowInterstitial ();


	}

	/// <summary>
	/// Delayeds the game over.
	/// </summary>
	/// <returns>The game over.</returns>
	/// <param name="state">State.</param>
	IEnumerator DelayedGameOver (GameOverState state)
	{

		// The continue video is offered only when it is enabled in TCS_Properties, the device is
		// online, the timer has reached coolDownTimeForSecondAd, and a
		// TCS_UAdsWatchVideoToContinue is in the scene. In that case the game over steps below run
		// after 6 seconds instead of 2.
		if(TCS_Properties.Instance.useUnityAdsForContinueTheGame && TCS_CheckInternetConnection.Instance.hasConnection && cooldownTimeForVideoAd >= TCS_Properties.Instance.coolDownTimeForSecondAd && FindObjectOfType<TCS_UAdsWatchVideoToContinue>()){

			FindObjectOfType<TCS_UAdsWatchVideoToContinue>().ShowContent();

			yield return new WaitForSeconds(6f);

		}else{

			yield return new WaitForSeconds(2f);

		}

		//Sending OnPlayerDied messages to each class.
		OnPlayerDied?.Invoke ();

        // TotalPlays goes up once per spawn, so this shows an interstitial on every third play.
        // For example, counts 3, 6 and 9 show one, while 4 and 5 do not.
        if (PlayerPrefs.GetInt ("TotalPlays")%3 == 0)
            ShowInterstitial();

		switch (state) {

		case GameOverState.OutOfBattery:

			//Showing game over panel.
			TCS_GameOverPanel.Instance.Show ("Out Of Battery", playerHandler.totalCoins);

			//Disable engines of vehicle.
			playerHandler.gameObject.SendMessage ("DisableEngine", SendMessageOptions.DontRequireReceiver);

			break;

		case GameOverState.GameOver:

			//Showing game over panel.
			TCS_GameOverPanel.Instance.Show ("Game Over", playerHandler.totalCoins);

			break;

		case GameOverState.Win:

			//Showing end game panel.
			TCS_GameOverPanel.Instance.Show ("You Win", playerHandler.totalCoins);

			break;

		}

		//Freezing time..
		Time.timeScale = 0f;
		// Audio is paused along with timeScale 0 so sounds stop with the frozen game.
		AudioListener.pause = true;

	}

	public void ContinueToGame(){
		
		// Stopping by name only works because the coroutine was started with the string overload.
		// It cancels the pending panel, ad and time freeze if the player continues during the
		// wait.
		StopCoroutine ("DelayedGameOver");

		FindObjectOfType<TCS_PlayerHandler> ().totalEnergy = 100f;
		FindObjectOfType<TCS_PlayerHandler> ().SendMessage ("EnableController", SendMessageOptions.DontRequireReceiver);
		playerHandler.gameObject.SendMessage ("EnableEngine", SendMessageOptions.DontRequireReceiver);
		// After a continue, another offer needs a full coolDownTimeForSecondAd seconds of unfrozen
		// play.
		cooldownTimeForVideoAd = 0;
		gameStarted = true;
	
	}




	// Creates and loads the interstitial ad.
	private void RequestInterstitial()
	{
		string _interstitialAdUnitId = "ca-app-pub-0000000000000000/0000000000";

		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(_interstitialAdUnitId);

		interstitial.LoadAd(createAdRequest());

	}

	// Returns an ad request with custom ad targeting.
	AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(2000, 6, 10))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();

	}


	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial ();
			print("se mostro inter");
		}
		else
		{
			print("Interstitial is not ready yet.");
			// Retries every 0.5 seconds until the ad has loaded.
			Invoke("ShowInterstitial", 0.5f);
		}
	}
}
