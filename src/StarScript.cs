/*
 * Shows the children one at a time, 0.3 seconds apart; for example, three stars take 0.9 seconds.
 * It then enables the Animator and slides the third child of the object named "Navigation" to y
 * -3.55 over 1 second.
 */
using UnityEngine;
using System.Collections;

public class StarScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(StartAnim());
	}
	
    IEnumerator StartAnim()
    {
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            this.gameObject.transform.GetChild(i).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
        }

        this.gameObject.GetComponent<Animator>().enabled = true;
        iTween.MoveTo(GameObject.Find("Navigation").transform.GetChild(2).gameObject, iTween.Hash("y", -3.55f, "time", 1f, "easetype", iTween.EaseType.linear));
    }


}
