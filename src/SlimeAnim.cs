/*
 * Starts three ping-pong tweens on this object at once, each linear over 2 seconds: scale x to
 * 0.61, move to (0.295, 0.31) and rotate z to 12.15, giving an endless wobble.
 */
using UnityEngine;

public class SlimeAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.61f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0.295f, "y", 0.31f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 12.15f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
