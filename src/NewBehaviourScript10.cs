using UnityEngine;

public class NewBehaviourScript10 : MonoBehaviour {

public GameObject ironhandd;

	// Use this for initialization
	void Start () {
	
	

	}
	
	// Update is called once per frame
	void Update () {
		
	// Moves 0.01 units along x each frame, so speed depends on frame rate.
	ironhandd.transform.position=new Vector3(ironhandd.transform.position.x+0.01f,ironhandd.transform.position.y,ironhandd.transform.position.z);	
		
	}
}
