/*
 * Lets the player drag a jelly piece into the box at index GameManager.Instance.JellyId under the
 * scene object "Boxes". It finds its scene objects by name on each use. Press hides the hand hint
 * and shows the current box; release reverses that and tweens the piece back to Posx and the
 * shared StampPos. On overlap, the piece snaps into the box and panel buttons are re-enabled for
 * the next round. AfterCollide then ticks the box, advances JellyId, and after the sixth piece
 * slides the panel away. Finally it removes its own component and collider so the piece stays put.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragJelly : MonoBehaviour
{

    private Vector3 screenPoint;
    private Vector3 offset;
    public float Posx;
    public float Posy;
    public float OnDownRotaion;
    public float OnUpRotaion;
    private bool isCollide = false;
    /// <summary>
    /// Makes the sorting-order bump happen only on the first press.
    /// </summary>
    private bool isDone = false;

    void Start()
    {
       
    }

    void OnMouseDown()
    {
        if (!isCollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.transform.localRotation =  Quaternion.Euler(0, 0, OnDownRotaion);
            GameObject.Find("Hand").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("Boxes").transform.GetChild(GameManager.Instance.JellyId).gameObject.SetActive(true);
            if (!isDone)
            {
                // The bump equals JellyId, so with JellyId 2 the order rises by 2 and later pieces
                // draw above earlier ones.
                gameObject.GetComponent<tk2dSprite>().SortingOrder += GameManager.Instance.JellyId;
            }
            isDone = true;
        }
    }

    public void StartScalling()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    void OnMouseUp()
    {
        if (!isCollide)
        {
            GameObject.Find("Hand").transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("Boxes").transform.GetChild(GameManager.Instance.JellyId).gameObject.SetActive(false);
            StartCoroutine(MoveBack());
        }
    }

    IEnumerator MoveBack()
    {
        yield return new WaitForSeconds(0.1f);
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        // The return y is GameManager.Instance.StampPos, which DragStamp lowers on each stamp, so
        // the rest height follows the stamping.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", Posx, "y", GameManager.Instance.StampPos, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", OnUpRotaion, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.8, "y", 0.8, "time", 0.5f, "easetype", iTween.EaseType.linear));
        Invoke("StartScalling", 0.5f);
    }

    void OnMouseDrag()
    {
        if (isCollide) { return; }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Unlike DragCollide, the cursor point is used unshifted, and z comes from
        // ScreenToWorldPoint plus offset.
        transform.position = curPosition;

        // The target box is looked up again by JellyId on every drag frame.
        if(GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("Boxes").transform.GetChild(GameManager.Instance.JellyId).GetComponent<BoxCollider>().bounds))
        { 
            isCollide = true;
            GameObject.Find("Hand").transform.GetChild(0).gameObject.SetActive(false);
            // This scales the tk2dSprite, not the transform.
            gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.8f, 0.8f, 0.8f);
            iTween.MoveTo(gameObject, iTween.Hash("x", GameObject.Find("Boxes").transform.GetChild(GameManager.Instance.JellyId).transform.position.x, "y", GameObject.Find("Boxes").transform.GetChild(GameManager.Instance.JellyId).transform.position.y, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // For JellyId 0 to 4, the buttons under Panel's first child are re-enabled, undoing
            // DragStamp's lock; after the piece at index 5 they stay disabled.
            if (GameManager.Instance.JellyId < 5)
            {
                for (int i = 0; i < GameObject.Find("Panel").transform.GetChild(0).transform.childCount; i++)
                {
                    GameObject.Find("Panel").transform.GetChild(0).transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
                }
            }
            StartCoroutine(AfterCollide());
        }
    }
    IEnumerator AfterCollide()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Particle").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("Particle").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("Hand").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("GreenTicks").transform.GetChild(GameManager.Instance.JellyId).gameObject.SetActive(true);
        GameObject.Find("Boxes").transform.GetChild(GameManager.Instance.JellyId).gameObject.SetActive(false);
        // The tick and box above use the old index; the increment comes after them.
        GameManager.Instance.JellyId = GameManager.Instance.JellyId + 1;
        // JellyId reaches 6 only after the pieces at indices 0 to 5 have landed.
        if (GameManager.Instance.JellyId == 6)
        {
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(GameObject.Find("Panel").gameObject, iTween.Hash("y", 10f, "time", 1f, "easetype",iTween.EaseType.linear));
            AdsCalling.Instance.ShowCrossPromotion();
            GameObject.Find("Navigation").transform.GetChild(1).gameObject.SetActive(false);
        }
        // Removing the component and the collider leaves the piece where it landed and no longer
        // draggable.
        Destroy(this.gameObject.GetComponent<DragJelly>());
        Destroy(this.gameObject.GetComponent<BoxCollider>());
    }
}
