/*
 * Runs a mouse-driven, four-stage cleanup scene: drag pulsing items onto the dustbin, drag each
 * placing item onto its target, sweep the vacuum over floor mud, then sweep the brush over dirt,
 * after which a next button appears. Update sends the press to onTouchBegan, each later held frame
 * to onTouchMoved, and the release to onTouchEnded. These share selectedItem, isDrag, stop and
 * savedPosition. The current stage is never stored: onTouchBegan works it out from which of the
 * four object lists are already empty, in a fixed order. Scene objects are looked up by name, and
 * motion and pulsing use DOTween.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class KitchenScene : MonoBehaviour {

	/// <summary>
	/// The "hand" object that points the player to a drop spot; it bobs on a looping tween and is
	/// shown only while a relevant item is held.
	/// </summary>
	private GameObject indicator;
	private GameObject nextButton;
	/// <summary>
	/// Set once when the last placing item is gone, so the vacuum slide-in and the floor-mud prompt
	/// run only once.
	/// </summary>
	private bool allItemPlaced;
	/// <summary>
	/// Each list holds the objects still left in one stage. Its emptiness is what moves play on, so
	/// an item must be removed only when it is finished.
	/// </summary>
	private List<GameObject> arrayOfDirtOnLand = new List<GameObject>();
	private List<GameObject> arrayOfDirt = new List<GameObject>();
	private List<GameObject> arrayOfItemsToTrash = new List<GameObject>();
	private List<GameObject> arrayOfPlacingItems = new List<GameObject>();
	/// <summary>
	/// True from any press until release; onTouchBegan always returns true, so this simply tracks
	/// whether the button is held.
	/// </summary>
	private bool isMouseDown;
	/// <summary>
	/// The object following the pointer, or null between drags. Tween callbacks clear it once a
	/// finished item has animated away.
	/// </summary>
	private GameObject selectedItem;
	/// <summary>
	/// While true, presses select nothing. It is set on pick-up and cleared only when a drag ends
	/// or its finishing tween completes, so a second item can't be grabbed mid-animation.
	/// </summary>
	private bool stop;
	/// <summary>
	/// True while the selected object follows the pointer. A successful drop clears it at once, so
	/// the release neither snaps the item back nor keeps dragging it.
	/// </summary>
	private bool isDrag;
	/// <summary>
	/// World position at pick-up; onTouchEnded restores it when the item is released short of a
	/// target.
	/// </summary>
	private Vector3 savedPosition;
	/// <summary>
	/// Last pointer position in world space, with z forced to 0.
	/// </summary>
	private Vector3 location;

	// Use this for initialization
	void Start () {
		// Forces a 1.5 width-to-height ratio so the fixed world coordinates used below line up
		// with the artwork whatever the screen shape.
		Camera.main.aspect = 1.5f;         
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.Bottom);

		// GameObject.Find returns null for a missing name, so every numbered object
		// (mudOnLand1-10, dirt1-3, ITT1-8, PI1-10) must exist in the scene. A null entry fails the
		// first time it is dereferenced.
		for (int i = 0; i < 10; i++) {
			arrayOfDirtOnLand.Add (GameObject.Find("mudOnLand"+(i+1)));
		}

		for (int i = 0; i < 3; i++) {
			arrayOfDirt.Add (GameObject.Find("dirt"+(i+1)));
		}

		for (int i = 0; i < 8; i++) {
			arrayOfItemsToTrash.Add (GameObject.Find("ITT"+(i+1)));
			// Only the trash items pulse at first; the other lists start pulsing when their stage
			// begins.
			arrayOfItemsToTrash[i].transform.DOScale (1.3f, 1f).SetLoops(-1);
		}

		for (int i = 0; i < 10; i++) {
			arrayOfPlacingItems.Add (GameObject.Find("PI"+(i+1)));
		}

		indicator = GameObject.Find ("hand");
		// Bobs the hand toward y -1.09 over one second, repeating forever (-1 loops). It stays
		// hidden until a trash item is grabbed.
		indicator.transform.DOMoveY (-1.09f, 1f).SetLoops(-1);
		indicator.GetComponent<SpriteRenderer>().enabled = false;

		nextButton = GameObject.Find ("nextButton");
		nextButton.GetComponent<SpriteRenderer>().enabled = false;

		GameObject.Find ("PutScalingItemsIntoTheTrash").GetComponent<AudioSource> ().Play ();
	}

	// Update is called once per frame
	void Update () {

		// The press frame runs only onTouchBegan; onTouchMoved starts on the next frame while the
		// button is still down.
		if (Input.GetMouseButtonDown (0)) {
			isMouseDown = onTouchBegan ();
		} else if(isMouseDown){
			onTouchMoved ();
		}

		// A release on the press frame is still handled, because this check is separate from the
		// branch above.
		if (Input.GetMouseButtonUp (0)) {
			isMouseDown = false;
			onTouchEnded ();
		}


		if (Input.GetKey (KeyCode.Escape)) {
			SceneManager.LoadScene("MainScene");
		}
	}

	/// <summary>
	/// Raises SelectionScene.level to at least 4 and never lowers it: a level of 2 becomes 4, while
	/// 6 stays 6. It then goes through LoadingScene with SceneNumber 1.
	/// </summary>
	void goToNextScene(){
		if (SelectionScene.level < 4) {
			SelectionScene.level = 4;
		}
		LoadingScene.SceneNumber = 1;
		SceneManager.LoadScene ("LoadingScene");
	}

	bool onTouchBegan(){
		location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// ScreenToWorldPoint gives the camera's depth. Zeroing z puts the point on the z=0 plane,
		// so the 3D Bounds.Contains tests compare against sprites and colliders lying there.
		location.z = 0;

		if (!stop) {
			// Stage order: trash items first, then placing items, then the vacuum, then the brush.
			// Each later branch runs only once every earlier list is empty.
			if (arrayOfItemsToTrash.Count != 0) {
				for (int i = 0; i < arrayOfItemsToTrash.Count; i++) {
					GameObject g = arrayOfItemsToTrash [i];
					// The loop has no break, so if several trash colliders overlap the point, the
					// last one in list order becomes the selection.
					if (g.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						selectedItem = g;
						isDrag = true;
						stop = true;
						savedPosition = selectedItem.transform.position;
						indicator.GetComponent<SpriteRenderer> ().enabled = true;
						GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
					}
				}
			} else if(arrayOfItemsToTrash.Count == 0 && arrayOfPlacingItems.Count != 0){
				for (int i = 0; i < arrayOfPlacingItems.Count; i++) {
					GameObject g = arrayOfPlacingItems [i];
					if (g.GetComponent<BoxCollider2D> ().bounds.Contains (location)) {
						selectedItem = g;
						isDrag = true;
						stop = true;
						savedPosition = selectedItem.transform.position;
						GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
						// Moves the hand next to the target spot for the grabbed item and resets
						// its z rotation. A name outside PI1-PI10 leaves the hand as it was and
						// hidden.
						switch (selectedItem.name) {
						case "PI1":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.37f, 2.3f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI2":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-3.92f, 1.56f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI3":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.1f, 1.5f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI4":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (1.05f, 2.11f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI5":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (4.49f, .9f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI6":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (.17f, 2.23f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI7":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.059f, 1.844f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI8":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.288f, 3.076f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI9":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.345f, 1.844f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						case "PI10":
							indicator.GetComponent<SpriteRenderer> ().enabled = true;
							indicator.transform.position = new Vector3 (-4.35f, 1.47f, 0f);
							indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
							break;
						default:
							break;
						}
					}
				}
			}else if(arrayOfPlacingItems.Count == 0 && arrayOfDirtOnLand.Count != 0){
				// The vacuum is matched by its sprite bounds; it has slid in from onTouchEnded by
				// the time this stage is reached.
				if (GameObject.Find ("wacum").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("wacum");
					// DOKill(true) jumps any running slide tween to its end before the drag
					// starts, so the tween doesn't fight the pointer for the position.
					selectedItem.transform.DOKill (true);
					isDrag = true;
					stop = true;
					savedPosition = selectedItem.transform.position;
					GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
				}
			}else if(arrayOfDirtOnLand.Count == 0 && arrayOfDirt.Count != 0){
				if (GameObject.Find ("brushForDust").GetComponent<SpriteRenderer> ().bounds.Contains (location)) {
					selectedItem = GameObject.Find ("brushForDust");
					selectedItem.transform.DOKill (true);
					isDrag = true;
					stop = true;
					savedPosition = selectedItem.transform.position;
					GameObject.Find ("Rub").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("itemClick").GetComponent<AudioSource> ().Play ();
				}
			}

			// Checked on every free press, but the button is enabled only after the brush stage,
			// so earlier presses skip it.
			if (nextButton.GetComponent<SpriteRenderer> ().enabled) {
				if (nextButton.GetComponent<SpriteRenderer>().bounds.Contains (location)) {
					GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
					goToNextScene ();
				}
			}
		}

		// Always true, so any press counts as held for onTouchMoved, even when nothing was picked.
		return true;
	}

	void onTouchMoved(){
		location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		location.z = 0;

		// Both checks matter: after a successful drop, isDrag is false while selectedItem may
		// still be set until its tween callback runs.
		if (selectedItem != null && isDrag) {

			selectedItem.transform.position = location;

			if (selectedItem.tag == "itemToTrash") {
				// A trash item counts as binned when its sprite bounds cover the hand's position
				// or the dustbin's position.
				if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (indicator.transform.position) || selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("dustbin").GetComponent<BoxCollider2D> ().transform.position)) {
					Debug.Log ("Item Drag To Trash!");
					isDrag = false;
					indicator.GetComponent<SpriteRenderer> ().enabled = false;
					selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 1;
					// Jumps the item to a fixed local point (power 1, one jump, one second), then
					// removes and destroys it. The callback reads the selectedItem field, which is
					// still this item because stop blocks any new pick until the callback clears
					// it.
					selectedItem.transform.DOLocalJump (new Vector3 (-4.04f, -1.17f, -0.502f), 1, 1, 1f).OnComplete (() => {
						arrayOfItemsToTrash.Remove(selectedItem);
						Destroy (selectedItem);
						selectedItem = null;
						stop = false;
						GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();

						// After the last trash item, the hand's bobbing pauses, the dustbin slides
						// off to x -6.22 and is destroyed, and the placing items start pulsing to
						// begin the next stage.
						if (arrayOfItemsToTrash.Count == 0) {
							indicator.transform.DOPause ();
							GameObject.Find ("dustbin").transform.DOMoveX (-6.22f, 2f).OnComplete (()=>Destroy(GameObject.Find ("dustbin")));

							for (int i = 0; i < arrayOfPlacingItems.Count; i++) {
								arrayOfPlacingItems[i].transform.DOScale (1.3f, 1f).SetLoops(-1);
							}

							GameObject.Find ("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource> ().Play ();
						}
					});
				}
			} else if (selectedItem.tag == "placingItem") {

				if (selectedItem.name == "PI1") {
					// An item snaps once its world-space sprite bounds contain its PIC target's
					// localPosition. Each PI name is paired with the PIC of the same number.
					if (selectedItem.GetComponent<SpriteRenderer> ().bounds.Contains (GameObject.Find ("PIC1").GetComponent<BoxCollider2D> ().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						// Kills the pulsing scale loop first; otherwise the tween would keep
						// overwriting the fixed scale set just below.
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-4.761f, 1.828f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (0.5906201f, 0.5906201f, 0.5906201f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						// The butterfly particles play at the drop point, not at the snapped
						// position.
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI2") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC2").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-4.349f, 1.046f, -0.5018f);
						selectedItem.transform.localScale = new Vector3 (0.8124031f, 0.8124031f, 0.8124031f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI3") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC3").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-4.581f, 1.037f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (0.8124031f, 0.8124031f, 0.8124031f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI4") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC4").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (0.508f, 1.6f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1f, 1f, 1f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI5") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC5").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (4.11f, .54f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1.044141f, 1.044141f, 1.044141f);
						// PI5 also takes a fixed 51.685-degree z rotation when snapped, and PI6
						// below a -90-degree one; the other items keep their rotation.
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 51.685f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI6") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC6").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-0.26f, 1.77f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						selectedItem.transform.rotation = Quaternion.Euler (selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -90f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI7") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC7").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-4.51f, 1.38f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI8") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC8").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-4.72f, 2.56f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (0.7552584f, 0.7552584f, 0.7552584f);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI9") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC9").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-4.776f, 1.455f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				} else if (selectedItem.name == "PI10") {
					if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains (GameObject.Find ("PIC10").GetComponent<BoxCollider2D>().transform.localPosition)) {
						isDrag = false;
						indicator.GetComponent<SpriteRenderer> ().enabled = false;
						indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
						selectedItem.transform.DOKill ();
						selectedItem.transform.localPosition = new Vector3 (-4.773f, .994f, -0.5017953f);
						selectedItem.transform.localScale = new Vector3 (1, 1, 1);
						stop = false;
						arrayOfPlacingItems.Remove (selectedItem);
						selectedItem = null;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().transform.localPosition = location;
						GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
					}
				}
			} else if (selectedItem.name == "wacum") {
				// Each held frame the vacuum's collider covers a mud patch, that patch loses 0.01
				// alpha. A patch starting at alpha 1 needs roughly 100 overlapping frames before
				// it reaches 0 and is removed.
				for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
					GameObject g = arrayOfDirtOnLand[i];
					if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (g.transform.position)) {
						g.GetComponent<SpriteRenderer>().color = new Color(g.GetComponent<SpriteRenderer> ().color.r, g.GetComponent<SpriteRenderer> ().color.g, g.GetComponent<SpriteRenderer> ().color.b, g.GetComponent<SpriteRenderer>().color.a - .01f);
						if (g.GetComponent<SpriteRenderer> ().color.a <= 0f) {
							arrayOfDirtOnLand.Remove (g);
							// Once the last patch is gone, isDrag is cleared straight away so the
							// release won't snap the vacuum back. The vacuum then slides off to x
							// -7.26, and its callback brings in the brush and starts the dirt
							// pulsing.
							if(arrayOfDirtOnLand.Count == 0){
								isDrag = false;
								GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();
								GameObject.Find ("GudMain").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
								selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (()=> {
									selectedItem = null;
									stop = false;
									GameObject.Find("brushForDust").transform.DOMoveX (3.17f, 1f);
									GameObject.Find ("Clean the Dirt").GetComponent<AudioSource> ().Play ();
									for(int j=0; j<arrayOfDirt.Count; j++){
										arrayOfDirt[j].transform.DOScale (1.1f, 1f).SetLoops(-1);
									}
								});
							}
						}
					}
				}
			} else if (selectedItem.name == "brushForDust") {
				// Same fade rule as the vacuum: 0.01 alpha per overlapping frame for each dirt
				// object under the brush's collider.
				for (int i = 0; i < arrayOfDirt.Count; i++) {
					GameObject g = arrayOfDirt[i];
					if (selectedItem.GetComponent<BoxCollider2D> ().bounds.Contains (g.transform.position)) {
						g.GetComponent<SpriteRenderer>().color = new Color(g.GetComponent<SpriteRenderer> ().color.r, g.GetComponent<SpriteRenderer> ().color.g, g.GetComponent<SpriteRenderer> ().color.b, g.GetComponent<SpriteRenderer>().color.a - .01f);
						if (g.GetComponent<SpriteRenderer> ().color.a <= 0f) {
							arrayOfDirt.Remove (g);
							if(arrayOfDirt.Count == 0){
								isDrag = false;
								GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();
								GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("sparkle").GetComponent<AudioSource> ().Play ();
								// The brush slides off like the vacuum. Re-enabling the next
								// button at the end is what lets onTouchBegan reach goToNextScene.
								selectedItem.transform.DOMoveX (-7.26f, 2f).OnComplete (()=> {
									selectedItem = null;
									stop = false;
									nextButton.GetComponent<SpriteRenderer>().enabled = true;
								});
							}
						}
					}
				}
			}
		}
	}

	void onTouchEnded(){
		// A release while still dragging means the item missed its target. It returns to
		// savedPosition, the hand is hidden, and both tool sounds stop, whichever tool was held.
		if (selectedItem != null && isDrag) {
			selectedItem.transform.position = savedPosition;
			indicator.GetComponent<SpriteRenderer> ().enabled = false;
			indicator.transform.rotation = Quaternion.Euler (indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
			selectedItem = null;
			isDrag = false;
			stop = false;
			GameObject.Find ("Rub").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("VacuumCleaner").GetComponent<AudioSource> ().Stop ();
		} else{
			// Reached on any release without an active drag, including the one right after the
			// last placing item snaps in onTouchMoved. The allItemPlaced flag lets the vacuum
			// stage start only once.
			if (arrayOfPlacingItems.Count == 0 && !allItemPlaced) {
				Debug.Log ("All Things are Placed");
				// Slides the vacuum in to x 3.17; onTouchBegan's DOKill(true) finishes this tween
				// if the vacuum is grabbed before it arrives.
				GameObject.Find ("wacum").transform.DOMoveX (3.17f, 1f);
				allItemPlaced = true;
				GameObject.Find ("CleanTheMudFromTheFloor").GetComponent<AudioSource> ().Play ();
				// The mud patches start pulsing only now, marking the floor as the new target.
				for (int i = 0; i < arrayOfDirtOnLand.Count; i++) {
					arrayOfDirtOnLand[i].transform.DOScale (1.3f, 1f).SetLoops(-1);
				}
			}
		}
	}
}
