/*
 * Holds the followed car and the camera's distance, height and reverse setting; SetPlayerCar
 * stores the object's transform.
 */
using UnityEngine;

public class TCS_VehicleCamera : MonoBehaviour
{
	public Transform playerCar;
	public float distance = 6f;
	public float height = 2f;
	public bool reverseCam = true;

	public void SetPlayerCar (GameObject player)
	{
		playerCar = player.transform;
	}
}
