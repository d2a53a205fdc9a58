using UnityEngine;

/// <summary>
/// The main menu's script; Store_Manager reads whether the player came to the store to play.
/// </summary>
public class Menu_Manager : MonoBehaviour {

	public static bool isPlay;
}
