using UnityEngine;

/// <summary>
/// Spawn marker on the terrain. When it comes into view, it moves a free pooled obstacle onto its
/// first child.
/// </summary>
public class GenerateEnemyScript : MonoBehaviour {
	
	private ObstacleEntryScript obstacleEntryScript;
	private Transform mySpawnPoint;
	private GameObject target;
	private bool obstaclePlaced;
	private Transform objectLimit;
	
	private Transform camStart;
	// Use this for initialization
	void Start () 
	{
		camStart = Camera.main.transform.FindChild("CamStart");

		//In start the enemy should get the script which controls its spawn points and randomises the enemies 
		obstacleEntryScript = GameObject.Find("GameManager").GetComponent<ObstacleEntryScript>();
		
		//get the spawn point 
		
		mySpawnPoint = transform.GetChild(0);
	}
	
	/// <summary>
    /// Called when any renderer is visible by any camera.
    /// </summary>
    void OnBecameVisible()
    {
		
		// The child and the pool's script are fetched again here because OnBecameVisible can fire
		// before Start has assigned them.
		mySpawnPoint = transform.GetChild(0);
		obstacleEntryScript = GameObject.Find("GameManager").GetComponent<ObstacleEntryScript>();
	
		//When the enemey hits a target we get a random number to decide on which of the barrigade spawn points should he stay 
		
		int randomTerrain = Random.Range(0,4);
		
		// No obstacles are placed during the start delay in ObstacleEntryScript.
		if(obstacleEntryScript.PlaceObstacle)
		{
			// The marker's colour shows its state: green when it has placed an obstacle, cyan once
			// it is off screen.
			renderer.material.color = Color.green;
			//we first get an enemy
			target = obstacleEntryScript.SelectEnemy();
			
			//now we simple assign the enemies to the spawn points on the terrain
			//by just setting the barrigadeSpawnPoint of the enemy to the enemy 
			//itself
			
			target.transform.position = mySpawnPoint.position;
			
			//check if the target is a Barrigade and change its rotations to be perpendicular with the terrain
			
			if(target.name.Equals("barricade_new") || target.name.Equals("barricade_small"))
			{
				// A pooled barricade may still carry the tilt of an earlier side spawn point.
				target.transform.eulerAngles = Vector3.zero;
				//check what is the object no and change its euler angle according to the spwan points			
				if(mySpawnPoint.name.Equals("PosThreeTerrain"))
				{
					// Barricades on the side spawn points are rolled ±16.65735 degrees about z, so
					// they lie along the sloped terrain.
					target.transform.eulerAngles = new Vector3(0,0,16.65735f);
				}	
			}
				if(target.name.Equals("barricade_new") || target.name.Equals("barricade_small"))
				{
					//check what is the object no and change its euler angle according to the spwan points			
					if(mySpawnPoint.name.Equals("PosFirstTerrain"))
					{
						target.transform.eulerAngles = new Vector3(0,0,-16.65735f);
					}	
				}
			
			//in the end turn the enemy back on 
		
			target.SetActiveRecursively(true);
		}
		
		
		
    }
	
	
	/// <summary>
    /// OnBecameInvisible is called when the renderer is no longer visible by any
    /// camera.
    /// </summary>
    void OnBecameInvisible()
    {
        renderer.material.color = Color.cyan;
    }
}
