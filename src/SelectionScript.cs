/*
 * Runs the bowl choice. The Bowl children are a row of options, and count is the index of the one
 * centred at x 0. Next and back slide the current bowl out and its neighbour in over 0.5 seconds.
 * The arrow buttons stay disabled for 0.51 seconds, so a click cannot start during a slide.
 * Clicking a bowl saves its name as BowlId and loads the next scene.
 */
using UnityEngine;

public class SelectionScript : MonoBehaviour {

    /// <summary>
    /// count stays in 0..3, so Bowl needs at least four children.
    /// </summary>
    int count;

    public GameObject Bowl;
    public GameObject Loading;
    public GameObject Buttons;
    // Use this for initialization
    void Start()
    {
        DMAD.Instance.LogEvent("BowlSelectionScene");
        AdsCalling.Instance.ShowInterstitial();
    }

	public void ShowBowl () {

        iTween.MoveTo(Bowl, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        // The buttons are enabled 1.01 seconds later, just after the 1-second slide ends.
        Invoke("OpenButtons", 1.01f);
	}

    public void onBowlClick( GameObject bowl)
    {
        // The bowl's name must parse as an integer; SlimeSelectionScript later uses BowlId to pick
        // its child of Bowl.
        GameManager.Instance.BowlId = int.Parse(bowl.name);
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void onNextClick()
    {
        // At count 3 nothing moves, but the buttons are still disabled and then enabled again.
        if (count < 3)
        {
            count = count + 1;
            iTween.MoveTo(Bowl.transform.GetChild(count).gameObject, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // The outgoing bowl goes to x -10 on next and to x +10 on back, so the slides run in
            // opposite directions.
            iTween.MoveTo(Bowl.transform.GetChild(count - 1).gameObject, iTween.Hash("x", -10f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        CloseButtons();
        Invoke("OpenButtons", 0.51f);
    }

    public void onBackClick()
    {
        if (count > 0)
        {
            count = count - 1;
            iTween.MoveTo(Bowl.transform.GetChild(count).gameObject, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(Bowl.transform.GetChild(count + 1).gameObject, iTween.Hash("x", 10f, "time", 0.5f, "easetype", iTween.EaseType.linear));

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
