using UnityEngine;

public class camera1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Clears the new-game marker each time the menu loads.
		PlayerPrefs.SetInt("new1",0);
		// Keeps any saved level above 1 and sets everything else, including no saved level, to 1.
		if(PlayerPrefs.GetInt("level")>1)
		{
		}
		
		
		else
		{
		PlayerPrefs.SetInt("level",1);
			
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	

	}
	
	// Update is called once per frame
	void Update () {
	
	if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			
		}
	}
}
