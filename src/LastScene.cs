/*
 * Runs the last decorating scene. It shows the drink picked by FruitId and lets the player open
 * one decoration panel at a time: toppings, straws or patterns. A click on the drink hides the
 * panels and shrinks the drink over 4 seconds with its sound on. When the shrink ends, it shows
 * balloons and the UI buttons. Update watches three GameManager flags that ObjectsSelection sets,
 * and once all three are true it moves the fourth child of Buttons into view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastScene : MonoBehaviour {

    public GameObject Panel;
    
    public GameObject Topins;
    public GameObject Patterns;
    public GameObject Straws;
    public GameObject Drinks;
    public GameObject Buttons;
    public GameObject Back;
    public GameObject UIButtons;
    public GameObject Loading1;
    public GameObject Loading2;
    public GameObject Baloons;


	// Use this for initialization
	void Start ()
    {
        // Drinks has one child per fruit, indexed by FruitId, so it needs more children than the
        // highest FruitId chosen earlier.
        Drinks.transform.GetChild(GameManager.Instance.FruitId).gameObject.SetActive(true);
    }

    public void onDrinkClick()
    {
        Panel.SetActive(false);
        Back.SetActive(false); ;
        Topins.SetActive(false);
        Patterns.SetActive(false);
        Straws.SetActive(false);
        Buttons.SetActive(false);
        // While Loading2 is still visible, the animation waits 3 seconds; otherwise it is invoked
        // with no delay.
        if (Loading2.activeSelf)
        {
            Invoke("DrinkAnim", 3);
        }
        else
        {
            Invoke("DrinkAnim", 0);
        }
    }
    public void DrinkAnim()
    {
        Drinks.transform.GetChild(GameManager.Instance.FruitId).GetComponent<AudioSource>().enabled = true;
        // The drink scales to x 0.7 and y 0 linearly over 4 seconds, then iTween calls
        // ShowUIButtons on this object by name, so renaming that method breaks the callback.
        iTween.ScaleTo(Drinks.transform.GetChild(GameManager.Instance.FruitId).gameObject
                       , iTween.Hash("x", 0.7f, "y", 0f, "time", 4f, "easetype", iTween.EaseType.linear
                           , "oncompletetarget", this.gameObject, "oncomplete", "ShowUIButtons"));
    }

    public void ShowUIButtons()
    {
        Baloons.SetActive(true);
        // This turns off the sound that DrinkAnim switched on.
        Drinks.transform.GetChild(GameManager.Instance.FruitId).GetComponent<AudioSource>().enabled = false;
        UIButtons.SetActive(true);
    }
    public void onTopinsClick()
    {
        Panel.SetActive(true); ;
        Topins.SetActive(true);
        Straws.SetActive(false);
        Patterns.SetActive(false);


    }

    public void onStrawsClick()
    {
        Panel.SetActive(true);
        Topins.SetActive(false);
        Straws.SetActive(true);
        Patterns.SetActive(false);
    }

    public void onPatternsClick()
    {
        Panel.SetActive(true);
        Topins.SetActive(false);
        Straws.SetActive(false);
        Patterns.SetActive(true);
    }
    public void onRateUsClick()
    {
        Application.OpenURL(DMAD.Instance.ShowRateUs());
    }
    public void OnMoreGameClick()
    {
        Application.OpenURL(DMAD.Instance.ShowMoreFun());
    }

    public void onBackClick()
    {
        // GameManager outlives the scene, so the three flags are cleared here; otherwise Update's
        // check would fire as soon as this scene is entered again.
        GameManager.Instance.isTopin = false;
        GameManager.Instance.isStraw = false;
        GameManager.Instance.IsPat = false;
        // loadedLevel - 1 loads the scene before this one in build order.
        Application.LoadLevel(Application.loadedLevel-1);
    }

    public void onHomeClick()
    {
        GameManager.Instance.isTopin = false;
        GameManager.Instance.isStraw = false;
        GameManager.Instance.IsPat = false;
        Application.LoadLevel("MainMenu");
    }
    // Update is called once per frame
    void Update ()
    {
      
        // This is checked every frame, so once all three flags are true the MoveTo is issued again
        // each frame. Buttons needs at least four children.
        if (GameManager.Instance.isTopin && GameManager.Instance.isStraw && GameManager.Instance.IsPat)
        {
            iTween.MoveTo(Buttons.transform.GetChild(3).gameObject, iTween.Hash("y", -2.24f, "time", 1f, "easetype", iTween.EaseType.linear));
        }
    }
}
