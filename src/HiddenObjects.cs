/*
 * Runs a timed hidden-object round in a kitchen scene, where items must be found in a fixed chain:
 * stove, pane, spoon, ketchup, mustard, burger, salt, pepper, salad, cheese, patty. Each tap
 * handler checks a step flag on the shared GameManager instance, reveals the found item at full
 * alpha with its large sprite, clears its own flag and sets the next one while showing the next
 * list sprite at partial alpha. Cupboard and fridge handlers open or close doors by swapping
 * sprite alpha, sorting order and collider state, so taps reach the items behind them. Update runs
 * the 30 second countdown only while b_isGameRead is true, shows the loss screen when it runs out
 * and plays the win effects once the patty step raises b_isNextCall.
 */
using UnityEngine;
using System.Collections;

public class HiddenObjects : MonoBehaviour
{
	/// <summary>
	/// Open state of the left cupboard door as last toggled by CupLeftOpen; the other handlers that
	/// open or close that door leave it unchanged.
	/// </summary>
	private bool 	Leftdoor;
	/// <summary>
	/// Open state of the fridge as last toggled by frigeOnOff; FridgeButton and the fridge item
	/// handlers change the fridge sprites without writing it.
	/// </summary>
	private bool 	frigeDoor;

        /// <summary>
        /// Clears every step flag on the shared GameManager, so values left on it earlier cannot
        /// skip or unlock a step in this scene. b_isGameRead starts false, so the countdown and the
        /// gated handlers stay idle until CloseDailogue runs.
        /// </summary>
        void Start ()
	   {
			  GameManager.Instance.b_isStoveCheck = false;
			  GameManager.Instance.b_isPaneCheck = false;
			  GameManager.Instance.b_isSpoonCheck = false;
			  GameManager.Instance.b_isKetchupCheck = false;
			  GameManager.Instance.b_isMustardCheck = false;
			  GameManager.Instance.b_isBurgerCheck = false;
			  GameManager.Instance.b_isSaltCheck = false;
			  GameManager.Instance.b_isPepperCheck = false;
			  GameManager.Instance.b_isSaladCheck = false;
			  GameManager.Instance.b_isCheeseCheck = false;
			  GameManager.Instance.b_isPattyCheck = false;
			  GameManager.Instance.b_isNextCall = false;

			  // Both particle renderers are raised to sorting order 12, so the win effects in
			  // Update draw at that layer.
			  GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 12;
			  GameObject.Find("Particle System1").GetComponent<Renderer>().sortingOrder = 12;
			 

			  Leftdoor = false;
			  frigeDoor = false;

			  GameManager.Instance.b_isGameOver = false;

			  // The round allows 30 seconds, but nothing is subtracted until b_isGameRead turns
			  // true.
			  GameManager.Instance.f_timer = 30f;
			  GameObject.Find("Timer").GetComponent<Renderer> ().sortingOrder = 21;
			  GameManager.Instance.b_isGameRead = false;
		// Slides the intro dialogue onto the screen at x = 0 with a bouncing ease over half a
		// second.
		iTween.MoveTo (GameObject.Find ("Dailogue"), iTween.Hash ("x", 0f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.5));
         }
	//Dailogue

	void CloseDailogue(){
		// Sets the stove list sprite to alpha 0.65 to mark the first target. Setting b_isGameRead
		// to true then starts the countdown in Update and unlocks the gated door and stove
		// handlers.
		GameObject.Find("StoveHidden").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.65f);

