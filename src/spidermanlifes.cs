using UnityEngine;

/// <summary>
/// Empty component attached only as a scene marker.
/// </summary>
public class spidermanlifes : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
