/*
 * Wobbles the object by tweening its x and y scale to random values between 1 and 1.1, with a new
 * target every half second.
 */
using UnityEngine;
using System.Collections;

public class JellyEffect : MonoBehaviour {

	private float x;
	private float y;
	void Start () 
	{
		StartCoroutine (StartEffect ());
	}

	IEnumerator StartEffect()
	{
		x = Random.Range (1,1.1f);
		y = Random.Range (1, 1.1f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", x, "y", y, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		x = Random.Range (1,1.1f);
		y = Random.Range (1, 1.1f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", x, "y", y, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// Each pass takes 1 s and then starts a fresh coroutine, so the wobble repeats for as long
		// as the coroutine keeps running.
		StartCoroutine (StartEffect ());
	}

}
