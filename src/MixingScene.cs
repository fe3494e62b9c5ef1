/*
 * Drives the mixing step. On start it logs an event, shows an interstitial, and reveals the bowl
 * child chosen by GameManager.Instance.BowlId. Click handlers and timed callbacks chain the tools:
 * the tube squeezes cream, the spray appears and sprays, and then the machine slides in, lowers,
 * and enables its button. onMachineClick runs the machine and reveals the mixture picked by
 * RecipeId and ColorId. StopMachine and MoveUp then lift the machine away and slide in NextButton.
 * Invoke finds methods by name, so MoveDown, ShowPointer, StopMachine and MoveUp must keep their
 * names.
 */
using UnityEngine;
using System.Collections;

public class MixingScene : MonoBehaviour {

	public GameObject Bowl;
	public GameObject Tube;
	public GameObject CapPointer;
	public GameObject TubePointer;
	public GameObject Cream;
	public GameObject Machine;
	public GameObject MachinePointer;
	public GameObject Ingredients;
	public GameObject BeatsMixer;
	public GameObject SimpleMixure;
	public GameObject StarsParticle;
	public GameObject Spray;
	public GameObject SprayPointer;
	public GameObject SprayCreame;
	public GameObject GliterMixer;
	public GameObject Gliter;
	public GameObject MainPointer;
	public GameObject NextButton;
	public GameObject Loading;

    void Start()
    {
		DMAD.Instance.LogEvent("MixingScene");
		AdsCalling.Instance.ShowInterstitial ();
		// BowlId must be a valid child index of Bowl.
		Bowl.transform.GetChild (GameManager.Instance.BowlId).gameObject.SetActive (true);
    }
	public void onCapClick()
	{
        // Opening the cap makes the tube clickable by enabling its collider, and hides the tube's
        // child 1.
        Tube.GetComponent<BoxCollider>().enabled=true;
		Tube.transform.GetChild (1).gameObject.SetActive (false);
		CapPointer.SetActive (false);
		MainPointer.SetActive (true);
    }

