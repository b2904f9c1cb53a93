using UnityEngine;

public class NewBehaviourScript9 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Keeps the screen awake on this scene.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape, the Android back key, currently does nothing.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			
		}
	}
}
