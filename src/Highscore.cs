using UnityEngine;

/// <summary>
/// Posts the score that StoreManagement keeps for submission to Facebook.
/// </summary>
public class Highscore : MonoBehaviour {

	private StoreManagement storeInformation;

	void Start () {
		storeInformation = GetComponent<StoreManagement>();
	}

	public void PostScoreLoggedInToFacebook () {
		Facebook.PostScore(storeInformation.ScoreToBeSubmitted);
	}

	/// <summary>
	/// The player is not signed in to Facebook yet, so the post signs in first.
	/// </summary>
	public void PostScoreToFacebook () {
		Facebook.Login();
		Facebook.PostScore(storeInformation.ScoreToBeSubmitted);
	}
}
