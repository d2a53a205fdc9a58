using UnityEngine;

/// <summary>
/// Plays the game's sounds, one AudioSource each; other scripts reach it through instance, set in
/// Awake.
/// </summary>
public class PlaySound : MonoBehaviour {

	public static PlaySound instance;

	public AudioSource buttonSound;
	public AudioSource completeSound;
	public AudioSource failedSound;
	public AudioSource welldoneSound;
	public AudioSource starSound;
	public AudioSource passThroughSound;
	public AudioSource followRouteSound;
	public AudioSource increaseSpeedSound;
	public AudioSource flySound;
	public AudioSource planeSound;

	void Awake () {
		instance = this;
	}

	public void PlayButtonSound () {
		buttonSound.Play ();
	}

	public void PlayCompleteSound () {
		completeSound.Play ();
	}

	public void PlayFailedSound () {
		failedSound.Play ();
	}

	public void PlayWelldoneSound () {
		welldoneSound.Play ();
	}

	public void PlayStarSound () {
		starSound.Play ();
	}

	public void PlayPassThroughSound () {
		passThroughSound.Play ();
	}

	public void PlayFollowRouteSound () {
		followRouteSound.Play ();
	}

	public void PlayIncreaseSpeedSound () {
		increaseSpeedSound.Play ();
	}

	public void flySound_Pause () {
		flySound.Pause ();
	}

	// Plays the flying sound again after a pause.
	public void flySoundCheck () {
		flySound.Play ();
	}

	// Plays the engine sound again after a pause.
	public void PlaneSoundCheck () {
		planeSound.Play ();
	}
}
