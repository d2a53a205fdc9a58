using UnityEngine;

/// <summary>
/// The plane's collision script; Game_Manager reads what the plane hit to pick the failure text.
/// </summary>
public class collisionDetect : MonoBehaviour {

	public static bool isWaterDetected;
	public static bool environment_collision;
}
