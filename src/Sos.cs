/*
 * Blinks an image in Morse SOS (three short, three long and three short flashes), then shows a
 * text for two seconds and starts over. Start launches BlinkFast1. Each coroutine counts its sec
 * argument down in fixed ticks and sets the colour on each tick. On the last tick it starts the
 * next stage: BlinkFast1, BlinkSlow, BlinkFast2, WaitNew, and back to BlinkFast1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sos : MonoBehaviour
{
    public Image sosImage;
    public Text sosText;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("BlinkFast1",6);
    }

    /// <summary>
    /// Six 0.4 s ticks alternate white and black, giving three 0.4 s white flashes and ending on
    /// black.
    /// </summary>
    IEnumerator BlinkFast1(float sec)
    {
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.4f);
            sec -= 1;
            if (sec == 5)
            {
                sosImage.color = Color.white;
            }
            if (sec == 4)
            {
                sosImage.color = Color.black;
            }
            if (sec == 3)
            {
                sosImage.color = Color.white;
            }
            if (sec == 2)
            {
                sosImage.color = Color.black;
            }
            if (sec == 1)
            {
                sosImage.color = Color.white;
            }
            if (sec == 0)
            {
                sosImage.color = Color.black;
                StartCoroutine("BlinkSlow", 7);
            }
        }
    }

    /// <summary>
    /// Runs seven 1 s ticks. White and black alternate on ticks 6 to 1, and tick 0 changes nothing.
    /// The image therefore stays black for 1.4 s, until BlinkFast2's first tick turns it white.
    /// </summary>
    IEnumerator BlinkSlow(float sec)
    {
        while (sec > 0)
        {
            yield return new WaitForSeconds(1);
            sec -= 1;
            if (sec == 6)
            {
                sosImage.color = Color.white;
            }
            if (sec == 5)
            {
                sosImage.color = Color.black;
            }
            if (sec == 4)
            {
                sosImage.color = Color.white;
            }
            if (sec == 3)
            {
                sosImage.color = Color.black;
            }
            if (sec == 2)
            {
                sosImage.color = Color.white;
            }
            if (sec == 1)
            {
                sosImage.color = Color.black;
            }
            if (sec == 0)
            {
                StartCoroutine("BlinkFast2",6);
            }
        }
    }

    IEnumerator BlinkFast2(float sec)
    {
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.4f);
            sec -= 1;
            if (sec == 5)
            {
                sosImage.color = Color.white;
            }
            if (sec == 4)
            {
                sosImage.color = Color.black;
            }
            if (sec == 3)
            {
                sosImage.color = Color.white;
            }
            if (sec == 2)
            {
                sosImage.color = Color.black;
            }
            if (sec == 1)
            {
                sosImage.color = Color.white;
            }
            if (sec == 0)
            {
                sosImage.color = Color.black;
                StartCoroutine("WaitNew",2);
            }
        }
    }
    /// <summary>
    /// The text is shown at once, before the first wait, and is hidden after two 1 s ticks, while
    /// the image stays black.
    /// </summary>
    IEnumerator WaitNew(float sec)
    {
        sosText.gameObject.SetActive(true);
        while (sec > 0)
        {
            yield return new WaitForSeconds(1);
            sec -= 1;
            if (sec == 0)
            {
                sosText.gameObject.SetActive(false);
                // Restarting here makes the sequence loop for as long as the object runs; nothing
                // in this class stops the chain.
                StartCoroutine("BlinkFast1",6);
            }
        }
        
    }
}
