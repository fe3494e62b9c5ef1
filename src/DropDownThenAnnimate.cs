/*
 * Drops the object from y 7 to its placed position over 0.7 s. iTween then calls ScalingObject,
 * which starts a looping 0.9 scale pulse unless NotAnim is set, and when isAfter is set, enables
 * the Animator and shows Stars.
 */
using UnityEngine;

public class DropDownThenAnnimate : MonoBehaviour {

	private Vector3 StartPosition;
	public GameObject Stars;
	public bool isAfter;
	public bool NotAnim;
	void Start () 
	{
		StartPosition = gameObject.transform.position;
		gameObject.transform.position = new Vector3 (StartPosition.x,7,0);
		iTween.MoveTo (gameObject, iTween.Hash("x",StartPosition.x,"y",StartPosition.y,"time",.7f,"easetype",iTween.EaseType.linear,
			"oncompletetarget",gameObject,"oncomplete","ScalingObject"));
	}

	public void ScalingObject()
	{
		if (!NotAnim) {
			iTween.ScaleTo (gameObject, iTween.Hash ("x", .9f, "y", .9f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype",
				iTween.LoopType.pingPong));
		}
		if (isAfter) {
			gameObject.GetComponent<Animator> ().enabled = true;
			Stars.SetActive(true);
		}
	}
}
