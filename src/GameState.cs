using UnityEngine;

/// <summary>
/// State of the run, on GameManager. None until a run starts.
/// </summary>
public class GameState : MonoBehaviour {

	public enum GameStateEnum {
		None,
		GameStart,
		GameOver
	};

	public GameStateEnum gameStateObj = GameStateEnum.None;
}
