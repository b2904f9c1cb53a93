/*
 * Acts as a selection button: when a touch ends or the left mouse button is released over this
 * object's collider, cast through cam1, it stores "iron" in "poios", sets "new" and "new1" to 1,
 * and switches from cam1 to cam.
 */
using UnityEngine;

public class ironstart : MonoBehaviour {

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
													
								// The old "poios" must be read before it is overwritten below:
								// switching over from "spider" resets "level" to 1, while picking
								// "iron" again keeps the level.
								if(PlayerPrefs.GetString("poios")=="spider")
								{
								PlayerPrefs.SetInt("level",1);
								}
								
								
		PlayerPrefs.SetInt("new",1);
		PlayerPrefs.SetInt("new1",1);
							
							PlayerPrefs.SetString("poios","iron");
						
							// Enables the loading camera and turns off the selection camera.
							cam.gameObject.SetActive(true);
							
							cam1.gameObject.SetActive(false);
							
							}
							
				}
			}
		// The mouse path repeats the touch path, so either input alone is enough.
		if(Input.GetMouseButtonUp(0))
			{
					Ray ray = cam1.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
			
					if(collider && collider.Raycast(ray, out hit, 100.0f))
					{
						if(PlayerPrefs.GetString("poios")=="spider")
								{
								PlayerPrefs.SetInt("level",1);
								}
								
								
		PlayerPrefs.SetInt("new",1);
		PlayerPrefs.SetInt("new1",1);
							PlayerPrefs.SetString("poios","iron");
							
							cam.gameObject.SetActive(true);
							
							cam1.gameObject.SetActive(false);
					}
			}
	
	
	}
}
