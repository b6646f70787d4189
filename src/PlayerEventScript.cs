using UnityEngine;

/// <summary>
/// On the hero's model (astroboy).
/// </summary>
public class PlayerEventScript : MonoBehaviour {

	/// <summary>
	/// Called when the boost ends: the model goes back to its normal run.
	/// </summary>
	public void ReduceSpeed () {
		animation.CrossFade("kidRunNew");
	}
}
