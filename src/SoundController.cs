/*
 * Keeps its object across scene loads and counts the shared AdTimer down while no ad is ready. At
 * zero it resets the timer to 60 seconds, marks an ad ready and requests an interstitial.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( !GameManager.Instance.isAdReady )
		{
			GameManager.Instance.AdTimer -= Time.deltaTime;

			if( GameManager.Instance.AdTimer <= 0 )
			{
				GameManager.Instance.AdTimer = 60;

				if( !GameManager.Instance.isAdReady )
				{
					GameManager.Instance.isAdReady = true;
					AdsHandler.Instance.InitializeAdmobInterstitial();
				}
			}
		}
	}
}
