using UnityEngine;

/// <summary>
/// A jungle background layer. Its animation starts when a run starts.
/// </summary>
public class BG_anim_Script : MonoBehaviour {

	public void StartBgAnim () {
		animation.Play();
	}
}
