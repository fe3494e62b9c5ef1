/*
 * Lets the player drag a stamp onto a target to press out a slime piece. Press tilts and shrinks
 * the stamp, shows CollisionObject, hides AnimObject and moves HitParticle to the stamp. A release
 * without a hit returns the stamp to rest. On overlap it snaps to a fixed point, locks the panel
 * buttons, and AfterCollide lowers GameManager.Instance.StampPos. It then pushes the stamp down,
 * spawns a slime copy, shrinks the matching MySlimes entry and guides HandPointer to the current
 * box. onComplete parks the stamp at x = 10 with isCollide cleared, so it can be used again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragStamp : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject CollisionObject;
    public GameObject AnimObject;
    public GameObject Buttons;
    public GameObject MySlimes;
    public GameObject HandPointer;
    public GameObject Boxes;
    public GameObject Stars;
    public GameObject HitParticle;
    public float Posx;
    public float Posy;
    public int Id;
    public float OnDownRotaion;
    public float OnUpRotaion;
    /// <summary>
    /// Indexed by Id, then by the ColorId child, then by the RecipeId grandchild, to pick the slime
    /// to copy.
    /// </summary>
    public GameObject[] Slimes;
    private bool isCollide = false;
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        if (!isCollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.transform.localRotation = Quaternion.Euler(0, 0, OnDownRotaion);
            CollisionObject.gameObject.SetActive(true);

            // Only x and y shrink to 0.85; z is set to 1.1.
            gameObject.transform.localScale = new Vector3(0.85f, 0.85f, 1.1f);
            AnimObject.SetActive(false);
            HitParticle.transform.position = gameObject.transform.position;
            HitParticle.SetActive(true);
        }
    }

    /// <summary>
    /// Also hides HitParticle, which was shown on press.
    /// </summary>
    public  void StartScalling()
    {
        HitParticle.SetActive(false);
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    void OnMouseUp()
    {
        if (!isCollide)
        {
            AnimObject.SetActive(true);
            StartCoroutine(MoveBack());
        }
    }

    IEnumerator MoveBack()
    {
        yield return new WaitForSeconds(0.1f);
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        iTween.MoveTo(this.gameObject, iTween.Hash("x", Posx, "y", Posy, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", OnUpRotaion, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.8, "y", 0.8, "time", 0.5f, "easetype", iTween.EaseType.linear));
        Invoke("StartScalling", 0.5f);
    }
    void OnMouseDrag()
    {
        if (isCollide) { return; }
        // AnimObject is hidden while dragging and shown again on release.
        AnimObject.SetActive(false);
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
       transform.position = curPosition;
       
        if (GetComponent<BoxCollider>().bounds.Intersects(CollisionObject.GetComponent<BoxCollider>().bounds))
        {
            isCollide = true;
            // The stamp snaps to the fixed point (-0.06, 0) that the spawned slime later shares in
            // x.
            iTween.MoveTo(gameObject, iTween.Hash("x", -0.06, "y", 0f, "time", 0.5f, "easetype",iTween.EaseType.linear));
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.7, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Buttons are disabled for the whole stamping; DragJelly re-enables them after the
            // piece is placed.
            for(int i = 0; i < Buttons.transform.childCount; i++)
            {
                Buttons.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
            }
            StartCoroutine(AfterCollide());
        }
    }

  IEnumerator AfterCollide()
    {
        yield return new WaitForSeconds(0.5f);
        // The first stamp lowers StampPos by 2.28 and later ones by 0.2 each, so from a start s
        // the values are s - 2.28, s - 2.48, s - 2.68.
        if (GameManager.Instance.JellyId == 0)
        {
            GameManager.Instance.StampPos = GameManager.Instance.StampPos - 2.28f;
        }
        else {
            GameManager.Instance.StampPos = GameManager.Instance.StampPos - 0.2f;
        }
        
        iTween.MoveTo(this.gameObject, iTween.Hash("y", GameManager.Instance.StampPos, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        // The copy is placed at x = -0.06, 0.2 below the stamp and at z = -3.
        GameObject Slime = Instantiate(Slimes[Id].transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).gameObject,new Vector3(-0.06f, this.gameObject.transform.position.y - 0.2f, -3f), Quaternion.identity);
        Slime.name = "Slime";
        Slime.SetActive(true);
        // Each stamp takes 0.1 off the source sprite's x and y scale and sets its z to 0. It also
        // takes 0.2 off child 0's x and y, so the source shrinks with every use.
        MySlimes.transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).GetComponent<tk2dSprite>().scale = new Vector3(MySlimes.transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).GetComponent<tk2dSprite>().scale.x - 0.1f, MySlimes.transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).GetComponent<tk2dSprite>().scale.y - 0.1f, 0f);
        MySlimes.transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).transform.GetChild(0).transform.localScale = new Vector3(MySlimes.transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).transform.GetChild(0).transform.localScale.x - 0.2f, MySlimes.transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).transform.GetChild(0).transform.localScale.y - 0.2f, MySlimes.transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).transform.GetChild(0).transform.localScale.z);
        // At JellyId 5 the whole MySlimes set is hidden.
        if (GameManager.Instance.JellyId == 5)
        {
            MySlimes.SetActive(false);
        }
        // The slime's collider stays off for about 1.2 s, until the stamp has moved away.
        Slime.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(0.6f);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -0.6f, "y", 0f, "time", 0.5f, "easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -10, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        Slime.GetComponent<BoxCollider>().enabled = true;
        HandPointer.SetActive(true);
        HandPointer.transform.localPosition = new Vector3(-1.38f, -1.47f, 0f);
        // The hand ping-pongs between its reset spot and 1 unit above the box at JellyId, the box
        // DragJelly targets next.
        iTween.MoveTo(HandPointer, iTween.Hash("x", Boxes.transform.GetChild(GameManager.Instance.JellyId).transform.position.x, "y", Boxes.transform.GetChild(GameManager.Instance.JellyId).transform.position.y + 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        HitParticle.SetActive(false);
        yield return new WaitForSeconds(0.6f);
        onComplete();
    }

    void onComplete()
    {
        // Only x is moved off-screen to 10; Posy and z are kept. Clearing isCollide makes the
        // stamp draggable again, while the collider is left as it is.
        this.gameObject.transform.localPosition = new Vector3(10f, Posy, this.gameObject.transform.localPosition.z);
        this.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        isCollide = false;
    }
}
