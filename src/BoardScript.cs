using UnityEngine;

/// <summary>
/// Leaderboard component on BoardManager; looked up only.
/// </summary>
public class BoardScript : MonoBehaviour {
}
