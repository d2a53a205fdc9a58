using UnityEngine;

/// <summary>
/// A checkpoint's script; Game_Manager reads how many checkpoints were passed.
/// </summary>
public class destroy_this : MonoBehaviour {

	public static int CheckPoint_counter;
}
