using UnityEngine;

/// <summary>
/// The plane's script; Game_Manager enables it on the plane chosen in the store.
/// </summary>
public class HeliController : MonoBehaviour {

	// Set by triggerEnterRing when the seagull strikes the plane.
	public static bool isPlane_hitted;

	// True while the plane flies normally; Game_Manager drains fuel only then.
	public static bool islanded_Success = true;
}
