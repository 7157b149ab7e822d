/*
 * Runs a tap-and-drag cleaning scene in five stages that open strictly in order: six items are
 * dragged into a dustbin, twelve items are dragged or tapped into fixed spots, three mud patches
 * are vacuumed, and then five dust patches and three webs are brushed away. Update turns mouse
 * input into onTouchBegan, onTouchMoved and onTouchEnded calls. onTouchBegan picks the item or
 * tool for the current stage, onTouchMoved drags it and checks for a drop or a wipe, and
 * onTouchEnded sends an unfinished drag back to where it started. Each stage ends when its list is
 * emptied, and DOTween completion callbacks then slide the next tool in, start the next targets
 * pulsing and play a spoken cue. The fields selectedItem, isDrag and stop are shared by all three
 * handlers and those callbacks; stop stays true from a pick until the item is placed, released
 * early or its closing tween completes, so no second item can be picked meanwhile.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;

/// <summary>
/// Unity calls Start once when the scene loads, then Update every frame; all stage progress lives
/// in the fields below.
/// </summary>
public class ReceptionScene : MonoBehaviour
{
	/// <summary>
	/// Targets of the last brush stage, found as web1 to web3; an entry is removed once it has
	/// faded to zero alpha, and an empty list makes the next button appear.
	/// </summary>
	private List<GameObject> arrayOfWeb = new List<GameObject> ();
	/// <summary>
	/// Mud patches mudOnLand1 to mudOnLand3 for the vacuum stage, which opens only after
	/// arrayOfPlacingItems is empty.
	/// </summary>
	private List<GameObject> arrayOfDirtOnLand = new List<GameObject> ();
	/// <summary>
	/// Dust patches dust1 to dust5 for the dust brush stage, which opens only after the mud list is
	/// empty.
	/// </summary>
	private List<GameObject> arrayOfDust = new List<GameObject> ();
	/// <summary>
	/// ITT1 to ITT6, the first stage; each item is removed and destroyed in the callback of its
	/// jump into the dustbin.
	/// </summary>
	private List<GameObject> arrayOfItemsToTrash = new List<GameObject> ();
	/// <summary>
	/// PI1 to PI12; items leave the list as they are placed, and the first release after it becomes
	/// empty slides the vacuum in.
	/// </summary>
	private List<GameObject> arrayOfPlacingItems = new List<GameObject> ();

	/// <summary>
	/// Pointer sprite named hand; it bobs on a looping tween, is shown while an item is held and,
	/// in the placing stage, is moved to the spot where the held item belongs.
	/// </summary>
	private GameObject indicator;
	/// <summary>
	/// Hidden until the web list empties; the tap test in onTouchBegan checks only whether its
	/// sprite is enabled.
	/// </summary>
	private GameObject nextButton;
	/// <summary>
	/// One-shot guard so that the vacuum slide and mud cue in onTouchEnded run only on the first
	/// release after all placing items are gone.
	/// </summary>
	private bool allItemPlaced;

	// Mouse
	private bool isMouseDown = false;

	// Drag Things
	private GameObject selectedItem;
	/// <summary>
	/// Blocks every pick, and the next-button tap, in onTouchBegan; set on a pick and cleared when
	/// the item is placed, released early, or when a closing tween completes.
	/// </summary>
	private bool stop;
	/// <summary>
	/// True while pointer movement moves selectedItem; it is cleared as soon as an item lands or a
	/// list empties, so onTouchEnded does not send a finished item back to savedPosition.
	/// </summary>
	private bool isDrag = false;
	/// <summary>
	/// Where the held item was at pick time, restored on an early release; for the tools it is read
	/// after DOKill(true), so it holds the end point of their slide-in.
	/// </summary>
	private Vector3 savedPosition;
	/// <summary>
	/// Last pointer position in world space; besides moving the held item it places particle
	/// effects where a task ends.
	/// </summary>
	private Vector3 location;

	/// <summary>
	/// Collects scene objects by their numbered names and starts the first stage; every name looked
	/// up must exist in the scene, because each result is used directly.
	/// </summary>
	void Start ()
	{
		
				// Forces a 3:2 width-to-height ratio; the fixed world coordinates used throughout
				// then map to the same framing whatever the window shape.
				Camera.main.aspect = 1.5f;


		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.Top);

				// Web Array
				for (int i = 0; i < 3; i++) {
						// Names are built from i + 1, so this loop finds web1, web2 and web3.
						arrayOfWeb.Add (GameObject.Find ("web" + (i + 1)));
				}

				// Dirt On Land Array
				for (int i = 0; i < 3; i++) {
						arrayOfDirtOnLand.Add (GameObject.Find ("mudOnLand" + (i + 1)));
				}

				// Dust Array
				for (int i = 0; i < 5; i++) {
						arrayOfDust.Add (GameObject.Find ("dust" + (i + 1)));
				}

				// Items To Trash Array
				for (int i = 0; i < 6; i++) {
						arrayOfItemsToTrash.Add (GameObject.Find ("ITT" + (i + 1)));
						// Index i is the element just added, since the list started empty;
						// SetLoops(-1) repeats forever, and with DOTween's default restart looping
						// each item grows to 1.3 over one second, then snaps back.
						arrayOfItemsToTrash [i].transform.DOScale (1.3f, 1f).SetLoops (-1);
				}

				// Placing Items Array
				for (int i = 0; i < 12; i++) {
						// Placing items are only collected here; their pulsing starts when the
						// trash stage ends.
						arrayOfPlacingItems.Add (GameObject.Find ("PI" + (i + 1)));

				}

				// Indicator
				indicator = GameObject.Find ("hand");
				// The hand moves toward y = -1.09 once per second, forever; this tween is paused
				// when the trash stage ends, and later stages set the hand's position directly.
				indicator.transform.DOMoveY (-1.09f, 1f).SetLoops (-1);
				// Hidden until an item is picked.
				indicator.GetComponent<SpriteRenderer> ().enabled = false;
				nextButton = GameObject.Find ("nextButton");
				nextButton.GetComponent<SpriteRenderer> ().enabled = false;

				// Play Audio
				GameObject.Find ("PutScalingItemsIntoTheTrash").GetComponent<AudioSource> ().Play ();
		}

	/// <summary>
	/// Button-down and button-up can both occur in one frame on a quick tap; onTouchBegan then runs
	/// first and onTouchEnded second, with no move step between.
	/// </summary>
	private void Update ()
	{
				// Touch Starts
				if (Input.GetMouseButtonDown (0)) {
						// onTouchBegan always returns true, so any press, hit or miss, turns on
						// move tracking until the release.
						isMouseDown = onTouchBegan ();
				}
				// Drag
				else if (isMouseDown) {
						// Runs on every frame after the press frame while the button is held;
						// because of the else, the press frame itself never drags.
						onTouchMoved ();
				}

				// Touch Ends
				if (Input.GetMouseButtonUp (0)) {
						isMouseDown = false;
						// Called on every release, including releases where nothing was picked,
						// which is what lets the all-placed branch in onTouchEnded fire.
						onTouchEnded ();
				}

				// Back Button
				if (Input.GetKey (KeyCode.Escape)) {
						// Checked every frame apart from the touch handlers, so Escape leaves for
						// MainScene even in the middle of a drag.
						SceneManager.LoadScene ("MainScene");
				}
		}

	/// <summary>
	/// Records progress and leaves the scene; the level value only rises, e.g. 1 becomes 2 while 3
	/// stays 3, and both values are static fields, so they outlast the scene load.
	/// </summary>
	private void goToNextScene ()
	{
		if(SelectionScene.level <2){
			SelectionScene.level=2;
		}
		LoadingScene.SceneNumber = 1;
		SceneManager.LoadScene ("LoadingScene");
	}

	// Touch Start
	private bool onTouchBegan ()
	{
				// z is flattened to 0, and the drag code assigns this point directly to the held
				// item, so a dragged item sits at z = 0.
				location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				location.z = 0;

				// While stop is set nothing can be picked and the next-button test is skipped too.
				// The else-if chain runs exactly one stage: a branch is reached only when every
				// earlier list is empty, e.g. with trash empty and four placing items left, only
				// the placing branch runs.
				if (!stop) {

						// Items To Trash
						if (arrayOfItemsToTrash.Count != 0) {

								// The loop does not break on a hit, so where colliders overlap,
								// the last matching item in list order ends up selected.
								for (int i = 0; i < arrayOfItemsToTrash.Count; i++) {
										var item = arrayOfItemsToTrash [i];
										if (item.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
												selectedItem = item;
												isDrag = true;
												stop = true;
												savedPosition = selectedItem.transform.position;
												// In this stage the hand is only shown at its
												// bobbing spot, not moved.
												indicator.GetComponent<SpriteRenderer> ().enabled = true;
												GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
										}
								}
						}

						// Placing Items
						else if (arrayOfItemsToTrash.Count == 0 && arrayOfPlacingItems.Count != 0) {
								// Same hit test as the trash stage, with the same last-match-wins
								// behaviour.
								for (int i = 0; i < arrayOfPlacingItems.Count; i++) {
										var item = arrayOfPlacingItems [i];
										if (item.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
												selectedItem = item;
												isDrag = true;
												stop = true;
												savedPosition = selectedItem.transform.position;
												GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();

												// Most names start a drag and move the hand to their
												// target, and onTouchMoved finishes them. PI7, PI10
												// and PI11 are placed by the tap itself: they are
												// snapped, removed and released here, so no drag
												// follows.
												switch (selectedItem.name) {
												case "PI1":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														// Hand positions are world coordinates; the z
														// rotation is cleared while x and y are kept.
														indicator.transform.position = new Vector3 (-4.02f, 1.48f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
 												case "PI2":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														indicator.transform.position = new Vector3 (-4.31f, 1.48f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
 												case "PI3":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														indicator.transform.position = new Vector3 (-3.89f, 2.61f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
 												case "PI4":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														indicator.transform.position = new Vector3 (-3.66f, 2.61f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
 												case "PI5":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														// PI5 and PI6 use the same hand position because
														// both are dropped onto pen_box.
														indicator.transform.position = new Vector3 (-1.36f, 0.82f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
 												case "PI6":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														indicator.transform.position = new Vector3 (-1.36f, 0.82f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
												case "PI7":
														// Clearing isDrag keeps onTouchMoved from moving the
														// item and keeps onTouchEnded from sending it back;
														// DOKill ends the pulse tween before the scale is
														// reset to 1.
														isDrag = false;
														selectedItem.transform.DOKill ();
														selectedItem.transform.localScale = new Vector3 (1, 1, 1);
														selectedItem.transform.localPosition = new Vector3 (5.664f, 0.075f, -0.6879883f);
														selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0.051f);
														// If this removes the last placing item, the release
														// of the same tap takes the all-placed branch in
														// onTouchEnded.
														arrayOfPlacingItems.Remove (selectedItem);
														selectedItem = null;
														stop = false;
														// The particle burst is moved to the tap point;
														// every placement uses this effect and the sparkle
														// sound.
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
														break;
 												case "PI8":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														indicator.transform.position = new Vector3 (0.31f, 2.3f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
												case "PI9":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														indicator.transform.position = new Vector3 (2.3f, 1.38f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
												case "PI10":
														isDrag = false;
														selectedItem.transform.DOKill ();
														// The item's own sprite is hidden and
														// receiverOnTelephone's is shown instead, so the
														// object stays in the scene but is no longer seen.
														selectedItem.GetComponent<SpriteRenderer> ().enabled = false;
														GameObject.Find ("receiverOnTelephone").GetComponent<SpriteRenderer> ().enabled = true;
														arrayOfPlacingItems.Remove (selectedItem);
														selectedItem = null;
														stop = false;
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
														break;
												case "PI11":
														isDrag = false;
														selectedItem.transform.DOKill ();
														selectedItem.transform.localScale = new Vector3 (1, 1, 1);
														// Only scale and z rotation change; the item keeps
														// its position.
														selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 29.954f);
														arrayOfPlacingItems.Remove (selectedItem);
														selectedItem = null;
														stop = false;
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
														GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
														break;
												case "PI12":
														indicator.GetComponent<SpriteRenderer> ().enabled = true;
														indicator.transform.position = new Vector3 (-1.81f, 0.78f, 0);
														indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
														break;
												default:
														break;
												}
										}
								}
						}

						// Vacuum Cleaner For Land
						else if (arrayOfPlacingItems.Count == 0 && arrayOfDirtOnLand.Count != 0) {
								// The vacuum is hit-tested by its sprite bounds, not a collider;
								// reaching this branch means the trash and placing lists are both
								// empty.
								if (GameObject.Find ("wacum").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
										selectedItem = GameObject.Find ("wacum");
										// DOKill(true) completes the slide-in at once, so a pick
										// during the slide jumps the vacuum to x = 3.17, and
										// savedPosition, read next, is that end point.
										selectedItem.transform.DOKill (true);
										isDrag = true;
										stop = true;
										savedPosition = selectedItem.transform.position;
										GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
										// Started on pick and stopped either on an early release
										// or when the last mud patch is gone.
										GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Play ();
								}
						}

						// Brush For Dust
						else if (arrayOfDirtOnLand.Count == 0 && arrayOfDust.Count != 0) {
								if (GameObject.Find ("brushForDust").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
										selectedItem = GameObject.Find ("brushForDust");
										// Same completion rule as the vacuum; the dust brush's
										// slide ends at x = 3.18.
										selectedItem.transform.DOKill (true);
										isDrag = true;
										stop = true;
										savedPosition = selectedItem.transform.position;
										GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Rub").GetComponent<AudioSource> ().Play ();
								}
						}

						// Brush For Web
						else if (arrayOfDust.Count == 0 && arrayOfWeb.Count != 0) {
								if (GameObject.Find ("brush").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
										selectedItem = GameObject.Find ("brush");
										selectedItem.transform.DOKill (true);
										isDrag = true;
										stop = true;
										savedPosition = selectedItem.transform.position;
										// The web brush is tilted to z = -121.826 while held;
										// onTouchEnded sets it back to 0 if the drag ends early.
										selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -121.826f);
										GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Rub").GetComponent<AudioSource> ().Play ();
								}
						}

						// Next Button
						if (nextButton.GetComponent<SpriteRenderer> ().enabled == true) {
								if (nextButton.GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
										GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
										goToNextScene ();
								}
						}
				}

				// Returns true whether or not anything was hit or stop was set.
				return true;
		}

	// On Touch Moved
	private void onTouchMoved ()
	{
				// Re-reads the pointer each frame; the same flattened point moves the held item
				// and places the effects.
				location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				location.z = 0;

				// Every placement, drop or finished stage clears isDrag, so the item stops
				// following the pointer from that frame on.
				if (selectedItem != null && isDrag) {
						selectedItem.transform.position = location;

						//  If Item To Trash
						if (selectedItem.tag == "itemToTrash") {
								// A drop counts once the dragged sprite's bounds cover either the
								// hand's current point or the dustbin's pivot point; the whole
								// dustbin area is not tested.
								if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (indicator.transform.position) || selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("dustbin").GetComponent<BoxCollider2D> ().transform.position)) {
										Debug.Log ("Item Drag To Trash!");
										// isDrag is cleared but stop stays set, so no new pick can
										// happen and a release during the jump leaves the item
										// alone until the jump callback clears stop.
										isDrag = false;
										indicator.GetComponent<SpriteRenderer> ().enabled = false;
										selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 1;
										// A one-second arc of height 1 to a fixed local point; the
										// callback reads the selectedItem field when it fires,
										// which still holds this item because stop blocks new
										// picks.
										selectedItem.transform.DOLocalJump (new Vector3 (3.176f, -1.735f, -0.63f), 1f, 1, 1f).OnComplete (() => {
												arrayOfItemsToTrash.Remove (selectedItem);
												Destroy (selectedItem);
												selectedItem = null;
												stop = false;
												GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
												// On the last trash item the hand's bob is paused,
												// the dustbin slides to x = 6.92 over two seconds
												// and is destroyed on arrival, and each placing item
												// starts pulsing to 1.2.
												if (arrayOfItemsToTrash.Count == 0) {
														indicator.transform.DOPause ();

														GameObject.Find ("dustbin").transform.DOMoveX (6.92f, 2f).OnComplete (() => {
																Destroy (GameObject.Find ("dustbin"));
														});
														// Placing Items
														for (int i = 0; i < arrayOfPlacingItems.Count; i++) {
																arrayOfPlacingItems [i].transform.DOScale (1.2f, 1f).SetLoops (-1);
														}
													GameObject.Find ("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource> ().Play ();
												}
										});
								}
						}

						// If Placing Items
						else if (selectedItem.tag == "placingItem") {

								// Along The Table
								if (selectedItem.name == "PI1") {
										// An item lands when its sprite bounds contain its PICn
										// marker's local position; it is then snapped to a fixed
										// local position, scale and z rotation, and removed from
										// the list.
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC1").GetComponent<BoxCollider2D> ().transform.localPosition)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												// The z value -0.6879883 is shared by every snapped
												// placing item.
												selectedItem.transform.localPosition = new Vector3 (-3.02f, 0.6f, -0.6879883f);
												selectedItem.transform.localScale = new Vector3 (1, 1, 1);
												selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -91.44801f);
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}

								// File Stand
								else if (selectedItem.name == "PI2") {
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC2").GetComponent<BoxCollider2D> ().transform.localPosition)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												selectedItem.transform.localPosition = new Vector3 (-3.305f, 0.58f, -0.6879883f);
												selectedItem.transform.localScale = new Vector3 (1, 1, 1);
												selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -90.581f);
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}  
								
								// Files Peridi
								else if (selectedItem.name == "PI3") {
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC3").GetComponent<BoxCollider2D> ().transform.localPosition)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												selectedItem.transform.localPosition = new Vector3 (-3.031f, 1.78f, -0.6879883f);
												selectedItem.transform.localScale = new Vector3 (1, 1, 1);
												selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -109.265f);
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}
								
								// Folders
								else if (selectedItem.name == "PI4") {
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC4").GetComponent<BoxCollider2D> ().transform.localPosition)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												selectedItem.transform.localPosition = new Vector3 (-2.715f, 1.781f, -0.6879883f);
												selectedItem.transform.localScale = new Vector3 (1, 1, 1);
												selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -116.38f);
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}
								
								// Pen Box
								else if (selectedItem.name == "PI5") {
										// PI5 and PI6 both test pen_box's world position, where
										// the other items test a PICn local position.
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("pen_box").GetComponent<BoxCollider2D> ().transform.position)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												selectedItem.transform.localPosition = new Vector3 (-0.444f, 0.161f, -0.6879883f);
												selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 2;
												selectedItem.transform.localScale = new Vector3 (0.85f, 0.85f, 0.85f);
												selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -46.185f);
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}
								
								// Pen Stand
								else if (selectedItem.name == "PI6") {
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("pen_box").GetComponent<BoxCollider2D> ().transform.position)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												selectedItem.transform.localPosition = new Vector3 (-0.353f, 0.188f, -0.6879883f);
												selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 2;
												selectedItem.transform.localScale = new Vector3 (1, 1, 1);
												selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 97.33f);
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}
								
								// Paint Box
								else if (selectedItem.name == "PI8") {
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC8").GetComponent<BoxCollider2D> ().transform.localPosition)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												selectedItem.transform.localPosition = new Vector3 (1.306f, 1.648f, -0.6879883f);
												// PI8 is snapped and shrunk to half size, and its
												// rotation is left as it was.
												selectedItem.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}
								
								//  Calendar
								else if (selectedItem.name == "PI9") {
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC9").GetComponent<BoxCollider2D> ().transform.localPosition)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												// Like PI10, the item is hidden and
												// calender1_orignial's sprite is shown in its place.
												selectedItem.GetComponent<SpriteRenderer> ().enabled = false;
												GameObject.Find ("calender1_orignial").GetComponent<SpriteRenderer> ().enabled = true;
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}
								
								//  Hanging Picture
								else if (selectedItem.name == "PI12") {
										if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC12").GetComponent<BoxCollider2D> ().transform.localPosition)) {
												isDrag = false;
												indicator.GetComponent<SpriteRenderer> ().enabled = false;
												indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
												selectedItem.transform.DOKill ();
												selectedItem.transform.localPosition = new Vector3 (-0.79f, 0.21f, -0.6879883f);
												selectedItem.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
												selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0);
												stop = false;
												arrayOfPlacingItems.Remove (selectedItem);
												selectedItem = null;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
												GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
												GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
										}
								}
						}

						//  Vacuum Cleaner
						else if (selectedItem.name == "wacum") {

								// Each frame the vacuum's collider covers a patch's pivot, that
								// patch's alpha drops by 0.01, so a patch that starts at alpha 1
								// needs about 100 covered frames; the rate follows frame count,
								// not time.
								for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
										var item = arrayOfDirtOnLand [i];
										if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (item.transform.position)) {
												item.GetComponent<SpriteRenderer> ().color = new Color (item.GetComponent<SpriteRenderer> ().color.r, item.GetComponent<SpriteRenderer> ().color.g, item.GetComponent<SpriteRenderer> ().color.b, item.GetComponent<SpriteRenderer> ().color.a - 0.01f);
												if (item.GetComponent<SpriteRenderer> ().color.a <= 0) {
														// Only a fully faded patch leaves the list; faded
														// patches stay in the scene.
														arrayOfDirtOnLand.Remove (item);
														if (arrayOfDirtOnLand.Count == 0) {
																// On the last patch isDrag is cleared so that a
																// release does not send the vacuum back, while stop
																// stays set until its two-second exit slide to x =
																// -7.26 completes.
																isDrag = false;
																GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();
																GameObject.Find ("GudMain").GetComponent<ParticleSystem> ().Play ();
																GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
																// This callback opens the dust stage: the pick lock
																// is released, the dust brush slides in to x = 3.18,
																// and the dust patches start pulsing.
																selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (() => {
																		selectedItem = null;
																		stop = false;
																		//Brush For Dust
																		GameObject.Find ("brushForDust").transform.DOMoveX (3.18f, 2f);
																		GameObject.Find ("Clean the Dirt").GetComponent<AudioSource> ().Play ();
																		for (int j = 0; j < arrayOfDust.Count; j++) {
																				arrayOfDust [j].transform.DOScale (1.1f, 1f).SetLoops (-1);
																		}
																});
														}
												}
										}
								}
						}

						//  Brush To Dust
						else if (selectedItem.name == "brushForDust") {
								// Same wipe rule as the vacuum at 0.02 per covered frame, so about
								// 50 frames per patch from alpha 1.
								for (int i = 0; i < arrayOfDust.Count; i++) {
										var item = arrayOfDust [i];
										if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (item.transform.position)) {
												item.GetComponent<SpriteRenderer> ().color = new Color (item.GetComponent<SpriteRenderer> ().color.r, item.GetComponent<SpriteRenderer> ().color.g, item.GetComponent<SpriteRenderer> ().color.b, item.GetComponent<SpriteRenderer> ().color.a - 0.02f);
												if (item.GetComponent<SpriteRenderer> ().color.a <= 0) {
														arrayOfDust.Remove (item);
														// Each cleared patch fires the Gud effect at the
														// pointer.
														GameObject.Find ("Gud").transform.localPosition = location;
														GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
														if (arrayOfDust.Count == 0) {
																isDrag = false;
																GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();
																// After the dust brush leaves, the web brush slides
																// in to x = 3.18 and the webs start pulsing, which
																// opens the web stage.
																selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (() => {
																		selectedItem = null;
																		stop = false;
																		//Brush For Web
																		GameObject.Find ("brush").transform.DOMoveX (3.18f, 2f);
																		GameObject.Find ("CleanTheSpiderWebs").GetComponent<AudioSource> ().Play ();
																		for (int j = 0; j < arrayOfWeb.Count; j++) {
																				arrayOfWeb [j].transform.DOScale (1.1f, 1f).SetLoops (-1);
																		}
																});
														}
												}
										}
								}
						}

						// Brush
						else if (selectedItem.name == "brush") {

								// Webs fade by the same 0.02 step as dust, and the same rules
								// apply when a web is removed.
								for (int i = 0; i < arrayOfWeb.Count; i++) {
										var item = arrayOfWeb [i];

										if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (item.transform.position)) {
												item.GetComponent<SpriteRenderer> ().color = new Color (item.GetComponent<SpriteRenderer> ().color.r, item.GetComponent<SpriteRenderer> ().color.g, item.GetComponent<SpriteRenderer> ().color.b, item.GetComponent<SpriteRenderer> ().color.a - 0.02f);

												if (item.GetComponent<SpriteRenderer> ().color.a <= 0) {

														arrayOfWeb.Remove (item);
														GameObject.Find ("Gud").transform.localPosition = location;
														GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
														GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();

														if (arrayOfWeb.Count == 0) {
																isDrag = false;
																GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();
																// Once the web brush has left, only the next button
																// remains; with stop cleared, a tap on it in
																// onTouchBegan leaves the scene.
																selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (() => {
																		selectedItem = null;
																		stop = false;
																		nextButton.GetComponent<SpriteRenderer> ().enabled = true;

																});
														}
												}
										}
								}
						}
				}
		}

	// Touch Ended
	private void onTouchEnded ()
	{
				// A release during an unfinished drag undoes it: the item returns to
				// savedPosition, the hand is hidden and both tool sounds stop; partial fading on
				// patches stays, since alpha is not restored.
				if (selectedItem != null && isDrag) {
						selectedItem.transform.position = savedPosition;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0);
						// Only the web brush is tilted on pick, so only it is set back here.
						if (selectedItem.name == "brush") {
								selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0);
						}
						selectedItem = null;
						isDrag = false;
						stop = false;
						// Both tool sounds are stopped whichever item was held.
						GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();
						GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();


						// All Items Are Placed
				} else if (arrayOfPlacingItems.Count == 0 && !allItemPlaced) {
						Debug.Log ("All Things are Placed");
						// Slides the vacuum into view to start the mud stage. Until it arrives it
						// can only be picked where it currently is, and picking it ends the slide.
						GameObject.Find ("wacum").transform.DOMoveX (3.17f, 1f);
						allItemPlaced = true;
						GameObject.Find ("CleanTheMudFromTheFloor").GetComponent<AudioSource> ().Play ();
						//  Mud On Land
						for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
								// Mud patches pulse to 1.1 each second to mark them as vacuum
								// targets.
								arrayOfDirtOnLand [i].transform.DOScale (1.1f, 1f).SetLoops (-1);
						}
				}
		}

}
