using UnityEngine;

/// <summary>
/// Loads a level by its index; Game_Manager hands it the reload after a cash grant.
/// </summary>
public class sliderMgr : MonoBehaviour {

	public void enableSlider (int level) {
		Application.LoadLevel (level);
	}
}
