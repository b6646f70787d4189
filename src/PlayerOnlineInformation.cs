using UnityEngine;

/// <summary>
/// Tells whether the device can reach the network, on the ApplicasaStore object.
/// </summary>
public class PlayerOnlineInformation : MonoBehaviour {

	public bool IsPlayerOnline {
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}
}
