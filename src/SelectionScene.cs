/*
 * Runs a room-selection screen with six rooms, each tied to a lock sprite and a scene number.
 * Start animates each room into place, then chains a 1-second scale-in of its matching "copy"
 * object, turns on that object's Animator, and scales in its lock. It then hides the locks of
 * rooms already reached, using the static level. Update sends each mouse press to onTouchBegan.
 * That method hit-tests the six room sprites and calls the matching levelN method, which loads
 * LoadingScene only when that room's lock sprite is hidden.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class SelectionScene : MonoBehaviour {

	/// <summary>
	/// The six room objects, found by name in Start. Their SpriteRenderer bounds are the tap areas
	/// tested in onTouchBegan, in the order win1 to win6.
	/// </summary>
	private GameObject win1,win2,win3,win4,win5,win6;
	private bool isMouseDown = false;
	/// <summary>
	/// Static, so it keeps its value across scene loads. unlockLevel reads it only once, from
	/// Start, so a change made while this scene is open shows only after the scene loads again.
	/// </summary>
	public static int level = 1;
	private bool stop;
	private Vector3 location;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;
		win1 = GameObject.Find ("reception1");
		win2 = GameObject.Find ("bedroom2");
		win3 = GameObject.Find ("kitchen3");
		win4 = GameObject.Find ("DishWashing4");
		win5 = GameObject.Find ("Washroom5");
		win6 = GameObject.Find ("garden6");
		// The move and the scale run at the same time over 2 seconds. Only the scale's completion
		// starts the nested chain, so each lock scales in about 3 seconds after Start.
		win1.transform.DOLocalMove (new Vector3(-0.33f,1.73f,0f),2);
		win1.transform.DOScale (1, 2).OnComplete(delegate() {
			GameObject.Find ("Reception--copy").transform.DOScale (1, 1).OnComplete (delegate() {
				GameObject.Find ("Reception--copy").GetComponent<Animator> ().enabled = true; 
				GameObject.Find ("lock (1)").transform.DOScale (1,1);
			});
		});
		win2.transform.DOLocalMove (new Vector3(2.61f,1.73f,0f),2);
		win2.transform.DOScale (1, 2).OnComplete(delegate() {
			GameObject.Find ("Bedroom---copy").transform.DOScale (1, 1).OnComplete (delegate() {
				GameObject.Find ("Bedroom---copy").GetComponent<Animator> ().enabled = true; 
				GameObject.Find ("lock (2)").transform.DOScale (1,1);
			});
		});
		win3.transform.DOLocalMove (new Vector3(-1.36f,-0.14f,0f),2);
		win3.transform.DOScale (1, 2).OnComplete(delegate() {
			GameObject.Find ("Kitchen---copy").transform.DOScale (1, 1).OnComplete (delegate() {
				GameObject.Find ("Kitchen---copy").GetComponent<Animator> ().enabled = true; 
				GameObject.Find ("lock (3)").transform.DOScale (1,1);
			});
		});
		win4.transform.DOLocalMove (new Vector3(1.72f,-0.07f,0f),2);
		win4.transform.DOScale (1, 2).OnComplete(delegate() {
			GameObject.Find ("Dish-Washing--copy").transform.DOScale (1, 1).OnComplete (delegate() {
				GameObject.Find ("Dish-Washing--copy").GetComponent<Animator> ().enabled = true; 
				GameObject.Find ("lock (4)").transform.DOScale (1,1);
			});
		});
		win5.transform.DOLocalMove (new Vector3(-2.37f,-1.93f,0f),2);
		win5.transform.DOScale (1, 2).OnComplete(delegate() {
			GameObject.Find ("Washroom---copy").transform.DOScale (1, 1).OnComplete (delegate() {
				GameObject.Find ("Washroom---copy").GetComponent<Animator> ().enabled = true; 
				GameObject.Find ("lock (5)").transform.DOScale (1,1);
			});
		});
		win6.transform.DOLocalMove (new Vector3(0.66f,-1.93f,0f),2);
		win6.transform.DOScale (1, 2).OnComplete(delegate() {
			GameObject.Find ("Garden---copy").transform.DOScale (1, 1).OnComplete (delegate() {
				GameObject.Find ("Garden---copy").GetComponent<Animator> ().enabled = true; 
				GameObject.Find ("lock (6)").transform.DOScale (1,1);
			});
		});
		// Runs as soon as the tweens start, not when they finish. A lock hidden here still runs
		// its scale tween but stays invisible.
		unlockLevel ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Check if there is a touch
		if (Input.GetMouseButtonDown(0))
		{
			
			// onTouchBegan returns true whether or not a room was hit, so every press sets
			// isMouseDown. onTouchMoved is then called on each later frame until release.
			isMouseDown = this.onTouchBegan();
		}
		else if (isMouseDown)
		{
			this.onTouchMoved();
		}
		
		// Checked apart from the press branch, so a press and a release seen in the same frame
		// still clear isMouseDown.
		if (Input.GetMouseButtonUp(0))
		{
			isMouseDown = false;
			this.onTouchEnded();
		}

		// GetKey is true on every frame the key is held, not only the first.
		if (Input.GetKey(KeyCode.Escape)) 
		{
			SceneManager.LoadScene ("MainScene");
		}
	}

	/// <summary>
	/// Hides the lock sprites of rooms 1 through level. For example, level = 3 hides locks 1 to 3,
	/// so level1 to level3 can load while rooms 4 to 6 stay locked. Any value outside 1 to 6 falls
	/// to default and hides none.
	/// </summary>
	void unlockLevel()
	{
		switch (level) {
		case 1:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 2:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 3:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 4:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (4)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 5:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (4)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (5)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		case 6:
			GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (4)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (5)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("lock (6)").GetComponent<SpriteRenderer> ().enabled = false;
			break;
		default:
			break;
		}
		
	}

	public void level1()
	{
		// Whether the lock sprite's renderer is enabled is the only unlock state checked here. It
		// is set only by unlockLevel.
		if (!GameObject.Find ("lock (1)").GetComponent<SpriteRenderer> ().enabled) {
			// The number handed to LoadingScene does not follow room order. Rooms 1 to 6 map to 2,
			// 3, 5, 7, 4 and 6.
			LoadingScene.SceneNumber = 2;
			SceneManager.LoadScene ("LoadingScene");
		} 
	}

	public void level2()
	{
		if (!GameObject.Find ("lock (2)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 3;
			SceneManager.LoadScene ("LoadingScene");
		} 
	}
	public void level3()
	{
		if (!GameObject.Find ("lock (3)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 5;
			SceneManager.LoadScene ("LoadingScene");	
		} 
	}
	public void level4()
	{
		if (!GameObject.Find ("lock (4)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 7;
			SceneManager.LoadScene ("LoadingScene");
		} 
	}
	public void level5()
	{
		if (!GameObject.Find ("lock (5)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 4;
			SceneManager.LoadScene ("LoadingScene");
		} 
	}
	public void level6()
	{
		if (!GameObject.Find ("lock (6)").GetComponent<SpriteRenderer> ().enabled) {
			LoadingScene.SceneNumber = 6;
			SceneManager.LoadScene ("LoadingScene");
		} 
	}

	private bool onTouchBegan()
	{
		// z is set to 0 because ScreenToWorldPoint keeps the camera's depth. Bounds.Contains tests
		// all three axes, so a point at camera depth would miss the flat sprite bounds.
		location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		location.z = 0;
		if (!stop) {
			// The first room whose bounds contain the point wins if sprites overlap. The click
			// sound plays even for a locked room, because the lock check happens inside levelN.
			if (win1.GetComponent<SpriteRenderer> ().bounds.Contains (location))
			{
				GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
				level1();
			}
			else if (win2.GetComponent<SpriteRenderer> ().bounds.Contains (location))
			{
				GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
				level2();
			}
			else if (win3.GetComponent<SpriteRenderer> ().bounds.Contains (location))
			{
				GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
				level3();
			}
			else if (win4.GetComponent<SpriteRenderer> ().bounds.Contains (location))
			{
				GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
				level4();
			}
			else if (win5.GetComponent<SpriteRenderer> ().bounds.Contains (location))
			{
				GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
				level5();
			}
			else if (win6.GetComponent<SpriteRenderer> ().bounds.Contains (location))
			{
				GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
				level6();
			}
		}
		return true;
	}

	private void onTouchMoved()
	{
	}

	private void onTouchEnded()
	{

	
	}
}
