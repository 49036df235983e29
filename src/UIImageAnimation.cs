/*
 * Cycles the sibling Image through sprites, showing each for time seconds of unscaled time,
 * looping for as long as the array is non-empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIImageAnimation : MonoBehaviour {
    public Sprite[] sprites;
    private Image image;
    public float time = 0.2f;

    private void Start ()
    {
        image = GetComponent<Image>();
        StartCoroutine(anim());
    }

    IEnumerator anim()
    {
        while (sprites.Length > 0)
        {
            foreach (var sprite in sprites)
            {
                // Waits before each swap, so the first sprite appears only after one interval, and
                // the animation keeps running even when Time.timeScale is zero.
                yield return new WaitForSecondsRealtime(time);
                image.sprite = sprite;
            }
        }
    }
}
