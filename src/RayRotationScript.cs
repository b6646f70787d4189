/*
 * Spins this object about its z axis at 120 degrees per second, but only while the game state is
 * GameStart.
 */
using UnityEngine;

public class RayRotationScript : MonoBehaviour {

    private GameState gameManagerState;
	// Use this for initialization
	void Start () {

        gameManagerState = GameObject.Find("GameManager").GetComponent<GameState>();
	}

    void Update()
    {
        if (gameManagerState.gameStateObj == GameState.GameStateEnum.GameStart)
        {
            transform.Rotate(Vector3.forward * 120f * Time.deltaTime);
        }
    }
}
