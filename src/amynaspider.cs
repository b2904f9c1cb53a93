using UnityEngine;

public class amynaspider : MonoBehaviour {

	/// <summary>
	/// The shield lasts about two seconds, then removes itself.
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
