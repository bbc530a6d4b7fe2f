/*
 * Holds the player's coin count and energy, which starts at 100.
 */
using UnityEngine;

public class TCS_PlayerHandler : MonoBehaviour
{
	public int totalCoins;
	public float totalEnergy = 100f;
}