		GameManager.Instance.b_isGameRead = true;
		iTween.MoveTo (GameObject.Find ("Dailogue"), iTween.Hash ("x", -10f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.5));
	}

        //hiddenObject Button Transperancy and Collider Disable
        void CupRightOpen()
	  {
		// Opening is one way here: the closed right door goes transparent, drops to order 0 and
		// loses its collider, so taps reach the items behind it. KetchupCall and MustardCall are
		// what put the door back.
		if (GameManager.Instance.b_isGameRead) {
			GameObject.Find ("CupboardClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
			GameObject.Find ("CupboardClose").GetComponent<Renderer> ().sortingOrder = 0;
			GameObject.Find ("CupboardClose").GetComponent<Collider> ().enabled = false;
		}
	  }

	  void CupLeftOpen()
	  {
		// Toggles the left door based on Leftdoor. Opening hides the closed sprite, shows the open
		// one and drops the collider. Closing restores order 12 and the collider, so the door can
		// be tapped again.
		if (GameManager.Instance.b_isGameRead) {
			if (Leftdoor == false) {
				GameObject.Find ("CupboardLeftClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("CupboardLeftOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("CupboardLeftClose").GetComponent<Renderer> ().sortingOrder = 0;
				GameObject.Find ("CupboardLeftClose").GetComponent<Collider> ().enabled = false;
				Leftdoor = true;
			} else {
				GameObject.Find ("CupboardLeftClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("CupboardLeftOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("CupboardLeftClose").GetComponent<Renderer> ().sortingOrder = 12;
				GameObject.Find ("CupboardLeftClose").GetComponent<Collider> ().enabled = true;
				Leftdoor = false;
			}
		}
	  }


	void CupbOpen()
        {
			// Always shows the left door open while the round runs, then reveals at most one item.
			// The else-if order is stove, salt, pepper, so only the first active flag in that
			// order acts.
			if (GameManager.Instance.b_isGameRead) {
				GameObject.Find ("CupboardLeftClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("CupboardLeftOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("CupboardLeftClose").GetComponent<Renderer> ().sortingOrder = 0;

				// Clearing b_isStoveCheck makes the pane reveal happen once. StoveCall also set
				// b_isPaneCheck, and it stays true so CallPane can collect the pane.
				if (GameManager.Instance.b_isStoveCheck) {
					GameObject.Find ("PaneInCupboard").GetComponent<Renderer> ().sortingOrder = 50;
					GameObject.Find ("CupboardLeftClose").GetComponent<Collider> ().enabled = false;
					GameManager.Instance.b_isStoveCheck = false;

				} else if (GameManager.Instance.b_isSaltCheck) {
		
					GameObject.Find ("CupboardLeftClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
					GameObject.Find ("CupboardLeftOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
					GameObject.Find ("CupboardLeftClose").GetComponent<Renderer> ().sortingOrder = 0;
					GameObject.Find ("SaltInCupboard").GetComponent<Renderer> ().sortingOrder = 50;
					GameObject.Find ("CupboardLeftClose").GetComponent<Collider> ().enabled = false;


				} else if (GameManager.Instance.b_isPepperCheck) {
					Debug.Log ("PepperCall");
					GameObject.Find ("CupboardLeftClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
					GameObject.Find ("CupboardLeftOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
					GameObject.Find ("CupboardLeftClose").GetComponent<Renderer> ().sortingOrder = 0;
					GameObject.Find ("PepperInCupboard").GetComponent<Renderer> ().sortingOrder = 50;
					GameObject.Find ("CupboardLeftClose").GetComponent<Collider> ().enabled = false;
		
				}
			}
        }

	void StoveCall()
        {
			// Starts the chain and is gated by b_isGameRead rather than a step flag. It sets the
			// stove and pane flags together, which lets CupbOpen reveal the pane in the cupboard
			// next.
			if (GameManager.Instance.b_isGameRead) {
				GameObject.Find ("StoveS").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				// Looks up the sprite id by name in the sprite's own collection and swaps the list
				// entry to that sprite.
				GameObject.Find ("StoveHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("StoveHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("stove-large"));
				GameObject.Find ("PaneHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.9f);
				GameObject.Find ("StoveHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameManager.Instance.b_isStoveCheck = true;
				GameManager.Instance.b_isPaneCheck = true;
				GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
			}
        }

	void SaltCall()
        {
			// Gated only by b_isSaltCheck, which Burgercall sets. It closes the left door at order
			// 50 with its collider on, hides the cupboard copy of the salt and hands the chain to
			// pepper.
			if (GameManager.Instance.b_isSaltCheck) {
				GameObject.Find ("CupboardLeftClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("CupboardLeftOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("CupboardLeftClose").GetComponent<Renderer> ().sortingOrder = 50;
				GameObject.Find ("CupboardLeftClose").GetComponent<Collider> ().enabled = true;
				Debug.Log ("Collider attached");
				// Swaps SaltHidden to the sprite named here by lookup in its own collection, then
				// PepperHidden is shown at half alpha as the next target.
				GameObject.Find ("SaltHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("SaltHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("black-pepper-large"));
				GameObject.Find ("PepperHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);
				GameObject.Find ("SaltHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("SaltInCupboard").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameManager.Instance.b_isSaltCheck = false;
				GameManager.Instance.b_isPepperCheck = true;
				GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
			}
        }


	void PepperCall()
	{
			// Closes the left door the same way SaltCall does. It then marks pepper found and
			// moves the chain out of the cupboard to the salad, which is reached through the
			// fridge.
			if (GameManager.Instance.b_isPepperCheck) {
				
				GameObject.Find ("CupboardLeftClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("CupboardLeftOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("CupboardLeftClose").GetComponent<Renderer> ().sortingOrder = 50;
				GameObject.Find ("CupboardLeftClose").GetComponent<Collider> ().enabled = true;
				Debug.Log ("Collider attached");
				GameObject.Find ("PepperHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("PepperHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("red-pepper-large"));
				GameObject.Find ("PepperInCupboard").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("SaladHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);
				GameObject.Find ("PepperHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameManager.Instance.b_isSaladCheck = true;
				GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
				GameManager.Instance.b_isPepperCheck = false;
			}
	}

	void KetchupCall()
        {
			// Has two meanings. When the ketchup step is not active, a tap only closes the right
			// cupboard: door visible at order 50 with its collider on, reversing CupRightOpen.
			// When it is active, ketchup is collected.
			if (GameManager.Instance.b_isKetchupCheck == false) {
				GameObject.Find ("CupboardClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("CupboardClose").GetComponent<Renderer> ().sortingOrder = 50;
				GameObject.Find ("CupboardClose").GetComponent<Collider> ().enabled = true;
			} else {
				
			GameObject.Find("KetchupHidden").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("KetchupHidden").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("ketup-large"));
			GameObject.Find ("CupboardClose").GetComponent<Renderer> ().sortingOrder = 50;
			GameObject.Find ("KetchupInCupboard").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
			GameObject.Find("KetchupHidden").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
				// The collider is enabled here and disabled two lines later in the same call, so
				// after this branch the right door is left without a collider.
				GameObject.Find ("CupboardClose").GetComponent<Collider> ().enabled = true;
				GameObject.Find("MustardHidden").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
				GameObject.Find ("CupboardClose").GetComponent<Collider> ().enabled = false;
				 GameManager.Instance.b_isMustardCheck = true;
				GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
				GameManager.Instance.b_isKetchupCheck = false;
			}
        }

	void MustardCall()
        {
			// Follows the KetchupCall pattern. In the found branch, the right door's collider is
			// left enabled and the burger becomes the next target.
			if (GameManager.Instance.b_isMustardCheck == false) {
				GameObject.Find ("CupboardClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("CupboardClose").GetComponent<Renderer> ().sortingOrder = 50;
				GameObject.Find ("CupboardClose").GetComponent<Collider> ().enabled = true;
			} else {
				GameObject.Find ("MustardHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("MustardHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("mustard-large"));
				GameObject.Find ("CupboardClose").GetComponent<Renderer> ().sortingOrder = 50;
				GameObject.Find ("MustardInCupboard").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("CupboardClose").GetComponent<Collider> ().enabled = true;
				GameObject.Find ("BurgerHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);
				GameObject.Find ("MustardHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameManager.Instance.b_isBurgerCheck = true;
				GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
				GameManager.Instance.b_isMustardCheck = false;
			} 
        }

	void CallPane()
        {
			// Removing the tk2dButton from the stove stops further stove taps from calling
			// StoveCall. That keeps StoveCall from setting the stove and pane flags again after
			// the pane is taken.
			if (GameManager.Instance.b_isPaneCheck) {
				Destroy (GameObject.Find ("StoveS").GetComponent<tk2dButton> ());
				GameObject.Find ("PaneInCupboard").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("PaneHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("PaneHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("pane-large"));
				GameObject.Find ("CupboardLeftClose").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("CupboardLeftOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("CupboardLeftClose").GetComponent<Renderer> ().sortingOrder = 50;
				// Sends the pane back to order 0 and closes the left door at order 50 with its
				// collider on, so the cupboard can be opened again for later items.
				GameObject.Find ("PaneInCupboard").GetComponent<Renderer> ().sortingOrder = 0;
				GameObject.Find ("CupboardLeftClose").GetComponent<Collider> ().enabled = true;
				Debug.Log ("Collider attached");
				// The spoon list sprite is shown at alpha 0.8 as the next target.
				GameObject.Find ("SpoonHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.8f);
				GameObject.Find ("PaneHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameManager.Instance.b_isPaneCheck = false;
				GameManager.Instance.b_isSpoonCheck = true;
				GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
	   }
    }

	void SpoonCall()
        {
			// Spoon is picked up directly, with no door involved; this step hands the chain to
			// ketchup, which is found in the right cupboard.
			if (GameManager.Instance.b_isSpoonCheck) {
				GameObject.Find ("SpoonHanging").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("SpoonHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("SpoonHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Spoon-large"));
				GameObject.Find ("KetchupHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);
				GameObject.Find ("SpoonHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameManager.Instance.b_isSpoonCheck = false;
				GameManager.Instance.b_isKetchupCheck = true;
				GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
			}
        }
	//frig Transperacy and Door Closed
	void frigeOnOff()
	{
		// Toggles the fridge based on frigeDoor, which only this method updates. Open state:
		// closed sprite hidden at order 0 without a collider, with the open and door sprites
		// shown. Closed state restores order 12 and the collider.
		if (GameManager.Instance.b_isGameRead) {
			if (frigeDoor == false) {
				GameObject.Find ("FridgeClosed").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("FridgeOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("FridgeClosed").GetComponent<Renderer> ().sortingOrder = 0;
				GameObject.Find ("DoorCloseBig").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("DoorCloseSmall").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("FridgeClosed").GetComponent<Collider> ().enabled = false;
				frigeDoor = true;
			} else {
				GameObject.Find ("FridgeClosed").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("FridgeOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("FridgeClosed").GetComponent<Renderer> ().sortingOrder = 12;
				GameObject.Find ("DoorCloseBig").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("DoorCloseSmall").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				frigeDoor = false;
				GameObject.Find ("FridgeClosed").GetComponent<Collider> ().enabled = true;
			}
		}

	}

	/// <summary>
	/// Opens the fridge and plays the find sound on every call, with no b_isGameRead or step check.
	/// The branches below repeat the same writes for the cheese and patty steps, and only log for
	/// the salad step.
	/// </summary>
	void FridgeButton()
	{
		GameObject.Find ("FridgeClosed").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("FridgeClosed").GetComponent<Renderer> ().sortingOrder = 0; 
		GameObject.Find ("FridgeClosed").GetComponent<Collider> ().enabled = false;
		GameObject.Find ("FridgeOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("DoorCloseBig").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("DoorCloseSmall").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
		if (GameManager.Instance.b_isSaladCheck) {
			Debug.Log ("Collider Disabled1");
		} else if (GameManager.Instance.b_isCheeseCheck) {
			GameObject.Find ("FridgeClosed").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
			GameObject.Find ("FridgeClosed").GetComponent<Renderer> ().sortingOrder = 0;
			GameObject.Find ("FridgeClosed").GetComponent<Collider> ().enabled = false;
			Debug.Log ("Collider Disabled2");
			GameObject.Find ("FridgeOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("DoorCloseBig").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("DoorCloseSmall").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();

		} else if (GameManager.Instance.b_isPattyCheck) {

			GameObject.Find ("FridgeClosed").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
			GameObject.Find ("FridgeClosed").GetComponent<Renderer> ().sortingOrder = 0;
			GameObject.Find ("FridgeClosed").GetComponent<Collider> ().enabled = false;
			Debug.Log ("Collider Disabled3");
			GameObject.Find ("FridgeOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("DoorCloseBig").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("DoorCloseSmall").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();

		} 
	}
	// Frige Object Found
	void Burgercall()
         {
			  // Gated by b_isBurgerCheck, which MustardCall sets. Fades out the scene burger and
			  // passes the chain to salt, which sends the player back to the left cupboard.
			  if (GameManager.Instance.b_isBurgerCheck) {
						GameObject.Find ("BurgerS").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
						GameObject.Find ("BurgerHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("BurgerHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("burger-large"));
						GameObject.Find ("SaltHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);
						GameObject.Find ("BurgerHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
						GameManager.Instance.b_isBurgerCheck = false;
						GameManager.Instance.b_isSaltCheck = true;
						GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
			  }
	     }
         void SaladCall()
         {
			   // Collects the salad and then closes the fridge: closed sprite visible at order 3
			   // with its collider on, open and door sprites hidden. This lets the fridge be
			   // tapped again for the cheese.
			   if (GameManager.Instance.b_isSaladCheck) {
						GameObject.Find ("SaladS").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
						GameObject.Find ("SaladHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("SaladHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("salad-plate-large"));
						// Cheese list sprite goes to alpha 0.9 as the next target.
						GameObject.Find ("CheeseHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.9f);
						GameObject.Find ("SaladHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
						GameObject.Find ("FridgeClosed").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
						GameObject.Find ("FridgeClosed").GetComponent<Renderer> ().sortingOrder = 3;
						GameObject.Find ("FridgeClosed").GetComponent<Collider> ().enabled = true; 
						GameObject.Find ("FridgeOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);  
						GameObject.Find ("DoorCloseBig").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
						GameObject.Find ("DoorCloseSmall").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
						GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
						GameManager.Instance.b_isSaladCheck = false;
						GameManager.Instance.b_isCheeseCheck = true;
			  }
        }
         void CheeseCall()
         {
			   // Same close-the-fridge sequence as SaladCall; the chain moves on to the patty.
			   if (GameManager.Instance.b_isCheeseCheck) {
						GameObject.Find ("CheeseS").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
						GameObject.Find ("CheeseHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("CheeseHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("cheese-large"));
						GameObject.Find ("PattyHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.5f);  
						GameObject.Find ("CheeseHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f,1f);
						GameObject.Find ("FridgeClosed").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
						GameObject.Find ("FridgeClosed").GetComponent<Renderer> ().sortingOrder = 3;
						GameObject.Find ("FridgeClosed").GetComponent<Collider> ().enabled = true; 
						GameObject.Find ("FridgeOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);  
						GameObject.Find ("DoorCloseBig").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
						GameObject.Find ("DoorCloseSmall").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
						GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
						GameManager.Instance.b_isCheeseCheck = false;
						GameManager.Instance.b_isPattyCheck = true;
				}
         }
         void PattyCall()
         {
			// Final step. Setting b_isNextCall lets Update play the win effects on its next frame.
			// Clearing b_isGameRead freezes the timer, so a win stops the loss screen from
			// appearing later.
			if (GameManager.Instance.b_isPattyCheck) {
				GameObject.Find ("PattyS").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("PattyHidden").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("PattyHidden").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("patty-large"));   
				GameObject.Find ("PattyHidden").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);  
				GameObject.Find ("FridgeClosed").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				GameObject.Find ("FridgeClosed").GetComponent<Renderer> ().sortingOrder = 3;
				GameObject.Find ("FridgeClosed").GetComponent<Collider> ().enabled = true; 
				GameObject.Find ("FridgeOpen").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("DoorCloseBig").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("DoorCloseSmall").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameManager.Instance.b_isNextCall = true;
				GameObject.Find ("FindSound").GetComponent<AudioSource> ().Play ();
				GameManager.Instance.b_isPattyCheck = false;
				GameManager.Instance.b_isNextCall = true;
				GameManager.Instance.b_isGameRead = false;
			}
         }
         void NextButton()
         {
				// Stored progress only rises. A stored 1, or a missing key read as 0, becomes 2,
				// while a stored 3 stays 3.
				if (PlayerPrefs.GetInt ("Level") < 2) {
					PlayerPrefs.SetInt("Level",2);
			   }
	     		AdsHandler.Instance.ShowAdmobInterstitial(); 
		
				// The ad countdown on the shared GameManager starts over at 60 seconds after the
				// interstitial call above.
				GameManager.Instance.AdTimer = 60;
				// StartCoroutine by string name needs the method name to match GoToNextLevel
				// exactly.
				StartCoroutine ("GoToNextLevel");
         }
         IEnumerator GoToNextLevel()
         {
			   // Waits one second before loading the next scene in the build order; from build
			   // index 2, for example, it loads index 3.
			   yield return new WaitForSeconds(1f);
			   Application.LoadLevel (Application.loadedLevel + 1);
         }
	
        void Update ()
         {
			// Runs the win sequence once. PattyCall raises b_isNextCall, and the flag is cleared
			// at the end of this block, so it plays for a single frame.
			if (GameManager.Instance.b_isNextCall) {
			    // Slides the Next button in to x = 4.12 with a spring ease; no time is passed, so
			    // iTween uses its default duration.
			    iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("x", 4.12f, "easetype", iTween.EaseType.spring));
				GameObject.Find ("FinalSound").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("Particle System").GetComponent<ParticleSystem>().Play ();
				GameObject.Find ("Particle System1").GetComponent<ParticleSystem>().Play ();
     			AdsHandler.Instance.ShowAdmobInterstitial(); 
				// Both particle systems travel to x = 8 over 2 seconds while they play.
				iTween.MoveTo (GameObject.Find ("Particle System"), iTween.Hash ("x", 8, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
				iTween.MoveTo (GameObject.Find ("Particle System1"), iTween.Hash ("x", 8, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
				GameManager.Instance.b_isNextCall = false;
			}
		    // Escape loads build index 1 at any point, even mid-round.
		    if (Input.GetKeyDown (KeyCode.Escape)) {
				    Application.LoadLevel (1);
			   }
		// Time counts down only while b_isGameRead is true. CloseDailogue sets it, and it is
		// cleared by a timeout or by PattyCall. At 60 frames per second each frame removes about
		// 0.0167 from 30.
		if (GameManager.Instance.b_isGameRead) {
			GameManager.Instance.f_timer -= Time.deltaTime;
			DisplayTime ();
			// Fires once the timer runs out, as the display reaches 0; clearing b_isGameRead here
			// stops the countdown so it fires once.
			if (GameManager.Instance.f_timer <= 0) {
				// b_isGameOver is set before the loss screen slides in to x = 0 over one second.
				GameManager.Instance.b_isGameOver = true;
				GameManager.Instance.b_isGameRead = false;
			iTween.MoveTo (GameObject.Find ("LossScreen"), iTween.Hash ("x",0, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
				}
			}

     		}
     		/// <summary>
     		/// Called on each countdown frame from Update. With 29.98 seconds left it shows 30, and
     		/// with 0.4 left it shows 1.
     		/// </summary>
     		void DisplayTime()
     		{
		 // Rounds up so the display reads 1 while under one second remains.
		 GameObject.Find("Timer").GetComponent<tk2dTextMesh>().text = Mathf.CeilToInt(GameManager.Instance.f_timer).ToString();
     		}

     		void Home()
     		{
		 // Loads build index 0, which is a different scene from the one Escape loads.
		 Application.LoadLevel (0);
     		}

     		void Replay()
     		{
		 // Reloading the current build index runs Start again, which resets every step flag and
		 // the timer to 30.
		 Application.LoadLevel (Application.loadedLevel);
     		}
   }
