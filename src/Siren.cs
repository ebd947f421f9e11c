/*
 * Animates a siren light bar of 55 Image LEDs with four looping patterns. Start finds the LEDs by
 * name once, and they are indexed 1 to 55. Each public SirenN handler stops every running
 * coroutine, blanks the bar and starts the first coroutine of its pattern. Each coroutine counts
 * its sec argument down in 0.2-second ticks, paints on chosen ticks, and on its last tick starts
 * the next coroutine in its chain and ends. Red is drawn on LEDs 1 to 25 and blue on 31 to 55,
 * while 26 to 30 are only ever set to black.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Siren : MonoBehaviour
{
    /// <summary>
    /// The arrays are sized 56 so LED numbers can be used directly as indexes; slot 0 is never
    /// filled or read.
    /// </summary>
    GameObject[] circles = new GameObject[56];
    Image[] leds = new Image[56];
    /// <summary>
    /// Counts flashes of the current colour in pattern 2; Type2A and Type2C share it.
    /// </summary>
    int ledCount;

    // Start is called before the first frame update
    void Start()
    {
        // Objects named I1 to I55 must exist and be active in the scene, since GameObject.Find
        // only finds active objects.
        for (int i = 1; i < circles.Length; i++)
        {
            circles[i] = GameObject.Find("I" + i);
            leds[i] = circles[i].GetComponent<Image>();
            leds[i].color = Color.black;
        }
    }

    public void Siren1()
    {
        // Stopping first keeps the previous pattern's chain from repainting the same LEDs
        // alongside the new one.
        StopAllCoroutines();
        for (int i = 1; i < circles.Length; i++)
        {
            leds[i].color = Color.black;
        }
        StartCoroutine("Type1A", 1);
    }

    public void Siren2()
    {
        StopAllCoroutines();
        for (int i = 1; i < circles.Length; i++)
        {
            leds[i].color = Color.black;
        }
        // The count is reset because an earlier run of pattern 2 may have stopped with it at 1,
        // which would cut the first red burst to a single flash.
        ledCount = 0;
        StartCoroutine("Type2A", 1);
    }

    public void Siren3()
    {
        StopAllCoroutines();
        for (int i = 1; i < circles.Length; i++)
        {
            leds[i].color = Color.black;
        }
        StartCoroutine("Type3A", 5);
    }

    public void Siren4()
    {
        StopAllCoroutines();
        for (int i = 1; i < circles.Length; i++)
        {
            leds[i].color = Color.black;
        }
        StartCoroutine("Type4A", 5);
    }

    /// <summary>
    /// Pattern 1 alternates the halves on every tick: Type1A shows only red and Type1B only blue,
    /// and each starts the other after one 0.2 s tick.
    /// </summary>
    IEnumerator Type1A(float sec)
    {
        
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            // Because sec starts at 1, this holds on the first tick, and the loop ends right after
            // starting the next coroutine.
            if (sec == 0)
            {
                for (int i = 1; i < 26; i++)
                {
                    leds[i].color = Color.red;
                }
                for (int i = 31; i < 56; i++)
                {
                    leds[i].color = Color.black;
                }
                StartCoroutine("Type1B",1);
            }
        }
    }

    IEnumerator Type1B(float sec)
    {
        
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            if (sec == 0)
            {
                for (int i = 1; i < 26; i++)
                {
                    leds[i].color = Color.black;
                }
                for (int i = 31; i < 56; i++)
                {
                    leds[i].color = Color.blue;
                }
                StartCoroutine("Type1A", 1);
            }
        }
    }

    /// <summary>
    /// Pattern 2 runs at 0.2 s per tick as red, off, red, blue, off, blue, and then repeats. Type2A
    /// and Type2C each show their colour and count it. Below two they start the blank step (Type2B
    /// or Type2D), which returns to them. At two they reset the count and hand over to the other
    /// colour.
    /// </summary>
    IEnumerator Type2A(float sec)
    {
        
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            if (sec == 0)
            {
                for (int i = 1; i < 26; i++)
                {
                    leds[i].color = Color.red;
                }
                for (int i = 31; i < 56; i++)
                {
                    leds[i].color = Color.black;
                }
                ledCount += 1;
                if (ledCount < 2)
                {
                    StartCoroutine("Type2B", 1);
                }
                else
                {
                    ledCount = 0;
                    StartCoroutine("Type2C", 1);
                }
            }
        }
    }

    /// <summary>
    /// Clears all 55 LEDs, including 26 to 30.
    /// </summary>
    IEnumerator Type2B(float sec)
    {

        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            if (sec == 0)
            {
                for (int i = 1; i < 56; i++)
                {
                    leds[i].color = Color.black;
                }
                StartCoroutine("Type2A", 1);

            }
        }
    }

    IEnumerator Type2C(float sec)
    {

        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            if (sec == 0)
            {
                for (int i = 1; i < 26; i++)
                {
                    leds[i].color = Color.black;
                }
                for (int i = 31; i < 56; i++)
                {
                    leds[i].color = Color.blue;
                }
                ledCount += 1;
                if (ledCount < 2)
                {
                    StartCoroutine("Type2D", 1);
                }
                else
                {
                    ledCount = 0;
                    StartCoroutine("Type2A", 1);
                }
            }
        }
    }
    IEnumerator Type2D(float sec)
    {

        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            if (sec == 0)
            {
                for (int i = 1; i < 56; i++)
                {
                    leds[i].color = Color.black;
                }
                StartCoroutine("Type2C", 1);

            }
        }
    }


    /// <summary>
    /// Pattern 3 fills the red half in five blocks of five, one block per tick, from 1–5 at sec 4
    /// through 21–25 at sec 0, and then hands over to Type3B.
    /// </summary>
    IEnumerator Type3A(float sec)
    {
        
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            if (sec == 4)
            {
                for (int i = 1; i < 6; i++)
                {
                    leds[i].color = Color.red;
                }
            }

            if (sec == 3)
            {
                for (int i = 6; i < 11; i++)
                {
                    leds[i].color = Color.red;
                }
            }

            if (sec == 2)
            {
                for (int i = 11; i < 16; i++)
                {
                    leds[i].color = Color.red;
                }
            }

            if (sec == 1)
            {
                for (int i = 16; i < 21; i++)
                {
                    leds[i].color = Color.red;
                }
            }
            if (sec == 0)
            {
                for (int i = 21; i < 26; i++)
                {
                    leds[i].color = Color.red;
                }
                StartCoroutine("Type3B",6);
            }
        }
    }
    /// <summary>
    /// Runs over six ticks. At sec 5 the red half goes dark and the whole blue half lights. Blue
    /// then drains in blocks of five from 31–35 to 51–55, leaving the bar blank before Type3A
    /// refills red.
    /// </summary>
    IEnumerator Type3B(float sec)
    {
        
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;
            if (sec == 5)
            {
                for (int i = 1; i < 26; i++)
                {
                    leds[i].color = Color.black;
                }

                for (int i = 31; i < 56; i++)
                {
                    leds[i].color = Color.blue;
                }
            }
            if (sec == 4)
            {
                // The range is 1 to 35 rather than 31 to 35, but the red LEDs are already black
                // here, so only 31–35 change.
                for (int i = 1; i < 36; i++)
                {
                    leds[i].color = Color.black;
                }
            }
            if (sec == 3)
            {
                for (int i = 36; i < 41; i++)
                {
                    leds[i].color = Color.black;
                }
            }
            if (sec == 2)
            {
                for (int i = 41; i < 46; i++)
                {
                    leds[i].color = Color.black;
                }
            }
            if (sec == 1)
            {
                for (int i = 46; i < 51; i++)
                {
                    leds[i].color = Color.black;
                }
            }
            if (sec == 0)
            {
                for (int i = 51; i < 56; i++)
                {
                    leds[i].color = Color.black;
                }
                StartCoroutine("Type3A",5);
            }
        }
    }
    /// <summary>
    /// Pattern 4 mirrors pattern 3: blue fills from the far end inward, 51–55 first and 31–35 last,
    /// one block per tick.
    /// </summary>
    IEnumerator Type4A(float sec)
    {
       
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;

            if (sec == 4)
            {
                for (int i = 55; i > 50; i--)
                {
                    leds[i].color = Color.blue;
                }
            }

            if (sec == 3)
            {
                for (int i = 50; i > 45; i--)
                {
                    leds[i].color = Color.blue;
                }
            }

            if (sec == 2)
            {
                for (int i = 45; i > 40; i--)
                {
                    leds[i].color = Color.blue;
                }
            }
            if (sec == 1)
            {
                for (int i = 40; i > 35; i--)
                {
                    leds[i].color = Color.blue;
                }
            }
            if (sec == 0)
            {
                for (int i = 35; i > 30; i--)
                {
                    leds[i].color = Color.blue;
                }
                StartCoroutine("Type4B",6);
            }
        }
    }
    /// <summary>
    /// At sec 5, LEDs 30 to 55 go black and all the red LEDs light at once. The red then drains
    /// from 21–25 back to 1–5, ending blank before Type4A restarts the fill.
    /// </summary>
    IEnumerator Type4B(float sec)
    {
        
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.2f);
            sec -= 1f;
            if (sec == 5)
            {
                for (int i = 55; i > 29; i--)
                {
                    leds[i].color = Color.black;
                }
                for (int i = 1; i < 26; i++)
                {
                    leds[i].color = Color.red;
                }
            }
            if (sec == 4)
            {
                for (int i = 21; i < 26; i++)
                {
                    leds[i].color = Color.black;
                }
            }
            if (sec == 3)
            {
                for (int i = 16; i < 21; i++)
                {
                    leds[i].color = Color.black;
                }
            }
            if (sec == 2)
            {
                for (int i = 11; i < 16; i++)
                {
                    leds[i].color = Color.black;
                }
            }
            if (sec == 1)
            {
                for (int i = 6; i < 11; i++)
                {
                    leds[i].color = Color.black;
                }
            }
            if (sec == 0)
            {
                for (int i = 1; i < 6; i++)
                {
                    leds[i].color = Color.black;
                }
                StartCoroutine("Type4A",5);
            }
        }
    }
}
