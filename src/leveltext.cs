using UnityEngine;

/// <summary>
/// Has no behaviour yet; it only marks the object.
/// </summary>
public class leveltext : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
