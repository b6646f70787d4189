/*
 * While active, Escape reloads the test scene, but only more than one second after the back key
 * opened the pause panel.
 */
using UnityEngine;

public class GamePauseBackHandleScript : MonoBehaviour {

	private bool backValue;

	public GamePlayBackHanldeScript gamevalue;
	void Start() {

}
	void Update() {
		if (Input.GetKey ("escape") && (Time.realtimeSinceStartup > gamevalue.timeValue + 1)) {
			Application.LoadLevel ("test");
		}
	}
}
