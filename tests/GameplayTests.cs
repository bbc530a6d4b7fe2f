/*
 * Runs the example and the handler's game-over path end to end on the engine stub, checking the
 * printed output and the scene's state. Start sends the console to a fresh buffer, sets
 * reachability, builds the gameplay scene and plays two seconds so every Start has run; the tests
 * then reach components through the static Instance properties.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Handler = TCS_GameplayHandler;
using State = TCS_GameplayHandler.GameOverState;
using Object = UnityEngine.Object;

public class GameplayTests
{
	/// <summary>
	/// Added to the car to receive the DisableEngine message; its static flag shows that the
	/// message arrived.
	/// </summary>
	class Engine : MonoBehaviour
	{
		internal static bool disabled;
		void DisableEngine () => disabled = true;
	}

	static StringWriter output;
	static TCS_GameOverPanel panel => TCS_GameOverPanel.Instance;

	static Handler Start (bool online = false)
	{
		Console.SetOut (output = new StringWriter ());
		// 0 is NotReachable, the enum's first member.
		Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : 0;
		// 0 picks the first member of each enum.
		Handler handler = Example.Gameplay (0, 0);
		Example.Play (2);
		return handler;
	}

	/// <summary>
	/// Each row's args reach Main as a command line would; interstitials is how often the marker
	/// text should appear in the output.
	/// </summary>
	[Theory]
	[InlineData ("freeRoamMode night Win LensFlares=0 SelectedVehicleIndex=1 FreeRoamPlays=4 TotalPlays=0", 0, "Car 1(Clone) at z 10, followed True, lights True, flares False", "FreeRoamPlays 5", "TotalPlays 1", "panel True: You Win")]
	[InlineData ("highwayMode day OutOfBattery LensFlares=1 SelectedVehicleIndex=0 TotalHighwayPlays=6 TotalPlays=2", 1, "Car 0(Clone)", "lights False, flares True", "road, traffic, coins True, arena False, speed 100, steer 15, camera 6.5 7.5 False", "TotalHighwayPlays 7", "TotalPlays 3", "panel True: Out Of Battery")]
	[InlineData ("arenaMode day GameOver TotalArenaPlays=8 TotalPlays=0", 1, "followed False", "arena True", "TotalArenaPlays 9", "TotalPlays 1", "panel True: Game Over")]
	public void ExamplePlaysEachModeThroughTheMenus (string args, int interstitials, params string[] lines)
	{
		Start ();
		Example.Main (args.Split (' '));
		Assert.All (new[] { "levelMenu: pressed Missions", "timeScale 0, audio paused True", "mainMenu: pressed main menu" }, line => Assert.Contains (line, output.ToString ()));
		Assert.All (lines, line => Assert.Contains (line, output.ToString ()));
		// Splitting on the marker gives one piece more than it has occurrences, so 2 pieces mean 1
		// interstitial.
		Assert.Equal (interstitials, output.ToString ().Split ("se mostro").Length - 1);
		// After the scene is built again, Handler.Instance is expected to find the new handler,
		// with audio unpaused and the time scale back at 1.
		Example.Gameplay (0, 0);
		Assert.Equal ((true, false, 1f), (Handler.Instance == Object.FindObjectOfType<Handler> (), AudioListener.pause, Time.timeScale));
	}

	[Fact]
	public void GameOverStopsTheGameAfterTwoSecondsAndTellsListeners ()
	{
		TCS_PlayerHandler spawned = null;
		bool died = false;
		Handler.onPlayerSpawned onSpawned = player => spawned = player;
		Handler.onPlayerDied onDied = () => died = true;
		Handler.OnPlayerSpawned += onSpawned;
		Handler.OnPlayerDied += onDied;
		Handler handler = Start ();
		handler.playerHandler.totalCoins = 7;
		handler.playerHandler.gameObject.AddComponent<Engine> ();
		handler.GameOver (State.OutOfBattery);
		// This is 7 frames of 0.25 s, one short of two seconds, so nothing is expected yet; the
		// eighth frame should show the panel, fire OnPlayerDied and stop time.
		Example.Play (1.75f);
		Assert.Equal ((false, false, 1f), (panel.content.activeSelf, died, Time.timeScale));
		Example.Play (0.25f);
		Handler.OnPlayerSpawned -= onSpawned;
		Handler.OnPlayerDied -= onDied;
		Assert.Equal ((true, true, true, "Out Of Battery 7", 0f), (spawned == handler.playerHandler, died, Engine.disabled, panel.stateText.text + " " + panel.coinsText.text, Time.timeScale));
	}

	[Fact]
	public void WatchingTheOfferContinuesTheGameOnce ()
	{
		Handler handler = Start (true);
		handler.playerHandler.totalEnergy = 0;
		handler.GameOver (State.GameOver);
		TCS_UAdsWatchVideoToContinue offer = Object.FindObjectOfType<TCS_UAdsWatchVideoToContinue> ();
		Example.Play (5.75f);
		Assert.Equal ((true, false), (offer.content.activeSelf, panel.content.activeSelf));
		offer.WatchVideo ();
		Example.Play (6);
		Assert.Equal ((false, 1f, 100f, true), (panel.content.activeSelf, Time.timeScale, handler.playerHandler.totalEnergy, handler.gameStarted));
		// A second game over is expected to skip the offer and show the panel.
		handler.GameOver (State.GameOver);
		Example.Play (2);
		Assert.Equal ((false, true), (offer.content.activeSelf, panel.content.activeSelf));
	}
}
