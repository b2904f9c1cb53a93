/*
 * Plays a 0.5-second swing while "ironhead" is 1: about 45° at -180°/s about a fixed pivot, then
 * back, after which the cached pose is restored, the flag cleared and the timer reset.
 */
using UnityEngine;

public class NewBehaviourScript4 : MonoBehaviour {

	Vector3 pos;
Quaternion rot;

	private float timer=0.5f;	
	

	// Use this for initialization
	void Start () {

		pos=transform.position;
		rot=transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetInt("ironhead")==1)
		{
		// At 8 or more, the swing freezes where it is and "ironhead" stays set.
		if(PlayerPrefs.GetInt("spiderbounies")<8)
		{
			if(timer>(0.5f/2))
			{
				transform.RotateAround(new Vector3(0.863686f,0.7532454f,-7.057299f),Vector3.forward,-180*Time.deltaTime);
			
				timer=timer-Time.deltaTime;	
			}
			
			else if(timer<(0.5f/2)&&timer>=0)
			{
					transform.RotateAround(new Vector3(0.863686f,0.7532454f,-7.057299f),Vector3.forward,180*Time.deltaTime);
			
				timer=timer-Time.deltaTime;	
				
			}
			
			else
			{
				transform.position=pos;
				transform.rotation=rot;
				PlayerPrefs.SetInt("ironhead",0);
				timer=0.5f;
			}
		}
	}
	}
}
