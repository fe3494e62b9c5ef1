/*
 * Plays the first four children of this object one after another: each moves to (-0.7, 0.9), drops
 * 1 unit and is hidden. iTween oncomplete callbacks on this object chain the steps. After the
 * fourth, it enables NextTool's ScaleTo and collider, slides itself to x = -8 and turns off its
 * AudioSource. When isIce is set, it also shows ButtonPoint and Cap.
 */
using UnityEngine;

public class FruiteAnim : MonoBehaviour
{
    public GameObject Plate;
    public GameObject NextTool;
    public GameObject Cap;
    public GameObject ButtonPoint;
    public bool isIce = false;

    /// <summary>
    /// Index of the child being animated; the chain reads children 0 to 3, so at least four are
    /// needed.
    /// </summary>
    int count = 0;
    void Start()
    {
        PlateAnim();
    }

    public void PlateAnim()
    {
        // The callback target is this object, so DropInJug runs here and not on the moving child.
        iTween.MoveTo(this.gameObject.transform.GetChild(count).gameObject, iTween.Hash("x",-0.7f,"y",0.9f,"time",0.5f,"easetype",iTween.EaseType.linear, "oncompletetarget",this.gameObject, "oncomplete","DropInJug"));
    }

    public void DropInJug()
    {
        // The drop y is read when DropInJug runs, just after the move to 0.9, so the child ends
        // near y = -0.1.
        iTween.MoveTo(this.gameObject.transform.GetChild(count).gameObject, iTween.Hash("y", this.gameObject.transform.GetChild(count).gameObject.transform.position.y - 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "oncomplete", "DestroyObject"));
    }

    public void DestroyObject()
    {
        this.gameObject.transform.GetChild(count).gameObject.SetActive(false);
        // At count 3 the fourth child is done; otherwise the count advances and the chain repeats.
        if (count == 3)
        {
            NextTool.GetComponent<ScaleTo>().enabled = true;
            NextTool.GetComponent<BoxCollider>().enabled = true;
            iTween.MoveTo(this.gameObject, iTween.Hash("x", -8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            this.gameObject.GetComponent<AudioSource>().enabled = false;
            if (isIce)
            {
                ButtonPoint.SetActive(true);
                Cap.SetActive(true);
            }
        }
        else {
            count = count + 1;
            PlateAnim();
        }
    }

    void Update()
    {
    }
}
