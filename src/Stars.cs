/*
 * On start it drops the object from y -10 up to its scene position in 0.5 seconds. At landing it
 * enables the AudioSource, which plays its clip if set to play on awake.
 */
using UnityEngine;

public class Stars : MonoBehaviour {

    Vector3 StartPos;
	// Use this for initialization
	void Start () {
        // The position is saved before the object is moved, so the tween can return it there.
        StartPos = this.gameObject.transform.position;
        this.gameObject.transform.position = new Vector3(StartPos.x, -10f, StartPos.z);
        ButtonsFall();
	}
	
    public void ButtonsFall()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x",StartPos.x, "y", StartPos.y, "time", 0.5f, "easetype"
             , iTween.EaseType.linear));

        Invoke("PlaySound", 0.5f);
    }

    public void PlaySound()
    {
        this.gameObject.GetComponent <AudioSource>().enabled = true;
    }
}
