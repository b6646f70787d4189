/*
 * Handles the back key on the main menu and shows an ad interstitial once per app run. A
 * one-second delay after the panel is enabled keeps a held back key from acting at once. Escape
 * either opens the rate dialog or calls Manager.Stop, depending on the "ratequit" preference. The
 * "rateapp" counter grows with each handled press.
 */
using UnityEngine;
using System.Collections;

public class MenuBackHandleScript : MonoBehaviour
{

    private bool backValue;
    private bool isReady;
    public GameObject RateDialogBox;
    ScoreManager scoreScript;
    // Use this for initialization
	void Start()
	{
		scoreScript = GameObject.Find ("GameManager").GetComponent<ScoreManager> ();


		// ShowAdd is reset to 0 on quit, so the interstitial appears once per run.
		if (PlayerPrefs.GetInt ("ShowAdd") == 0)

		{
			AdMobAndroid.displayInterstital ();
			PlayerPrefs.SetInt ("ShowAdd", 1);
		}
	}

    void OnEnable() {
        // backValue stays false for the first second, and OnDisable clears it again.
        StartCoroutine("WaitAndPrint");
    
    }

    void OnDisable() {
        backValue = false;
    
    }

    IEnumerator WaitAndPrint() {
        yield return new WaitForSeconds(1f);
        backValue = true;
    
    }
    
    void Update() {
        if (Input.GetKey("escape")) {
            
            // Until the user has chosen to rate, a ready Escape press shows the rate dialog and
            // bumps the counter. Once "ratequit" is "yes", Escape calls Manager.Stop without
            // waiting for the delay.
            if (PlayerPrefs.GetInt("rateapp") % 1 == 0 && !PlayerPrefs.GetString("ratequit").Equals("yes") && backValue)
            {
                backValue = false;
                int j = PlayerPrefs.GetInt("rateapp") + 1;
                PlayerPrefs.SetInt("rateapp", j);

            RateDialogBox.SetActive (true);
            }
            
            else if(backValue)
            {
                int i = PlayerPrefs.GetInt("rateapp") + 1;
                PlayerPrefs.SetInt("rateapp", i);
                backValue = false;
                Applicasa.Manager.Stop();
            }
            else if (PlayerPrefs.GetString("ratequit").Equals("yes"))
                {
                    Applicasa.Manager.Stop();
                }
        }
    }
    
    void OnApplicationQuit() {
        PlayerPrefs.SetInt("ShowAdd",0);

    }
    
    void RateLaterButton() {
        
        Applicasa.Manager.Stop();
    }
    
    void ShowRateLink() {
        
        Application.OpenURL("market://details?id=com.nightrunner.melrilin");
        // Saving "yes" keeps the rate dialog from opening on later Escape presses.
        PlayerPrefs.SetString("ratequit","yes");
        RateDialogBox.SetActive(false);
    }
}
