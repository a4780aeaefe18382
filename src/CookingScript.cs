/*
 * Runs the cooking scene as a fixed chain of steps: stove, patty, salt, pepper, spoon, then a
 * finish effect and a button that leads to the next scene. Progress is kept in shared GameManager
 * flags. Start leaves only b_isStoveOn set, and each tap handler acts only while its own flag is
 * set, then clears it and sets the next one. The salt, pepper and spoon steps hand off through
 * iTween oncomplete callbacks, so a step unlocks only after the previous animation finishes. A
 * pulsing arrow moves to a new fixed position after each step to guide the player.
 */
using UnityEngine;

public class CookingScript : MonoBehaviour {



	// Use this for initialization
	void Start () {
        // Resetting every step flag except the stove one makes StoveOn the only handler that can
        // act when the scene opens.
        GameManager.Instance.b_isStoveOn = true;
        GameManager.Instance.b_isPattyBakeCheck = false;
        GameManager.Instance.b_isSpoonCookingCheck = false;
        GameManager.Instance.b_isSaltCookingCheck = false;
        GameManager.Instance.b_isPepperCookingCheck = false;
        // Raising the particle renderers' sorting order makes the salt and finish effects draw
        // above sprites with lower orders.
        GameObject.Find("SaltParicleSystem").GetComponent<Renderer>().sortingOrder = 4;
        GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 12;
        GameObject.Find("Particle System1").GetComponent<Renderer>().sortingOrder = 12;
        // The arrow pulses endlessly, ping-ponging between its current scale and 1.3 every half
        // second.
        iTween.ScaleTo(GameObject.Find("Arrow"), iTween.Hash("scale", new Vector3(1.3f, 1.3f, 0), "time", 0.5, "easetype", "spring", "looptype", iTween.LoopType.pingPong));
        AdsHandler.Instance.LogScreenGoogleAnalytic("Cooking Scene of burger maker");
    }

    void StoveOn()
    {
        if(GameManager.Instance.b_isStoveOn)
        {
            GameObject.Find("fire").GetComponent<tk2dSpriteAnimator>().Play();
            // Clearing the flag first turns any further stove taps into no-ops, and setting
            // b_isPattyBakeCheck unlocks PickPatty.
            GameManager.Instance.b_isStoveOn = false;
            GameManager.Instance.b_isPattyBakeCheck = true;
            GameObject.Find("FireSound").GetComponent<AudioSource>().Play();
            GameObject.Find("FindSound").GetComponent<AudioSource>().Play();
            GameObject.Find("Arrow").transform.position = new Vector3(-4.544997f, -1.243659f, 0);
        }
    }
    void PickPatty()
    {
        if(GameManager.Instance.b_isPattyBakeCheck)
        {
            iTween.MoveTo(GameObject.Find("Patty"), iTween.Hash("x", 0.2494738f, "y", -1.192381f, "time", 0.5f, "easetype", iTween.EaseType.spring));
            // Removing the patty's button component stops it from being picked again. Its sprite
            // animation is started later by PepperTransformation.
            Destroy(GameObject.Find("Patty").GetComponent<tk2dButton>());
            GameManager.Instance.b_isPattyBakeCheck = false;
            GameManager.Instance.b_isSaltCookingCheck = true;
            GameObject.Find("Arrow").transform.position = new Vector3(3.471267f, -2.732443f, 0);
            GameObject.Find("FindSound").GetComponent<AudioSource>().Play();
        }      
    }

    void CallSalt()
    {
        if(GameManager.Instance.b_isSaltCookingCheck)
        {
            // The flag is cleared at once rather than in the callback, so taps during the
            // animation cannot restart the tweens.
            GameManager.Instance.b_isSaltCookingCheck = false;
            // The two moves run back to back: a 0.3 s lift, then after a 0.3 s delay a 0.3 s move
            // to (0.63, -0.33), which ends at 0.6 s just as the tilt begins.
            iTween.MoveTo(GameObject.Find("Salt"), iTween.Hash("y",-0.1f,"time",.3f,"easetype",iTween.EaseType.spring));
            iTween.MoveTo(GameObject.Find("Salt"), iTween.Hash("x", .63f, "y", -.33f,"Delay",0.3f,"time", .3f, "easetype", iTween.EaseType.spring));
            // SaltTransformation runs when this rotation ends, about 0.8 s in (0.6 s delay plus
            // 0.2 s).
            iTween.RotateTo(GameObject.Find("Salt"), iTween.Hash("rotation", new Vector3(0f,0f,109.29f), "time", .2f, "Delay", .6f,"oncomplete","SaltTransformation","oncompletetarget",gameObject));
        }
    }

