// Stand-in for Realistic Car Controller's car controller.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float highspeedsteerAngle = 40f;
}
