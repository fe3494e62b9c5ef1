/*
 * Grows the first child's x scale to 1 over 3 seconds and then deactivates this object. Half a
 * second after start it shows an interstitial when isInter is set, and a cross promotion
 * otherwise.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

    public bool isInter;
    // Use this for initialization
    void Start ()
    {

        // iTween calls SetLoadingFalse by name when the scale finishes.
        iTween.ScaleTo(transform.GetChild(0).gameObject
                        , iTween.Hash("x",1, "time", 3f, "easetype", iTween.EaseType.linear
                            ,"oncompletetarget", this.gameObject, "oncomplete", "SetLoadingFalse"));
        Invoke("ShowAd", 0.5f);
    }

    public void ShowAd()
    {
        if (isInter)
            AdsCalling.Instance.ShowInterstitial();
        else
            AdsCalling.Instance.ShowCrossPromotion();
    }

    public void SetLoadingFalse()
    {
        this.gameObject.SetActive(false);
    }
}
