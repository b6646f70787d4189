using UnityEngine;

/// <summary>
/// Entry marker of a coin pattern. When it comes into view, it switches on its whole parent
/// pattern.
/// </summary>
public class CoinEntry : MonoBehaviour {
	
	private GameObject coinPattern;
	
	// Use this for initialization
	void Start () {
		
		coinPattern = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
    /// OnBecameVisible is called when the renderer became visible by any camera.
    /// </summary>
    void OnBecameVisible()
    {
		//Set the targetPoint
		
			Debug.Log("Visible");
        	// This is recursive so coins collected in an earlier pass are shown again.
        	coinPattern.SetActiveRecursively(true);
    
			
    }

}
