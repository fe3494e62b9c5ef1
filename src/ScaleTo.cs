/*
 * Pulses the object's size frame by frame. It shrinks x and y by Speed each frame until y reaches
 * ScaleDown, then grows until x reaches ScaleUp, and repeats. z is forced to 0. The step is
 * applied per frame, so the pulse speed follows the frame rate.
 */
using UnityEngine;

public class ScaleTo : MonoBehaviour {

    bool isScalein = true;
  
    bool isScaleOut;
    public float ScaleUp;
    public float ScaleDown;
    public float Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (isScalein == true)
        {

            this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x - Speed, this.gameObject.transform.localScale.y - Speed,0f);
            if (this.gameObject.transform.localScale.y <= ScaleDown)
            {
                isScalein = false;
                isScaleOut = true;
            }
        }
        // This is a second if, not an else, so on the frame the shrink ends the growth step also
        // runs and cancels that frame's shrink.
        if (isScaleOut == true)
        {
            this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x + Speed, this.gameObject.transform.localScale.y + Speed,0f);
            if (this.gameObject.transform.localScale.x >= ScaleUp)
            {
                isScalein = true;
                isScaleOut = false;
            }
        }
    }
}
