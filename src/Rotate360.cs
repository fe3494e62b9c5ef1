/*
 * Each cycle tints the tk2dSprite with a random opaque colour. It then rotates z to -180 and then
 * -360, each over Speed seconds, resets the rotation to zero and starts the next cycle.
 */
using UnityEngine;
using System.Collections;

public class Rotate360 : MonoBehaviour {
	public float Speed;
	// Use this for initialization
	void Start () {
		StartCoroutine(StartRotation());
	}
	IEnumerator StartRotation(){
		float red = Random.Range (0f, 1f);
		float green = Random.Range (0f, 1f);
		float blue = Random.Range (0f, 1f);
		this.gameObject.transform.GetComponent<tk2dSprite> ().color = new Color (red, green, blue, 1f);
		iTween.RotateTo(this.gameObject, iTween.Hash ("z", -180f, "time", Speed, "easetype", iTween.EaseType.linear));
		// The waits match the tween time, so each rotation ends before the next begins.
		yield return new WaitForSeconds (Speed);
		iTween.RotateTo(this.gameObject, iTween.Hash ("z", -360f, "time", Speed, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (Speed);

		// -360 and 0 are the same orientation, so the reset gives the next cycle a fresh angle
		// without a visible jump.
		this.gameObject.transform.localRotation= Quaternion.Euler(0f,0f,0f);
		StartCoroutine(StartRotation());
	}

	// Update is called once per frame
	void Update () {
	
	}
}
