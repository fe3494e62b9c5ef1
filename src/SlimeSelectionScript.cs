/*
 * Runs the recipe choice for the bowl in BowlId. That child of Bowl is shown and slid to x 0, and
 * its own children are the options. count is the index of the one centred at x 0. Next and back
 * slide options in and out over 0.5 seconds, with the buttons disabled for 0.51 seconds. Clicking
 * an option saves its name as RecipeId and loads the next scene.
 */
using UnityEngine;

public class SlimeSelectionScript : MonoBehaviour {

    int count;
    public GameObject Bowl;
    public GameObject Buttons;
	// Use this for initialization
	void Start ()
    {
        DMAD.Instance.LogEvent("SlimeSelectionScene");
        Bowl.transform.GetChild(GameManager.Instance.BowlId).gameObject.SetActive(true);
        iTween.MoveTo(Bowl.transform.GetChild(GameManager.Instance.BowlId).gameObject, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        // The buttons are enabled 1.01 seconds later, just after the 1-second slide in.
        Invoke("OpenButtons", 1.01f);

	}
	
	public void onBowlClick (GameObject bowl)
    {
        // The name must parse as an integer; SlimeMakingScene uses RecipeId to pick a child under
        // its ColorId slime.
        GameManager.Instance.RecipeId = int.Parse(bowl.name);
        Application.LoadLevel(Application.loadedLevel + 1);
	}

    public void onNextClick()
    {
        // count stays in 0..2, so the chosen bowl needs at least three children.
        if (count < 2)
        {
            count = count + 1;      
            // For example, going from count 0 to 1 moves child 1 to x 0 and child 0 to x -10.
            iTween.MoveTo(Bowl.transform.GetChild(GameManager.Instance.BowlId).transform.GetChild(count).gameObject, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(Bowl.transform.GetChild(GameManager.Instance.BowlId).transform.GetChild(count - 1).gameObject, iTween.Hash("x", -10f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        // The buttons are disabled and enabled again even when count is at an end and nothing
        // moves.
        CloseButtons();
        Invoke("OpenButtons", 0.51f);
    }

    public void onBackClick()
    {
        if (count > 0)
        {
            count = count - 1;
            iTween.MoveTo(Bowl.transform.GetChild(GameManager.Instance.BowlId).transform.GetChild(count).gameObject, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(Bowl.transform.GetChild(GameManager.Instance.BowlId).transform.GetChild(count + 1).gameObject, iTween.Hash("x", 10f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        }
        CloseButtons();
        Invoke("OpenButtons", 0.51f);
    }

    public void BackButton()
    {
        Application.LoadLevel(Application.loadedLevel-1);
    }

    public void OpenButtons()
    {
        // OpenButtons and CloseButtons expect each child of Buttons to have a tk2dButton.
        for (int i = 0; i < Buttons.transform.childCount; i++)
        {
            Buttons.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
        }
    }

    public void CloseButtons()
    {
        for (int i = 0; i < Buttons.transform.childCount; i++)
        {
            Buttons.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
        }
    }
}
