/*
 * Runs the burger-assembly scene. Each ingredient button spawns its prefab at (0, 6) under the
 * "Clone" object and counts one layer in GameManager.i_BurgerLayers, but only while the count is 0
 * through 9. Update watches that shared state. When the tenth layer lands or FinishBurger is
 * tapped, it adds the BurgerTop clone, strips the ingredient buttons and slides in the eat button
 * and its prompt. EatBurger then removes the stack's 2D physics components and attaches FinalScene
 * and EatScript to the "Bg" object for the eating stage.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class Decorate : MonoBehaviour {
    /// <summary>
    /// Prefabs cloned by the matching ingredient buttons. BurgerTop is cloned only by Update, to
    /// close the stack.
    /// </summary>
    public GameObject tomattoo, greenLeaf, onion, cucumber, cheese, patty, mustard, ketchup, BurgerTop;
	// Use this for initialization
	void Start () {
        // Clearing both flags and the layer count makes every ingredient button usable and keeps
        // Update from closing the burger at scene start.
        GameManager.Instance.b_isSimpleBurger = false;
        GameManager.Instance.b_isEatBurger = false;
        GameManager.Instance.i_BurgerLayers = 0;
        GameObject.Find("ParticleSystem").GetComponent<Renderer>().sortingOrder = 12;
        // Ads are set up only on supported platforms. EatBurger later shows one only if it is
        // ready.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Triggers when the tenth layer is added or FinishBurger has been tapped. b_isEatBurger is
        // set and b_isSimpleBurger is cleared below, so this block runs once, even when a finish
        // at nine layers bumps the count to 10.
        if ((GameManager.Instance.i_BurgerLayers==10 && !GameManager.Instance.b_isEatBurger) || GameManager.Instance.b_isSimpleBurger)
        {
            // The top is spawned at the same point as the ingredients and parented under "Clone",
            // so EatBurger's child loop reaches it as well.
            GameObject burger = Instantiate(BurgerTop, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            burger.transform.parent = GameObject.Find("Clone").transform;
            // Destroying the button components blocks any further taps on the ingredient icons and
            // the finish button.
            Destroy(GameObject.Find("IconCucumberBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("IconOnionBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("IconGreenLeafBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("IconTomattooBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("IconCheeseBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("IconOnionBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("IconPattyBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("IconMustardBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("IconKetchupBg").GetComponent<tk2dButton>());
            Destroy(GameObject.Find("BurgerButton").GetComponent<tk2dButton>());
            GameManager.Instance.b_isSimpleBurger = false;
            GameManager.Instance.b_isEatBurger = true;
            // The eat button pulses to 1.1 scale in a loop and slides to x -3.43 after a 1 s
            // delay.
            iTween.ScaleTo(GameObject.Find("EatButton"), iTween.Hash("scale", new Vector3(1.1f, 1.1f,0), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
            iTween.MoveTo(GameObject.Find("EatButton"), iTween.Hash("x", -3.43f, "Delay",1.0f, "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.MoveTo(GameObject.Find("ButtonLeft"), iTween.Hash("x", -8.5f, "Delay", 0.5f, "time", .5f, "easetype", iTween.EaseType.spring));
            // The side buttons move out between 0.5 s and 1.0 s. The callback on ButtonRight's
            // move then slides the tap prompt in after another 1 s.
            iTween.MoveTo(GameObject.Find("ButtonRight"), iTween.Hash("x",9.621696f , "Delay", 0.5f, "time", .5f, "easetype", iTween.EaseType.spring,"oncomplete","CallTapToEat","oncompletetarget",gameObject));
            // Pushing the count past 10 (10 becomes 11, or 4 after a finish at 3) also makes every
            // ingredient button's 0 to 9 check fail.
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            Debug.Log("Increment");


        }
        // Escape returns to build index 1, as in the cooking scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(1);
        }
    }

    void CallTapToEat()
    {
        iTween.MoveTo(GameObject.Find("TextTo"), iTween.Hash("y", -2.86f, "Delay", 1.0f, "time", .5f, "easetype", iTween.EaseType.spring));
    }

    void GreenLeafBtn()
    {
        // At count 9 the add still succeeds and the count becomes 10, which Update then treats as
        // a full burger. At 10 or more the tap is ignored. The other ingredient buttons follow the
        // same pattern with their own prefab.
        if(GameManager.Instance.i_BurgerLayers >= 0 &&GameManager.Instance.i_BurgerLayers <= 9)
        {
            GameObject burger = Instantiate(greenLeaf, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            burger.transform.parent = GameObject.Find("Clone").transform;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
        }        
    }

    void TomattooBtn()
    {
        if (GameManager.Instance.i_BurgerLayers >= 0 && GameManager.Instance.i_BurgerLayers <= 9)
        {
            GameObject burger = Instantiate(tomattoo, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
            
            burger.transform.parent = GameObject.Find("Clone").transform;
        }
    }

    void CucumberBtn()
    {
        if (GameManager.Instance.i_BurgerLayers >= 0 && GameManager.Instance.i_BurgerLayers <= 9)
        {
            GameObject burger = Instantiate(cucumber, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
            burger.transform.parent = GameObject.Find("Clone").transform;
        }
    }

    void CheesseBtn()
    {
        if (GameManager.Instance.i_BurgerLayers >= 0 && GameManager.Instance.i_BurgerLayers <= 9)
        {
            GameObject burger = Instantiate(cheese, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
            burger.transform.parent = GameObject.Find("Clone").transform;
        }
    }

    void OnionBtn()
    {
        if (GameManager.Instance.i_BurgerLayers >= 0 && GameManager.Instance.i_BurgerLayers <= 9)
        {
            GameObject burger = Instantiate(onion, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
            burger.transform.parent = GameObject.Find("Clone").transform;
        }
    }

    void PattyBtn()
    {
        if (GameManager.Instance.i_BurgerLayers >= 0 && GameManager.Instance.i_BurgerLayers <= 9)
        {
            GameObject burger = Instantiate(patty, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
            burger.transform.parent = GameObject.Find("Clone").transform;
        }
    }

    void MustardBtn()
    {
        if (GameManager.Instance.i_BurgerLayers >= 0 && GameManager.Instance.i_BurgerLayers <= 9)
        {
            GameObject burger = Instantiate(mustard, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
            burger.transform.parent = GameObject.Find("Clone").transform;
        }
    }

    void KetchupBtn()
    {
        if (GameManager.Instance.i_BurgerLayers >= 0 && GameManager.Instance.i_BurgerLayers <= 9)
        {
            GameObject burger = Instantiate(ketchup, new Vector3(0f, 6f, 0f), Quaternion.identity) as GameObject;
            GameManager.Instance.i_BurgerLayers = GameManager.Instance.i_BurgerLayers + 1;
            GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
            burger.transform.parent = GameObject.Find("Clone").transform;
        }
    }

    void FinishBurger()
    {
        // Sets a one-shot request that Update consumes on its next frame. Disabling the button
        // here also blocks a second tap before Update destroys it.
        GameManager.Instance.b_isSimpleBurger = true;
        GameObject.Find("BurgerButton").GetComponent<tk2dButton>().enabled = false;
       GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
        GameObject.Find("FinalSound").GetComponent<AudioSource>().Play();
        GameObject.Find("ParticleSystem").GetComponent<ParticleSystem>().Play();
    }

    void EatBurger()
    {
        // The physics removal and component adds happen only after Update has closed the burger.
        if (GameManager.Instance.b_isEatBurger)
        {
            // Destroy is deferred and removes only components, not children, so childCount stays
            // fixed during the loop and each child is visited once.
            for (int i = 0; i < GameObject.Find("Clone").transform.childCount; i++)
            {
                Debug.Log("DestryoingStart");
                Destroy(GameObject.Find("Clone").transform.GetChild(i).GetComponent<Rigidbody2D>());
                Destroy(GameObject.Find("Clone").transform.GetChild(i).GetComponent<BoxCollider2D>());
                Debug.Log("DestryoingFinish");
            }

            // The top is found by the name Unity gives instantiated copies, which is the prefab
            // name followed by "(Clone)".
            Destroy(GameObject.Find("BurgerTop(Clone)").transform.GetComponent<Rigidbody2D>());
            Destroy(GameObject.Find("BurgerTop(Clone)").transform.GetComponent<BoxCollider2D>());
            // These two components take over the eating stage on the background object.
            GameObject.Find("Bg").AddComponent<FinalScene>();
            GameObject.Find("Bg").AddComponent<EatScript>();
        }

        // The end buttons slide to x 0 after a 2 s delay.
        iTween.MoveTo(GameObject.Find("Buttons"), iTween.Hash("x", 0f, "Delay", 2.0f, "time", .5f, "easetype", iTween.EaseType.spring));
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

   

}
