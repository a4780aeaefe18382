/*
 * Animates the title screen. Fin spins once, then Text, Play and More slide in one second apart,
 * and when More arrives both buttons start pulsing. Start also makes sure the saved Level is at
 * least 1 and clears the shared start flag. Play sets that flag, so repeated taps load the next
 * scene only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {

		iTween.RotateBy (GameObject.Find ("Fin"), 
			iTween.Hash ("z", 360f, 
				"looptype", iTween.LoopType.none,
				"speed", 25f,
				"easetype", iTween.EaseType.linear
			)
		);

		iTween.MoveTo( GameObject.Find ("Text"), 
			iTween.Hash ("x", -1.411349f, 
				"Delay", 1f,
				"time", 1f,
				"easetype", iTween.EaseType.spring
			)
		);

		iTween.MoveTo( GameObject.Find ("Play"), 
			iTween.Hash ("x", -1.12f, 
				"Delay", 2f,
				"time", 1f,
				"easetype", iTween.EaseType.spring
			)
		);

		iTween.MoveTo( GameObject.Find ("More"), 
			iTween.Hash ("x", -3.75f, 
				"Delay", 3f,
				"time", 1f,
				"easetype", iTween.EaseType.spring,
				"oncomplete", "ButtonsScale",
				"oncompletetarget", gameObject
			)
		);

		// Unlocks the first level on a fresh save where GetInt returns 0. LockScreen needs Level
		// above 0 to enable its first button.
		if (PlayerPrefs.GetInt ("Level") < 1) {
			PlayerPrefs.SetInt ("Level", 1);
		}

		GameManager.Instance.b_isGameStart = false;

		// Music starts only if it isn't already playing, so coming back to this menu doesn't
		// restart it.
		if(!GameObject.Find("MainSound").GetComponent<AudioSource>().isPlaying)
			GameObject.Find("MainSound").GetComponent<AudioSource>().Play();
	}

	void ButtonsScale()
	{
		iTween.ScaleTo( GameObject.Find ("More"), 
			iTween.Hash ("scale", new Vector3 ( 1.05f, 1.05f, 0f), 
				"time", 0.5f,
				"looptype", iTween.LoopType.pingPong
			)
		);


		iTween.ScaleTo( GameObject.Find ("Play"), 
			iTween.Hash ("scale", new Vector3 ( 1.05f, 1.05f, 0f), 
				"time", 0.5f,
				"looptype", iTween.LoopType.pingPong
			)
		);
	}

	void Play()
	{
		if (!GameManager.Instance.b_isGameStart) {
			GameManager.Instance.b_isGameStart = true;
			StartCoroutine ("SoundOnClick");
		}
	}

	IEnumerator SoundOnClick()
	{
		GameObject.Find ("SelectSound").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (0.5f);

		// Loads the scene that follows this one in build order.
		Application.LoadLevel (Application.loadedLevel + 1);
		Debug.Log ("SoundClick");
	}

	void More()
	{
		Application.OpenURL ("http://www.studio.example/privacy-policy/");

		// Once Play has been pressed, the click sound is skipped.
		if (!GameManager.Instance.b_isGameStart) {
			GameObject.Find ("SelectSound").GetComponent<AudioSource> ().Play ();
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
