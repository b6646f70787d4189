/*
 * Sets a flag when this object's renderer becomes visible; it stays set until cleared through
 * CreateNewTerrain.
 */
using UnityEngine;

public class CubicalScript : MonoBehaviour {

	bool createNewTerrain;
	void OnBecameVisible()
	{
		createNewTerrain = true;
	}

    public bool CreateNewTerrain
    {
        get
        {
            return createNewTerrain;
        }
        set
        {
            createNewTerrain = value;
        }
    }
}
