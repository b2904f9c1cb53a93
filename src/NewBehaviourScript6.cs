/*
 * A short-lived hit object, removed after about 5 seconds or on any collision; hitting
 * "Spiderman1" also lowers "staminaspider" by 0.004, adds one to "ironbounies" and sets
 * "spiderhead" to 1.
 */
using UnityEngine;

public class NewBehaviourScript6 : MonoBehaviour {
	
	private float timer=5;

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
		
		// Lerp clamps t at 1, so at 100 fps or slower the scale snaps to target; at 200 fps each
		// frame covers half the gap.
		transform.localScale=Vector3.Lerp(transform.localScale,new Vector3(0.16f,0.16f,0.16f),100*Time.deltaTime);	
		
		
	}
	
	void OnCollisionEnter(Collision collision) 
	{	
			
			if(collision.gameObject.name=="Spiderman1")
			{
				PlayerPrefs.SetFloat("staminaspider",PlayerPrefs.GetFloat("staminaspider")-0.004f);
				
				Destroy(gameObject);
				
				PlayerPrefs.SetInt("ironbounies",PlayerPrefs.GetInt("ironbounies")+1);
				
				PlayerPrefs.SetInt("spiderhead",1);
			}
			else if(collision.gameObject.name=="amyna spiderman(Clone)")
			{
				
				
				Destroy(gameObject);
				
				
			}
		else			
			{
			
			Destroy(gameObject);
			
			}
		
	}
}
