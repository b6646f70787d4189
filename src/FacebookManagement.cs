using UnityEngine;

/// <summary>
/// Facebook component on ApplicasaManagement; looked up only.
/// </summary>
public class FacebookManagement : MonoBehaviour {
}
