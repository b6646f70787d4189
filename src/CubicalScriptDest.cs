/*
 * Deactivates this object's parent hierarchy when DestTimeInerval runs.
 */
using UnityEngine;

public class CubicalScriptDest : MonoBehaviour {

	void OnBecameInvisible()
	{
	}

	void DestTimeInerval()
	{
		transform.parent.gameObject.SetActiveRecursively(false);
	}
}
