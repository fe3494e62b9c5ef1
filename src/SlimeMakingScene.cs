/*
 * Runs the slime-decorating scene. It shows the slime for ColorId and RecipeId, slides panel child
 * 1 down, and then slides the stamp strip (panel child 0) in. A stamp button whose first child is
 * active is locked: clicking it stores its index in btnId and shows a rewarded video, and OpenBtn
 * later hides that lock. Clicking an unlocked stamp sends every stamp to x 10 and disables the
 * buttons. It then moves the chosen stamp to its DragStamp Posx, and after 0.5 seconds shows a
 * looping pointer and enables the buttons again.
 */
using UnityEngine;
using System.Collections;

public class SlimeMakingScene : MonoBehaviour {

    int count;
    public GameObject Panel;
    public GameObject Slimes;
    public GameObject Stamps;

    public GameObject StampButton;
    public GameObject Pointer;
    // Use this for initialization
    void Start()
    {
        DMAD.Instance.LogEvent("JellyMakingScene");
        // A rewarded video watched to the end unlocks the stamp kept in btnId.
        DMAD.Instance.RewardBasedVideoWatched = OpenBtn;
        iTween.MoveTo(Panel.transform.GetChild(1).gameObject, iTween.Hash("y", 2.2f, "time", 1f, "easetype", iTween.EaseType.linear));

        // Slimes has one child per ColorId, and each of those has one child per RecipeId.
        Slimes.transform.GetChild(GameManager.Instance.ColorId).transform.GetChild(GameManager.Instance.RecipeId).gameObject.SetActive(true);

        // The strip starts 1.1 seconds in, just after the 1-second move of child 1.
        Invoke("MoveStamps", 1.1f);
    }

    public void MoveStamps()
    {
        iTween.MoveTo(Panel.transform.GetChild(0).gameObject, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
    }
	
	
	public void onNextClick () {
        // count is only ever 0 or 1, which puts panel child 0 at x 0 or x -4.69.
        if (count == 0)
        {
            count = count + 1;
            iTween.MoveTo(Panel.transform.GetChild(0).gameObject, iTween.Hash("x", -4.69f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
      
    }

    public void onBackClick()
    { 
        if (count == 1)
        {
            iTween.MoveTo(Panel.transform.GetChild(0).gameObject, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            count = count - 1;
        }
    }

    public void OpenBtn()
    {
        // The lock is child 0 of the button stored in btnId.
        StampButton.transform.GetChild(GameManager.Instance.btnId).transform.GetChild(0).gameObject.SetActive(false);
    }

    public void onStampClick(GameObject Stam)
    {
        
        if (Stam.transform.GetChild(0).gameObject.activeSelf == false)
        {
            // The stamp button's name must be an integer that indexes both Stamps and StampButton.
            int id = int.Parse(Stam.name);
            Stamps.transform.GetChild(id).gameObject.SetActive(true);

            // The loop runs over Stamps.childCount but also indexes StampButton, so StampButton
            // needs at least as many children as Stamps.
            for (int i = 0; i < Stamps.transform.childCount; i++)
            {
                StampButton.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
                // The chosen stamp is included here, and the MoveTo after the loop sends it to its
                // own Posx instead.
                iTween.MoveTo(Stamps.transform.GetChild(i).gameObject, iTween.Hash("x", 10f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }

            iTween.MoveTo(Stamps.transform.GetChild(id).gameObject, iTween.Hash("x", Stamps.transform.GetChild(id).GetComponent<DragStamp>().Posx, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StartCoroutine(OpenButtons());
        }
        else
        {
            // btnId must be set before the video, because OpenBtn reads it when the callback
            // fires.
            GameManager.Instance.btnId = int.Parse(Stam.name);
            DMAD.Instance.ShowRewardBasedVideo();
        }
    }

    IEnumerator OpenButtons()
    {
        yield return new WaitForSeconds(0.5f);
        // The pointer is reset to a fixed start each time, so it ping-pongs between (0.07, 0.39)
        // and (-1.21, -1.8).
        Pointer.transform.position = new Vector3(0.07f, 0.39f, 0f);
        Pointer.SetActive(true);
        iTween.MoveTo(Pointer, iTween.Hash("x", -1.21f, "y", -1.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        for (int i = 0; i < StampButton.transform.childCount; i++)
        {            
            StampButton.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
        }
    }

    public void NextClick()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void BackClick()
    {
        // Back clears only the jelly and stamp state; Home below also clears the bowl, recipe,
        // colour and btnId.
        GameManager.Instance.JellyId = 0;
        GameManager.Instance.StampPos = 0;
        Application.LoadLevel(Application.loadedLevel - 1);
    }
    public void onHomeClick()
    {
        GameManager.Instance.BowlId = 0;
        GameManager.Instance.RecipeId = 0;
        GameManager.Instance.ColorId = 0;
        GameManager.Instance.btnId = 0;
        GameManager.Instance.JellyId = 0;
        GameManager.Instance.StampPos = 0;
        Application.LoadLevel("MainMenu");
    }
    public void onStarClick(GameObject Star)
    {
        // A star can be clicked once: its button and renderer go off and its first child is shown.
        Star.GetComponent<tk2dButton>().enabled = false;
        Star.GetComponent<MeshRenderer>().enabled = false;
        Star.transform.GetChild(0).gameObject.SetActive(true);
    }
}