	public void onGlitCapClick()
	{
		Gliter.GetComponent<BoxCollider> ().enabled = true;
		Gliter.transform.GetChild (1).gameObject.SetActive (false);
		MainPointer.SetActive (true);
		CapPointer.SetActive (false);
	}
	public void onSprayClick()
	{
		Spray.GetComponent<Animator> ().enabled = true;
		SprayPointer.SetActive (false);
		SprayCreame.SetActive (true);
		// The cream grows to 0.6 over 2 s, the same 2 s that SprayNextTool waits before it stops
		// the spray animation.
		iTween.ScaleTo (SprayCreame, iTween.Hash ("x", 0.6f, "y", 0.6f, "time", 2f, "easetype", iTween.EaseType.linear));
		StartCoroutine (SprayNextTool ());
	}
	IEnumerator SprayNextTool()
	{
		yield return new WaitForSeconds(2f);
		Spray.GetComponent<Animator> ().enabled = false;
		// The spray slides off to x -10 in 1 s, and the 1 s wait lets that finish before the next
		// tool appears and the spray is destroyed.
		iTween.MoveTo (Spray, iTween.Hash ("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		StarsParticle.SetActive (false);
		StarsParticle.SetActive (true);
		Machine.SetActive (true);
		iTween.MoveTo (Machine, iTween.Hash ("x", .69f, "time", 1f, "easetype", iTween.EaseType.linear));
		// The 1.1 s delay lets the 1 s slide-in finish before MoveDown starts the vertical move.
		Invoke ("MoveDown", 1.1f);
		Destroy (Spray);
	}
	public void onTubeClick()
	{
		Tube.GetComponent<Animator> ().enabled = true;
		TubePointer.SetActive (false);
		Tube.transform.GetChild(0).gameObject.SetActive (true);
		Cream.SetActive (true);
		iTween.ScaleTo (Cream, iTween.Hash ("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
		StartCoroutine (NextTool ());
	}

	IEnumerator NextTool()
	{
		yield return new WaitForSeconds(2f);
		Tube.GetComponent<Animator> ().enabled = false;
		// The cream turns and moves over 1 s while the tube slides away in the same second.
		iTween.RotateTo (Cream, iTween.Hash ("z", -179f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Cream, iTween.Hash ("x", 0.36f, "y", -0.6f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Tube, iTween.Hash ("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		StarsParticle.SetActive (false);
		StarsParticle.SetActive (true);
		Spray.SetActive (true);
		Destroy (Tube);
	}
	public void MoveDown()
	{
		iTween.MoveTo (Machine, iTween.Hash ("y", 1.68f, "time", 1f, "easetype", iTween.EaseType.linear));
		Invoke ("ShowPointer",1);

	}
	public void ShowPointer()
	{
		// Child 2 holds the machine's button. Children 0 and 1 are swapped here, and StopMachine
		// swaps them back.
		Machine.transform.GetChild (2).GetComponent<tk2dButton>().enabled=true;
		MachinePointer.SetActive (true);
		Machine.transform.GetChild (0).gameObject.SetActive (false);
		Machine.transform.GetChild (1).gameObject.SetActive (true);
	}

	public void onMachineClick(GameObject btn)
    {
		Destroy (MachinePointer);
		// Moves the pressed button; StopMachine puts child 2 back at its resting position.
		btn.transform.localPosition = new Vector3 (-1.04f, 1.05f, 0);
		Machine.transform.GetChild (2).GetComponent<tk2dButton>().enabled=false;
		Ingredients.SetActive (false);
		Machine.transform.GetChild(1).transform.GetChild(0).GetComponent<Animator>().enabled = true;
		Machine.transform.GetChild(1).transform.GetChild(1).GetComponent<Animator>().enabled = true;
		Machine.transform.GetChild(1).transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
		// A RecipeId of 0 uses SimpleMixure, 1 uses BeatsMixer, and any other value uses
		// GliterMixer. In each case ColorId, set by DragColors, picks the child.
		if (GameManager.Instance.RecipeId == 0) {
			SimpleMixure.transform.GetChild (GameManager.Instance.ColorId).gameObject.SetActive (true);
		} else if (GameManager.Instance.RecipeId == 1) {
			BeatsMixer.transform.GetChild (GameManager.Instance.ColorId).gameObject.SetActive (true);
		} else {
			GliterMixer.transform.GetChild (GameManager.Instance.ColorId).gameObject.SetActive (true);
		}
		// The machine runs for 4 s before StopMachine shuts it off.
		Invoke ("StopMachine", 4f);
    }
	public void StopMachine()
	{
		Machine.transform.GetChild(1).gameObject.SetActive (false);
		Machine.transform.GetChild(0).gameObject.SetActive(true);
		Machine.transform.GetChild (2).gameObject.transform.localPosition = new Vector3 (-1.028794f, 1.171014f, 0);
		// After the 1 s rise, MoveUp slides the machine off to x 10 and brings NextButton in to x
		// 2.5.
		iTween.MoveTo (Machine, iTween.Hash ("y", 2.41f, "time", 1f, "easetype", iTween.EaseType.linear));
		Invoke ("MoveUp", 1);
	}
	public void MoveUp()
	{
		StarsParticle.SetActive (false);
		StarsParticle.SetActive (true);
		iTween.MoveTo (Machine, iTween.Hash ("x", 10f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (NextButton, iTween.Hash ("x", 2.5f, "time", 1f, "easetype", iTween.EaseType.linear));
	}

	public void onNextClick()
	{
		// Loads the next scene by build index; onBackClick loads the previous one.
		Application.LoadLevel (Application.loadedLevel+1);
	}
	public void onBackClick()
	{
		Application.LoadLevel (Application.loadedLevel-1);
	}

}
