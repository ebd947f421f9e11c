/*
 * Animates an arrow-style light display on a grid of UI images. Left and Right each stop whatever
 * is running, black out every image from index 1 up, and start a six-step coroutine chain that
 * loops until the other direction is chosen. Each step waits 0.5 seconds, switches a fixed set of
 * images between black and the highlight colour, then starts the next step by name, so one full
 * cycle takes 3 seconds. Slot 0 of first is never touched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Arrow : MonoBehaviour
{
    public bool leftOn;
    public bool rightOn;

    /// <summary>
    /// Indices 1 to 24 are the lights; each one used below must be assigned in the scene, or that
    /// step fails on a null image.
    /// </summary>
    public Image[] first = new Image[25];



    // Use this for initialization
    void Start()
    {
        // Starting at 1 matches every other loop here, so the scene begins fully dark before
        // either direction runs.
        for (int i = 1; i < first.Length; i++)
        {
            first[i].color = Color.black;
        }
    }

    /// <summary>
    /// First step of the right-hand cycle, lighting images 1 to 5. With sec = 1 the loop runs once:
    /// one 0.5 second wait, sec drops to 0, the step acts and hands over to the next. It sets
    /// rightOn itself, so each pass through the loop re-arms the flag.
    /// </summary>
    IEnumerator Type2A(float sec)
    {
        rightOn = true;
        while (sec > 0 && rightOn)
        {
            yield return new WaitForSeconds(0.5f);
            sec--;
            if (sec == 0)
            {
                for (int i = 1; i < 6; i++)
                {
                    first[i].color = new Color(255, 255, 0, 255);
                }
                // The next step is started by name and given 1, so it also waits exactly one
                // half-second tick.
                StartCoroutine("Type2B", 1);
            }
        }
    }

    IEnumerator Type2B(float sec1)
    {
        while (sec1 > 0 && rightOn)
        {
            yield return new WaitForSeconds(0.5f);
            sec1--;
            if (sec1 == 0)
            {
                for (int i = 6; i < 11; i++)
                {
                    first[i].color = new Color(255, 255, 0, 255);
                }
                StartCoroutine("Type2C", 1);
            }
        }
    }

    /// <summary>
    /// Lights 11 to 15 and darkens 1 to 5, so the lit band appears to move along rather than keep
    /// growing.
    /// </summary>
    IEnumerator Type2C(float sec2)
    {
        while (sec2 > 0 && rightOn)
        {
            yield return new WaitForSeconds(0.5f);
            sec2--;
            if (sec2 == 0)
            {
                for (int i = 11; i < 16; i++)
                {
                    first[i].color = new Color(255, 255, 0, 255);
                }
                for (int i = 1; i < 6; i++)
                {
                    first[i].color = Color.black;
                }
                StartCoroutine("Type2D", 1);
            }
        }
    }

    /// <summary>
    /// Darkens 1 to 10, leaving only 11 to 15 lit.
    /// </summary>
    IEnumerator Type2D(float sec3)
    {
        while (sec3 > 0 && rightOn)
        {
            yield return new WaitForSeconds(0.5f);
            sec3--;
            if (sec3 == 0)
            {
                for (int i = 1; i < 11; i++)
                {
                    first[i].color = Color.black;
                }
                StartCoroutine("Type2E", 1);
            }
        }
    }

    /// <summary>
    /// Repeats the 1 to 10 blackout, then lights the single images 1, 6 and 16 as the last frame
    /// before the reset.
    /// </summary>
    IEnumerator Type2E(float sec4)
    {
        while (sec4 > 0 && rightOn)
        {
            yield return new WaitForSeconds(0.5f);
            sec4--;
            if (sec4 == 0)
            {
                for (int i = 1; i < 11; i++)
                {
                    first[i].color = Color.black;
                }
                first[1].color = new Color(255, 255, 0, 255);
                first[6].color = new Color(255, 255, 0, 255);
                first[16].color = new Color(255, 255, 0, 255);
                StartCoroutine("Type2F", 1);
            }
        }
    }

    /// <summary>
    /// Clears every image and restarts Type2A, closing the loop; the chain runs until
    /// StopAllCoroutines in Left or Right ends it.
    /// </summary>
    IEnumerator Type2F(float sec5)
    {
        while (sec5 > 0 && rightOn)
        {
            yield return new WaitForSeconds(0.5f);
            sec5--;
            if (sec5 == 0)
            {
                for (int i = 1; i < first.Length; i++)
                {
                    first[i].color = Color.black;
                }
                StartCoroutine("Type2A", 1);
            }
        }
    }

    /// <summary>
    /// Left-hand cycle with the same timing: this step lights 22 to 24 plus 12 and 13, and sets
    /// leftOn.
    /// </summary>
    IEnumerator Type1A(float secA)
    {
        leftOn = true;
        while (secA > 0 && leftOn)
        {
            yield return new WaitForSeconds(0.5f);
            secA--;
            if (secA == 0)
            {
                for (int i = 22; i < 25; i++)
                {
                    first[i].color = new Color(255f, 255f, 0f, 255f);
                }
                first[12].color = new Color(255f, 255f, 0f, 255f);
                first[13].color = new Color(255f, 255f, 0f, 255f);
                StartCoroutine("Type1B", 1);
            }
        }
    }

    /// <summary>
    /// Adds 20, 21, 7, 8 and 16 without clearing the first frame.
    /// </summary>
    IEnumerator Type1B(float secB)
    {
        while (secB > 0 && leftOn)
        {
            yield return new WaitForSeconds(0.5f);
            secB--;
            if (secB == 0)
            {
                for (int i = 20; i < 22; i++)
                {
                    first[i].color = new Color(255f, 255f, 0f, 255f);
                }
                first[7].color = new Color(255f, 255f, 0f, 255f);
                first[8].color = new Color(255f, 255f, 0f, 255f);
                first[16].color = new Color(255f, 255f, 0f, 255f);
                StartCoroutine("Type1C", 1);
            }
        }
    }

    /// <summary>
    /// Adds 17 to 19, 2 and 3 and darkens the images lit by Type1A.
    /// </summary>
    IEnumerator Type1C(float secC)
    {
        while (secC > 0 && leftOn)
        {
            yield return new WaitForSeconds(0.5f);
            secC--;
            if (secC == 0)
            {
                for (int i = 17; i < 20; i++)
                {
                    first[i].color = new Color(255f, 255f, 0f, 255f);
                }
                first[2].color = new Color(255f, 255f, 0f, 255f);
                first[3].color = new Color(255f, 255f, 0f, 255f);
                for (int i = 22; i < 25; i++)
                {
                    first[i].color = Color.black;
                }
                first[12].color = Color.black;
                first[13].color = Color.black;
                StartCoroutine("Type1D", 1);
            }
        }
    }

    /// <summary>
    /// Darkens the images lit by Type1B, so only the Type1C set remains.
    /// </summary>
    IEnumerator Type1D(float secD)
    {
        while (secD > 0 && leftOn)
        {
            yield return new WaitForSeconds(0.5f);
            secD--;
            if (secD == 0)
            {
                for (int i = 20; i < 22; i++)
                {
                    first[i].color = Color.black;
                }
                first[7].color = Color.black;
                first[8].color = Color.black;
                first[16].color = Color.black;
                StartCoroutine("Type1E", 1);
            }
        }
    }

    /// <summary>
    /// Lights 6, 16 and 22 on top of the Type1C set.
    /// </summary>
    IEnumerator Type1E(float secE)
    {
        while (secE > 0 && leftOn)
        {
            yield return new WaitForSeconds(0.5f);
            secE--;
            if (secE == 0)
            {
                first[6].color = new Color(255f, 255f, 0f, 255f);
                first[16].color = new Color(255f, 255f, 0f, 255f);
                first[22].color = new Color(255f, 255f, 0f, 255f);
                StartCoroutine("Type1F", 1);
            }
        }
    }

    /// <summary>
    /// Clears everything and loops back to Type1A.
    /// </summary>
    IEnumerator Type1F(float secF)
    {
        while (secF > 0 && leftOn)
        {
            yield return new WaitForSeconds(0.5f);
            secF--;
            if (secF == 0)
            {
                for (int i = 1; i < first.Length; i++)
                {
                    first[i].color = Color.black;
                }
                StartCoroutine("Type1A", 1);
            }
        }
    }

    /// <summary>
    /// Clearing rightOn and stopping every coroutine ends the right-hand chain wherever it is; the
    /// blackout removes its partial frame, since Type1A takes half a second to show anything.
    /// </summary>
    public void Left()
    {
        rightOn = false;

        StopAllCoroutines();

        for (int i = 1; i < first.Length; i++)
        {
            first[i].color = Color.black;
        }
        StartCoroutine("Type1A", 1);
    }

    /// <summary>
    /// Mirror of Left for the right-hand cycle.
    /// </summary>
    public void Right()
    {
        leftOn = false;

        StopAllCoroutines();

        for (int i = 1; i < first.Length; i++)
        {
            first[i].color = Color.black;
        }
        StartCoroutine("Type2A", 1);
    }
}
