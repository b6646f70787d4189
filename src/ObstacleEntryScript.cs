using UnityEngine;
using System.Collections;

/// <summary>
/// Owns the obstacle pool and the start delay for placing obstacles.
/// </summary>
public class ObstacleEntryScript : MonoBehaviour {
	
	//pool of the obstacles 
	
	public GameObject[] enemyPool;
	
	//camera 
	
	private GameObject myCam;
	//switch 
	
	private Transform switchStart,switchEnd;
	
	//target 
	
	private GameObject target;
	
	//decide to palce obstacle
	
	private bool placeObstacle;
	
	private int randomEnemy;
	// Use this for initialization
	void Start () 
	{
		//get access to the Main Camera 
		
		myCam = GameObject.Find("MyCam");
		
		StartCoroutine(StartEnemyGeneration());
	}
	
	//Start Generation 
	
	IEnumerator StartEnemyGeneration(){
		// Obstacle placement is held off for the first 5 seconds after Start.
		yield return new WaitForSeconds(5);
		
		placeObstacle = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Do Nothing
	}
	
	//Select an enemy for the spawn Point
	//call it everytime a game object hits a spawn point
	
	public GameObject SelectEnemy()
	{
		//get a random enemy
		
		// An inactive pool entry counts as free. At least one entry must be inactive, or the loop
		// below never ends.
		randomEnemy = Random.Range(0, enemyPool.Length);
		
		while(enemyPool[randomEnemy].active)
		{
			randomEnemy = Random.Range(0, enemyPool.Length);
		}
		
		return enemyPool[randomEnemy];
	}
	
	public bool PlaceObstacle{get{return placeObstacle;}}
}
