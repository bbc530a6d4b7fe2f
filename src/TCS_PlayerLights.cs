using UnityEngine;

public class TCS_PlayerLights : MonoBehaviour
{
	//Sent by TCS_GameplayHandler at night.
	void EnableLights ()
	{
		foreach (Light vehicleLight in GetComponentsInChildren<Light> ())
			vehicleLight.enabled = true;
	}
}
