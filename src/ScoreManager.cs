/*
 * Accumulates distance score and coin total for a run, and pushes life, coins and score to the HUD
 * each frame while the state is GameStart and time is not paused. Distance grows by 30 units per
 * second times DefaultDisVal, which PowerUpManager resets to 1. Coin gains are scaled by the
 * caller's multiplier.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    public int _Health;
    public int totalCoinCollect;
    public float DistanceCoverd;
    public int DefaultDisVal = 1;
    public ClickManagerHUD clickmanager;
    public int TotalHitCount;
    public PlayerScript alexMovementScript;
    private string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
    public NerdFlurry mNerdFlurry;
	// Use this for initialization
    private void Start()
    {
        mNerdFlurry = new NerdFlurry();
        mNerdFlurry.StartSession(FLURRY_API_KEY);
        mNerdFlurry.LogEvent("Test Runner Event", true);
    }
	void Update () {
        //calculate the score and health

        if (gameObject.GetComponent<GameState >().gameStateObj == GameState.GameStateEnum.GameStart && Time.timeScale!=0)
        {
            // At 60 fps deltaTime is about 0.0167, so each frame adds 0.5, or 1.0 when
            // DefaultDisVal is 2.
            TotaldistanceCoverd(30f * Time.deltaTime, DefaultDisVal);
            clickmanager.ShowLife(alexMovementScript.life);
            clickmanager.ShowStar(totalCoinCollect);
            clickmanager.ShowScore(DistanceCoverd);
        }
	}

    public void PlayerHealth(int DecHealth)
    {
        _Health = _Health - DecHealth;
    }

    public void totalCoinNormal(int setval, int powerset)
    {
        //powerset will sever as the multiplier or 1x time foe the coins
        totalCoinCollect = totalCoinCollect + (setval * powerset);

    }
    public void TotaldistanceCoverd(float setval, int powerset)
    {
        DefaultDisVal = powerset;
        DistanceCoverd = DistanceCoverd + (setval * powerset);

    }
}
