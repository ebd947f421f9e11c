/*
 * Plays a looping sign animation on two groups of four Text elements, 1–4 and 5–8. It switches
 * which group is visible and lights their texts one at a time. Start hides group 5–8 and starts
 * SlowSign, which counts 16 ticks of 0.2 s, or 3.2 s per cycle. On its last tick SlowSign resets
 * both groups and starts itself again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlowDown : MonoBehaviour
{
    /// <summary>
    /// Slot 0 is never used, because every loop starts at index 1.
    /// </summary>
    public Text[] stopText = new Text[9];

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 5; i < 9; i++)
        {
            stopText[i].gameObject.SetActive(false);
        }
        StartCoroutine("SlowSign", 16);
    }

    /// <summary>
    /// The timeline by remaining sec: 15–12 light texts 1–4 in turn; 11 hides group 1–4 and shows
    /// 5–8; 10–7 light 5–8 in turn; 6 hides 5–8, so nothing shows; 5 shows 1–4 fully lit; 3 hides
    /// them; 2 shows 5–8 fully lit; 4 and 1 hold the previous state.
    /// </summary>
    IEnumerator SlowSign(float sec)
    {
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            if (sec == 15)
            {
                stopText[1].color = new Color(255,255,0,255);
            }

            if (sec == 14)
            {
                stopText[2].color = new Color(255, 255, 0, 255);
            }

            if (sec == 13)
            {
                stopText[3].color = new Color(255, 255, 0, 255);
            }
            if (sec == 12)
            {
                stopText[4].color = new Color(255, 255, 0, 255);
            }
            if (sec == 11)
            {
                for (int i = 1; i < 5; i++)
                {
                    // Each group's colours go back to black as it is hidden, so the group is unlit
                    // until a later tick lights it again.
                    stopText[i].color = Color.black;
                    stopText[i].gameObject.SetActive(false);
                }
                for (int i = 5; i < 9; i++)
                {
                    stopText[i].gameObject.SetActive(true);
                }
            }

            if (sec == 10)
            {
                stopText[5].color = new Color(255, 255, 0, 255);
            }

            if (sec == 9)
            {
                stopText[6].color = new Color(255, 255, 0, 255);
            }

            if (sec == 8)
            {
                stopText[7].color = new Color(255, 255, 0, 255);
            }
            if (sec == 7)
            {
                stopText[8].color = new Color(255, 255, 0, 255);
            }
            if (sec == 6)
            {
                for (int i = 5; i < 9; i++)
                {
                    stopText[i].color = Color.black;
                    stopText[i].gameObject.SetActive(false);
                }
            }
            if (sec == 5)
            {
                for (int i = 1; i < 5; i++)
                {
                    stopText[i].gameObject.SetActive(true);
                    stopText[i].color = new Color(255, 255, 0, 255);
                }
            }

            if (sec == 3)
            {
                for (int i = 1; i < 5; i++)
                {
                    stopText[i].gameObject.SetActive(false);
                    stopText[i].color = Color.black;
                }
            }
            if (sec == 2)
            {
                for (int i = 5; i < 9; i++)
                {
                    stopText[i].gameObject.SetActive(true);
                    stopText[i].color = new Color(255, 255, 0, 255);
                }
            }
            if (sec == 0)
            {
                // Blackens all eight texts before group 1–4 is shown again for the next pass.
                for (int i = 1; i < stopText.Length; i++)
                {
                    stopText[i].color = Color.black;
                }
                for (int i = 1; i < 5; i++)
                {
                    stopText[i].gameObject.SetActive(true);
                }
                for (int i = 5; i < 9; i++)
                {
                    stopText[i].gameObject.SetActive(false);
                }
                StartCoroutine("SlowSign",16);
            }
        }
    }
    }
