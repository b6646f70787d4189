/*
 * Runs the settings panel. The sound toggle is stored under the "sound" preference, which is also
 * read by ClickManagerHUD, and it mutes or unmutes the audio sources found at Start. The reminder
 * and notification toggles only swap their sprite and label and save nothing. Start sets the sound
 * icon and label from the stored preference, and later clicks treat the sprite name as the current
 * state.
 */
using UnityEngine;

public class SettingHUD : MonoBehaviour
{
    
    public GameObject menuHUD;
    public GameObject settingHUD;
    public GameObject soundBtn;
    public GameObject reminderBtn;
    public GameObject notificationBtn;
    public GameObject privacyBtn;
    public GameObject cancelBtn;
    AudioSource[] audioSources;
    UISlicedSprite bg;
    UILabel label;
    AudiomanagerScript audiomanagerScriptReff;
    
    // Use this for initialization
    void Start()
	{
		audiomanagerScriptReff = GameObject.Find ("AudioManager").GetComponent<AudiomanagerScript> ();
		
		
		
		// Captured once, so sources created after Start are left untouched by the sound toggle.
		audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];


		bg = soundBtn.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite> ();
		label = soundBtn.transform.FindChild ("Sound_Label").gameObject.GetComponent<UILabel> ();


		// Only the stored value "off" starts muted. Any other value shows Sound On and unmutes.
		if (PlayerPrefs.GetString ("sound").Equals ("off")) {
						bg.spriteName = "sound_off";
						label.text = "Sound Off";
						StopSound ();
				} else {
			bg.spriteName = "sound_on";
						label.text = "Sound On";
						StartSound ();
				}
    }
    
	void SoundButton()
	{

		audiomanagerScriptReff.MenuBtnSoundSound ();
			Debug.Log ("val..." + PlayerPrefs.GetString ("sound"));
						// The sprite name is read as the current state, and the preference, sprite
						// and label are all updated together so they stay consistent.
						if (bg.spriteName == "sound_on") {
								PlayerPrefs.SetString ("sound", "off");
								bg.spriteName = "sound_off";
								
								label.text = "Sound Off";
								StopSound ();
						} else {
								PlayerPrefs.SetString ("sound", "on");
								bg.spriteName = "sound_on";
						
								label.text = "Sound On";
								StartSound ();
						}
				
		}
  
    void StartSound() {
        
        foreach (AudioSource asc in audioSources) {
            asc.mute = false;
        }
    }
    
    void StopSound() {
        
        foreach (AudioSource asc in audioSources) {
            asc.mute = true;
        }
    }
    
    void ReminderBtn() {

        // These child lookups run on every click. The local names hide the sound button's fields.
        UISlicedSprite bg = reminderBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        UILabel label = reminderBtn.transform.FindChild("Reminder_Label").gameObject.GetComponent<UILabel>();
        // Any sprite name other than "reminder_on" switches to on, so an unexpected name also ends
        // in the on state.
        if (bg.spriteName == "reminder_on") {
            bg.spriteName = "reminder_off";
            label.text = "Reminder Off";
        } else {
            bg.spriteName = "reminder_on";
            label.text = "Reminder On";
        }
    }
    
    void NotificationBtn() {

        UISlicedSprite bg = notificationBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        UILabel label = notificationBtn.transform.FindChild("Notification_Label").gameObject.GetComponent<UILabel>();
        if (bg.spriteName == "notification_on") {
            bg.spriteName = "notification_off";
            label.text = "Notification Off";
        } else {
            bg.spriteName = "notification_on";
            label.text = "Notification On";
        }
    }
    
    void PrivacyBtn() {

		audiomanagerScriptReff.MenuBtnSoundSound ();
        // Opens the privacy policy page in the system browser.
        Application.OpenURL ("http://melrilin.example/unity/policy.html");
    }
    
    void CancelBtn() {

										audiomanagerScriptReff.MenuBtnSoundSound ();
												// Returns to the main menu by swapping which of the
												// two panels is active.
												menuHUD.SetActive (true);
												settingHUD.SetActive (false);
										}
}
