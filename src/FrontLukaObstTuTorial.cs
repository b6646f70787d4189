using UnityEngine;

/// <summary>
/// The enemy of the tutorial that the hero can jump on.
/// </summary>
public class FrontLukaObstTuTorial : MonoBehaviour {

	/// <summary>
	/// Jumped on from above: the enemy is beaten and leaves the run.
	/// </summary>
	public void LukaDead () {
		gameObject.SetActiveRecursively(false);
	}
}
