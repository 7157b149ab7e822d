/*
 * Runs a four-stage garden mini-game driven by mouse button 0. First the player drags eight litter
 * items to the bin. Then the player drags a vacuum over four mud patches until they fade out. Then
 * eleven fence parts are dragged into their slots, and finally the placed parts are tapped to play
 * a hammering animation. Update turns button state into calls to onTouchBegan, onTouchMoved and
 * onTouchEnded, and the active stage is worked out on each press from which of the shared lists
 * are still non-empty. The stop flag blocks new selections while a drag or a DOTween callback
 * chain is running, and isDrag marks whether the held object currently follows the pointer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GardenCleanUpScene : MonoBehaviour
{
	/// <summary>
	/// The "hand" marker found in Start. It bobs on a looping vertical tween and is shown only
	/// while something is being dragged. During the litter stage its current position is one of the
	/// two drop points an item can hit. In the fence stage it is moved over the slot that belongs
	/// to the part being held.
	/// </summary>
	private GameObject indicator;
	/// <summary>
	/// Set by the eleventh successful fence placement. It is consumed by the next onTouchEnded that
	/// finds no live drag, which plays the nailing prompt and starts the pulse on the placed parts.
	/// It is cleared there, so that setup runs only once.
	/// </summary>
	private bool fenceFixed = false;
	/// <summary>
	/// Sprite shown on a nail at the end of its hammering chain, after the three frames in
	/// arrayOfNailAnimation.
	/// </summary>
	public Sprite nailComplete;
	public GameObject Hammer;
	/// <summary>
	/// Nail frames shown in order 0, 1, 2, one after each of the three hammer strikes in a nailing
	/// chain. The chains index all three, so the array must keep at least three entries.
	/// </summary>
	public Sprite[] arrayOfNailAnimation = new Sprite[3];
	/// <summary>
	/// Mud patches mudOnLand1 to mudOnLand4. A patch is removed from this list once the vacuum has
	/// faded its alpha to zero; the object itself stays in the scene. An empty list ends the vacuum
	/// stage.
	/// </summary>
	List <GameObject> arrayOfDirtOnLand = new List<GameObject> ();
	/// <summary>
	/// Litter items ITT1 to ITT8. Each is removed and destroyed when its jump into the bin
	/// finishes. While this list is non-empty, every press is handled as part of the litter stage.
	/// </summary>
	List <GameObject> arrayOfItemsToTrash = new List <GameObject>();
	/// <summary>
	/// Fence parts FencePart1 to FencePart11 that have not yet snapped into a slot. Parts leave
	/// this list when placed, and the nailing stage is only reachable once it is empty.
	/// </summary>
	List <GameObject> arrayOfFence = new List<GameObject>();
	/// <summary>
	/// Placed fence parts waiting to be nailed. A part leaves this list as soon as its nailing
	/// chain starts. The next button appears when a chain ends and finds this list empty.
	/// </summary>
	List <GameObject> arrayOfPlacedFence = new List<GameObject>();
	/// <summary>
	/// Number of the next fence part to slide in from the side. It starts at 1 and is read and
	/// incremented by fenceNo++ once after the vacuum finishes and once after each placement. After
	/// ten placements it reaches 12, so the eleventh placement takes the else branch and sets
	/// fenceFixed.
	/// </summary>
	int fenceNo = 1;
	private GameObject nextButton;
	private bool allItemPlaced;
	/// <summary>
	/// Looks up every scene object by name before any input is handled, so each of these names must
	/// exist in the loaded scene. The litter items start a looping scale tween and the hand starts
	/// its looping vertical move. The hand and the next button are then hidden until a stage needs
	/// them.
	/// </summary>
	void Start ()
	{		
		// Fixes the camera's projection aspect at 3:2 whatever the window shape. The hard-coded
		// world positions used throughout this class are therefore seen through the same view on
		// every screen.
		Camera.main.aspect = 3f / 2f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Top);
		for (int i = 0; i < 4; i++) {
			// Index i maps to the name mudOnLand(i+1), so the list order follows the numbering 1
			// to 4.
			arrayOfDirtOnLand.Add (GameObject.Find ("mudOnLand" + (i + 1)));
		}
		for (int j = 0; j < 8; j++) {
			arrayOfItemsToTrash.Add (GameObject.Find ("ITT" + (j + 1)));
			// SetLoops(-1) repeats the grow to 1.2 over one second indefinitely. With DOTween's
			// default restart looping, each cycle starts again from the original scale.
			arrayOfItemsToTrash[j].transform.DOScale(1.2f, 1f).SetLoops(-1);
		}
		for (int k = 0; k < 11; k++) {
			// FencePart1 to FencePart11 are stored in number order. The placement and nailing
			// code, however, tells parts apart by name rather than by list index.
			arrayOfFence.Add (GameObject.Find ("FencePart" + (k + 1)));
		}
		//Indicator
		indicator = GameObject.Find ("hand");
		// This bob loops until the end of the litter stage pauses it with DOPause. After that the
		// fence stage sets the hand's position directly without the tween moving it again.
		indicator.transform.DOMoveY (-1.09f, 1f).SetLoops (-1);
		indicator.GetComponent<SpriteRenderer> ().enabled = false;
			
		// The next button is hidden here and is only shown by the final nailing chain.
		// onTouchBegan ignores it while its renderer is disabled.
		nextButton = GameObject.Find ("nextButton");
		nextButton.GetComponent<SpriteRenderer> ().enabled = false;
		// Plays the audio on the first stage's prompt object. Later stages play their own prompt
		// objects when they begin.
		GameObject.Find ("PutScalingItemsIntoTheTrash").GetComponent<AudioSource> ().Play ();


	}

	/// <summary>
	/// True from a press until its release. It takes onTouchBegan's return value, which is always
	/// true, so every press counts as held.
	/// </summary>
	private bool isMouseDown = false;
	/// <summary>
	/// Latest pointer position in world space with z forced to 0. It is refreshed by onTouchBegan
	/// and onTouchMoved, and the placement code also uses it as the spot for the particle burst.
	/// </summary>
	private Vector3 location;
	/// <summary>
	/// Turns mouse button 0 into a begin, move and end sequence. Because of the else-if, the press
	/// frame only calls onTouchBegan, and the held object first follows the pointer on the next
	/// frame. A release calls onTouchEnded even when the press came in the same frame. Escape is
	/// read with GetKey, so MainScene is requested on every frame the key is down.
	/// </summary>
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			isMouseDown = onTouchBegan ();
		} else if (isMouseDown) {
			onTouchMoved ();
		}
		if (Input.GetMouseButtonUp (0)) {
			isMouseDown = false;
			onTouchEnded ();
		}
		if (Input.GetKey (KeyCode.Escape)) {
			SceneManager.LoadScene ("MainScene", LoadSceneMode.Single);
		}

	}

	/// <summary>
	/// Raises SelectionScene.level to at least 6: a stored 3 becomes 6, a stored 6 stays 6 and a
	/// stored 8 is left alone. It then writes 1 to LoadingScene.SceneNumber before switching, so
	/// the value is already in place when LoadingScene starts.
	/// </summary>
	void goToNextScene ()
	{
		if (SelectionScene.level <= 6) {
			SelectionScene.level = 6;
		}
		LoadingScene.SceneNumber = 1;
		SceneManager.LoadScene ("LoadingScene");
	}

	/// <summary>
	/// Object currently held, or the one still running its exit animation after a drop. The
	/// litter-jump and vacuum-exit callbacks read this field rather than a local copy. They depend
	/// on stop blocking any new selection until they clear it.
	/// </summary>
	private GameObject selectedItem;
	/// <summary>
	/// Selection lock. While true, onTouchBegan ignores every press, including taps on the next
	/// button. It is raised when an item is picked or a placed part is tapped. It is released when
	/// a live drag ends, a litter jump or the vacuum exit finishes, a part snaps into its slot, or
	/// a nailing chain ends.
	/// </summary>
	private bool stop = false;
	/// <summary>
	/// True only while the held object follows the pointer. A successful drop clears it before
	/// starting its animation, so onTouchEnded leaves the object where it is instead of returning
	/// it to savedPosition.
	/// </summary>
	private bool isDrag = false;

	/// <summary>
	/// World position of the held object when it was picked up. onTouchEnded restores it if the
	/// pointer is released before the object reached its target.
	/// </summary>
	private Vector3 savedPosition;

	/// <summary>
	/// Converts the press to world space and, when the lock is open, picks a target for the current
	/// stage. The four branches are tested in order: litter, vacuum, fence parts, nailing. Each
	/// later branch needs the earlier lists to be empty, so at most one branch runs per press.
	/// After that it checks the next button. The return value becomes isMouseDown.
	/// </summary>
	bool onTouchBegan ()
	{
		location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Zeroing z keeps the camera's depth out of the Bounds.Contains tests below, which compare
		// all three axes.
		location.z = 0; 
		if (!stop) {

			// The loop has no break. If two litter items overlap the touch, the later one in the
			// list ends up held, and the click sound plays once for each item hit.
			if (arrayOfItemsToTrash.Count != 0) {
				for (int i = 0; i < arrayOfItemsToTrash.Count; i++) {
					var item = arrayOfItemsToTrash [i];
					if (item.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						selectedItem = item;
						isDrag = true;
						stop = true;
						savedPosition = selectedItem.transform.position;
						// The hand is shown wherever its bob tween currently holds it. In this
						// stage it is not repositioned, and onTouchMoved also uses it as a drop
						// point.
						indicator.GetComponent<SpriteRenderer> ().enabled = true;
						GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
					}
				}
			} else if (arrayOfItemsToTrash.Count == 0 && arrayOfDirtOnLand.Count != 0) {
				// The vacuum is hit-tested with its sprite bounds, while litter and fence parts
				// use their box colliders.
				if (GameObject.Find ("wacum").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("wacum");
					// DOKill(true) completes the slide-in to x 4.01 before killing it. A press
					// during the slide therefore starts the drag from the final position, and
					// savedPosition records that spot.
					selectedItem.transform.DOKill (true);
					isDrag = true;
					stop = true;
					savedPosition = selectedItem.transform.position;

					// The motor sound runs for the whole drag. onTouchEnded stops it on an early
					// release, and onTouchMoved stops it when the last patch has faded.
					GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();

				}
			} else if (arrayOfDirtOnLand.Count == 0 && arrayOfFence.Count != 0) {
				// Any part still in the list can be picked, whether or not it has slid in yet.
				// There is no break, so the last overlapping part in the list wins.
				for (int i = 0; i < arrayOfFence.Count; i++) {
					var item = arrayOfFence [i];
					if (item.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						
						selectedItem = item;
						// Completes the part's slide-in to local x -3.51 at once. The drag and the
						// saved return position then start from the end point of that slide.
						selectedItem.transform.DOKill (true);
						isDrag = true;
						stop = true;
						savedPosition = selectedItem.transform.position;
						indicator.GetComponent<SpriteRenderer> ().enabled = true;
						GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();


						// Moves the hand over the held part's slot. Slots 1 to 10 share y -1.66
						// and run left to right about one unit apart, from x -4.05 to 4.69. Part
						// 11 points at x 0.26, y -1.71, near the middle. These are world
						// positions, while the snap positions in onTouchMoved are local.
						switch (selectedItem.name) {
						case "FencePart1":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.05f, -1.66f, 0);

							break;
						case "FencePart2":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-3.23f, -1.66f, 0);
							break;
						case "FencePart3":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-2.26f, -1.66f, 0);
							break;
						case "FencePart4":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-1.17f, -1.66f, 0);
							break;
						case "FencePart5":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-0.22f, -1.66f, 0);
							break;
						case "FencePart6":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (0.73f, -1.66f, 0);
							break;
						case "FencePart7":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (1.74f, -1.66f, 0);
							break;
						case "FencePart8":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (2.77f, -1.66f, 0);
							break;
						case "FencePart9":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (3.78f, -1.66f, 0);
							break;
						case "FencePart10":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (4.69f, -1.66f, 0);
							break;
						case "FencePart11":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (0.26f, -1.71f, 0);
							break;
						}
					}
				}
			} else if (arrayOfFence.Count == 0 && arrayOfPlacedFence.Count != 0) {
				// Nailing stage: a tap inside a placed part's sprite bounds starts that part's
				// chain. stop is raised at once, so no later press is accepted until the chain's
				// last callback releases it, about 6.5 seconds later.
				for (int i = 0; i < arrayOfPlacedFence.Count; i++) {
					var item = arrayOfPlacedFence [i];
					if (item.GetComponent<SpriteRenderer> ().bounds.Contains (location)) {

						stop = true;
						switch (item.name) {
						case "FencePart1":
							// DOPause freezes the part's looping 1.1 pulse wherever it is.
							// Removing the part before the chain runs means a later tap cannot
							// start it again, and it lets the chain's last step find the list
							// empty when this was the final part.
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Each step starts in the previous step's OnComplete. The nail moves
							// in (1 s), the hammer moves to x -5.363, about 0.24 left of and 0.25
							// above the nail (1 s), and then swings down to -26.873 degrees (1 s).
							// Three strikes follow, each with the hammer sound, a particle burst
							// and the next nail frame, separated by 0.5 s lifts and swings. A 0.5
							// s turn to 56.659 degrees shows the finished nail, and the hammer
							// returns in 1 s: 6.5 s in total.
							GameObject.Find ("nail1 (1)").transform.DOLocalMove (new Vector3 (-5.119f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-5.363f, -1.929f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										// The particle object is moved to the hammer only on the
										// first strike, so the two later bursts play at that same
										// spot.
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (1)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (1)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (1)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (1)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															// Part 1's hammer returns to (-6.056, -1.828), the
															// same point the final move below uses. Parts 2 to
															// 10 return to (-1.887, -1.384) instead.
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																// Releasing the lock only here, after the whole
																// chain, is what allows the next placed part to be
																// tapped.
																stop = false;
																// Count is zero only in the chain of the last part
																// tapped, because each case removes its part before
																// its chain begins. That chain then moves the hammer
																// to its final rest and shows the next button when
																// the hammer arrives. Part 11 is never added to
																// arrayOfPlacedFence, so ten chains empty the list.
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart2":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Same chain as part 1 with nail 2. The nail goes to x -4.161 and the
							// hammer to -4.403, 0.242 to its left. Unless this was the last part,
							// the hammer ends at (-1.887, -1.384).
							GameObject.Find ("nail1 (2)").transform.DOLocalMove (new Vector3 (-4.161f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-4.403f, -1.922f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (2)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (2)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (2)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (2)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart3":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Nail 3 goes to x -3.161 and the hammer stops at -3.407, 0.246 to its
							// left; the strike and return timing match part 1.
							GameObject.Find ("nail1 (3)").transform.DOLocalMove (new Vector3 (-3.161f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-3.407f, -1.929f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (3)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (3)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (3)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (3)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart4":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Nail 4 lands at x -2.203 with the hammer at -2.447. The nail keeps y
							// -2.181 and the hammer y -1.929, as for parts 1 to 3.
							GameObject.Find ("nail1 (4)").transform.DOLocalMove (new Vector3 (-2.203f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-2.447f, -1.929f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (4)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (4)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (4)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (4)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart5":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// From nail 5 on, the hammer's y is -1.928. Here the nail goes to x
							// -1.137 and the hammer to -1.372, 0.235 to its left.
							GameObject.Find ("nail1 (5)").transform.DOLocalMove (new Vector3 (-1.137f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.372f, -1.928f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (5)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (5)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (5)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (5)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart6":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Nail 6 lands at x -0.137 and the hammer at -0.39, 0.253 to its left.
							GameObject.Find ("nail1 (6)").transform.DOLocalMove (new Vector3 (-0.137f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-0.39f, -1.928f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (6)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (6)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (6)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (6)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart7":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Nail 7 lands at x 0.838 with the hammer at 0.599; the chain still
							// starts its part's removal before any tween runs.
							GameObject.Find ("nail1 (7)").transform.DOLocalMove (new Vector3 (0.838f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (0.599f, -1.928f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (7)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (7)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (7)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (7)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart8":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Nail 8 lands at x 1.838 and the hammer at 1.603, 0.235 to its left.
							GameObject.Find ("nail1 (8)").transform.DOLocalMove (new Vector3 (1.838f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (1.603f, -1.928f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (8)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (8)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (8)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (8)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart9":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Nail 9 lands at x 2.846 and the hammer at 2.599.
							GameObject.Find ("nail1 (9)").transform.DOLocalMove (new Vector3 (2.846f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (2.599f, -1.928f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (9)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (9)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (9)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (9)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						case "FencePart10":
							item.transform.DOPause ();
							arrayOfPlacedFence.Remove (item);
							Debug.Log ("Size of arrayOfPlacedFence = " + arrayOfPlacedFence.Count);
							// Nail 10, the rightmost, lands at x 3.746 with the hammer at 3.516.
							// This is the last case, so a tap on any other name leaves stop raised
							// without starting a chain.
							GameObject.Find ("nail1 (10)").transform.DOLocalMove (new Vector3 (3.746f, -2.181f, -0.7011719f), 1f).OnComplete (delegate {
								GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (3.516f, -1.928f, -0.7011719f), 1f).OnComplete (delegate {
									GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 1f).OnComplete (delegate {
										GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = GameObject.Find ("hammer").transform.localPosition;
										GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
										GameObject.Find ("nail1 (10)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [0];
										GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
											GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
												GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("nail1 (10)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [1];
												GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 26.868f), 0.5f).OnComplete (delegate {
													GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, -26.873f), 0.5f).OnComplete (delegate {
														GameObject.Find ("hammering").GetComponent<AudioSource> ().Play ();
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("nail1 (10)").GetComponent<SpriteRenderer> ().sprite = arrayOfNailAnimation [2];
														GameObject.Find ("hammer").transform.DORotate (new Vector3 (0f, 0f, 56.659f), 0.5f).OnComplete (delegate {
															GameObject.Find ("nail1 (10)").GetComponent<SpriteRenderer> ().sprite = nailComplete;
															GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-1.887f, -1.384f, -1.182513f), 1f).OnComplete (delegate {
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																stop = false;
																if(arrayOfPlacedFence.Count == 0){																	
																	GameObject.Find ("hammer").transform.DOLocalMove (new Vector3 (-6.056f, -1.828f, -0.7011719f), 1f).OnComplete (delegate {
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;
																	});
																}
															});
														});
													});
												});
											});
										});
									});
								});

							});
							break;
						}
					}
				}
			}
			// The next button is checked after the stage branch and only while the lock is open.
			// It becomes visible only after the final nailing chain, so a tap on it during any
			// animation is ignored.
			if (nextButton.GetComponent<SpriteRenderer> ().enabled) {
				if (nextButton.GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					goToNextScene ();
				}
			}
		}
		// The result is always true, so Update treats the pointer as held even when the press
		// picked nothing. onTouchMoved then does nothing, because selectedItem is null or isDrag
		// is false.
		return true;
	}

	/// <summary>
	/// Runs on every frame after the press frame while the button stays down. The held object is
	/// first moved to the pointer. The stage is then told apart by the itemToTrash tag, the name
	/// wacum, or the placingItem tag. Each success clears isDrag before its animation, so the same
	/// drop is handled once and the release does not undo it.
	/// </summary>
	void onTouchMoved ()
	{

		location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		location.z = 0; 

		if (selectedItem != null && isDrag) {
			selectedItem.transform.position = location;
			if (selectedItem.tag == "itemToTrash") {
				// A drop counts when the item's sprite bounds contain either the hand's current
				// position or the bin's position. The bin is reached through its BoxCollider2D,
				// but only its transform position is tested.
				if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (indicator.transform.position) || selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("dustbin").GetComponent<BoxCollider2D> ().transform.position)) {
					GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
					GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					Debug.Log ("Item Drag To Trash!");
					isDrag = false;
					indicator.GetComponent<SpriteRenderer> ().enabled = false;
					selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 1;
					// The jump ends at local (-4.33, -1.27) with jump power 1, a single hop and a
					// duration of one second.
					selectedItem.transform.DOLocalJump(new Vector3(-4.33f, -1.27f,-1.09668f), 1f, 1, 1f).OnComplete(delegate {
						// Removal, Destroy and the reset of selectedItem and stop wait for the
						// jump to finish. Until then stop blocks every press, so the field still
						// refers to this item.
						arrayOfItemsToTrash.Remove (selectedItem);
						Destroy (selectedItem);
						selectedItem = null;
						stop = false;
						// After the eighth item the stage changes. The hand's bob is paused, the
						// bin slides to x -5.86 and is destroyed, and the vacuum slides in to x
						// 4.01. The mud prompt then plays and every patch starts a looping pulse
						// to 1.1. onTouchBegan completes the vacuum's slide with DOKill(true) if
						// it is picked up early.
						if (arrayOfItemsToTrash.Count == 0) {
							
							
							indicator.transform.DOPause ();
							GameObject.Find ("dustbin").transform.DOMoveX (-5.86f, 1f).OnComplete (delegate {
								Destroy (GameObject.Find ("dustbin"));
								GameObject.Find ("wacum").transform.DOMoveX (4.01f, 1f);
								GameObject.Find ("CleanTheMudFromTheFloor").GetComponent<AudioSource> ().Play ();
								for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
									arrayOfDirtOnLand [i].transform.DOScale (1.1f, 1f).SetLoops (-1);
								}
							});
						}
					});
				}
			} else if (selectedItem.name == "wacum") {
				// Every patch whose position lies inside the vacuum's box collider loses 0.01
				// alpha on each frame of overlap. A fully opaque patch therefore needs about 100
				// overlapping frames, so the real time it takes depends on the frame rate.
				for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
					var item = arrayOfDirtOnLand [i];
					if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (item.transform.position)) {						
						item.GetComponent<SpriteRenderer> ().color = new Color (item.GetComponent<SpriteRenderer> ().color.r, item.GetComponent<SpriteRenderer> ().color.g, item.GetComponent<SpriteRenderer> ().color.b, item.GetComponent<SpriteRenderer> ().color.a - 0.01f);
						// A patch whose alpha has reached zero is only taken out of the list;
						// nothing destroys or hides it further.
						if (item.GetComponent<SpriteRenderer> ().color.a <= 0) {



							arrayOfDirtOnLand.Remove (item);
							// When the last patch goes, the drag ends, the motor sound stops and
							// the vacuum slides out to x -7.26 over 2 s. After that slide, the
							// lock is released, the stage-change effects play and FencePart1
							// slides to local x -3.51, which leaves fenceNo at 2.
							if (arrayOfDirtOnLand.Count == 0) {

								isDrag = false;
								GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();
								selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (delegate {
									selectedItem = null;
									stop = false;
									GameObject.Find ("GudMain").GetComponent<ParticleSystem> ().Play ();
									GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
									GameObject.Find ("PlaceThePartOfFenceToTherePlaces").GetComponent<AudioSource> ().Play ();
									GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
								});

							}
						}
					}
				}
			} else if (selectedItem.tag == "placingItem") {
				// Part N counts as placed when its sprite bounds contain the position of
				// FenceColliderN. The eleven branches differ only in these names and the snap
				// position.
				if (selectedItem.name == "FencePart1") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider1").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						// Kills any tween left on the part so nothing moves it after it has been
						// snapped into its slot.
						selectedItem.transform.DOKill (false);

						// Snap position in the parent's space. Parts 1 to 10 share y -2.33 and
						// step right about one unit at a time, from x -4.36 to 4.48.
						selectedItem.transform.localPosition = new Vector3 (-4.36f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						// Moving the part from the unplaced list to the placed list is what later
						// makes it tappable for nailing.
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						// The particle burst is placed at the touch point that completed the drop.
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						// fenceNo rises by one per placement. With parts placed in order, placing
						// part 10 slides in part 11. The eleventh placement finds fenceNo at 12
						// and sets fenceFixed, which onTouchEnded handles on this same press's
						// release.
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart2") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider2").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						// DOKill(false) stops any tween left on the part without jumping it to its
						// end value; the lines below then set the final transform directly.
						selectedItem.transform.DOKill (false);
						selectedItem.transform.localPosition = new Vector3 (-3.41f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart3") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider3").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						// Part 3's slot is at x -2.42, about one unit right of part 2's.
						selectedItem.transform.localPosition = new Vector3 (-2.42f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart4") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider4").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						selectedItem.transform.localPosition = new Vector3 (-1.47f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart5") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider5").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						// Part 5 snaps to x -0.4; the neighbouring slots are at -1.47 and 0.59.
						selectedItem.transform.localPosition = new Vector3 (-0.4f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart6") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider6").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						selectedItem.transform.localPosition = new Vector3 (0.59f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart7") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider7").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						// Part 7's slot is x 1.59, exactly one unit left of part 8's.
						selectedItem.transform.localPosition = new Vector3 (1.59f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart8") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider8").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						selectedItem.transform.localPosition = new Vector3 (2.59f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}

				} else if (selectedItem.name == "FencePart9") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider9").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						selectedItem.transform.localPosition = new Vector3 (3.58f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart10") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider10").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						// Part 10, the rightmost slot, snaps to x 4.48, 0.9 to the right of part
						// 9.
						selectedItem.transform.localPosition = new Vector3 (4.48f, -2.33f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						arrayOfFence.Remove (selectedItem);
						arrayOfPlacedFence.Add (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				} else if (selectedItem.name == "FencePart11") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("FenceCollider11").GetComponent<BoxCollider2D> ().transform.position)) {
						isDrag = false;

						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						selectedItem.transform.DOKill (false);

						// Part 11 snaps higher than the others, at (0.01, -2.08), near the middle
						// of the row.
						selectedItem.transform.localPosition = new Vector3 (0.01f, -2.08f, -0.7568359f);
						selectedItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						stop = false;
						// This branch only removes the part from arrayOfFence. The part is not
						// added to arrayOfPlacedFence, so it is never pulsed or tapped for
						// nailing, and the nailing switch has no case for it.
						arrayOfFence.Remove (selectedItem);
						selectedItem = null;

						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();

						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
						// When this is the eleventh placement, fenceNo is already 12, so the else
						// branch sets fenceFixed.
						if (fenceNo <= 11) {
							GameObject.Find ("FencePart" + fenceNo++).transform.DOLocalMoveX (-3.51f, 1f);
						} else {
							fenceFixed = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles release. If a drag was still live, the held object returns to savedPosition and all
	/// drag state is cleared. Otherwise, once fenceFixed is set, the nailing stage starts exactly
	/// once.
	/// </summary>
	void onTouchEnded ()
	{

		if (selectedItem != null && isDrag) {
			selectedItem.transform.position = savedPosition;
			indicator.GetComponent<SpriteRenderer> ().enabled = false;
			// Only the hand's z rotation is reset to 0; its x and y rotation are kept.
			indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);	
			// An object named brush also gets its z rotation cleared.
			if (selectedItem.name == "brush") {
				selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0);
			}
			selectedItem = null;
			isDrag = false;
			stop = false;
			// The motor sound is stopped on every live-drag release, whichever object was held.
			// Stopping an AudioSource that is not playing has no effect.
			GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();
		} else if (fenceFixed) {
			fenceFixed = false;
			GameObject.Find ("TouchTheFenceToNailIt").GetComponent<AudioSource> ().Play ();
			for (int i = 0; i < arrayOfPlacedFence.Count; i++) {
				// Each placed part pulses to 1.1 scale on an endless loop. onTouchBegan pauses a
				// part's pulse when that part is tapped for nailing.
				arrayOfPlacedFence [i].transform.DOScale (1.1f, 1f).SetLoops (-1);
			}
		} 
	}
}
