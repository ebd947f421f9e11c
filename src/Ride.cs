/*
 * Swings one of two hand images back and forth without end, turning it one degree per step, for
 * whichever of Right or Left was called. Each handler stops any running swing, shows its own hand
 * and hides the other. It then resets its image to -45 degrees and starts the matching Up
 * coroutine. Up and Down then start each other in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ride : MonoBehaviour
{
    public Image rightHand;
    public Image leftHand;
    public Transform rightImage;
    public Transform leftImage;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Right()
    {
        StopAllCoroutines();
        rightHand.gameObject.SetActive(true);
        leftHand.gameObject.SetActive(false);
        // Sets the image 45 degrees back from upright before the wave starts, whatever angle an
        // earlier wave left it at.
        rightImage.eulerAngles = new Vector3(0, 0, -45);
        // 91 only caps the loop; the 90-step turn check inside RightUp fires first and starts
        // RightDown.
        StartCoroutine("RightUp",91);
    }

    public void Left()
    {
        StopAllCoroutines();
        rightHand.gameObject.SetActive(false);
        leftHand.gameObject.SetActive(true);
        leftImage.eulerAngles = new Vector3(0, 0, -45);
        StartCoroutine("LeftUp", 91);
    }

    IEnumerator RightUp(float sec)
    {
        // k counts the degrees turned in this pass. From -45, ninety +1 steps reach +45, where the
        // swing reverses; RightDown's ninety -1 steps bring it back to -45.
        float k = 0;
        while (sec > 0)
        {
            // A wait this short resumes on the next frame, so the image turns about one degree per
            // frame.
            yield return new WaitForSeconds(0.001f);
            sec -= 1;
            rightImage.Rotate(new Vector3(0, 0, 1));
            
            k += 1;

            if (k >= 90)
            {
                // Stopping first ends this pass before the Down pass starts, so only one of them
                // turns the image.
                StopAllCoroutines();
                StartCoroutine("RightDown", 91);
            }
        }
    }

    IEnumerator RightDown(float sec)
    {
        float k = 0;

        while (sec > 0)
        {
            yield return new WaitForSeconds(0.001f);
            sec -= 1;
            rightImage.Rotate(new Vector3(0, 0, -1));
            
            k -= 1;
            if (k <= -90)
            {
                StopAllCoroutines();
                StartCoroutine("RightUp", 91);
            }
        }
    }

    IEnumerator LeftUp(float sec)
    {
        float k = 0;
        while (sec > 0)
        {
            yield return new WaitForSeconds(0.001f);
            sec -= 1;
            leftImage.Rotate(new Vector3(0, 0, 1));
           
            k += 1;

            if (k >= 90)
            {
                StopAllCoroutines();
                StartCoroutine("LeftDown", 91);
            }
        }
    }
    IEnumerator LeftDown(float sec)
    {
        float k = 0;

        while (sec > 0)
        {
            yield return new WaitForSeconds(0.001f);
            sec -= 1;
            leftImage.Rotate(new Vector3(0, 0, -1));
          
            k -= 1;
            if (k <= -90)
            {
                StopAllCoroutines();
                StartCoroutine("LeftUp", 91);
            }
        }
    }
}
