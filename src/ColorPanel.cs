/*
 * Slides the panel to y 2.87 and then drops in six colour buttons one after another. Each button's
 * AudioSource is switched on as it arrives. When the last button has started moving, the draggable
 * colours are shown. Colors must have at least six children, and the panel and each child need an
 * AudioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColorPanel : MonoBehaviour {
    /// <summary>
    /// Parent of the six buttons. Its children are moved by index 0 to 5, left to right.
    /// </summary>
    public GameObject Colors;
    /// <summary>
    /// Stays inactive until the button sequence ends.
    /// </summary>
    public GameObject ColorsToDrag;
    void Start() {
        iTween.MoveTo(
            gameObject, iTween.Hash(
                "y",
                2.87f,
                "time",
                0.2f,
                "easetype",
                iTween.EaseType.linear)
            );
        StartCoroutine(ButtonsFall());
    }
    IEnumerator ButtonsFall() {
        // Waits for the panel's 0.2 s slide to end before showing the buttons.
        yield return new WaitForSeconds(0.2f);
        gameObject.GetComponent<AudioSource>().enabled = true;
        Colors.SetActive(true);
        // Row spacing is about one unit: x runs from -2.56 to 2.56, with every button at y 2.93.
        iTween.MoveTo(
            Colors.transform.GetChild(0).gameObject, iTween.Hash(
                "x",
                -2.56f,
                "y",
                2.93f,
                "time",
                0.2f,
                "easetype",
                iTween.EaseType.linear)
            );
        // Each move lasts 0.2 s, but the next starts after 0.1 s, so neighbouring buttons overlap
        // in motion.
        yield return new WaitForSeconds(0.1f);
        // Turned on 0.1 s into this button's move, halfway along its slide.
        Colors.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
        iTween.MoveTo(
            Colors.transform.GetChild(1).gameObject, iTween.Hash(
                "x",
                -1.56f,
                "y",
                2.93f,
                "time",
                0.2f,
                "easetype",
                iTween.EaseType.linear)
            );
        yield return new WaitForSeconds(0.1f);
        Colors.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
        iTween.MoveTo(
            Colors.transform.GetChild(2).gameObject, iTween.Hash(
                "x",
                -0.52f,
                "y",
                2.93f,
                "time",
                0.2f,
                "easetype",
                iTween.EaseType.linear)
            );
        yield return new WaitForSeconds(0.1f);
        Colors.transform.GetChild(2).GetComponent<AudioSource>().enabled = true;
        iTween.MoveTo(
            Colors.transform.GetChild(3).gameObject, iTween.Hash(
                "x",
                0.52f,
                "y",
                2.93f,
                "time",
                0.2f,
                "easetype",
                iTween.EaseType.linear)
            );
        yield return new WaitForSeconds(0.1f);
        Colors.transform.GetChild(3).GetComponent<AudioSource>().enabled = true;
        iTween.MoveTo(
            Colors.transform.GetChild(4).gameObject, iTween.Hash(
                "x",
                1.56f,
                "y",
                2.93f,
                "time",
                0.2f,
                "easetype",
                iTween.EaseType.linear)
            );
        yield return new WaitForSeconds(0.1f);
        Colors.transform.GetChild(4).GetComponent<AudioSource>().enabled = true;
        iTween.MoveTo(
            Colors.transform.GetChild(5).gameObject, iTween.Hash(
                "x",
                2.56f,
                "y",
                2.93f,
                "time",
                0.2f,
                "easetype",
                iTween.EaseType.linear)
            );
        yield return new WaitForSeconds(0.1f);
        Colors.transform.GetChild(5).GetComponent<AudioSource>().enabled = true;
        // Shown about 0.8 s after Start: 0.2 s for the panel plus six 0.1 s steps.
        ColorsToDrag.SetActive(true);
    }

}
