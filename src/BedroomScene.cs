/*
 * Runs a bedroom clean-up mini-game as four drag tasks in a fixed order, then shows a button that
 * leads on. Update turns mouse input into calls to onTouchBegan, onTouchMoved and onTouchEnded.
 * onTouchBegan picks the live task by checking which of four lists still has entries, in the order
 * trash items, placing items, floor dirt and webs; finished objects leave their list, so an empty
 * list moves the game on. The fields selectedItem, isDrag and stop are shared by all three
 * handlers: stop blocks any new pick while an object is held or animating, and isDrag decides
 * whether the object follows the pointer and whether a release sends it back. DOTween completion
 * callbacks clear these flags and start the next task.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Every object this class uses is looked up with GameObject.Find by exact name, so the scene must
/// hold active objects with those names.
/// </summary>
public class BedroomScene : MonoBehaviour
{
     /// <summary>
     /// Set once all placing items are done, so the vacuum slide-in and its audio prompt in
     /// onTouchEnded run only on the first release after that.
     /// </summary>
     private bool allItemPlaced;
     private GameObject indicator;
     /// <summary>
     /// True from a press until its release; while true, Update calls onTouchMoved every frame
     /// after the press frame, whether or not the pointer moved.
     /// </summary>
     private bool isMouseDown;
     /// <summary>
     /// Each of these four task lists is filled in Start and loses an object when that object is
     /// finished; onTouchBegan treats an empty list as that task being done.
     /// </summary>
     private List<GameObject> arrayOfWeb = new List<GameObject>();
     private List<GameObject> arrayOfDirtOnLand = new List<GameObject>();
     private List<GameObject> arrayOfItemsToTrash = new List<GameObject>();
     private List<GameObject> arrayOfPlacingItems = new List<GameObject>();
     /// <summary>
     /// The object currently held, or still animating after a successful drop; null when nothing is
     /// picked. Tween callbacks read this field when they run, so it must not change before they
     /// finish, which stop ensures.
     /// </summary>
     private GameObject selectedItem;
     private GameObject nextButton;
     /// <summary>
     /// While true, onTouchBegan ignores presses entirely, including presses on the next button; it
     /// is set on every pick and cleared only when the object is returned, snapped or has finished
     /// its exit tween.
     /// </summary>
     private bool stop;
     /// <summary>
     /// True while the held object follows the pointer; set false as soon as a drop succeeds, so
     /// the object stops following and onTouchEnded does not send it back.
     /// </summary>
     private bool isDrag;
     /// <summary>
     /// World position of the held object at pick time, restored by onTouchEnded when a drag is let
     /// go before it succeeds.
     /// </summary>
     Vector3 savedPosition;
     /// <summary>
     /// Pointer position in world space with z forced to 0, shared by the touch handlers and used
     /// to place the butterfly effect.
     /// </summary>
     Vector3 location;

     void Start()
     {
          // Fixes the camera's aspect at 3:2 (width 1.5 times height) whatever the window shape.
          Camera.main.aspect = 1.5f;
          DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);
          // GameObject.Find returns only active objects, so web1 to web3, mudOnLand1 to
          // mudOnLand5, ITT1 to ITT3 and PI1 to PI13 must all be active at start; a missing one
          // leaves a null entry that fails as soon as it is used.
          for(int k=0; k<3; k++)
               arrayOfWeb.Add(GameObject.Find("web" + (k + 1)));
          for (int k = 0; k < 5; k++)
               arrayOfDirtOnLand.Add(GameObject.Find("mudOnLand" + (k + 1)));
          for (int k = 0; k < 3; k++)
          {
               arrayOfItemsToTrash.Add(GameObject.Find("ITT" + (k + 1)));
               // Each trash item pulses up to scale 1.4 over one second and repeats forever using
               // DOTween's default restart loop. This tween is never killed, so it keeps running
               // while the item is dragged and during its jump.
               arrayOfItemsToTrash[k].transform.DOScale(1.4f, 1).SetLoops(-1);
          }
          for (int k = 0; k < 13; k++)
               arrayOfPlacingItems.Add(GameObject.Find("PI" + (k + 1)));

          indicator = GameObject.Find("hand");
          // The hint arrow bobs toward y = -1.09 forever but starts hidden; it is shown only while
          // a trash or placing item is held. Once the trash is gone, onTouchMoved pauses this
          // tween.
          indicator.transform.DOMoveY(-1.09f, 1).SetLoops(-1);
          indicator.GetComponent<SpriteRenderer>().enabled = false;

          nextButton = GameObject.Find("nextButton");
          // Only the sprite is hidden, because Find cannot locate an inactive object; onTouchBegan
          // checks this sprite's enabled flag, so the button does nothing until the brush task
          // ends.
          nextButton.GetComponent<SpriteRenderer>().enabled = false;

          // Starts the first task's audio prompt; each later prompt is started by the code that
          // finishes the task before it.
          GameObject.Find("PutScalingItemsIntoTheTrash").GetComponent<AudioSource>().Play();
     }

     void Update()
     {
          // A press frame calls only onTouchBegan; onTouchMoved starts on the following frame, so
          // an item picked this frame does not move until then.
          if (Input.GetMouseButtonDown(0))
          {
               // onTouchBegan always returns true, so any press, even one that hits nothing, turns
               // on per-frame onTouchMoved calls until release; those calls do nothing while
               // selectedItem is null.
               isMouseDown = onTouchBegan();
          }
          else if (isMouseDown)
          {
               onTouchMoved();
          }
          // Checked separately from the press test, so a press and release in the same frame run
          // onTouchBegan and then onTouchEnded, and a drag picked in that frame goes straight
          // back.
          if (Input.GetMouseButtonUp(0))
          {
               isMouseDown = false;
               onTouchEnded();
          }

          // Escape, which Unity also reports for the Android back button, leaves for MainScene
          // during any task; nothing in this class records progress before it does.
          if (Input.GetKey(KeyCode.Escape))
          {
               SceneManager.LoadScene("MainScene");
          }
     }

     /// <summary>
     /// Raises SelectionScene.level to at least 3 but never lowers it: 2 becomes 3, while 5 stays
     /// 5. LoadingScene.SceneNumber is set to 1 before LoadingScene is loaded, so the value is
     /// already in place when that scene starts.
     /// </summary>
     void goToNextScene()
     {
          if (SelectionScene.level < 3)
               SelectionScene.level = 3;
          LoadingScene.SceneNumber = 1;
          SceneManager.LoadScene("LoadingScene");
     }

     /// <summary>
     /// Handles a press. It either picks the object for the live task, plays the pickup sound and
     /// records savedPosition, or presses the next button. The live task is the first non-empty
     /// list in the chain below, so the tasks can only be done in order.
     /// </summary>
     bool onTouchBegan()
     {
          // The converted point carries the camera's depth, and Bounds.Contains also checks z, so
          // z is set to 0 to keep the hit tests two-dimensional for objects whose bounds span z =
          // 0.
          location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
          location.z = 0;

          // Nothing can be picked, and the next button cannot be pressed, while an object is held
          // or finishing its drop animation.
          if (!stop)
          {
               if (arrayOfItemsToTrash.Count != 0)
               {
                    // The BoxCollider2D bounds of every trash item are tested and the loop does
                    // not stop at a hit, so when two items overlap under the pointer, the later
                    // one in the list becomes selectedItem.
                    for (int i = 0; i < arrayOfItemsToTrash.Count; i++)
                    {
                         GameObject temp = arrayOfItemsToTrash[i];
                         if (temp.GetComponent<BoxCollider2D>().bounds.Contains(location))
                         {
                              selectedItem = temp;
                              isDrag = true;
                              stop = true;
                              savedPosition = selectedItem.transform.position;
                              // The arrow is shown wherever its bob has it; trash items have no
                              // target of their own, and a drop counts when the item covers either
                              // the arrow or the dustbin.
                              indicator.GetComponent<SpriteRenderer>().enabled = true;
                              GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                         }
                    }
               }
               else if (arrayOfItemsToTrash.Count == 0 && arrayOfPlacingItems.Count != 0)
               {
                    for (int i = 0; i < arrayOfPlacingItems.Count; i++)
                    {
                         GameObject temp = arrayOfPlacingItems[i];
                         if (temp.GetComponent<SpriteRenderer>().bounds.Contains(location))
                         {
                              selectedItem = temp;
                              isDrag = true;
                              stop = true;
                              savedPosition = selectedItem.transform.position;
                              GameObject.Find("itemClick").GetComponent<AudioSource>().Play();

                              // Cases that move the arrow leave the item held for dragging, with
                              // the arrow shown at that item's target. PI9, PI10 and PI11 are
                              // finished by the press itself.
                              switch (selectedItem.name)
                              {
                                   case ("PI1"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        // Each arrow case puts the arrow at a fixed world position
                                        // for that item and sets its z rotation back to 0.
                                        indicator.transform.position = new Vector3(-3.78f, -0.81f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI2"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(3.701f, -0.03f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI3"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(0.798f, -0.581f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI4"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(1.733f, -0.492f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI5"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(1.65f, -0.55f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI6"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(4.42f, -0.551f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI7"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(1.32f, -0.571f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI8"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(1.103f, -0.561f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI9"):
                                        // PI9 is finished by a tap. isDrag false keeps it still,
                                        // DOKill stops its pulse before its scale is set to 1, it
                                        // is turned to a set angle and removed from the list, and
                                        // stop is cleared so the next press is accepted at once.
                                        isDrag = false;
                                        selectedItem.transform.DOKill();
                                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                                        selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 30.301f);
                                        arrayOfPlacingItems.Remove(selectedItem);
                                        selectedItem = null;
                                        stop = false;
                                        // The butterfly effect is moved to the press point before
                                        // it plays; every finished placing item is marked the same
                                        // way.
                                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                        break;
                                   case ("PI10"):
                                        isDrag = false;
                                        selectedItem.transform.DOKill();
                                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                                        // PI10 is finished by a tap and then hidden rather than
                                        // destroyed, so it stays in the scene.
                                        GameObject.Find("PI10").GetComponent<SpriteRenderer>().enabled = false;
                                        arrayOfPlacingItems.Remove(selectedItem);
                                        selectedItem = null;
                                        stop = false;
                                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                        break;
                                   case ("PI11"):
                                        isDrag = false;
                                        selectedItem.transform.DOKill();
                                        selectedItem.transform.localScale = new Vector3(1, 1, 1);
                                        // PI11 is finished like PI10, but its sprite is hidden
                                        // through the selected reference rather than by a new
                                        // lookup by name.
                                        selectedItem.GetComponent<SpriteRenderer>().enabled = false;
                                        arrayOfPlacingItems.Remove(selectedItem);
                                        selectedItem = null;
                                        stop = false;
                                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                                        GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                        break;
                                   case ("PI12"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(1.073f, -0.699f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                                   case ("PI13"):
                                        indicator.GetComponent<SpriteRenderer>().enabled = true;
                                        indicator.transform.position = new Vector3(0.797f, -0.600f, 0);
                                        indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                                        break;
                              }
                         }
                    }
               }
               else if (arrayOfPlacingItems.Count == 0 && arrayOfDirtOnLand.Count != 0)
               {
                    if (GameObject.Find("wacum").GetComponent<SpriteRenderer>().bounds.Contains(location))
                    {
                         selectedItem = GameObject.Find("wacum");
                         // savedPosition is read after DOKill(true), so a failed drag returns the
                         // vacuum to the end of its slide at x = 3.17, not to a point partway
                         // along it.
                         selectedItem.transform.DOKill(true);
                         isDrag = true;
                         stop = true;
                         savedPosition = selectedItem.transform.position;
                         GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                         // The vacuum sound starts on pick and is stopped either by a release or
                         // when the last dirt patch has faded.
                         GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Play();
                    }
               }
               else if (arrayOfDirtOnLand.Count == 0 && arrayOfWeb.Count != 0)
               {
                    if (GameObject.Find("brush").GetComponent<SpriteRenderer>().bounds.Contains(location))
                    {
                         selectedItem = GameObject.Find("brush");
                         // Completes the brush's slide-in before savedPosition is read, so a
                         // failed drag returns the brush to x = 3.18.
                         selectedItem.transform.DOKill(true);
                         isDrag = true;
                         stop = true;
                         savedPosition = selectedItem.transform.position;
                         // The brush is tilted while held. onTouchEnded sets its z rotation back
                         // to 0 after a failed drag, but a brush that finishes the webs leaves
                         // still tilted.
                         selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, -121.826f);
                         GameObject.Find("itemClick").GetComponent<AudioSource>().Play();
                         GameObject.Find("Rub").GetComponent<AudioSource>().Play();
                    }
               }
               // This runs even if the chain above has just picked an object. The button is shown
               // only when every list is empty, and no pick is possible then.
               if (nextButton.GetComponent<SpriteRenderer>().enabled)
               {
                    if (nextButton.GetComponent<SpriteRenderer>().bounds.Contains(location))
                    {
                         GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
                         goToNextScene();
                    }
               }
          }
          return true;
     }

     /// <summary>
     /// Runs each frame while the button is held. It moves the held object to the pointer and
     /// checks whether the drag has succeeded for that object's task. A success clears isDrag, then
     /// either snaps the item into place or starts an exit tween whose callback updates the lists,
     /// clears selectedItem and stop, and starts the next task.
     /// </summary>
     void onTouchMoved()
     {
          location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
          location.z = 0;
          // After a success isDrag is false, so later frames of the same hold leave the object
          // where it was snapped, or where its tween is moving it.
          if (selectedItem != null && isDrag)
          {
               selectedItem.transform.position = location;

               // Trash and placing items are told apart by tag, but the vacuum and brush by name,
               // so those tags and names must match the scene objects exactly.
               if (selectedItem.tag == "itemToTrash")
               {
                    // The drop succeeds once the item's sprite bounds cover the arrow's position
                    // or the dustbin's position, and the || skips the dustbin lookup when the
                    // arrow already matches. The dustbin is destroyed only after the last trash
                    // item is gone, so this lookup always has a dustbin to find.
                    if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(indicator.transform.position) || 
                         selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("dustbin").GetComponent<BoxCollider2D>().transform.position))
                    {
                         Debug.Log("Item Drag To Trash!");
                         isDrag = false;
                         indicator.GetComponent<SpriteRenderer>().enabled = false;
                         selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 1;
                         // One jump of height 1 lasting one second to a fixed local point. The
                         // callback reads the selectedItem field when it runs, and that field
                         // still refers to this item: stop blocks any new pick, and with isDrag
                         // false onTouchEnded does not clear it.
                         selectedItem.transform.DOLocalJump(new Vector3(4.63f, -1.61f, -0.268f), 1, 1, 1).OnComplete(() =>
                         {
                              // The item is removed before the count test below so that test sees
                              // it gone; the item is then destroyed, not just hidden.
                              arrayOfItemsToTrash.Remove(selectedItem);
                              Destroy(selectedItem);
                              selectedItem = null;
                              stop = false;
                              GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();

                              if (arrayOfItemsToTrash.Count == 0)
                              {
                                   // Pausing the arrow's bob keeps the tween from moving the arrow
                                   // away from the positions set for each placing item in
                                   // onTouchBegan.
                                   indicator.transform.DOPause();
                                   // The dustbin slides to x = 6.92 over two seconds and is then
                                   // destroyed; nothing waits for this, so placing items can be
                                   // picked during the slide.
                                   GameObject.Find("dustbin").transform.DOMoveX(6.92f, 2).OnComplete(() =>
                                   {
                                        Destroy(GameObject.Find("dustbin"));
                                   });

                                   // Placing items start pulsing toward scale 1.2 here; each
                                   // item's pulse is killed when that item is finished, before its
                                   // final scale is set.
                                   for (int i = 0; i < arrayOfPlacingItems.Count; i++)
                                   {
                                        arrayOfPlacingItems[i].transform.DOScale(1.2f, 1).SetLoops(-1);
                                   }
                                   GameObject.Find("PlaceTheScalingItemsToThePointedArea").GetComponent<AudioSource>().Play();
                              }
                         });
                    }
               }

               else if (selectedItem.tag == "placingItem")
               {
                    // Each dragged placing item has a target object, PIC followed by its number,
                    // and the drop succeeds once the item's sprite bounds contain that target's
                    // localPosition. On success the item is set to a fixed local position and
                    // scale, in some cases a rotation too, and it is removed from the list.
                    if (selectedItem.name == "PI1")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC1").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              // DOKill must come before the scale is set, or the looping pulse
                              // would overwrite that scale on the next frame.
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(-3.14f, -1.56f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(1, 1, 1);
                              // stop is cleared at once because no tween follows. The hold goes on
                              // with isDrag false, so the item is not moved again when the button
                              // is released.
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI2")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC2").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(4.25f, -0.65f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(1, 1, 1);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI3")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC3").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(1.566f, -1.086f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(1, 1, 1);
                              selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 114.412f);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI4")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC4").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(2.309f, -1.04f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI5")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC5").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(2.22f, -1.238f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(1, 1, 1);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI6")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC6").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(4.957f, -0.982f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(0.6213857f, 0.6213857f, 0.6213857f);
                              selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 121.455f);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI7")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC7").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(1.911f, -1.045f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(1, 1, 1);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI8")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC8").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(1.606f, -1.118f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(1, 1, 1);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI12")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC12").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(1.912f, -1.636f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(1, 1, 1);
                              selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 58.783f);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
                    else if (selectedItem.name == "PI13")
                    {
                         if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("PIC13").GetComponent<BoxCollider2D>().transform.localPosition))
                         {
                              isDrag = false;
                              indicator.GetComponent<SpriteRenderer>().enabled = false;
                              indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
                              selectedItem.transform.DOKill();
                              selectedItem.transform.localPosition = new Vector3(1.383f, -1.146f, -1.103831f);
                              selectedItem.transform.localScale = new Vector3(1, 1, 1);
                              stop = false;
                              arrayOfPlacingItems.Remove(selectedItem);
                              selectedItem = null;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().transform.localPosition = location;
                              GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
                              GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                         }
                    }
               }

               else if (selectedItem.name == "wacum")
               {
                    // Each frame the vacuum's BoxCollider2D covers a dirt patch's position, that
                    // patch loses 0.01 alpha. From full alpha 1 that takes about 100 frames of
                    // overlap, under two seconds at 60 frames per second. Only the patch's centre
                    // point counts, not its area.
                    for (int i = 0; i < arrayOfDirtOnLand.Count; i++)
                    {
                         GameObject temp = arrayOfDirtOnLand[i];
                         if (selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(temp.transform.position))
                         {
                              temp.GetComponent<SpriteRenderer>().color = new Color(temp.GetComponent<SpriteRenderer>().color.r, temp.GetComponent<SpriteRenderer>().color.g,
                                   temp.GetComponent<SpriteRenderer>().color.b, temp.GetComponent<SpriteRenderer>().color.a - 0.01f);

                              // A patch at or below zero alpha leaves the list but is not
                              // destroyed; it stays in the scene, invisible.
                              if (temp.GetComponent<SpriteRenderer>().color.a <= 0)
                              {
                                   arrayOfDirtOnLand.Remove(temp);
                                   if (arrayOfDirtOnLand.Count == 0)
                                   {
                                        // isDrag false stops the vacuum following the pointer and
                                        // keeps onTouchEnded from returning it, but stop stays
                                        // true until the vacuum has slid out, so nothing can be
                                        // picked in the meantime.
                                        isDrag = false;
                                        GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Stop();
                                        GameObject.Find("GudMain").GetComponent<ParticleSystem>().Play();
                                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                        // The callback reads selectedItem, which is still the
                                        // vacuum at that point. It clears the pick, slides the
                                        // brush in to x = 3.18, starts the webs' audio prompt and
                                        // starts each web pulsing.
                                        selectedItem.transform.DOMoveX(-7.26f, 2).OnComplete(() =>
                                        {
                                             selectedItem = null;
                                             stop = false;
                                             GameObject.Find("brush").transform.DOMoveX(3.18f, 2);
                                             GameObject.Find("CleanTheSpiderWebs").GetComponent<AudioSource>().Play();
                                             for (int k=0; k<arrayOfWeb.Count; k++)
                                             {
                                                  arrayOfWeb[k].transform.DOScale(1.1f, 1).SetLoops(-1);
                                             }
                                        });
                                   }
                              }
                         }
                    }
               }

               else if (selectedItem.name == "brush")
               {
                    // Works like the vacuum's dirt test but removes 0.02 alpha per frame, so a web
                    // at full alpha needs about 50 frames of overlap.
                    for (int i = 0; i < arrayOfWeb.Count; i++)
                    {
                         GameObject temp = arrayOfWeb[i];
                         if (selectedItem.GetComponent<BoxCollider2D>().bounds.Contains(temp.transform.position))
                         {
                              temp.GetComponent<SpriteRenderer>().color = new Color(temp.GetComponent<SpriteRenderer>().color.r, temp.GetComponent<SpriteRenderer>().color.g,
                                   temp.GetComponent<SpriteRenderer>().color.b, temp.GetComponent<SpriteRenderer>().color.a - 0.02f);

                              if (temp.GetComponent<SpriteRenderer>().color.a <= 0)
                              {
                                   arrayOfWeb.Remove(temp);
                                   if (arrayOfWeb.Count == 0)
                                   {
                                        isDrag = false;
                                        GameObject.Find("GudMain").GetComponent<ParticleSystem>().Play();
                                        GameObject.Find("sparkle").GetComponent<AudioSource>().Play();
                                        GameObject.Find("Rub").GetComponent<AudioSource>().Stop();
                                        // Once the brush has slid out, the next button's sprite is
                                        // enabled, and that enabled flag is what lets the button
                                        // respond in onTouchBegan.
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

     /// <summary>
     /// Handles a release in one of two ways: an unfinished drag is undone, or, the first time the
     /// placing list is found empty, the vacuum task is started.
     /// </summary>
     void onTouchEnded()
     {
          if (selectedItem != null && isDrag)
          {
               // Returns the object to where it was picked; for the vacuum and brush that is the
               // end of their slide, because DOKill(true) ran at pick time.
               selectedItem.transform.position = savedPosition;
               indicator.GetComponent<SpriteRenderer>().enabled = false;
               indicator.transform.rotation = Quaternion.Euler(indicator.transform.rotation.eulerAngles.x, indicator.transform.rotation.eulerAngles.y, 0f);
               // Only the brush is tilted on pick, so only the brush is straightened here.
               if (selectedItem.name == "brush")
                    selectedItem.transform.rotation = Quaternion.Euler(selectedItem.transform.rotation.eulerAngles.x, selectedItem.transform.rotation.eulerAngles.y, 0f);
               selectedItem = null;
               isDrag = false;
               stop = false;
               // Both looping sounds are stopped whichever object was held; stopping an
               // AudioSource that is not playing has no effect.
               GameObject.Find("Rub").GetComponent<AudioSource>().Stop();
               GameObject.Find("VacuumCleaner").GetComponent<AudioSource>().Stop();
          }

          else if (arrayOfPlacingItems.Count == 0 && !allItemPlaced)
          {
               // Reached on a release with no unfinished drag once the last placing item is done,
               // including the release of the very press that finished it; allItemPlaced makes
               // this branch run only once.
               Debug.Log("All Things are Placed");
               // Slides the vacuum into view. Grabbing it works by its sprite bounds, so it can
               // already be picked up before this slide has finished; picking it ends the slide.
               GameObject.Find("wacum").transform.DOMoveX(3.17f, 1);
               allItemPlaced = true;
               GameObject.Find("CleanTheMudFromTheFloor").GetComponent<AudioSource>().Play();
               // Dirt patches start pulsing toward scale 1.1 when their task begins. These tweens
               // are never killed, so finished patches keep pulsing while invisible.
               for (int i = 0; i < arrayOfDirtOnLand.Count; i++)
               {
                    arrayOfDirtOnLand[i].transform.DOScale(1.1f, 1).SetLoops(-1);
               }
          }

     }
}
