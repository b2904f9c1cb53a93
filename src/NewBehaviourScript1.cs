/*
 * Swings handsp: when "poios" is "iron" and "start" is 1 it swings on its own, otherwise it
 * follows presses on this object's collider. Before each turn, handsp is reset to the rest pose
 * cached in Start and then turned 90° about a fixed pivot, so turns never pile up. Other scripts
 * are signalled through PlayerPrefs: "rikse" is set for each swing, and "rikseiron1" is read and
 * cleared to decide on spawning istos.
 */
using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour {

	public GameObject handsp;
	Vector3 pos;
	Quaternion rot;
	
	Vector3 bodyPos;
	Quaternion bodyRot;
	
	bool papse;
	
	public GameObject istos;
	public float speed=3;
	
	/// <summary>
	/// amyna is set to 2 when istos spawns, counts down, then snaps to -1; the amyna&lt;-0.5 checks
	/// pass only after that snap.
	/// </summary>
	private float amyna=-1;
	private float epith=1;	
	private float rixno=3;
	private float fylao=0.8f;

	
	// Use this for initialization

	void Start () {
		
		PlayerPrefs.SetInt("start",0);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		PlayerPrefs.SetString("poios","iron");
				pos=handsp.transform.position;
		rot=handsp.transform.rotation;
		
		bodyPos=transform.position;
		bodyRot=transform.rotation;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// speed is a repeating 3-second window; each time it runs out "ironbounies" is zeroed, so
		// the >=4 test counts only what built up within the current window.
		if(speed>=0)
		{
			speed-=Time.deltaTime;
		}
		
		else
		{
			
			PlayerPrefs.SetInt("ironbounies",0);
			speed=3;
		}	
		
		if(PlayerPrefs.GetInt("ironbounies")>=4)
		{
			rixno=0.3f;
			fylao=0.5f;
		}
		
		else
		{
			// Level is divided by 10.0f, so level 1 gives fylao 0.85 and rixno 0.53, and level 5
			// gives 0.65 and 0.25: the spawn chance 1-fylao rises and waits shrink.
			fylao=0.9f-(PlayerPrefs.GetInt("level")/10.0f)*0.5f;
			rixno=0.6f-(PlayerPrefs.GetInt("level")/10.0f)*0.7f;
			
			
		}
		
	
		
		if(PlayerPrefs.GetString("poios")=="iron"&&PlayerPrefs.GetInt("start")==1)
		{
			
			if(PlayerPrefs.GetInt("rikseiron1")==1&&amyna<-0.5f)
			{
			
					// The roll happens only with the body at its cached position; there each
					// "rikseiron1" signal gets exactly one roll, otherwise the flag waits.
					if(transform.position==bodyPos)
					{	
						if(Random.Range(0f,1f)>fylao)
						{
							Instantiate(istos, new Vector3(-0.4594419f,0.6523681f,-7.137344f), istos.transform.rotation);	
							amyna=2f;
						}
						
						PlayerPrefs.SetInt("rikseiron1",0);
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
				// Once epith dips below zero, handsp is held turned for about 0.3 s; if amyna is
				// still counting, the else below rerolls epith and no "rikse" is sent.
				epith-=Time.deltaTime;
					handsp.transform.position=pos;
					handsp.transform.rotation=rot;
				handsp.transform.RotateAround(new Vector3(-0.8796476f,0.6523681f,-7.137344f),Vector3.forward,90);
			}
			
			else
			{
				
				// The next wait is drawn from 0 to rixno, e.g. up to 0.53 s at level 1.
				epith=Random.Range(0.0f,rixno);
				if(amyna<-0.5)
				{
					PlayerPrefs.SetInt("rikse",1);	
					handsp.transform.RotateAround(new Vector3(-0.8796476f,0.6523681f,-7.137344f),Vector3.back,90);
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
						// Only presses whose ray hits this object's own collider within 100 units
						// count.
						if(collider && collider.Raycast(ray, out hit, 100.0f))
						{
							handsp.transform.position=pos;
						handsp.transform.rotation=rot;
					handsp.transform.RotateAround(new Vector3(-0.8796476f,0.6523681f,-7.137344f),Vector3.forward,90);
					
							}
				}
				else if(Input.GetTouch(0).phase==TouchPhase.Ended)
					{
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					RaycastHit hit;
						if(collider && collider.Raycast(ray, out hit, 100.0f))
						{
							handsp.transform.RotateAround(new Vector3(-0.8796476f,0.6523681f,-7.137344f),Vector3.back,90);
							PlayerPrefs.SetInt("rikse",1);	
						
					handsp.transform.position=pos;
					handsp.transform.rotation=rot;
							
							}
						}
				}
			else if(Input.touchCount==2&&Input.GetTouch(1).phase==TouchPhase.Began)
			{
				
							// Two fingers raise the shield once, as the second one lands.
							Instantiate(istos, new Vector3(-0.4594419f,0.6523681f,-7.137344f), istos.transform.rotation);

			}
			
			
			
			if(Input.GetMouseButtonDown(0))
			{
					
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
			
					if(collider && collider.Raycast(ray, out hit, 100.0f))
					{
						handsp.transform.position=pos;
						handsp.transform.rotation=rot;
					handsp.transform.RotateAround(new Vector3(-0.8796476f,0.6523681f,-7.137344f),Vector3.forward,90);
					
					}
			}
			else if(Input.GetMouseButtonUp(0))
			{
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
			
					if(collider && collider.Raycast(ray, out hit, 100.0f))
					{
					handsp.transform.RotateAround(new Vector3(-0.8796476f,0.6523681f,-7.137344f),Vector3.back,90);
					PlayerPrefs.SetInt("rikse",1);	
						
					handsp.transform.position=pos;
					handsp.transform.rotation=rot;
						
					}
			}
		}
	}
}
