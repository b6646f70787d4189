/*
 * During unpaused play, Escape records the real time and opens the pause panel.
 */
using UnityEngine;

public class GamePlayBackHanldeScript : MonoBehaviour {
	public ClickManagerHUD clickHUD;
	public float timeValue;
	void Start() {

}
	void Update() {
		// When the time scale is 0, deltaTime is 0, so this check blocks re-pausing while already
		// paused.
		if(Input.GetKey("escape") && Time.deltaTime !=0) {
			timeValue = Time.realtimeSinceStartup;
			clickHUD.GamePauseHUD();
		}
	}
}
