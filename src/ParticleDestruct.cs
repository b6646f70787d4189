/*
 * Deactivates the parent object when its private Destroy method runs.
 */
using UnityEngine;

public class ParticleDestruct : MonoBehaviour {

	private GameObject particleHolder;
	
	void Destroy()
	{
		particleHolder = transform.parent.gameObject;
		
		particleHolder.SetActive(false);
	}
}
