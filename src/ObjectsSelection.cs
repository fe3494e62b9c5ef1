/*
 * Handles a click on one option button in a decoration row. The button's name is its index: the
 * matching child of AfterSelect is shown and the other children below Total are hidden. It then
 * sets whichever GameManager flags this button is marked for, which LastScene.Update checks.
 */
using UnityEngine;

public class ObjectsSelection : MonoBehaviour {

    int Id;
    public int Total;
    public bool isPat;
    public bool isTopin;
    public bool isStraw;
    public GameObject AfterSelect;

	// Use this for initialization
	void Start () {
	
	}
	
	public void onObjectClick () 
    {
        // int.Parse throws if the name is not an integer. For example, name "2" with Total 4 shows
        // child 2 and hides 0, 1 and 3, so AfterSelect needs at least Total children.
        Id = int.Parse(this.gameObject.name);

        for (int i = 0; i < Total; i++)
        {
            if (i == Id)
            {
                AfterSelect.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                AfterSelect.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (isPat == true)
        {
            GameManager.Instance.IsPat = true;
        }
        if (isTopin == true)
        {
            GameManager.Instance.isTopin = true; 
        }
        if (isStraw == true)
        {
            GameManager.Instance.isStraw = true;
        }
       
    }

    void Update()
    {

    }
}
