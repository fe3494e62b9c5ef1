/*
 * Lets the player drag one color piece onto a target collider, and on contact plays a timed
 * sequence that leads to the next tool. OnMouseDown shows the target and a looping hand pointer
 * and dims the matching button. OnMouseUp, while there has been no contact, tweens the piece back
 * to Posx, Posy and undoes those changes. Once isCollide is set, every mouse handler does nothing.
 * ColorCollision and then onComplete play the pour, hide the buttons, and activate NextTool, Beats
 * or Gliter by GameManager.Instance.RecipeId.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class DragColors : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject CollisionObject;
	public GameObject ColorsToDrag;
	public GameObject AnimObject;
	public GameObject StarsParticle;
	public GameObject NextTool;
	public GameObject Beats;
	public GameObject Gliter;
	public GameObject Btns;
	public GameObject Panel;
	public GameObject HandPointer;
	public float Posx;
	public float Posy;
	public int Id;
	bool isCollide =false;

	void OnMouseDown()
	{
		if (!isCollide) {
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// The world-space gap between the piece and the cursor, which OnMouseDrag adds back
			// each frame so the piece does not jump to the cursor when the drag starts.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
			CollisionObject.gameObject.SetActive (true);
			// Id picks a child of Btns, so Btns needs a child at that index in the same order as
			// the pieces; alpha 0.3 dims it while dragging.
			Btns.transform.GetChild(Id).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, .3f);
			gameObject.transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
			gameObject.GetComponent<MeshRenderer> ().enabled = true;
			HandPointer.SetActive (true);
			HandPointer.transform.localPosition = new Vector3 (gameObject.transform.position.x + 1, gameObject.transform.position.y, 0);
			iTween.MoveTo (HandPointer, iTween.Hash ("x", .73f, "y", -.52f, "time", .5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
	}

	void OnMouseUp()
	{
		if (!isCollide) {
			iTween.Stop (HandPointer, "MoveTo");
			HandPointer.SetActive (false);
			iTween.MoveTo (gameObject, iTween.Hash ("x", Posx, "y", Posy, "time", 1f, "easetype", iTween.EaseType.linear));
			Btns.transform.GetChild (Id).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			CollisionObject.gameObject.SetActive (false);
			gameObject.transform.localScale = new Vector3 (.87f, .87f, .87f);
		}
	}

	void OnMouseDrag()
	{
		
		if (isCollide) {
			return;
		}
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;
		// Compares the world-space bounds of both box colliders on every drag frame, so contact is
		// found as soon as they overlap.
		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (CollisionObject.GetComponent<BoxCollider> ().bounds)) {
			isCollide = true;
			HandPointer.SetActive (false);
			CollisionObject.SetActive (false);
			// Turning off every piece's collider stops all further mouse events on the colors, so
			// only one color can be chosen.
			for(int i=0;i<ColorsToDrag.transform.childCount;i++)
			{
				ColorsToDrag.transform.GetChild (i).GetComponent<BoxCollider> ().enabled = false;
			}
			// Stored for later scenes; MixingScene uses the same index to pick its mixture child.
			GameManager.Instance.ColorId = Id;
			StartCoroutine (ColorCollision ());
		}
	}

	IEnumerator ColorCollision()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("x", -.11f, "y", 1.68f, "time", .5f, "easetype", iTween.EaseType.linear));
		// Each wait matches the length of the tween before it, so the steps run one after another.
		yield return new WaitForSeconds (.5f);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=4;
		gameObject.transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds (.5f);
		AnimObject.SetActive (true);
		// The child of AnimObject at Id grows to full size over 3 s while the piece shrinks to
		// zero over the same 3 s.
		iTween.ScaleTo (AnimObject.transform.GetChild (Id).gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (3f);
		gameObject.transform.GetChild(0).gameObject.SetActive(false);
		StartCoroutine (onComplete());
	}

	IEnumerator onComplete()
	{
		// Buttons change one at a time, 0.2 s apart; with four buttons this takes 0.8 s before
		// Btns is destroyed.
		for (int i = 0; i < Btns.transform.childCount; i++) {
			Btns.transform.GetChild (i).GetComponent<MeshRenderer> ().enabled = false;
			Btns.transform.GetChild (i).transform.GetChild (0).gameObject.SetActive (true);
			yield return new WaitForSeconds (.2f);
		}
		Destroy (Btns);
		StarsParticle.SetActive (false);
		// Turning the particle object off and on again restarts its effect.
		StarsParticle.SetActive (true);
		iTween.MoveTo (Panel, iTween.Hash ("y", 11f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		// A RecipeId of 0 activates NextTool, 1 activates Beats, and any other value activates
		// Gliter.
		if (GameManager.Instance.RecipeId == 0) {
			NextTool.SetActive (true);
		} else if (GameManager.Instance.RecipeId == 1) {
			Beats.SetActive (true);
		} else {
			Gliter.SetActive (true);
		}
		// Destroy takes effect at the end of the frame, so destroying gameObject does not stop the
		// next line from running.
		Destroy(Panel);
		Destroy (gameObject);
		Destroy (ColorsToDrag);
	}

}
