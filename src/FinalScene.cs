/*
 * Provides the end-stage actions: return home, replay, open the store page, and add bite masks.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class FinalScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        

    }
	
	// Update is called once per frame
	void Update () {
        
    }

    void Home()
    {
        Application.LoadLevel(0);
        // The interstitial is prepared right after the scene load is requested.
        AdsHandler.Instance.InitializeAdmobInterstitial();
    }

    void Replay()
    {
        Application.LoadLevel(1);
        AdsHandler.Instance.InitializeAdmobInterstitial();
    }

    void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.galtano.burger.maker.cooking");
        
    }

    public void AddMask(float x, float y)
    {
	        GameObject.Find("EatSound").GetComponent<AudioSource>().Play();
        // The eat sound plays on every call, but a DepthMask copy is made only when x is strictly
        // between -1.59 and 1.65. For example, x = 2 plays the sound and adds no mask.
        if (x > -1.59 && x < 1.65f)
        {
            Debug.Log("Mask position x:" + x + " y : " + y);
            Instantiate(GameObject.Find("DepthMask"), new Vector3(x, y), Quaternion.identity);
        }

    }
}
