/*
 * Every 2 seconds it hides the two children shown before and shows a new random pair. The new pair
 * must differ from the last pair in either order. Start picks the first pair and launches the
 * coroutine, and each run starts the next one after its wait.
 */
using UnityEngine;
using System.Collections;

public class ParticleScript : MonoBehaviour {
	int id;
    int id2;
	int prev;
	int prev2;
	// Use this for initialization
	void Start () {
		id = Random.Range(0, this.gameObject.transform.childCount);
		id2 = Random.Range(0, this.gameObject.transform.childCount);
		// prev is set to the initial pick, so the first run hides nothing new and then rerolls
		// away from that pair.
		prev = id;
        prev2 = id2;
		StartCoroutine (startAnim());
	}



	//Starting the particle animation

	IEnumerator startAnim(){
		transform.GetChild(prev).gameObject.SetActive (false);
        transform.GetChild(prev2).gameObject.SetActive(false);
        // The pair is rerolled while it matches the previous pair in either order. For example,
        // previous 1,3 rejects 1,3 and 3,1 but accepts 3,3, which shows a single child.
        while((id == prev && id2==prev2) || (id==prev2 && id2==prev))
		{
			id = Random.Range(0, this.gameObject.transform.childCount);
            id2 = Random.Range(0, this.gameObject.transform.childCount);
        }
		gameObject.transform.GetChild(id).gameObject.SetActive (true);
        gameObject.transform.GetChild(id2).gameObject.SetActive(true);
        prev = id;
        prev2 = id2;
        yield return new WaitForSeconds (2f);
		StartCoroutine (startAnim ());
	}


}
