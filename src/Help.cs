/*
 * Runs an endless blink pattern over the texts in stopText, never touching element 0. Start
 * launches the StopSign coroutine with 11 steps. Each step waits 0.2 seconds. The steps light
 * texts 1 to 4 one at a time, then flash them all off and on three times. On the last step the
 * coroutine starts a fresh copy of itself, so the cycle repeats about every 2.2 seconds while the
 * object lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Help : MonoBehaviour {

    [SerializeField]
    public Text[] stopText = new Text[5];
	// Use this for initialization
	void Start () {
        StartCoroutine("StopSign", 11);
	}

    IEnumerator StopSign(float sec)
    {
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec--;

            if (sec == 10)
                stopText[1].color = new Color(255, 255, 0, 255);
            if (sec == 9)
                stopText[2].color = new Color(255, 255, 0, 255);
            if (sec == 8)
                stopText[3].color = new Color(255, 255, 0, 255);
            if (sec == 7)
                stopText[4].color = new Color(255, 255, 0, 255);
            // Steps 6 down to 0 switch every text from index 1 between black and the lit color,
            // giving three blinks.
            if (sec == 6)
                for (int i = 1; i < stopText.Length; i++)
                    stopText[i].color = Color.black;
            if (sec == 5)
                for (int i = 1; i < stopText.Length; i++)
                    stopText[i].color = new Color(255, 255, 0, 255);
            if (sec == 4)
                for (int i = 1; i < stopText.Length; i++)
                    stopText[i].color = Color.black;
            if (sec == 3)
                for (int i = 1; i < stopText.Length; i++)
                    stopText[i].color = new Color(255, 255, 0, 255);
            if (sec == 2)
                for (int i = 1; i < stopText.Length; i++)
                    stopText[i].color = Color.black;
            if (sec == 1)
                for (int i = 1; i < stopText.Length; i++)
                    stopText[i].color = new Color(255, 255, 0, 255);
            if (sec == 0)
            {
                for (int i = 1; i < stopText.Length; i++)
                    stopText[i].color = Color.black;
                // The while loop exits right after this because sec is 0, so only one copy runs at
                // any moment.
                StartCoroutine("StopSign", 11);
            }

        }
    }
}
