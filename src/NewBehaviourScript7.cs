/*
 * Plays a 0.5-second swing while "spiderhead" is 1: about 45° at 180°/s about a fixed pivot, then
 * back, after which the cached pose is restored, the flag cleared and the timer reset.
 */
using UnityEngine;

public class NewBehaviourScript7 : MonoBehaviour {
	
	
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
		
		if(PlayerPrefs.GetInt("spiderhead")==1)
		{
			
					// At 6 or more, the swing freezes in place with the flag still set.
					if(PlayerPrefs.GetInt("ironbounies")<6)
			{
		 
			if(timer>(0.5f/2))
			{
				transform.RotateAround(new Vector3(-0.8784446f,0.7113453f,-7.039938f),Vector3.forward,180*Time.deltaTime);
			
				timer=timer-Time.deltaTime;	
			}
			
			else if(timer<(0.5f/2)&&timer>=0)
			{
					transform.RotateAround(new Vector3(-0.8784446f,0.7113453f,-7.039938f),Vector3.forward,-180*Time.deltaTime);
			
				timer=timer-Time.deltaTime;	
				
			}
			
			else
			{
				transform.position=pos;
				transform.rotation=rot;
				PlayerPrefs.SetInt("spiderhead",0);
				timer=0.5f;
			}
			}
		}
	
	}
}
