/*
 * A short-lived hit object, removed after about 5 seconds or on any collision; hitting
 * "Iron_man_mark_II1" also lowers "staminairon" by 0.004, adds one to "spiderbounies" and sets
 * "ironhead" to 1.
 */
using UnityEngine;

public class NewBehaviourScript3 : MonoBehaviour {
	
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
		
		// Lerp clamps t at 1, so with 1000*deltaTime the scale reaches its target in one frame at
		// any rate up to 1000 fps.
		transform.localScale=Vector3.Lerp(transform.localScale,new Vector3(0.04f,0.16f,0.16f),1000*Time.deltaTime);	
	}
	
	void OnCollisionEnter(Collision collision) 
	{	
		if(collision.gameObject.name=="Iron_man_mark_II1")
			{
				PlayerPrefs.SetFloat("staminairon",PlayerPrefs.GetFloat("staminairon")-0.004f);
				
				Destroy(gameObject);
				PlayerPrefs.SetInt("spiderbounies",PlayerPrefs.GetInt("spiderbounies")+1);
				
				PlayerPrefs.SetInt("ironhead",1);
				
				
			}
			
			else if(collision.gameObject.name=="amyna iron man(Clone)")
			{
				
				
				Destroy(gameObject);
				
				
			}
		else			
			{
			
			Destroy(gameObject);
			
			}
		
	}
	

}
