/*
 * Holds game-wide flags, timers and counters in one lazily created shared object that scene
 * scripts read and write directly through Instance. The state outlives scene loads because it is
 * held in a static field, not on a GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager {

	private static GameManager instance;

	public bool b_isGameStart;

	//Timer
	public float f_timer;

	//GameOver
	public bool b_isGameOver;

	//GameRead
	public bool b_isGameRead;

	//CheckBools
	public bool b_isStoveCheck;

	public bool b_isSaladCheck;

	public bool b_isCheeseCheck;

	public bool b_isPattyCheck;
	public bool b_isPattyBakeCheck;

	public bool b_isSaltCheck;
	public bool b_isSaltCookingCheck;

	public bool b_isPepperCheck;
	public bool b_isPepperCookingCheck;

	public bool b_isBurgerCheck;

	public bool b_isPaneCheck;

	public bool b_isSpoonCheck;
	public bool b_isSpoonCookingCheck;

	public bool b_isKetchupCheck;

	public bool b_isMustardCheck;

	public bool b_isNextCall;

	//StoveOn
	public bool b_isStoveOn;

	//SimpleBurger
	public bool b_isSimpleBurger;

	//EatBurger
	public bool b_isEatBurger;

	//BurgerLayers
	public int i_BurgerLayers;


	public bool check;
	public bool isAdReady = false;
	/// <summary>
	/// Counts seconds down to the next interstitial request. SoundController decrements it only
	/// while isAdReady is false and resets it to 60.
	/// </summary>
	public float AdTimer = 60f;

	private int Counter;

	/// <summary>
	/// The constructor is private, so Instance is the only way to get the object.
	/// </summary>
	private GameManager()
	{
	}

	/* Create an instance of Game Manager */
	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
