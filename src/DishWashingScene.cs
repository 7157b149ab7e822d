/*
 * Runs a fixed sequence of cleaning stages driven by mouse input. The player drags six items onto
 * a drop area, taps the fridge, taps the detergent, scrubs with a sponge, turns the tap on and
 * off, drags the items into a basket, brushes away dust, wipes wall cracks and presses a next
 * button. Update turns button events into onTouchBegan, onTouchMoved and onTouchEnded, which share
 * the selectedItem, isDrag, stop and location fields. onTouchBegan picks the current stage from
 * the progress flags and list counts, and onTouchMoved advances it while something is held.
 * DOTween completion callbacks clear stop and set the next flag, and scene objects are looked up
 * by name with GameObject.Find each time they are used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// None of the fields are serialized, so the component depends entirely on object names and tags
/// present in the loaded scene.
/// </summary>
public class DishWashingScene : MonoBehaviour
{
    /// <summary>
    /// Progress flags, set in the order fridgeClosed, detergentDone, soapDone, waterDone, waterStop
    /// by press handlers and animation callbacks. onTouchBegan tests them in one else-if chain, so
    /// each flag only matters once the earlier stages are complete.
    /// </summary>
    bool detergentDone = false;
    bool soapDone = false;
    bool waterDone = false;
    bool waterStop = false;
    bool fridgeClosed = false;
    /// <summary>
    /// Items still waiting to be dragged to the drop area. A dropped item moves from here to
    /// arrayOfPlacingItems, and this list emptying unlocks the fridge tap.
    /// </summary>
    List<GameObject> arrayOfItems = new List<GameObject>();
    /// <summary>
    /// Items waiting to be dragged into the basket after the tap is turned off; emptying it unlocks
    /// the dust brush stage.
    /// </summary>
    List<GameObject> arrayOfPlacingItems = new List<GameObject>();
    /// <summary>
    /// Drops faded out by the sponge; an entry is removed once its alpha reaches 0 or below.
    /// </summary>
    List<GameObject> arrayOfWaterDrops = new List<GameObject>();
    /// <summary>
    /// Bubbles faded in by the sponge; each one moves to arrayOfBubblesCopy once its alpha reaches
    /// 1, and the copy list is what the running tap fades out again.
    /// </summary>
    List<GameObject> arrayOfBubbles = new List<GameObject>();
    List<GameObject> arrayOfBubblesCopy = new List<GameObject>();
    /// <summary>
    /// Dust and wall crack sprites scrubbed away by the brush and the wall cleaner; each list
    /// emptying ends its stage.
    /// </summary>
    List<GameObject> arrayOfDust = new List<GameObject>();
    List<GameObject> arrayOfWall = new List<GameObject>();

    /// <summary>
    /// The hand sprite, shown while an item or the sponge is held and moved to a fixed point near
    /// the basket for the placing stage.
    /// </summary>
    GameObject indicator;
    /// <summary>
    /// Kept hidden until every wall crack is gone; onTouchBegan checks its renderer's enabled flag
    /// before treating a press on it as leaving the scene.
    /// </summary>
    GameObject nextButton;
    /// <summary>
    /// Set by every press and cleared on release; while true, each frame goes to onTouchMoved.
    /// </summary>
    bool isMouseDown = false;

    // Start is called before the first frame update
    void Start()
    {

        // Forces a 3:2 aspect on the main camera so the fixed world coordinates used throughout
        // this class frame the same way whatever the screen shape.
        Camera.main.aspect = 1.5f;
        // Requests a bottom banner through DorbeVan as the scene starts.
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);
        // Collects item1 to item6 and starts each pulsing: DOScale tweens to the target over one
        // second and SetLoops(-1) repeats it without end. These per-index targets must match the
        // name switch in the tap-off callback, which restarts the same pulse.
        for (int i = 0; i < 6; i++)
        {
            arrayOfItems.Add(GameObject.Find("item" + (i + 1)));
            switch (i)
            {
                case 0:
                    arrayOfItems[i].transform.DOScale(1.1f, 1).SetLoops(-1);
                    break;
                case 1:
                    arrayOfItems[i].transform.DOScale(0.6f, 1).SetLoops(-1);
                    break;
                case 2:
                    arrayOfItems[i].transform.DOScale(0.73f, 1).SetLoops(-1);
                    break;
                case 3:
                    arrayOfItems[i].transform.DOScale(1.35f, 1).SetLoops(-1);
                    break;
                case 4:
                    arrayOfItems[i].transform.DOScale(0.6f, 1).SetLoops(-1);
                    break;
                case 5:
                    arrayOfItems[i].transform.DOScale(1.1f, 1).SetLoops(-1);
                    break;
            }
        }
        // These names are 0-based, for example "bubbles (0)" to "bubbles (5)", giving six bubbles
        // and five drops. Find returns null for a missing or inactive object, and the later
        // GetComponent calls on it would then throw.
        for (int i = 0; i <= 5; i++)
        {
            arrayOfBubbles.Add(GameObject.Find("bubbles (" + i + ")"));
        }
        for (int i = 0; i <= 4; i++)
        {
            arrayOfWaterDrops.Add(GameObject.Find("diosh_wash_drop (" + i + ")"));
        }
        // Dust and crack names are 1-based: dust1 to dust6 and brick_crack1 to brick_crack3.
        for (int i = 0; i < 6; i++)
        {
            arrayOfDust.Add(GameObject.Find("dust" + (i + 1)));
        }
        for (int i = 0; i < 3; i++)
        {
            arrayOfWall.Add(GameObject.Find("brick_crack" + (i + 1)));
        }
        // The hand and the next button stay in the scene but are hidden by disabling their
        // renderers, so Find can still reach them later.
        indicator = GameObject.Find("hand");
        indicator.GetComponent<SpriteRenderer>().enabled = false;
        nextButton = GameObject.Find("nextButton");
        nextButton.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
        // A press calls onTouchBegan and skips onTouchMoved for that frame. Later frames with
        // isMouseDown set call onTouchMoved once per frame, and that is what drives the per-frame
        // alpha steps in the scrubbing stages.
        if (Input.GetMouseButtonDown(0))
        {
            isMouseDown = onTouchBegan();
        }
        else if (isMouseDown)
        {
            onTouchMoved();
        }
        // Checked separately from the press, so a press and release in the same frame run both the
        // begin and the end handler.
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
            onTouchEnded();
        }

        // Returns to MainScene while Escape is held; on Android the back button is reported as
        // Escape.
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainScene");
        }
    }

    /// <summary>
    /// Raises SelectionScene.level to at least 5 without lowering a higher value (3 becomes 5, 7
    /// stays 7), sets LoadingScene.SceneNumber to 1 and then loads LoadingScene.
    /// </summary>
    void goToNextScene()
    {
        if (SelectionScene.level < 5)
            SelectionScene.level = 5;
        LoadingScene.SceneNumber = 1;
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// Lowers the sprite's alpha by 1/count per step, waiting delay seconds between steps, and
    /// stops once alpha is 0 or below. With count 200 and delay 0.02 each step removes 0.005, so a
    /// fully opaque sprite needs 200 steps, at least 4 seconds.
    /// </summary>
    IEnumerator Fade(GameObject image, int count, float delay)
    {
        while (image.GetComponent<SpriteRenderer>().color.a > 0)
        {
            image.GetComponent<SpriteRenderer>().color = new Color(image.GetComponent<SpriteRenderer>().color.r, image.GetComponent<SpriteRenderer>().color.g, image.GetComponent<SpriteRenderer>().color.b, image.GetComponent<SpriteRenderer>().color.a - (1f / count));
            yield return new WaitForSeconds(delay);
        }
    }

    /// <summary>
    /// Called by Invoke six seconds after the tap starts running. Clearing stop re-enables presses,
    /// and waterDone routes the next press on TapHandle to the tap-off branch, which the pulse and
    /// voice prompt point to.
    /// </summary>
    void TurnTheTapOff()
    {
        stop = false;
        isDrag = false;
        waterDone = true;
        GameObject.Find("TapHandle").transform.DOScale(1.1f, 1).SetLoops(-1);
        GameObject.Find("TurnTheTapOff").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// The object currently held or being animated after a drop. Callbacks null it only when their
    /// animation ends, so the release handler cannot snap it back meanwhile.
    /// </summary>
    GameObject selectedItem;
    /// <summary>
    /// Input gate: while true, onTouchBegan ignores every press, including one on the next button.
    /// It is set when something is grabbed or a stage animation starts, and cleared by a release or
    /// an animation callback.
    /// </summary>
    bool stop = false;
    /// <summary>
    /// True only while selectedItem should follow the pointer. Each success path clears it before
    /// animating, so onTouchEnded knows whether to return the object to savedPosition.
    /// </summary>
    bool isDrag = false;
    Vector3 savedPosition;
    /// <summary>
    /// Last pointer position in world space, shared by the three touch handlers and used to place
    /// the particle burst in the scrubbing stages.
    /// </summary>
    Vector3 location;
    
    /// <summary>
    /// Runs once per press. It tests the stage branches in order and acts only on the first one
    /// whose condition holds, then separately checks the next button. It returns true on every
    /// path, so isMouseDown becomes true for each press.
    /// </summary>
    bool onTouchBegan()
    {
        
        // ScreenToWorldPoint keeps the camera's depth in z, so z is set to 0 to compare the point
        // in the sprites' plane.
        location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;

        // All press handling is skipped while stop is set, meaning while something is held or a
        // stage animation is still running.
        if (!stop)
        {

            if (arrayOfItems.Count != 0)
            {
                // The loop does not stop at the first hit, so where sprites overlap, the last
                // matching item in list order becomes selectedItem.
                for (int i = 0; i < arrayOfItems.Count; i++)
                {
                    GameObject item = arrayOfItems[i];
                    if (item.GetComponent<SpriteRenderer>().bounds.Contains(location))
                    {
                        selectedItem = item;
                        stop = true;
                        isDrag = true;
                        // The position the item returns to if it is released before reaching the
                        // drop area.
                        savedPosition = item.transform.position;
                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    }
                }
            }
            else if (arrayOfItems.Count == 0 && !fridgeClosed)
            {
                if (GameObject.Find("fridge_open_door").GetComponent<SpriteRenderer>().bounds.Contains(location) || GameObject.Find("fridge_open").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    GameObject.Find("fridge_open_door").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("fridge_open").GetComponent<SpriteRenderer>().enabled = false;
                    fridgeClosed = true;
                    // The Gud particle system is reused for every success burst, so it is moved to
                    // the relevant spot before each Play.
                    GameObject.Find("Gud").transform.position = GameObject.Find("fridge_open").transform.position;
                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                    // The pulse on Dish-Wash marks it as the next target; it is paused when the
                    // bottle is tapped.
                    GameObject.Find("Dish-Wash").transform.DOScale(1.1f, 1).SetLoops(-1);
                    GameObject.Find("clickOnDishWasher").GetComponent<AudioSource>().Play();
                }
            }
            else if (fridgeClosed && !detergentDone)
            {
                // This stage sets stop but neither selectedItem nor isDrag, so releasing the
                // button does nothing and input stays locked until the nested callbacks finish.
                if (GameObject.Find("Dish-Wash").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    stop = true;
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    // Pausing the pulse keeps the bottle at its current scale while the jump and
                    // the rotation run in parallel for one second; the rotation's completion
                    // starts the falling drop.
                    GameObject.Find("Dish-Wash").transform.DOPause();
                    GameObject.Find("Dish-Wash").transform.DOLocalJump(new Vector3(-0.17f, -0.71f, -0.0357374f), 1, 1, 1);
                    GameObject.Find("Dish-Wash").transform.DORotate(new Vector3(0, 0, 55.697f), 1f).OnComplete(() =>
                    {
                        GameObject.Find("dishWashDrop").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("dishWashDrop").transform.DOLocalMove(new Vector3(-1.594f, 0.128f, 0), 1f).OnComplete(() =>
                        {
                            GameObject.Find("dishWashDrop").GetComponent<SpriteRenderer>().enabled = false;
                            // The while loop raises each drop's alpha in 0.01 steps within a
                            // single frame until it passes 1, so the drops appear at once rather
                            // than fading in. The sponge then has full-alpha drops to wipe.
                            for (int i = 0; i < arrayOfWaterDrops.Count; i++)
                            {
                                while (arrayOfWaterDrops[i].GetComponent<SpriteRenderer>().color.a <= 1f)
                                {
                                    arrayOfWaterDrops[i].GetComponent<SpriteRenderer>().color = new Color(arrayOfWaterDrops[i].GetComponent<SpriteRenderer>().color.r, arrayOfWaterDrops[i].GetComponent<SpriteRenderer>().color.g, arrayOfWaterDrops[i].GetComponent<SpriteRenderer>().color.b, arrayOfWaterDrops[i].GetComponent<SpriteRenderer>().color.a + 0.01f);
                                }
                            }
                            // Clearing stop and setting detergentDone in the same callback hands
                            // input to the sponge stage.
                            stop = false;
                            detergentDone = true;
                            // The bottle is destroyed once its stage is done; the stage chain
                            // never reaches this branch again because detergentDone is now true.
                            Destroy(GameObject.Find("Dish-Wash"));
                            GameObject.Find("tool1").transform.DOScale(1.1f, 1).SetLoops(-1);
                            GameObject.Find("Gud").transform.position = GameObject.Find("ItemsCollider").transform.position;
                            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                            GameObject.Find("ClickOnSpongeAndCleanTheUtensilsWithIt").GetComponent<AudioSource>().Play();
                        });
                    });
                }
            }
            else if (detergentDone && !soapDone)
            {
                if (GameObject.Find("tool1").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    selectedItem = GameObject.Find("tool1");
                    stop = true;
                    isDrag = true;
                    savedPosition = GameObject.Find("tool1").transform.position;
                    indicator.GetComponent<SpriteRenderer>().enabled = true;
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    GameObject.Find("tool1").transform.DOPause();
                }
            }
            else if (soapDone && !waterDone)
            {
                if (GameObject.Find("TapHandle").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    stop = true;
                    GameObject.Find("TapHandle").transform.DOPause();
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    GameObject.Find("TapHandle").transform.DORotate(new Vector3(0, 0, -90.72401f), 1f).OnComplete(() =>
                    {
                        GameObject.Find("showerPS").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("shower").GetComponent<AudioSource>().Play();
                        // Only bubbles that reached full alpha are in the copy list. Each fades
                        // over at least 4 seconds (200 steps of 0.02 s), usually inside the
                        // six-second wait before the tap-off prompt.
                        for (int i = 0; i < arrayOfBubblesCopy.Count; i++)
                        {
                            StartCoroutine(Fade(arrayOfBubblesCopy[i], 200, 0.02f));
                        }
                        // Invoke takes the method by name, so renaming TurnTheTapOff requires
                        // changing this string.
                        Invoke("TurnTheTapOff", 6);
                    });
                }
            }
            else if (waterDone && !waterStop)
            {
                // The second tap on the handle rotates it back to zero and stops the water. This
                // callback is what clears stop and sets waterStop.
                if (GameObject.Find("TapHandle").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    stop = true;
                    GameObject.Find("TapHandle").transform.DOPause();
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    GameObject.Find("TapHandle").transform.DORotate(new Vector3(0, 0, 0), 1f).OnComplete(() =>
                    {
                        GameObject.Find("showerPS").GetComponent<ParticleSystem>().Stop();
                        GameObject.Find("shower").GetComponent<AudioSource>().Stop();
                        stop = false;
                        waterStop = true;
                        // Moves the hand to a fixed point near the basket; the placing check
                        // accepts a drop that covers either this point or the basket's position.
                        indicator.transform.position = new Vector3(-3.04f, -0.76f, 0);
                        GameObject.Find("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource>().Play();
                        // Restarts the pulse on items already in the drop area, using the same
                        // per-item targets as Start but keyed by name, because the list order here
                        // follows the order in which the items were dropped.
                        for (int i = 0; i < arrayOfPlacingItems.Count; i++)
                        {
                            switch (arrayOfPlacingItems[i].name)
                            {
                                case "item1":
                                    arrayOfPlacingItems[i].transform.DOScale(1.1f, 1).SetLoops(-1);
                                    break;
                                case "item2":
                                    arrayOfPlacingItems[i].transform.DOScale(0.6f, 1).SetLoops(-1);
                                    break;
                                case "item3":
                                    arrayOfPlacingItems[i].transform.DOScale(0.73f, 1).SetLoops(-1);
                                    break;
                                case "item4":
                                    arrayOfPlacingItems[i].transform.DOScale(1.35f, 1).SetLoops(-1);
                                    break;
                                case "item5":
                                    arrayOfPlacingItems[i].transform.DOScale(0.6f, 1).SetLoops(-1);
                                    break;
                                case "item6":
                                    arrayOfPlacingItems[i].transform.DOScale(1.1f, 1).SetLoops(-1);
                                    break;
                            }
                        }
                    });
                }
            }
            else if (waterStop && arrayOfPlacingItems.Count != 0)
            {
                for (int i = 0; i < arrayOfPlacingItems.Count; i++)
                {
                    GameObject item = arrayOfPlacingItems[i];
                    if (item.GetComponent<SpriteRenderer>().bounds.Contains(location))
                    {
                        selectedItem = item;
                        stop = true;
                        isDrag = true;
                        savedPosition = item.transform.position;
                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    }
                }
            }
            else if (arrayOfPlacingItems.Count == 0 && arrayOfDust.Count != 0)
            {
                if (GameObject.Find("brushForDust").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    selectedItem = GameObject.Find("brushForDust");
                    selectedItem.transform.DOKill(true);
                    isDrag = true;
                    stop = true;
                    savedPosition = selectedItem.transform.position;
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    // The rub sound starts on grab and is stopped either by a release or when the
                    // last dust sprite is gone.
                    GameObject.Find("Rub").GetComponent<AudioSource>().Play();
                }
            }
            else if (arrayOfDust.Count == 0 && arrayOfWall.Count != 0)
            {
                // Wall stage, reached once all dust is gone; the cleaner is grabbed the same way
                // as the brush.
                if (GameObject.Find("wallCleaner").GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    selectedItem = GameObject.Find("wallCleaner");
                    selectedItem.transform.DOKill(true);
                    isDrag = true;
                    stop = true;
                    savedPosition = selectedItem.transform.position;
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                }
            }

            // Checked after the stage chain on the same press, but only while stop is clear, which
            // is the case once the wall cleaner's slide-out callback has run.
            if (nextButton.GetComponent<SpriteRenderer>().enabled)
            {
                if (nextButton.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                    goToNextScene();
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Runs every frame the button stays down. It moves selectedItem to the pointer and then
    /// dispatches on its tag or name to the stage logic; nothing happens once isDrag is cleared.
    /// </summary>
    void onTouchMoved()
    {
        location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;
        if (selectedItem != null)
        {
            if (isDrag)
            {
                selectedItem.transform.position = location;
                // Items start with the "itemToTrash" tag from the scene; a successful drop retags
                // them so they are routed to the basket branch later.
                if (selectedItem.tag == "itemToTrash")
                {
                    // The drop counts when the item's sprite bounds cover the ItemsCollider's
                    // position, not when the two areas merely overlap.
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("ItemsCollider").GetComponent<BoxCollider2D>().transform.position))
                    {
                        isDrag = false;
                        selectedItem.transform.DOPause();
                        // Each item snaps to its own fixed slot; a name outside item1 to item6
                        // keeps the pointer position.
                        switch (selectedItem.name)
                        {
                            case "item1":
                                selectedItem.transform.position = new Vector3(-0.51f, -1.62f, -0.03710938f);
                                break;
                            case "item2":
                                selectedItem.transform.position = new Vector3(-0.84f, -1.9f, -0.03710938f);
                                break;
                            case "item3":
                                selectedItem.transform.position = new Vector3(-0.55f, -1.75f, -0.03710938f);
                                break;
                            case "item4":
                                selectedItem.transform.position = new Vector3(-0.54f, -2.06f, -0.03710938f);
                                break;
                            case "item5":
                                selectedItem.transform.position = new Vector3(-0.55f, -2.29f, -0.03710938f);
                                break;
                            case "item6":
                                selectedItem.transform.position = new Vector3(0.13f, -1.95f, -0.03710938f);
                                break;

                        }
                        // Moving the item between lists is what advances the stages: arrayOfItems
                        // emptying unlocks the fridge, and the item becomes grabbable again after
                        // the tap is turned off.
                        arrayOfItems.Remove(selectedItem);
                        selectedItem.tag = "placingItem";
                        arrayOfPlacingItems.Add(selectedItem);
                        selectedItem = null;
                        stop = false;
                        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        if (arrayOfItems.Count == 0)
                        {
                            GameObject.Find("CloseTheFridgeDoor").GetComponent<AudioSource>().Play();
                        }
                    }
                }
                else if (selectedItem.name == "tool1")
                {
                    // Each frame the sponge's bounds cover a drop, that drop's alpha falls by
                    // 0.02, so a drop at alpha 1 needs 50 such frames to be removed.
                    if (arrayOfWaterDrops.Count != 0)
                    {
                        for (int i = 0; i < arrayOfWaterDrops.Count; i++)
                        {
                            GameObject item = arrayOfWaterDrops[i];
                            if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(item.transform.position))
                            {
                                item.GetComponent<SpriteRenderer>().color = new Color(item.GetComponent<SpriteRenderer>().color.r, item.GetComponent<SpriteRenderer>().color.g, item.GetComponent<SpriteRenderer>().color.b, item.GetComponent<SpriteRenderer>().color.a - 0.02f);
                                indicator.GetComponent<SpriteRenderer>().enabled = false;
                                if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                                {
                                    arrayOfWaterDrops.Remove(item);
                                    if (arrayOfWaterDrops.Count == 0)
                                    {
                                        Debug.Log("All drops are removed.");
                                        // Finishing needs both lists empty, so the completion runs
                                        // from whichever loop empties its list last. isDrag is
                                        // cleared first so a release during the one-second move
                                        // does not snap the sponge back.
                                        if (arrayOfWaterDrops.Count == 0 && arrayOfBubbles.Count == 0)
                                        {
                                            isDrag = false;
                                            selectedItem.transform.DOMove(new Vector3(3.5f, -2.36f, -0.0357374f), 1f).OnComplete(() =>
                                            {
                                                // After the sponge slides away it is destroyed and
                                                // soapDone is set, which hands presses to the tap-on
                                                // branch.
                                                Destroy(selectedItem);
                                                selectedItem = null;
                                                isDrag = false;
                                                stop = false;
                                                soapDone = true;
                                                GameObject.Find("TapHandle").transform.DOScale(1.1f, 1).SetLoops(-1);
                                                // Removes the dirt overlays item1Dirt to item6Dirt.
                                                for (int j = 1; j <= 6; j++)
                                                {
                                                    GameObject.Find("item" + j + "Dirt").GetComponent<SpriteRenderer>().enabled = false;
                                                    Destroy(GameObject.Find("item" + j + "Dirt"));
                                                }
                                                GameObject.Find("Gud").transform.position = GameObject.Find("ItemsCollider").transform.position;
                                                GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                                GameObject.Find("TurnTheTapOn").GetComponent<AudioSource>().Play();
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Runs in the same frame as the drop loop, so one stroke can fade drops out
                    // and bubbles in together.
                    for (int i = 0; i < arrayOfBubbles.Count; i++)
                    {
                        GameObject item = arrayOfBubbles[i];
                        if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(item.transform.position))
                        {
                            // Bubble alpha rises 0.02 per covered frame; from 0 a bubble needs 50
                            // frames to reach 1 and move to the copy list.
                            item.GetComponent<SpriteRenderer>().color = new Color(item.GetComponent<SpriteRenderer>().color.r, item.GetComponent<SpriteRenderer>().color.g, item.GetComponent<SpriteRenderer>().color.b, item.GetComponent<SpriteRenderer>().color.a + 0.02f);

                            if (item.GetComponent<SpriteRenderer>().color.a >= 1)
                            {
                                arrayOfBubbles.Remove(item);
                                arrayOfBubblesCopy.Add(item);
                                if (arrayOfBubbles.Count == 0)
                                {
                                    Debug.Log("All Bubble are veiwed.");
                                    // Same completion as the drop loop, except this copy does not
                                    // move Gud first, so the burst plays wherever Gud last was.
                                    if (arrayOfWaterDrops.Count == 0 && arrayOfBubbles.Count == 0)
                                    {
                                        isDrag = false;
                                        selectedItem.transform.DOMove(new Vector3(3.5f, -2.36f, -0.0357374f), 1f).OnComplete(() =>
                                        {
                                            Destroy(selectedItem);
                                            selectedItem = null;
                                            isDrag = false;
                                            stop = false;
                                            soapDone = true;
                                            GameObject.Find("TapHandle").transform.DOScale(1.1f, 1).SetLoops(-1);
                                            for (int j = 1; j <= 6; j++)
                                            {
                                                GameObject.Find("item" + j + "Dirt").GetComponent<SpriteRenderer>().enabled = false;
                                                Destroy(GameObject.Find("item" + j + "Dirt"));
                                            }
                                            GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                            GameObject.Find("TurnTheTapOn").GetComponent<AudioSource>().Play();
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                else if (selectedItem.tag == "placingItem")
                {
                    // The drop counts if the item's sprite bounds cover either the basket's
                    // position or the hand indicator's position.
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("basket").transform.position) || selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(indicator.transform.position))
                    {
                        isDrag = false;
                        selectedItem.transform.DOPause();
                        indicator.GetComponent<SpriteRenderer>().enabled = false;
                        // Sorting order 2 draws the item in front of sprites with a lower order.
                        // Parenting it to the basket makes it ride along when the basket slides
                        // off after the last item.
                        selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 2;
                        selectedItem.transform.parent = GameObject.Find("basket").transform;
                        // Each item jumps to its own world spot in the basket. The callbacks
                        // differ only in the target, so a change to one applies to all six.
                        switch (selectedItem.name)
                        {
                            case "item1":
                                selectedItem.transform.DOJump(new Vector3(-2.83f, -1.91f, -0.03710938f), 1, 1, 1).OnComplete(() =>
                                {
                                    arrayOfPlacingItems.Remove(selectedItem);
                                    selectedItem = null;
                                    stop = false;
                                    GameObject.Find("Gud").transform.position = GameObject.Find("basket").transform.position;
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                    // After the last item the basket slides out to x -6.61,
                                    // carrying its children, and the brush slides in to x 2.09 for
                                    // the dust stage.
                                    if (arrayOfPlacingItems.Count == 0)
                                    {
                                        GameObject.Find("basket").transform.DOMoveX(-6.61f, 1);
                                        GameObject.Find("brushForDust").transform.DOMoveX(2.09f, 1);
                                        GameObject.Find("Clean the Dirt").GetComponent<AudioSource>().Play();
                                    }
                                });
                                break;
                            case "item2":
                                selectedItem.transform.DOJump(new Vector3(-3.93f, -1.21f, -0.03710938f), 1, 1, 1).OnComplete(() =>
                                {
                                    arrayOfPlacingItems.Remove(selectedItem);
                                    selectedItem = null;
                                    stop = false;
                                    GameObject.Find("Gud").transform.position = GameObject.Find("basket").transform.position;
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                    if (arrayOfPlacingItems.Count == 0)
                                    {
                                        GameObject.Find("basket").transform.DOMoveX(-6.61f, 1);
                                        GameObject.Find("brushForDust").transform.DOMoveX(2.09f, 1);
                                        GameObject.Find("Clean the Dirt").GetComponent<AudioSource>().Play();
                                    }
                                });
                                break;
                            case "item3":
                                selectedItem.transform.DOJump(new Vector3(-2.99f, -1.28f, -0.03710938f), 1, 1, 1).OnComplete(() =>
                                {
                                    arrayOfPlacingItems.Remove(selectedItem);
                                    selectedItem = null;
                                    stop = false;
                                    GameObject.Find("Gud").transform.position = GameObject.Find("basket").transform.position;
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                    if (arrayOfPlacingItems.Count == 0)
                                    {
                                        GameObject.Find("basket").transform.DOMoveX(-6.61f, 1);
                                        GameObject.Find("brushForDust").transform.DOMoveX(2.09f, 1);
                                        GameObject.Find("Clean the Dirt").GetComponent<AudioSource>().Play();
                                    }
                                });
                                break;
                            case "item4":
                                selectedItem.transform.DOJump(new Vector3(-3.3f, -1.32f, -0.03710938f), 1, 1, 1).OnComplete(() =>
                                {
                                    arrayOfPlacingItems.Remove(selectedItem);
                                    selectedItem = null;
                                    stop = false;
                                    GameObject.Find("Gud").transform.position = GameObject.Find("basket").transform.position;
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                    if (arrayOfPlacingItems.Count == 0)
                                    {
                                        GameObject.Find("basket").transform.DOMoveX(-6.61f, 1);
                                        GameObject.Find("brushForDust").transform.DOMoveX(2.09f, 1);
                                        GameObject.Find("Clean the Dirt").GetComponent<AudioSource>().Play();
                                    }
                                });
                                break;
                            case "item5":
                                selectedItem.transform.DOJump(new Vector3(-3.65f, -1.9f, 0), 1, 1, 1).OnComplete(() =>
                                {
                                    arrayOfPlacingItems.Remove(selectedItem);
                                    selectedItem = null;
                                    stop = false;
                                    GameObject.Find("Gud").transform.position = GameObject.Find("basket").transform.position;
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                    if (arrayOfPlacingItems.Count == 0)
                                    {
                                        GameObject.Find("basket").transform.DOMoveX(-6.61f, 1);
                                        GameObject.Find("brushForDust").transform.DOMoveX(2.09f, 1);
                                        GameObject.Find("Clean the Dirt").GetComponent<AudioSource>().Play();
                                    }
                                });
                                break;
                            case "item6":
                                selectedItem.transform.DOJump(new Vector3(-3.33f, -1.96f, -0.03710938f), 1, 1, 1).OnComplete(() =>
                                {
                                    arrayOfPlacingItems.Remove(selectedItem);
                                    selectedItem = null;
                                    stop = false;
                                    GameObject.Find("Gud").transform.position = GameObject.Find("basket").transform.position;
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                    if (arrayOfPlacingItems.Count == 0)
                                    {
                                        GameObject.Find("basket").transform.DOMoveX(-6.61f, 1);
                                        GameObject.Find("brushForDust").transform.DOMoveX(2.09f, 1);
                                        GameObject.Find("Clean the Dirt").GetComponent<AudioSource>().Play();
                                    }
                                });
                                break;
                        }
                    }
                }
                else if (selectedItem.name == "brushForDust")
                {
                    // The brush checks its BoxCollider2D bounds, not its sprite bounds, so only
                    // the collider area scrubs. Each dust sprite loses 0.02 alpha per covered
                    // frame, taking 50 frames from alpha 1.
                    for (int i = 0; i < arrayOfDust.Count; i++)
                    {
                        GameObject item = arrayOfDust[i];
                        if (selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(item.transform.position))
                        {
                            item.GetComponent<SpriteRenderer>().color = new Color(item.GetComponent<SpriteRenderer>().color.r, item.GetComponent<SpriteRenderer>().color.g, item.GetComponent<SpriteRenderer>().color.b, item.GetComponent<SpriteRenderer>().color.a - 0.02f);

                            if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                            {
                                arrayOfDust.Remove(item);
                                // The burst is placed at the pointer, so it appears where the last
                                // bit of dust was wiped.
                                GameObject.Find("Gud").transform.position = location;
                                GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                // Clearing isDrag before the two-second slide stops the release
                                // handler from pulling the brush back. The callback then unlocks
                                // input and brings in the wall cleaner.
                                if (arrayOfDust.Count == 0)
                                {
                                    isDrag = false;
                                    GameObject.Find("Rub").GetComponent<AudioSource>().Stop();
                                    selectedItem.transform.DOMoveX(-7.26f, 2).OnComplete(() =>
                                    {
                                        selectedItem = null;
                                        stop = false;
                                        GameObject.Find("wallCleaner").transform.DOMoveX(1.84f, 2);
                                        GameObject.Find("PaintTheWall").GetComponent<AudioSource>().Play();
                                        // Pulses the cracks that still remain in arrayOfWall.
                                        for (int j = 0; j < arrayOfWall.Count; j++)
                                        {
                                            arrayOfWall[j].transform.DOScale(1.1f, 1).SetLoops(-1);
                                        }
                                    });
                                }
                            }
                        }
                    }
                }
                else if (selectedItem.name == "wallCleaner")
                {
                    // Same scrubbing as the dust stage, using the cleaner's BoxCollider2D and the
                    // 0.02 alpha step.
                    for (int i = 0; i < arrayOfWall.Count; i++)
                    {
                        GameObject item = arrayOfWall[i];
                        if (selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(item.transform.position))
                        {
                            item.GetComponent<SpriteRenderer>().color = new Color(item.GetComponent<SpriteRenderer>().color.r, item.GetComponent<SpriteRenderer>().color.g, item.GetComponent<SpriteRenderer>().color.b, item.GetComponent<SpriteRenderer>().color.a - 0.02f);

                            if (item.GetComponent<SpriteRenderer>().color.a <= 0)
                            {
                                arrayOfWall.Remove(item);
                                GameObject.Find("Gud").transform.position = location;
                                GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                if (arrayOfWall.Count == 0)
                                {
                                    isDrag = false;
                                    // Once the cleaner has slid out, input is unlocked and the
                                    // next button becomes visible, so the next press on it leaves
                                    // the scene.
                                    selectedItem.transform.DOMoveX(-7.26f, 2).OnComplete(() =>
                                    {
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
    }
    
    /// <summary>
    /// Handles a release that did not complete a drop: while isDrag is still set, the held object
    /// is returned and every piece of drag state is reset so the same stage can be retried.
    /// </summary>
    void onTouchEnded()
    {
        location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;
        if (selectedItem != null)
        {
            if (isDrag)
            {
                // Returns the object to where it was grabbed, so a partly used sponge, brush or
                // cleaner goes back to its start position.
                selectedItem.transform.position = savedPosition;
                // Keeps the x and y angles but zeroes z.
                selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x,selectedItem.transform.rotation.eulerAngles.y,0);
                selectedItem = null;
                isDrag = false;
                stop = false;
                indicator.GetComponent<SpriteRenderer>().enabled = false;
                // Stops the rub sound so it does not keep playing after a brush stroke ends early.
                GameObject.Find("Rub").GetComponent<AudioSource>().Stop();
            }
        }
    }
}
