/*
 * Gives the sprite a random opaque colour and then spins it one full turn about z at a constant
 * rate, forever. A single coroutine drives each cycle: it recolours the sprite, tweens it to 180
 * degrees and then to 360, and waits Speed seconds after each tween. It then resets the rotation
 * and starts a fresh copy of itself, so every turn takes about 2 × Speed seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AntiClockRotate360 : MonoBehaviour {
    public float Speed;
    void Start() {
        StartCoroutine(StartRotation());
    }

    IEnumerator StartRotation() {
        // Each channel is drawn from 0 to 1, so every turn gets a new colour.
        float red = Random.Range(0f, 1f);
        float green = Random.Range(0f, 1f);
        float blue = Random.Range(0f, 1f);
        gameObject.transform.GetComponent<tk2dSprite>().color = new Color(red, green, blue, 1.00f);
        iTween.RotateTo(
            gameObject,
            iTween.Hash(
                "z",
                180f,
                "time",
                Speed,
                "easetype",
                iTween.EaseType.linear
            )
        );
        // The wait matches the tween time, so the next tween starts only after this half-turn
        // ends.
        yield return new WaitForSeconds(Speed);
        iTween.RotateTo(
                        gameObject,
                        iTween.Hash(
                            "z",
                            360f,
                            "time",
                            Speed,
                            "easetype",
                            iTween.EaseType.linear
                        )
                    );
        yield return new WaitForSeconds(Speed);
        // Zeroes the rotation so the next cycle's first tween to 180 again starts from 0.
        gameObject.transform.localRotation = Quaternion.Euler(0,0,0);
        // Restarting here, rather than looping, makes each cycle pick a new colour too.
        StartCoroutine(StartRotation());
    }

    void Update() { }
}
