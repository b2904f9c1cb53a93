/*
 * Swings handsp for the "spider" side: when "poios" is "spider" and "start" is 1 it acts on its
 * own, otherwise it follows presses on this object's collider. The rest pose cached in Start is
 * restored before every turn of -90° about a fixed pivot. Signals go through PlayerPrefs:
 * "rikseiron" is set for each swing, and "rikse1" is read and cleared when rolling to spawn istos.
 */
using UnityEngine;

public class NewBehaviourScript5 : MonoBehaviour {
	
	public GameObject handsp;
	Vector3 pos;
	Quaternion rot;
	
	Vector3 bodyPos;
	Quaternion bodyRot;
	
	bool papse;
	
	public GameObject istos;
	public float speed=3;
	
	/// <summary>
	/// Set to 2 when istos spawns; after it runs below zero it snaps to -1, and only then do the
	/// amyna&lt;-0.5 checks pass.
	/// </summary>
	private float amyna=-1;
	private float epith=1;	
	private float rixno=2;
	private float fylao=0.8f;


	
	// Use this for initialization
	void Start () {
		
		PlayerPrefs.SetInt("start",0);
				pos=handsp.transform.position;
		rot=handsp.transform.rotation;
		
		bodyPos=transform.position;
		bodyRot=transform.rotation;
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Every 3 seconds "spiderbounies" is zeroed, so reaching 4 means that many within the
		// current window, which switches to the fixed 0.3 and 0.5 values below.
		if(speed>=0)
		{
			speed-=Time.deltaTime;
		}
		
		else
		{
			
			PlayerPrefs.SetInt("spiderbounies",0);
			speed=3;
		}	
		
		if(PlayerPrefs.GetInt("spiderbounies")>=4)
		{
			rixno=0.3f;
			fylao=0.5f;
		}
		
	
		else
		{
			// Level 1 gives fylao 0.85 and rixno 0.53; level 4 gives 0.7 and 0.32, so spawning
			// istos grows likelier and swings come sooner.
			fylao=0.9f-(PlayerPrefs.GetInt("level")/10.0f)*0.5f;
			rixno=0.6f-(PlayerPrefs.GetInt("level")/10.0f)*0.7f;
		}
		
	
		
		if(PlayerPrefs.GetString("poios")=="spider"&&PlayerPrefs.GetInt("start")==1)
		{
			
			if(PlayerPrefs.GetInt("rikse1")==1&&amyna<-0.5f)
			{
			
					// With the body at its cached position, each "rikse1" signal gets one roll
					// against fylao; otherwise the flag stays set.
					if(transform.position==bodyPos)
					{	
						if(Random.Range(0f,1f)>fylao)
						{
							Instantiate(istos, new Vector3(0.4970399f,0.6523681f,-7.137344f), istos.transform.rotation);	
							amyna=2f;
						}
						
						PlayerPrefs.SetInt("rikse1",0);
					}
				
				
			}	
			
			
			
			if(amyna>=0)
			{
				amyna-=Time.deltaTime;
			}
			else
			{
				amyna=-1;
			}
			
			
			if(epith>=0)
			{
				epith-=Time.deltaTime;
			}
			
			
			
			else if(epith>-0.3f&&epith<0f&&amyna<-0.5f)
			{
				// For about 0.3 s after epith passes zero, handsp is held turned; a still-running
				// amyna sends control to the else instead, which rerolls epith without setting
				// "rikseiron".
				epith-=Time.deltaTime;
					handsp.transform.position=pos;
					handsp.transform.rotation=rot;
				handsp.transform.RotateAround(new Vector3(0.863686f,0.6886338f,-7.167874f),Vector3.forward,-90);
			}
			
			else
			{
				
				// A fresh wait from 0 to rixno, e.g. under 0.25 s at level 5.
				epith=Random.Range(0.0f,rixno);
				if(amyna<-0.5f)
				{
					PlayerPrefs.SetInt("rikseiron",1);	
					handsp.transform.RotateAround(new Vector3(0.863686f,0.6886338f,-7.167874f),Vector3.back,-90);
					handsp.transform.position=pos;
					handsp.transform.rotation=rot;
				}
				
			}
		}
		else
		{
		
			if(Input.touchCount==1)
			{
				if(Input.GetTouch(0).phase==TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					RaycastHit hit;
						// The ray counts only if it hits this object's own collider within 100
						// units.
						if(collider && collider.Raycast(ray, out hit, 100.0f))
						{
							handsp.transform.position=pos;
						handsp.transform.rotation=rot;
					handsp.transform.RotateAround(new Vector3(0.863686f,0.6886338f,-7.167874f),Vector3.forward,-90);
			
							}
				}
				else if(Input.GetTouch(0).phase==TouchPhase.Ended)
					{
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					RaycastHit hit;
						if(collider && collider.Raycast(ray, out hit, 100.0f))
						{
							handsp.transform.RotateAround(new Vector3(0.863686f,0.6886338f,-7.167874f),Vector3.back,-90);
							PlayerPrefs.SetInt("rikseiron",1);	
						
					handsp.transform.position=pos;
					handsp.transform.rotation=rot;
							
							}
						}
				}
			else if(Input.touchCount==2&&Input.GetTouch(1).phase==TouchPhase.Began)
			{
				
							// Two fingers spawn the shield once, as the second one lands.
							Instantiate(istos, new Vector3(0.4970399f,0.6523681f,-7.137344f), istos.transform.rotation);

			}
			
			
			
			if(Input.GetMouseButtonDown(0))
			{
					
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
			
					if(collider && collider.Raycast(ray, out hit, 100.0f))
					{
						handsp.transform.position=pos;
						handsp.transform.rotation=rot;
					handsp.transform.RotateAround(new Vector3(0.863686f,0.6886338f,-7.167874f),Vector3.forward,-90);
			
					}
			}
			else if(Input.GetMouseButtonUp(0))
			{
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
			
					if(collider && collider.Raycast(ray, out hit, 100.0f))
					{
					handsp.transform.RotateAround(new Vector3(0.863686f,0.6886338f,-7.167874f),Vector3.back,-90);
						PlayerPrefs.SetInt("rikseiron",1);	
						
					handsp.transform.position=pos;
					handsp.transform.rotation=rot;
						
					}
			}
		}	
	}
}
