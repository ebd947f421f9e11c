/*
 * Drives a scrolling text sign: the player types a message, picks a colour, then scrolls the
 * backing image left or right or makes the text blink. Every effect is a self-restarting
 * coroutine, and each starter calls StopAllCoroutines first so only one effect runs at a time.
 * tempColor keeps the chosen colour for restarts and blinking, while textOn and colorOn stop the
 * text box and colour picker from opening together. Opening the text box hides the banner through
 * the AdBanner on "Ads"; closing it reloads the banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FreeHand : MonoBehaviour {
    string input;
    public InputField inputText;
    public Text outputText;
    public Image textBox;
    public Image backImage;
    public Image colorImage;
    Color tempColor;
    GameObject ads;
    AdBanner admob;
    bool textOn;
    bool colorOn;

    // Use this for initialization
    void Start () {
        tempColor = Color.white;
    }

    /// <summary>
    /// Relies on admob having been found by OpenTextBox, so it must follow that call; it then
    /// copies the typed text onto the sign.
    /// </summary>
    public void CloseInput()
    {
        textBox.gameObject.SetActive(false);
        admob.LoadBanner();
        textOn = false;
        input = inputText.text;
        outputText.text = input;
    }

    public void OpenTextBox()
    {
        if (!colorOn)
        {
        // The banner is looked up by object name each time the box opens.
        ads = GameObject.Find("Ads");
        admob = ads.GetComponent<AdBanner>();
        admob.DestroyBanner();
        textOn = true;
        textBox.gameObject.SetActive(true);
        inputText.text = string.Empty;
        }    
    }

    public void GetColor()
    {
        if (!textOn)
        {
            colorOn = true;
            colorImage.gameObject.SetActive(true);
        }
    }

    public void Reset()
    {
        StopAllCoroutines();

        tempColor = Color.white;
        outputText.color = tempColor;
        outputText.text = "Text";
        inputText.text = string.Empty;
        // Centres the back image horizontally, taking y from this component's own transform rather
        // than the image's.
        backImage.transform.localPosition = new Vector2(0, transform.localPosition.y);
        input = string.Empty;
    }

    public void StartLeft()
    {
        StopAllCoroutines();

        // Places the image at x = 1200, the far end of the leftward run.
        backImage.transform.localPosition = new Vector2(1200, transform.localPosition.y);
        outputText.color = tempColor;

        // 2400 caps the number of ticks; at 5 units per tick the 1200 to -1200 run takes 480 ticks
        // with unit scale, so the position check normally ends each pass.
        StartCoroutine("MoveLeft", 2400);
    }

    IEnumerator MoveLeft(float sec)
    {
        while (sec > 0)
        {
            // A 0.001 second wait resumes no sooner than the next frame, so the scroll speed
            // follows the frame rate.
            yield return new WaitForSeconds(0.001f);
            sec--;
            backImage.transform.Translate(Vector2.left * 5);
            if (backImage.transform.localPosition.x <= -1200)
            {
                // StopAllCoroutines ends this coroutine too, and StartLeft jumps the image back to
                // 1200 for the next pass.
                StopAllCoroutines();
                StartLeft();
            }
        }
    }

    /// <summary>
    /// Mirror of StartLeft, scrolling from -1200 towards 1200.
    /// </summary>
    public void StartRight()
    {
        StopAllCoroutines();

        backImage.transform.localPosition = new Vector2(-1200, transform.localPosition.y);
        outputText.color = tempColor;

        StartCoroutine("MoveRight", 2400);
    }

    IEnumerator MoveRight(float sec)
    {
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.001f);
            sec--;
            backImage.transform.Translate(Vector2.right * 5);
            if (backImage.transform.localPosition.x >= 1200)
            {
                StopAllCoroutines();
                StartRight();
            }
        }
    }

    /// <summary>
    /// Each colour button sets the text colour, saves it in tempColor for scroll restarts and
    /// blinking, and closes the picker.
    /// </summary>
    public void Color1()
    {
        outputText.color = new Color32(255, 255, 0, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Color2()
    {
        outputText.color = new Color32(0, 255, 0, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Color3()
    {
        outputText.color = new Color32(0, 255, 231, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Color4()
    {
        outputText.color = new Color32(0, 170, 255, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }
    public void Color5()
    {
        outputText.color = new Color32(199, 165, 255, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Color6()
    {
        outputText.color = new Color32(255, 11, 226, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Color7()
    {
        outputText.color = new Color32(255, 131, 146, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Color8()
    {
        outputText.color = new Color32(255, 0, 0, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Color9()
    {
        outputText.color = new Color32(255, 190, 0, 255);
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Color10()
    {
        outputText.color = Color.white;
        tempColor = outputText.color;
        colorOn = false;
        colorImage.gameObject.SetActive(false);
    }

    public void Blink()
    {
        StopAllCoroutines();
        backImage.transform.localPosition = new Vector2(0, transform.localPosition.y);
        // BlinkText counts 3 ticks of 0.3 seconds: black at 2, tempColor at 1, black at 0, then
        // Blink restarts it, so after the first pass the text shows for 0.3 seconds in every 0.9.
        StartCoroutine("BlinkText", 3);
    }

    IEnumerator BlinkText(float sec)
    {
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.3f);
            sec--;
            if (sec == 2)
                {
                outputText.color = Color.black;
                }
            if (sec == 1)
                {
                outputText.color = tempColor;
                }
            if (sec == 0)
            {
                outputText.color = Color.black;
                Blink();
            }
        }
    }
}
