/*
 * The "spider" selection button: a touch end or mouse release over its collider, cast through
 * cam1, stores "spider" in "poios", zeroes "telos", sets "new" and "new1" to 1, and activates cam
 * while deactivating cam1.
 */
using UnityEngine;

public class spiderstart : MonoBehaviour {
	public Camera cam;
	public Camera cam1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount>=1)
			{
				if(Input.GetTouch(0).phase==TouchPhase.Ended)
				{
					Ray ray = cam1.ScreenPointToRay(Input.GetTouch(0).position);
					RaycastHit hit;
						if(collider && collider.Raycast(ray, out hit, 100.0f))
						{
							
							// This check runs before "poios" is overwritten, so it sees the
							// previous choice; coming from "iron" resets "level" to 1.
							if(PlayerPrefs.GetString("poios")=="iron")
								{
								PlayerPrefs.SetInt("level",1);
								} 
							
							
						PlayerPrefs.SetInt("telos",0);
		PlayerPrefs.SetInt("new",1);
		PlayerPrefs.SetInt("new1",1);
				
							PlayerPrefs.SetString("poios","spider");
						
							cam.gameObject.SetActive(true);
							
							cam1.gameObject.SetActive(false);
							
							}
							
				}
			}
		if(Input.GetMouseButtonUp(0))
			{
					Ray ray = cam1.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
			
					if(collider && collider.Raycast(ray, out hit, 100.0f))
					{
						if(PlayerPrefs.GetString("poios")=="iron")
								{
								PlayerPrefs.SetInt("level",1);
								} 
						PlayerPrefs.SetInt("telos",0);
		PlayerPrefs.SetInt("new",1);
		PlayerPrefs.SetInt("new1",1);
							PlayerPrefs.SetString("poios","spider");
							cam.gameObject.SetActive(true);
							
							cam1.gameObject.SetActive(false);
					}
			}
	
	
	}
}
