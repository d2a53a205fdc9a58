using UnityEngine;

/// <summary>
/// The mission timer's script; Game_Manager reads whether the mission time is over.
/// </summary>
public class plane_activator : MonoBehaviour {

	public static bool is_missionTimeOver;
}
