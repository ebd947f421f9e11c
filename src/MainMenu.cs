/*
 * Serves as a menu whose button handlers each load one scene by name and count those loads across
 * sessions. Start reads the stored count into openCount and the consent flag from PlayerPrefs.
 * Every scene handler then increments openCount and writes it back under the same key, so Start
 * must have loaded the count before any handler runs. OpenConsent loads its scene without touching
 * the count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public int openCount;
    int euconsent;
    public Button consentBut;

    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs.GetInt yields 0 for a key that was never set, so on a first run the count
        // starts from zero.
        openCount = PlayerPrefs.GetInt("xCount");
        euconsent = PlayerPrefs.GetInt("consent");
        // Any nonzero stored value shows the button; zero or an absent key leaves the button in
        // whatever active state the scene gave it.
        if (euconsent != 0)
        {
            consentBut.gameObject.SetActive(true);
        }

        
    }

    public void Arrow()
    {
        // LoadScene does not finish loading until the next frame, so the counting lines after it
        // still run in this handler.
        SceneManager.LoadScene("arrow");
        openCount++;
        PlayerPrefs.SetInt("xCount",openCount);
    }

    public void Siren()
    {
        SceneManager.LoadScene("siren");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void Help()
    {
        SceneManager.LoadScene("help");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void Stop()
    {
        SceneManager.LoadScene("stop");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void Sos()
    {
        SceneManager.LoadScene("sos");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void GetRide()
    {
        SceneManager.LoadScene("getride");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void Slow()
    {
        SceneManager.LoadScene("slow");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }
    public void StopWatch()
    {
        SceneManager.LoadScene("timer");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void Taxi()
    {
        SceneManager.LoadScene("taxi");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void Wave()
    {
        SceneManager.LoadScene("wave");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void FreeHand()
    {
        SceneManager.LoadScene("freehand");
        openCount++;
        PlayerPrefs.SetInt("xCount", openCount);
    }

    public void OpenConsent()
    {
        SceneManager.LoadScene("euconsent");
    }
}
