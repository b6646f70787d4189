using UnityEngine;

/// <summary>
/// Exit marker: when it leaves every camera, the parent pattern is hidden and its coins are
/// restored for reuse.
/// </summary>
public class CoinExit : MonoBehaviour {
	
	private GameObject coinPattern;
	
	// Use this for initialization
	void Start () {
	
		coinPattern = transform.parent.gameObject;
	}
	
	/// <summary>
    /// OnBecameInvisible is called when the renderer is no longer visible by any
    /// camera.
    /// </summary>
    void OnBecameInvisible()
    {
       coinPattern.active = false;
		
		//Also set any other game object under the pattern to false agin if an exception remained
		
		foreach(Transform child in coinPattern.transform)
		{
			// activeSelf is each child's own flag, so this re-enables coins hidden during the run
			// while the parent stays inactive.
			if(!child.gameObject.activeSelf)
			{
				child.gameObject.active =true;
			}
		}
    }
}
