/*
 * Runs the level-select screen. Start slides three mode buttons in one second apart, then enables
 * and pulses only the ones the saved Level value unlocks, and fades the matching lock sprites.
 * Each button handler plays the select sound and, after half a second, loads a fixed scene index.
 * Escape returns to scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LockScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// oncomplete calls hiddObjScale on this object when the slide ends, about two seconds
		// after Start (1 s delay plus 1 s move).
		iTween.MoveTo( GameObject.Find ("HiddenObjects"), 
			iTween.Hash ("x", 0.1247988f, 
				"Delay", 1f,
				"time", 1f,
				"easetype", iTween.EaseType.spring,
				"oncomplete", "hiddObjScale",
				"oncompletetarget", gameObject
			)
		);

		iTween.MoveTo( GameObject.Find ("Cooking"), 
			iTween.Hash ("x", 2.090376f, 
				"Delay", 2f,
				"time", 1f,
				"easetype", iTween.EaseType.spring
			)
		);

		iTween.MoveTo( GameObject.Find ("BurgerDecoration"), 
			iTween.Hash ("x", 3.275962f, 
				"Delay", 3f,
				"time", 1f,
				"easetype", iTween.EaseType.spring
			)
		);

		// Both later buttons start disabled, and the Level checks below re-enable them
		// cumulatively. For example, Level 2 enables HiddenObjects and Cooking and fades Lock2,
		// while BurgerDecoration stays disabled behind Lock1.
		GameObject.Find ("Cooking").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BurgerDecoration").GetComponent<tk2dButton> ().enabled = false;
		Debug.Log (PlayerPrefs.GetInt("Level"));

		if (PlayerPrefs.GetInt ("Level") > 0) {

			Debug.Log ("Level 1");
			GameObject.Find ("HiddenObjects").GetComponent<tk2dButton> ().enabled = true;
		}

		if (PlayerPrefs.GetInt ("Level") > 1) {

			Debug.Log ("Level 2");
			// Alpha 0 hides the lock sprite without deactivating its object.
			GameObject.Find ("Lock2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
			GameObject.Find ("Cooking").GetComponent<tk2dButton> ().enabled = true;

			iTween.ScaleTo( GameObject.Find ("Cooking"), 
				iTween.Hash ("scale", new Vector3 ( 1.05f, 1.05f, 0f), 
					"time", 0.5f,
					"looptype", iTween.LoopType.pingPong
				)
			);
		}


		if (PlayerPrefs.GetInt ("Level") > 2) {

			Debug.Log ("Level 3");
			GameObject.Find ("BurgerDecoration").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("Lock1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

			iTween.ScaleTo( GameObject.Find ("BurgerDecoration"), 
				iTween.Hash ("scale", new Vector3 ( 1.05f, 1.05f, 0f), 
					"time", 0.5f,
					"looptype", iTween.LoopType.pingPong
				)
			);
		}

		AdsHandler.Instance.LogScreenGoogleAnalytic("LockScreen Burger maker");
	}

	void hiddObjScale()
	{
		iTween.ScaleTo( GameObject.Find ("More"), 
			iTween.Hash ("scale", new Vector3 ( 1.05f, 1.05f, 0f), 
				"time", 0.5f,
				"looptype", iTween.LoopType.pingPong
			)
		);

		iTween.ScaleTo( GameObject.Find ("HiddenObjects"), 
			iTween.Hash ("scale", new Vector3 ( 1.05f, 1.05f, 0f), 
				"time", 0.5f,
				"looptype", iTween.LoopType.pingPong
			)
		);
	}

	void HiddenObj()
	{
		StartCoroutine ("ClickSound");
		AdsHandler.Instance.InitializeAdmobInterstitial ();
	}

	void More()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	void CookingBtn()
	{
		StartCoroutine ("ClickSound1");
	}

	void BurgerDecoration()
	{
		StartCoroutine ("ClickSound2");
	}

	/// <summary>
	/// The half-second wait lets the select sound start before the scene change. This coroutine
	/// loads scene 2, ClickSound1 loads 4 and ClickSound2 loads 6.
	/// </summary>
	IEnumerator ClickSound()
	{
		GameObject.Find ("SelectSound").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (0.5f);

		Application.LoadLevel (2);
	}

	IEnumerator ClickSound1()
	{
		GameObject.Find ("SelectSound").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (0.5f);

		Application.LoadLevel (4);
	}

	IEnumerator ClickSound2()
	{
		GameObject.Find ("SelectSound").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (0.5f);

		Application.LoadLevel (6);
	}



	// Update is called once per frame
	void Update () {
		// GetKeyDown fires once per press, so the load and ad request run once.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (0);
			// LoadLevel does not end this method, so the ad request still runs on the same frame.
			AdsHandler.Instance.InitializeAdmobInterstitial ();
		}
	}
}
