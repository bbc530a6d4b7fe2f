/*
 * Holds the player's car object, which Main compares with the spawned car.
 */
using UnityEngine;

public class TCS_ArenaHandler : MonoBehaviour
{
	public GameObject playerVehicle;
}
