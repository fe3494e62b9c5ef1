/*
 * Lets the player drag a tool sprite onto a target collider and then plays a scripted use
 * animation for that tool. Start slides the object to Posx, and a second later shows a hint
 * pointer. On mouse down the cursor offset is stored, the tool is tilted and rescaled, and the
 * target is shown. While dragging, the tool follows the cursor, and the first overlap with the
 * target sets isCollide and starts the coroutine picked by Id. Releasing without a hit tweens the
 * tool back to its rest pose and makes it grabbable again. Ids 0, 2, 4 and 5 end in onComplete,
 * which activates NextTool and destroys the tool; Ids 1 and 3 instead enable a tk2dButton and
 * remove only this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The BoxCollider is needed for the mouse events and the overlap test, and MoveBack and
/// StartScalling switch it off and on.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragCollide : MonoBehaviour
{

    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at press time; adding it back while
    /// dragging keeps the object from jumping to the cursor.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Target whose BoxCollider bounds are tested during a drag; it is shown on press and hidden on
    /// release or on a hit.
    /// </summary>
    public GameObject CollisionObject;
    public GameObject TubeCapPouint;
    public GameObject AnimObject;
    public GameObject NextTool;
    public GameObject StarsParticle;
    public GameObject MainPointer;
    public GameObject Stars;
    /// <summary>
    /// Rest position: Start tweens only x to Posx, while MoveBack restores both Posx and Posy.
    /// </summary>
    public float Posx;
    public float Posy;
    /// <summary>
    /// Picks the press and rest scales and which collision sequence runs: 0 Soda, 1 Tube, 2 Jug, 3
    /// Spray, 4 Beats, 5 Gliter.
    /// </summary>
    public int Id;
    /// <summary>
    /// OnDownRotaion is a z angle set instantly on press; OnUpRotaion is the z angle tweened to on
    /// release.
    /// </summary>
    public float OnDownRotaion;
    public float OnUpRotaion;
    /// <summary>
    /// Set once an overlap is found and never cleared in this class, so it blocks all later press,
    /// drag and release handling.
    /// </summary>
    private bool isCollide = false;

    void Start()
    {
        // Only x is tweened, so the tool slides in horizontally over 1 s, the same delay the
        // Invoke calls below use.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", Posx, "time", 1f, "easetype", iTween.EaseType.linear));
        // Ids 1 and 5 point at the cap first; every other Id shows the main pointer.
        if (Id == 1 || Id == 5)
        {
            Invoke("ShowCapPoint", 1f);
        }
        else 
        {
            Invoke("ShowMainPoint", 1f);
        }
    }

    void OnMouseDown()
    {
        if (!isCollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // z is 0 here and in OnMouseDrag, so the stored offset and the drag position come from
            // the same screen-to-world mapping.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.transform.localRotation =  Quaternion.Euler(0, 0, OnDownRotaion);
            CollisionObject.gameObject.SetActive(true);
            MainPointer.SetActive(false);
            // Ids 2 and 3 use 0.9 when pressed and 0.8 at rest; all other Ids use 1.1 and 1.
            if (Id != 2 && Id != 3)
            {
                gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            }
            else 
            {
                gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            // Turning Stars off then on restarts its effect even when it is already active.
            Stars.SetActive(false);
            Stars.SetActive(true);
        }
    }

    /// <summary>
    /// Invoked 0.5 s after MoveBack starts its 0.5 s tweens, so the tool is grabbable again only
    /// once it is back in place.
    /// </summary>
    public void StartScalling()
    {
        MainPointer.SetActive(true);
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    public void ShowCapPoint()
    {
        TubeCapPouint.SetActive(true);
    }

  

    public void ShowMainPoint()
    {
        MainPointer.SetActive(true);
    }

    void OnMouseUp()
    {
        if (!isCollide)
        {
            StartCoroutine(MoveBack());
        }
    }

    IEnumerator MoveBack()
    {
        // After 0.1 s the collider is disabled, so the tool cannot be grabbed again while the
        // return tweens run.
        yield return new WaitForSeconds(0.1f);
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        iTween.MoveTo(this.gameObject, iTween.Hash("x", Posx, "y", Posy, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", OnUpRotaion, "time", 0.5f, "easetype", iTween.EaseType.linear));
        if (Id != 2 && Id != 3)
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.8, "y", 0.8, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        // The target is hidden again, since a release without a hit ends this attempt.
        CollisionObject.gameObject.SetActive(false);
        Invoke("StartScalling", 0.5f);
    }
    void OnMouseDrag()
    {
        // The pointer is hidden on every drag frame, before the isCollide check.
        MainPointer.SetActive(false);
        if (isCollide) { return; }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The cursor point is shifted by -0.3 in x and +0.7 in y, and z is flattened to 0. For
        // example, a cursor world point plus offset of (2, 1) places the tool at (1.7, 1.7).
        transform.position = new Vector3(curPosition.x - 0.3f, curPosition.y+0.7f, 0);

        // Bounds are tested on every drag frame, but isCollide makes only the first overlap start
        // a sequence.
        if (GetComponent<BoxCollider>().bounds.Intersects(CollisionObject.GetComponent<BoxCollider>().bounds))
        {
            MainPointer.SetActive(false);
            isCollide = true;
            CollisionObject.SetActive(false);
            // The Id checks are separate ifs; an Id outside 0 to 5 still sets isCollide but starts
            // no sequence, so the tool stays locked.
            if (Id == 0)
            {
                StartCoroutine(SodaCollision());
            }

            if (Id == 1)
            {
                StartCoroutine(TubeCollision());
            }
            if (Id == 2)
            {
                StartCoroutine(JugCollision());
            }

            if (Id == 3)
            {
                StartCoroutine(SprayCollision());
            }
            if (Id == 4)
            {
                StartCoroutine(BeatsCollision());
            }
            if (Id == 5)
            {
                StartCoroutine(GliterCollision());
            }
        }
    }

    /// <summary>
    /// Tweens into a fixed pouring pose over 0.5 s, then enables the Animator, raises the sorting
    /// order to 4 and shows child 0. Next it reveals AnimObject and grows it to 0.96 over 3 s,
    /// restores order 20, slides off to x = -10, restarts the stars and finishes after 1 s more,
    /// about 5 s in all.
    /// </summary>
    IEnumerator SodaCollision()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 1.38f, "y", 2.58f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 144.95f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<Animator>().enabled = true;
        this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 4;
        this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AnimObject.SetActive(true);
        iTween.ScaleTo(AnimObject, iTween.Hash("x", 0.96f, "y", 0.96f, "time", 3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3f);
        this.gameObject.GetComponent<Animator>().enabled = false;
        this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 20;
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
        StarsParticle.SetActive(false);
        StarsParticle.SetActive(true);
        yield return new WaitForSeconds(1f);
        onComplete();

    }


    /// <summary>
    /// After the pose tween it enables the tk2dButton and shows AnimObject, then removes this
    /// component so later input goes to the button. onComplete is never called, so NextTool is not
    /// activated here.
    /// </summary>
    IEnumerator TubeCollision()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 1.08f, "y", 0.76f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 105.7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<tk2dButton>().enabled = true;
        AnimObject.SetActive(true);
        Destroy(this.gameObject.GetComponent<DragCollide>());
    }

    IEnumerator SprayCollision()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0.96f, "y", 1.62f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 133f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<tk2dButton>().enabled = true;
        AnimObject.SetActive(true);
        Destroy(this.gameObject.GetComponent<DragCollide>());
    }

    /// <summary>
    /// Hides its own MeshRenderer and shows children 1 and 0. It waits 4 s for a 3 s scale tween,
    /// hides only child 0 afterward, and child 1 stays active until the object is destroyed.
    /// </summary>
    IEnumerator JugCollision()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 1.611184f, "y", 2.100289f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 123.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        this.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AnimObject.SetActive(true);
        iTween.ScaleTo(AnimObject, iTween.Hash("x", 0.85f, "y", 0.85f, "time", 3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(4f);
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        StarsParticle.SetActive(false);
        StarsParticle.SetActive(true);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        onComplete();
    }

    /// <summary>
    /// The Animator enabled here is on child 1, not on the tool. AnimObject appears 1 s later with
    /// no scale tween, and the wait before leaving is 3 s.
    /// </summary>
    IEnumerator BeatsCollision()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 1.3f, "y", 1.86f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 78.9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
       
        this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 7;
        this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        this.gameObject.transform.GetChild(1).GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1f);
        AnimObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 20;
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
        StarsParticle.SetActive(false);
        StarsParticle.SetActive(true);
        yield return new WaitForSeconds(1f);
        onComplete();

    }

    /// <summary>
    /// Same steps as SodaCollision but with no Animator and an x of 0.91.
    /// </summary>
    IEnumerator GliterCollision()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0.91f, "y", 2.58f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 144.95f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 4;
        this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AnimObject.SetActive(true);
        iTween.ScaleTo(AnimObject, iTween.Hash("x", 0.96f, "y", 0.96f, "time", 3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3f);
        this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 20;
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
        StarsParticle.SetActive(false);
        StarsParticle.SetActive(true);
        yield return new WaitForSeconds(1f);
        onComplete();

    }
    /// <summary>
    /// Destroying the whole object also stops any of its running coroutines.
    /// </summary>
    void onComplete()
    {
        NextTool.SetActive(true);
        Destroy(this.gameObject);
    }
}
