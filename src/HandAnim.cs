/*
 * Rotates the object to Z degrees about z and back, in a loop, taking 2 seconds each way.
 */
using UnityEngine;

public class HandAnim : MonoBehaviour {

	public float Z;
	void Start () {
		iTween.RotateTo (gameObject, iTween.Hash ("z", Z, "time", 2f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong));
	}

	void Update () {
		
	}
}
