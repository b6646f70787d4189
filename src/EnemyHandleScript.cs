/*
 * Declares a component whose only member is a private Transform field.
 */
using UnityEngine;

public class EnemyHandleScript : MonoBehaviour {
	
	
	private Transform targetSpawnPoint;
	
}
