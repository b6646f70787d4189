using UnityEngine;

/// <summary>
/// Restores the pattern's starting local position each time it is re-enabled.
/// </summary>
public class CoinPatternScrpt : MonoBehaviour {

	bool pass;
	//initial pos of the coin pattern 
	
	private Vector3 pos;
	// Use this for initialization
	void Start () {
		
		pos = this.transform.localPosition;
		
		pass = true;
	}
	
	void OnEnable(){
		// The first OnEnable runs before Start, while pass is still false. This keeps the zero
		// default in pos from being applied.
		if(pass){
			this.transform.localPosition = pos;
		}
	}
	
	//Public Properties 
	
	public Vector3 CoinInitialPosition { get{return pos;} }
		
	
}
