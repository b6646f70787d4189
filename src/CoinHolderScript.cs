using UnityEngine;

/// <summary>
/// Places one free coin pattern at this holder's CoinSpawn1 child every time the holder is enabled.
/// </summary>
public class CoinHolderScript : MonoBehaviour
{
	public GameObject[] coinPattern;
	Transform coinSpawnPoint;
	private GameObject selectedCoinPattern;

	void Start()
	{

	}
	void OnEnable()
	{
		coinSpawnPoint = transform.FindChild ("CoinSpawn1");

		// Takes the first pattern that is inactive. If every pattern is active, none is placed.
		selectedCoinPattern = null;
		foreach (GameObject obs in coinPattern) {
			if (!obs.activeSelf) { 
				selectedCoinPattern = obs;
				break;
			}
		}


		if (selectedCoinPattern == null)
			return;
		selectedCoinPattern.transform.position = coinSpawnPoint.position;
		selectedCoinPattern.SetActiveRecursively (true);
	}

}
