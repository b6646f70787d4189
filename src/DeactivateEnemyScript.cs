using UnityEngine;

/// <summary>
/// Hides an obstacle once it is off screen and restores the mesh or texture swapped on it during
/// play.
/// </summary>
public class DeactivateEnemyScript : MonoBehaviour {
	
	public Mesh barrigadeOriginalMesh,barrigadeSmallOriginalMesh;
	public Texture stoneOriginalTexture;
	
	/// <summary>
    /// OnBecameInvisible is called when the renderer is no longer visible by any
    /// camera.
    /// </summary>
    void OnBecameInvisible()
    {
        // Destroy the whole pattern for the small and large Barrigade 
		if((gameObject.name.Equals("barricade_new") || gameObject.name.Equals("barricade_small")) && !transform.parent.gameObject.activeSelf)
		{
			transform.parent.gameObject.SetActiveRecursively(false);
		}
			
		else if(gameObject.active){
			gameObject.active = false;
		}
		//reset the original meshes to the arrow pattern 
			//small Barrigade Meshes 
		
		if(gameObject.name.Equals("barricade_small"))
		{
			gameObject.GetComponent<MeshFilter>().mesh = barrigadeSmallOriginalMesh;
		}
		
			//big Barrigade 
		
		if(gameObject.name.Equals("barricade_new"))
		{
			gameObject.GetComponent<MeshFilter>().mesh = barrigadeOriginalMesh;
		}
		
		//reset textures for the obstacle stone 
		
		if(gameObject.name.Equals("Obstacle_stoneEnd"))
		{
			// This assumes a child named "stone_mesh" exists under the stone obstacle.
			GameObject stoneMesh = transform.FindChild("stone_mesh").gameObject;
			stoneMesh.renderer.material.mainTexture = stoneOriginalTexture;
		}
	}
}
