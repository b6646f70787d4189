using UnityEngine;

/// <summary>
/// Holds the pool of coin patterns, on GameManager.
/// </summary>
public class AllArrayHolderScript : MonoBehaviour {

	public GameObject[] coinPatternPool;

	/// <summary>
	/// Returns a random free pattern. An inactive pattern counts as free, so at least one must be
	/// inactive.
	/// </summary>
	public GameObject SelectCoinPattern () {
		int randomPattern = Random.Range(0, coinPatternPool.Length);

		while(coinPatternPool[randomPattern].active)
		{
			randomPattern = Random.Range(0, coinPatternPool.Length);
		}

		return coinPatternPool[randomPattern];
	}
}
