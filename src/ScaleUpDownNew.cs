/*
 * Starts one iTween scale animation chosen by the inspector flags. It does this in Start and again
 * in every later OnEnable, so reactivating the object replays it. The checks run in order and the
 * first match wins: ping-pong ScaleBy, one-shot ScaleTo, one-shot ScaleTo with a callback, then
 * ping-pong ScaleTo. ScaleByFlag with callFuncOnEnd set skips the first branch and falls through
 * to the others.
 */
using UnityEngine;

public class ScaleUpDownNew : MonoBehaviour {
	public float xScale;
	public float yScale;
	public float time;
	public bool ScaleToFlag;
	public bool ScaleByFlag;
    public bool ScaleToOnceFlag;
    public bool callFuncOnEnd;

	public string targetFunction;
	public GameObject targetObject;

	/// <summary>
	/// Unity calls OnEnable before Start on the first activation, so this flag keeps that first
	/// OnEnable from starting the animation twice.
	/// </summary>
	bool startActivated;
	void Start () {
		if(ScaleByFlag == true && callFuncOnEnd == false){
		iTween.ScaleBy(gameObject, iTween.Hash("x",xScale, "y",yScale, "time",time, 
			"easeType",iTween.EaseType.linear, "loopType",iTween.LoopType.pingPong));
		}
        else if (ScaleToOnceFlag == true && callFuncOnEnd == false)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time,
            "easeType", iTween.EaseType.linear));
        }
        else if(ScaleToOnceFlag == true && callFuncOnEnd == true)
        {
            // When this one-shot scale ends, iTween calls CallTargetFunctionST, which passes the
            // call on to targetObject.
            iTween.ScaleTo(gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time,
            "easeType", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "oncomplete", "CallTargetFunctionST"));
        }
        else if(ScaleToFlag == true)
        {
            // This branch runs only if the ones above fail; any ScaleToOnceFlag already matched
            // one of them.
            iTween.ScaleTo(gameObject, iTween.Hash("x", xScale, "y", yScale, "time",time, 
                "easeType",iTween.EaseType.linear, "loopType",iTween.LoopType.pingPong));
        }

        startActivated = true;
	}

	void OnEnable () {
		if (startActivated == true) {
			if (ScaleByFlag == true && callFuncOnEnd == false) {
				iTween.ScaleBy (gameObject, iTween.Hash ("x", xScale, "y", yScale, "time", time, 
							"easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			} 
            else if (ScaleToOnceFlag == true && callFuncOnEnd == false)
            {
                iTween.ScaleTo(gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time,
                    "easeType", iTween.EaseType.linear));
            }
            else if (ScaleToOnceFlag == true && callFuncOnEnd == true) {
				iTween.ScaleTo (gameObject, iTween.Hash ("x", xScale, "y", yScale, "time", time, 
				"easeType", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "oncomplete", "CallTargetFunctionST"));
			} 
            else if (ScaleToFlag == true) {
			iTween.ScaleTo (gameObject, iTween.Hash ("x", xScale, "y", yScale, "time", time, 
							"easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
		}
	
	}

	void CallTargetFunctionST(){
		// SendMessage calls every method named targetFunction on targetObject's components, and by
		// default Unity logs an error when none exists.
		targetObject.SendMessage(targetFunction);
	}

}
