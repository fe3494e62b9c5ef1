/*
 * Fades the sprite in from its current alpha to fully opaque white by raising alpha 0.01 per step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColorMixAnim : MonoBehaviour {
    int count = 0;
    GameObject Paste;
    bool isFading = false;
    void Start() {
        StartCoroutine(Mixing());
    }

    IEnumerator Mixing() {
        if (gameObject.GetComponent<tk2dSprite>().color.a < 1) {
            // RGB is forced to white on every step. Starting from alpha 0, about 100 steps of at
            // least 0.01 s each are needed.
            gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, gameObject.GetComponent<tk2dSprite>().color.a + .01f);
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(Mixing());
        } else {
            StopCoroutine(Mixing());
        }
    }
}
