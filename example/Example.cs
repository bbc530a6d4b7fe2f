// The start: plays Unity's part.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;
using Handler = TCS_GameplayHandler;
using Object = UnityEngine.Object;

public static class Example
{
	/// <summary>
	/// Sets the scene list the stub indexes, so the index 0 that Main loads is "mainMenu".
	/// </summary>
	static Example () => SceneManager.scenesInBuild = new[] { "mainMenu", "levelMenu", "gameplay" };

	/// <summary>
	/// Builds the gameplay scene by hand and returns its handler. LoadScene first destroys every
	/// object, and AddComponent runs Awake at once, so the order here decides what exists when each
	/// component wakes.
	/// </summary>
	public static Handler Gameplay (Handler.GameType mode, Handler.DayType day)
	{
		SceneManager.LoadScene ("gameplay", LoadSceneMode.Single);
		GameObject world = new GameObject ();
		world.AddComponent<TCS_Properties> ();
		world.AddComponent<TCS_CheckInternetConnection> ();
		GameObject camera = new GameObject ();
		camera.AddComponent<Camera> ();
		camera.AddComponent<FlareLayer> ();
		camera.AddComponent<TCS_VehicleCamera> ();
		// This is the first Light in scene order, so Main's flares report reads this one; the
		// cars' lights join the scene only later, as clones.
		new GameObject ().AddComponent<Light> ().flare = new Flare ();
		world.AddComponent<TCS_RoadPooling> ();
		world.AddComponent<TCS_TrafficPooling> ();
		world.AddComponent<TCS_CoinsPooling> ();
		world.AddComponent<TCS_ArenaHandler> ();
		TCS_GameOverPanel panel = world.AddComponent<TCS_GameOverPanel> ();
		panel.content = Hidden ();
		panel.stateText = panel.content.AddComponent<Text> ();
		panel.coinsText = panel.content.AddComponent<Text> ();
		panel.content.AddComponent<ReturnMainMenu> ();
		world.AddComponent<TCS_UAdsWatchVideoToContinue> ().content = Hidden ();
		world.AddComponent<TCS_PlayerVehicles> ().vehicles = new[] { Vehicle ("Car 0"), Vehicle ("Car 1") };
		Handler handler = world.AddComponent<Handler> ();
		// These are set after AddComponent has already run the handler's Awake, so only its Start,
		// in Play's first frame, or later code sees them.
		handler.spawnPoint = new GameObject ().transform;
		handler.spawnPoint.position = new Vector3 (0, 0, 10);
		handler._gameType = mode;
		handler._dayType = day;
		return handler;
	}

	static GameObject Hidden ()
	{
		GameObject content = new GameObject ();
		content.SetActive (false);
		return content;
	}

	static TCS_PlayerVehicles.PlayerVehicle Vehicle (string name)
	{
		// Made as a prefab outside the scene, so its components wake only when the car is
		// instantiated.
		GameObject car = new GameObject (name, true);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<TCS_PlayerHandler> ();
		car.AddComponent<TCS_PlayerLights> ();
		// Starts off; TCS_PlayerLights.EnableLights turns on every Light on the object, so Main's
		// lights report shows whether it ran.
		car.AddComponent<Light> ().enabled = false;
		return new TCS_PlayerVehicles.PlayerVehicle { vehicle = car.AddComponent<RCC_CarControllerV3> () };
	}

	public static void Play (float seconds)
	{
		// Each frame is 0.25 s, so Play runs seconds * 4 frames: Play(2) runs 8, and Play(0.1)
		// still runs one, since 0 < 0.4.
		for (int frame = 0; frame < seconds * 4; frame++)
			MonoBehaviour.RunFrame (0.25f);
	}

	public static void Main (string[] args)
	{
		// Arguments after the first three are key=value PlayerPrefs ints; "watch" and others
		// without exactly one '=' are skipped, and a non-integer value makes int.Parse throw.
		foreach (string[] pair in args.Skip (3).Select (a => a.Split ('=')).Where (p => p.Length == 2))
			PlayerPrefs.SetInt (pair[0], int.Parse (pair[1]));
		SceneManager.LoadScene (0, LoadSceneMode.Single);
		new GameObject ().AddComponent<MisionInitier> ().Misions ();
		Step ("pressed Missions");
		// Enum.Parse is case-sensitive here and throws on an unknown name.
		Handler handler = Gameplay (Enum.Parse<Handler.GameType> (args[0]), Enum.Parse<Handler.DayType> (args[1]));
		Play (2);
		Transform car = handler.playerHandler.transform;
		TCS_VehicleCamera view = handler.vehicleCamera;
		// The (bool) cast uses the stub's implicit conversion, which gives false for a missing or
		// destroyed flare.
		Step ($"{car.gameObject.name} at z {car.position.z}, followed {view.playerCar == car}, lights {car.GetComponent<Light> ().enabled}, flares {(bool)Object.FindObjectOfType<Light> ().flare}");
		WriteLine ($"road, traffic, coins {TCS_RoadPooling.Instance.reference == car && TCS_TrafficPooling.Instance.playerVehicle == car && TCS_CoinsPooling.Instance.playerVehicle == car}, arena {Object.FindObjectOfType<TCS_ArenaHandler> ().playerVehicle == car.gameObject}, speed {car.GetComponent<Rigidbody> ().velocity.z}, steer {car.GetComponent<RCC_CarControllerV3> ().highspeedsteerAngle}, camera {view.distance} {view.height} {view.reverseCam}");
		WriteLine (string.Join (" ", new[] { "FreeRoamPlays", "TotalHighwayPlays", "TotalArenaPlays", "TotalPlays" }.Select (k => k + " " + PlayerPrefs.GetInt (k))));
		handler.GameOver (Enum.Parse<Handler.GameOverState> (args[2]));
		TCS_UAdsWatchVideoToContinue offer = Object.FindObjectOfType<TCS_UAdsWatchVideoToContinue> ();
		WriteLine ($"offer {offer.content.activeSelf}");
		// The stub calls the result back at once with Finished, so its effect shows on the next
		// line.
		if (args.Contains ("watch") && offer.content.activeSelf) {
			offer.WatchVideo ();
			WriteLine ($"watched: energy {handler.playerHandler.totalEnergy}, gameStarted {handler.gameStarted}");
		}
		Play (6);
		TCS_GameOverPanel panel = TCS_GameOverPanel.Instance;
		WriteLine ($"panel {panel.content.activeSelf}: {panel.stateText.text} {panel.coinsText.text}, timeScale {Time.timeScale}, audio paused {AudioListener.pause}");
		Object.FindObjectOfType<ReturnMainMenu> ().MainMenu ();
		Step ("pressed main menu");
	}

	static void Step (string step) => WriteLine ($"scene {SceneManager.GetActiveScene ().name}: {step}");
}
