/*
 * Runs the shake-making steps for the fruit in FruitId. Fruite, MixAnim and GlassFillAnim each
 * hold one child per fruit. A click on the machine button starts the blender animation, after a
 * delay while loading shows. 5.5 seconds later the cap goes, the blender sound stops, the glass
 * slides in and the jug becomes clickable. Clicking the jug swaps in the glass-fill animation, and
 * 2 seconds later the fill sound stops and balloons and the next button appear.
 */
using UnityEngine;

public class ShakeMaking : MonoBehaviour {


    public GameObject Fruite;
    public GameObject MixAnim;
    public GameObject GlassFillAnim;
    public GameObject Glass;
    public GameObject Jug;
    public GameObject Milk;
    public GameObject Cap;
    public GameObject Next;
    public GameObject Loading1;
    public GameObject Loading2;
    public GameObject MachineButton;

    public GameObject ButtonPoint;
    public GameObject JugPoint;

    public GameObject Baloons;

	
	// Use this for initialization
    void Start()
    {
        Fruite.transform.GetChild(GameManager.Instance.FruitId).gameObject.SetActive(true);
    }

    public void OnButtonClick()
    {
        ButtonPoint.SetActive(false);
        // The collider is disabled at once, so a second click cannot schedule BlenderAnim again.
        MachineButton.GetComponent<BoxCollider>().enabled = false;
        // isFromShaking stays true until onNextClick clears it; onBackClick leaves it as it is.
        GameManager.Instance.isFromShaking = true;
        // The blender waits 3 seconds while Loading2 is still visible; otherwise it is invoked
        // with no delay.
        if (Loading2.activeSelf)
        {
            Invoke("BlenderAnim", 3);
        }
        else
        {
            Invoke("BlenderAnim", 0);
        }
    }

    public void BlenderAnim()
    {
        MixAnim.transform.GetChild(GameManager.Instance.FruitId).gameObject.SetActive(true);
        // This stops the ScaleTo pulse on the machine button while the blender runs.
        MachineButton.GetComponent<ScaleTo>().enabled = false;
        MachineButton.GetComponent<BoxCollider>().enabled = false;
        // 5.5 seconds later, JugAnim ends the mixing step.
        Invoke("JugAnim", 5.5f);
    }
	
	public void JugAnim ()
    {
        Cap.SetActive(false);
        MixAnim.transform.GetChild(GameManager.Instance.FruitId).GetComponent<AudioSource>().enabled = false;
        iTween.MoveTo(Glass, iTween.Hash("x", -3.76779f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // Enabling the jug's tk2dButton here is what lets the player pour once mixing ends.
        Jug.GetComponent<tk2dButton>().enabled = true;
        JugPoint.SetActive(true);
    }

    public void onNextClick()
    {
      
        GameManager.Instance.isFromShaking = false;
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void onBackClick()
    {
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    /// <summary>
    /// The Jug parameter hides the field of the same name, so the Jug.SetActive below acts on the
    /// object passed in by the click.
    /// </summary>
    public void onJugClick(GameObject Jug)
    {
        JugPoint.SetActive(false);
        Glass.SetActive(false);
        GlassFillAnim.transform.GetChild(GameManager.Instance.FruitId).gameObject.SetActive(true);
        MixAnim.transform.GetChild(GameManager.Instance.FruitId).gameObject.SetActive(false);

        Jug.SetActive(false);
        Milk.SetActive(false);
        // The fill sound stops after 2 seconds, and StopSound then shows the next button.
        Invoke("StopSound", 2f);

    }

    public void StopSound()
    {
        GlassFillAnim.transform.GetChild(GameManager.Instance.FruitId).GetComponent<AudioSource>().enabled = false;
        Baloons.SetActive(true);
        Next.SetActive(true);
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
}