    void SaltTransformation()
    {
        iTween.MoveTo(GameObject.Find("Salt"), iTween.Hash("x", .94f, "y", -.23f, "easetype", iTween.EaseType.easeInElastic, "time", .3f, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("SaltParicleSystem").GetComponent<ParticleSystem>().Play();
        iTween.Stop(GameObject.Find("Salt"), "MoveTo");
        // Timeline from here: the shaker turns upright between 2.0 s and 2.5 s, then moves to x
        // 5.6 between 2.5 s and 3.0 s. Only when that move ends does UnlockPepper open the pepper
        // step.
        iTween.RotateTo(GameObject.Find("Salt"), iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", .5f, "Delay", 2.0f));
        iTween.MoveTo(GameObject.Find("Salt"), iTween.Hash("x", 5.6f, "y", -1.007f, "Delay", 2.5f, "time", .5f, "easetype", iTween.EaseType.spring,"oncomplete","UnlockPepper","oncompletetarget",gameObject));
        GameManager.Instance.b_isSaltCookingCheck = false;
        GameObject.Find("Arrow").transform.position = new Vector3(4.12f, -2.732443f, 0);
    }

    void UnlockPepper()
    {
        // This is set only from the salt shaker's final move callback, so CallPepper does nothing
        // until the salt step is complete.
        GameManager.Instance.b_isPepperCookingCheck = true;
    }

    void CallPepper()
    {
		if (GameManager.Instance.b_isPepperCookingCheck) {
			// Same sequence as CallSalt, except the tilt lasts 0.5 s, so PepperTransformation runs
			// about 1.1 s after the tap (0.6 s delay plus 0.5 s).
			GameManager.Instance.b_isPepperCookingCheck = false;
			iTween.MoveTo (GameObject.Find ("Pepper"), iTween.Hash ("y", -0.1f, "time", .3f, "easetype", iTween.EaseType.spring));
			iTween.MoveTo (GameObject.Find ("Pepper"), iTween.Hash ("x", .83f, "y", -.33f, "Delay", 0.3f, "time", .3f, "easetype", iTween.EaseType.spring));
			iTween.RotateTo (GameObject.Find ("Pepper"), iTween.Hash ("rotation", new Vector3 (0f, 0f, 109.29f), "time", .5f, "Delay", .6f, "oncomplete", "PepperTransformation", "oncompletetarget", gameObject));
		}
    }

    void PepperTransformation()
    {
        iTween.MoveTo(GameObject.Find("Pepper"), iTween.Hash("x", .94f, "y", -.23f, "time", .3f, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("PepperParicleSystem").GetComponent<ParticleSystem>().Play();
        iTween.Stop(GameObject.Find("Pepper"), "MoveTo");
        // The return rotation runs from 2.1 s to 2.6 s and overlaps the move that starts at 2.5 s.
        // BakePatty fires when that move ends, at about 3.0 s.
        iTween.RotateTo(GameObject.Find("Pepper"), iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", .5f, "Delay", 2.1f));
        iTween.MoveTo(GameObject.Find("Pepper"), iTween.Hash("x", 5.6f, "y", -1.007f, "Delay", 2.5f, "time", .5f, "easetype", iTween.EaseType.spring, "oncomplete", "BakePatty", "oncompletetarget", gameObject));
        GameManager.Instance.b_isPepperCookingCheck = false;
        GameObject.Find("Arrow").transform.position = new Vector3(1.361474f, -2.940000f, 0);
        GameObject.Find("Patty").GetComponent<tk2dSpriteAnimator>().Play();

    }

    void BakePatty()
    {
        // Unlocks SpoonCallCooking, the last tap step.
        GameManager.Instance.b_isSpoonCookingCheck = true;
    }

    void SpoonCallCooking()
    {
        if (GameManager.Instance.b_isSpoonCookingCheck)
        {
            iTween.MoveTo(GameObject.Find("Spoon"), iTween.Hash("y", -0.1f, "time", .5f, "easetype", iTween.EaseType.spring));
            iTween.MoveTo(GameObject.Find("Spoon"), iTween.Hash("x", 1.139001f, "y",-1.048765f, "Delay", 0.3f, "time", .5f, "easetype", iTween.EaseType.spring));
            // The Next object slides in after 1 s, and NextCall plays the finish effects only when
            // that move completes.
            iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("x", 4.12f, "Delay", 1.0f, "easetype", iTween.EaseType.spring,"oncomplete","NextCall","oncompletetarget",gameObject));
            GameManager.Instance.b_isSpoonCookingCheck = false;
            // Turns the stove off: the fire animation stops, its sorting order drops to 0 so it
            // draws behind higher-order sprites, and the fire sound stops.
            GameObject.Find("fire").GetComponent<tk2dSpriteAnimator>().Stop();
            GameObject.Find("fire").GetComponent<Renderer>().sortingOrder = 0;
            GameObject.Find("FireSound").GetComponent<AudioSource>().Stop();

            GameObject.Find("Arrow").transform.position = new Vector3(9f, -2.94f, 0f);
        }
    }

    void NextCall()
    {
        
        GameObject.Find("FinalSound").GetComponent<AudioSource>().Play();
        GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle System1").GetComponent<ParticleSystem>().Play();
        // Both finish emitters travel to x 8 over 2 s with a bouncing ease while they play.
        iTween.MoveTo(GameObject.Find("Particle System"), iTween.Hash("x", 8, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
        iTween.MoveTo(GameObject.Find("Particle System1"), iTween.Hash("x", 8, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
    }

    void NextButton()
    {
        // The stored level only ever rises to at least 3. For example, 1 becomes 3 while 5 stays
        // 5, and a missing key reads as 0 and becomes 3.
        if (PlayerPrefs.GetInt("Level") < 3) {
            PlayerPrefs.SetInt("Level", 3);
        }
        AdsHandler.Instance.ShowChartboost();
        // Loads the scene that follows this one in build order.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    // Update is called once per frame
    void Update () {
        // Escape, which is the Android back key, returns to build index 1 once per press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(1);
        }
    }

   
}
