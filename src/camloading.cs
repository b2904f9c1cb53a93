using UnityEngine;

public class camloading : MonoBehaviour {

	private string zone;
	private System.DateTime millis;
	private int aaa;
	// Use this for initialization
	void Start () {
		
		// Keeps the screen awake while loading.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	

	}
	
	// Update is called once per frame
	void Update () {
	
	if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			
		}
	}
}
