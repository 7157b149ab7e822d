/*
 * Runs a bathroom-cleaning mini-game as a fixed chain of stages driven by mouse or single touch:
 * drag ten pulsing items to their spots, tap the shower, vacuum five mud patches, brush eight dust
 * patches, brush four webs, then tap the next button. Update routes each press, hold and release
 * to onTouchBegan, onTouchMoved and onTouchEnded, which share selectedItem, isDrag, stop,
 * savedPosition and location. A stage accepts input only once the list for the stage before it is
 * empty. The end of each cleaning stage slides the next tool in from a DOTween completion
 * callback. Every scene object is looked up by name, so a renamed object makes GameObject.Find
 * return null and the first access to it throws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class BathroomScene : MonoBehaviour {
	/// <summary>
	/// Webs web1 to web4 still to be cleaned; an entry is removed when its alpha reaches zero, and
	/// the list becoming empty ends the last stage.
	/// </summary>
	private List<GameObject> arrayOfWeb = new List<GameObject>();
	/// <summary>
	/// Mud patches mudOnLand1 to mudOnLand5, rubbed away with the object named wacum.
	/// </summary>
	private List<GameObject> arrayOfDirtOnLand = new List<GameObject>();
	/// <summary>
	/// Dust patches dust1 to dust8, rubbed away with brushForDust.
	/// </summary>
	private List<GameObject> arrayOfDirt = new List<GameObject>();
	/// <summary>
	/// Items PI1 to PI10 not yet placed; an empty list unlocks the shower stage and triggers the
	/// one-time prompt in onTouchEnded.
	/// </summary>
	private List<GameObject> arrayOfPlacingItems = new List<GameObject>();
	/// <summary>
	/// Hint sprite named hand, shown at a fixed point while a placing item is held and hidden again
	/// on drop or release.
	/// </summary>
	private GameObject indicator;
	/// <summary>
	/// Set once the shower is tapped; the vacuum stage requires it.
	/// </summary>
	private bool showerDone;
	/// <summary>
	/// Keeps the all-items-placed prompt from playing more than once.
	/// </summary>
	private bool allItemPlaced;

	/// <summary>
	/// True after any press, because onTouchBegan always returns true, so onTouchMoved runs on
	/// every frame the button stays down, whether or not the pointer moves.
	/// </summary>
	private bool isMouseDown;
	private GameObject nextButton;

	/// <summary>
	/// Object currently held; it stays set while a finished tool slides off and is cleared in that
	/// tween's callback.
	/// </summary>
	private GameObject selectedItem;
	/// <summary>
	/// While true, onTouchBegan ignores presses; it is set on pick-up and cleared on drop, on
	/// release or when a tool's slide-off completes.
	/// </summary>
	private bool stop;
	/// <summary>
	/// Whether selectedItem follows the pointer; cleared on a successful drop or a finished stage
	/// so onTouchEnded does not snap the item back.
	/// </summary>
	private bool isDrag;
	/// <summary>
	/// Position at pick-up, restored when the item is released before it is done.
	/// </summary>
	private Vector3 savedPosition;
	/// <summary>
	/// Latest pointer position in world space, with z flattened to 0 so 2D bounds tests work.
	/// </summary>
	private Vector3 location;

	void Start() {
		// Fixes the camera at a 3:2 width-to-height ratio whatever the screen shape.
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);
		// Each stage list is filled from numbered names; the loop counts must match the objects in
		// the scene, since a missing one adds null and throws later.
		for (int i = 0; i < 4; i++) {
			arrayOfWeb.Add(GameObject.Find("web" + (i + 1)));
		}
		for (int i = 0; i < 5; i++) {
			arrayOfDirtOnLand.Add(GameObject.Find("mudOnLand" + (i + 1)));
		}
		for (int i = 0; i < 8; i++) {
			arrayOfDirt.Add(GameObject.Find("dust" + (i + 1)));
		}
		for (int i = 0; i < 10; i++) {
			arrayOfPlacingItems.Add(GameObject.Find("PI" + (i + 1)));
			// Starts an endless pulse to scale 1.2 over one second; placing an item kills this
			// tween and resets its scale to 1.
			arrayOfPlacingItems [i].transform.DOScale (1.2f, 1f).SetLoops (-1);
		}

		// The hint stays hidden until an item with a target is picked up.
		indicator = GameObject.Find ("hand");
		indicator.GetComponent<SpriteRenderer> ().enabled = false;

		nextButton = GameObject.Find ("nextButton");
		// Hidden until the last web is cleared; onTouchBegan also uses this enabled flag to decide
		// whether taps on the button count.
		nextButton.GetComponent<SpriteRenderer> ().enabled = false;
		// Plays the opening voice prompt as soon as the scene starts.
		GameObject.Find("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Press, hold and release are checked in that order each frame. On the press frame, the else
	/// skips onTouchMoved. A press and release in the same frame still run both handlers.
	/// </summary>
	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			isMouseDown = onTouchBegan();

		} else if (isMouseDown) {
			onTouchMoved();
		}
		if (Input.GetMouseButtonUp(0)) {
			isMouseDown = false;
			onTouchEnded();
		}
		// GetKey reports the key on every frame it is held, not just the first, and returns to
		// MainScene.
		if (Input.GetKey(KeyCode.Escape)) {
			SceneManager.LoadScene("MainScene");
		}

	}

	/// <summary>
	/// Raises the unlocked level to at least 6 and never lowers it: level 3 becomes 6, level 8
	/// stays 8. It then stores 1 in LoadingScene.SceneNumber before loading the scene named
	/// LoadingScene.
	/// </summary>
	private void goToNextScene() {
		if (SelectionScene.level < 6) {
			SelectionScene.level = 6;
		}
		LoadingScene.SceneNumber = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
	}

	/// <summary>
	/// Converts the press to world space and, unless stop is set, lets exactly one stage try it;
	/// the else-if chain picks the stage from the list counts and showerDone. It returns true in
	/// every case, so Update treats each press as the start of a hold.
	/// </summary>
	bool onTouchBegan() {
		location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		location.z = 0;
		// While stop is set, such as during a tool's two-second slide-off, every press is ignored,
		// including one on the next button.
		if (!stop) {
			if (arrayOfPlacingItems.Count != 0) {
				// Tests each remaining item's BoxCollider2D. A hit sets selectedItem and saves its
				// position for snap-back. It also sets stop so no second pick happens until this
				// one resolves.
				for (int i = 0; i < arrayOfPlacingItems.Count; i++) {
					GameObject item = arrayOfPlacingItems [i];
					if (item.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						selectedItem = item;
						isDrag = true;
						stop = true;
						savedPosition = selectedItem.transform.position;
						GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
						// PI1 has no target: tapping it places it at once, with no drag, where it
						// stands. PI2 to PI10 instead show the hand at their own hint point and
						// must be dragged.
						switch (selectedItem.name) {
						case "PI1":
							isDrag = false;
							selectedItem.transform.DOKill ();
							selectedItem.transform.localScale = new Vector3 (1, 1, 1);
							selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 32.911f);
							stop = false;
							arrayOfPlacingItems.Remove (selectedItem);
							selectedItem = null;
							GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
							GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
							GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
							break;
						case "PI2":
							// PI2's hint position; the cases below differ only in coordinates, and
							// each resets the hand's z rotation to 0.
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-2.32f, 1.36f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI3":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-2.64f, -0.53f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI4":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-2.02f, 0.47f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI5":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-2.47f, 1.4f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI6":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-3.78f, -0.3f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI7":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (4.6f, 0.2f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI8":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-2.73f, 0.03f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI9":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-2.81f, 1.4f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI10":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (4.43f, 1.16f, 0);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						default:
							break;
						}
					}
				}
			} else if ( arrayOfPlacingItems.Count == 0 && !showerDone ) {
				if (GameObject.Find ("shower").GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
					GameObject.Find ("showerPS").GetComponent<ParticleSystem> ().Stop ();
					showerDone = true;
					GameObject.Find ("wacum").transform.DOMoveX (3.17f, 1f);
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("CleanTheMudFromTheFloor").GetComponent<AudioSource> ().Play ();
					for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
						arrayOfDirtOnLand [i].transform.DOScale (1.1f, 1f).SetLoops (-1);
					}
				}
			} else if (showerDone && arrayOfDirtOnLand.Count != 0) {
				if (GameObject.Find ("wacum").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("wacum");
					selectedItem.transform.DOKill (true);
					isDrag = true;
					stop = true;
					savedPosition = selectedItem.transform.position;
					GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Play();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play();
				}
			} else if (arrayOfDirtOnLand.Count == 0 && arrayOfDirt.Count != 0) {
				if (GameObject.Find ("brushForDust").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("brushForDust");
					selectedItem.transform.DOKill (true);
					isDrag = true;
					stop = true;
					savedPosition = selectedItem.transform.position;
					selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -121.826f);
					GameObject.Find ("Rub").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
				}
			} else if (arrayOfDirt.Count == 0 && arrayOfWeb.Count != 0) {
				if (GameObject.Find ("brush").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("brush");
					selectedItem.transform.DOKill (true);
					isDrag = true;
					stop = true;
					savedPosition = selectedItem.transform.position;
					selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -121.826f);
					GameObject.Find ("Rub").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
				}
			} 
			// Checked after the stage chain and only while stop is clear; the button reacts only
			// once it has been enabled at the end of the web stage.
			if (nextButton.GetComponent<SpriteRenderer> ().enabled) {
				if (nextButton.GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
					goToNextScene ();
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Runs on each held frame. While isDrag is set, it moves selectedItem to the pointer, then
	/// either tests a placing item for a drop or rubs the current stage's patches. Clearing isDrag
	/// in any branch freezes the item where it is and tells onTouchEnded not to snap it back.
	/// </summary>
	void onTouchMoved() {
		location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		location.z = 0;
		if (selectedItem != null && isDrag) {
			selectedItem.transform.position = location;
			// Placing items are recognised by tag and the three tools by name, so a tagged item
			// never reaches the tool branches below.
			if (selectedItem.tag == "placingItem") {
				if (selectedItem.name == "PI2") {
					// PI2 counts as placed once its sprite bounds cover the point taken from
					// PIC2's transform. It then loses its pulse tween, snaps to a fixed local spot
					// at scale 1 and leaves the list. The same steps, with their own targets,
					// positions, angles and for PI4 and PI7 a sorting order, repeat for PI3 to
					// PI10.
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC2").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-2.29f, 0.59f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
						stop = false;
						// Removing the item stops onTouchBegan from picking it again and moves the
						// list toward empty, which unlocks the shower.
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						// Butterfly particles and a sparkle sound play at the drop point.
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI3") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC3").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-2.46f, -1.084f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 32.61f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI4") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC4").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-1.95f, -0.29f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						// Sorting order 2 draws PI4 over sprites in the same layer with a lower
						// order.
						selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 2;
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -14.91f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI5") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC5").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-2.43f, 0.73f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI6") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC6").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-3.54f, -0.93f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 18.797f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI7") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC7").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (4.65f, -0.42f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 17.189f);
						// PI7 gets sorting order 5, so it draws over sprites in its layer with a
						// lower order.
						selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 5;
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI8") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC8").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-2.66f, -0.504f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI9") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC9").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-2.71f, 0.61f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if ( selectedItem.name == "PI10") {
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC10").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (4.5f, 0.05f, -0.7519531f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 4.511f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
			} else if (selectedItem.name == "wacum") {
				for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
					GameObject obj = arrayOfDirtOnLand [i];
					if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (obj.transform.position)) {
						obj.GetComponent<SpriteRenderer> ().color = new Color (obj.GetComponent<SpriteRenderer> ().color.r, obj.GetComponent<SpriteRenderer> ().color.g, obj.GetComponent<SpriteRenderer> ().color.b, obj.GetComponent<SpriteRenderer> ().color.a - 0.01f);
						if (obj.GetComponent<SpriteRenderer> ().color.a <= 0f) {
							arrayOfDirtOnLand.Remove (obj);
							// With the last patch gone, dragging stops and the vacuum slides off
							// over two seconds. Stop stays set until the callback, which frees
							// input, slides in the dust brush, plays its prompt and starts the
							// dust pulse.
							if (arrayOfDirtOnLand.Count == 0) {
								isDrag = false;
								GameObject.Find ("GudMain").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop();
								// selectedItem stays set during the slide and is cleared in the
								// callback; a release in the meantime does nothing because isDrag
								// is already false.
								selectedItem.transform.DOMoveX(-7.26f, 2f).OnComplete (() => {
									selectedItem = null;
									stop = false;
									GameObject.Find ("brushForDust").transform.DOMoveX (3.18f, 2f);
									GameObject.Find ("Clean the Dirt").GetComponent<AudioSource> ().Play ();
									for (int i2 = 0; i2 < arrayOfDirt.Count; i2++) {
										arrayOfDirt[i2].transform.DOScale(1.1f, 1f).SetLoops(-1);
									}
								});
							}
						}
					}
				}
			} else if (selectedItem.name == "brushForDust") {
				// Dust fades at 0.02 per frame, about 50 frames of contact from alpha 1. Each
				// cleared patch also plays the Gud particles at that patch's local position.
				for (int i = 0; i < arrayOfDirt.Count; i++) {
					GameObject obj = arrayOfDirt [i];
					if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (obj.transform.position)) {
						obj.GetComponent<SpriteRenderer> ().color = new Color (obj.GetComponent<SpriteRenderer> ().color.r, obj.GetComponent<SpriteRenderer> ().color.g, obj.GetComponent<SpriteRenderer> ().color.b, obj.GetComponent<SpriteRenderer> ().color.a - 0.02f);
						if (obj.GetComponent<SpriteRenderer> ().color.a <= 0f) {
							arrayOfDirt.Remove (obj);
							GameObject.Find ("Gud").transform.localPosition = obj.transform.localPosition;
							GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
							GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
							if (arrayOfDirt.Count == 0) {
								isDrag = false;
								GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();
								// After the last dust patch, the dust brush slides off; its
								// callback frees input, slides in the web brush and starts the web
								// pulse.
								selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (() => {
									selectedItem = null;
									stop = false;
									GameObject.Find ("brush").transform.DOMoveX (3.18f, 2f);
									GameObject.Find ("CleanTheSpiderWebs").GetComponent<AudioSource> ().Play ();
									for (int i2 = 0; i2 < arrayOfWeb.Count; i2++) {
										arrayOfWeb[i2].transform.DOScale(1.1f, 1f).SetLoops(-1);
									}
								});
							}
						}
					}
				}
			} else if (selectedItem.name == "brush") {
				// Webs fade at the same 0.02 per frame, but the Gud particles play at the pointer
				// instead of at the web.
				for (int i = 0; i < arrayOfWeb.Count; i++) {
					GameObject obj = arrayOfWeb [i];
					if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (obj.transform.position)) {
						obj.GetComponent<SpriteRenderer> ().color = new Color (obj.GetComponent<SpriteRenderer> ().color.r, obj.GetComponent<SpriteRenderer> ().color.g, obj.GetComponent<SpriteRenderer> ().color.b, obj.GetComponent<SpriteRenderer> ().color.a - 0.02f);
						if (obj.GetComponent<SpriteRenderer> ().color.a <= 0f) {
							arrayOfWeb.Remove (obj);
							GameObject.Find ("Gud").transform.localPosition = location;
							GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
							GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
							// After the last web, the brush slides off and its callback enables
							// the next button, which onTouchBegan then accepts.
							if (arrayOfWeb.Count == 0) {
								isDrag = false;
								GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();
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

	/// <summary>
	/// Handles release of an item still being dragged. It snaps the item back to savedPosition,
	/// hides the hint, frees selection and input, and stops both tool sounds, whichever one is
	/// playing. An item already placed, or a tool already sliding away, has isDrag false and is
	/// left alone.
	/// </summary>
	void onTouchEnded() {
		if (selectedItem != null && isDrag) {
			selectedItem.transform.position = savedPosition;
			indicator.GetComponent<SpriteRenderer> ().enabled = false;
			indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
			// Only the two brushes are tilted on pick-up, so only they are levelled here.
			if (selectedItem.name == "brush" || selectedItem.name == "brushForDust") {
				selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
			}
			selectedItem = null;
			isDrag = false;
			stop = false;
			GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop();
			GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop();
		}
		// Checked on every release: the first release after the list empties plays the shower
		// prompt once. When PI1 is placed last by a tap, the prompt comes on that tap's release.
		if (arrayOfPlacingItems.Count == 0 && !allItemPlaced) {
			GameObject.Find ("TurnTheShowerOff").GetComponent<AudioSource> ().Play ();
			allItemPlaced = true;
		}
	}
}
