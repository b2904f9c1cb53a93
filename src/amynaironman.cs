using UnityEngine;

public class amynaironman : MonoBehaviour {

	/// <summary>
	/// The shield object lasts about two seconds, matching the 2-second shield cooldown.
	/// </summary>
	private float timer=2;
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if(timer>=0)
		{
		timer-=Time.deltaTime;
		}
		
		
		else
		{
			Destroy(gameObject);
			
		}
	
	}
}
