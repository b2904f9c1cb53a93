/*
 * Shows the control hint; the 10000-second timer keeps it up until "start" first becomes 1, and
 * the object is removed about 4 seconds after that.
 */
using UnityEngine;

public class odigiestext : MonoBehaviour {

	// Use this for initialization
	private bool off;
	private TextMesh textMesh; 
	
	private float timer=10000;
	
	void Start () {
	textMesh=(TextMesh)gameObject.transform.GetComponent(typeof(TextMesh));
			textMesh.text="Double Tap for Defence\nSingle Tap for Attack";
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetInt("start")==1)
		{
			if(!off)
			{
				timer=4;
				off=true;
			}
	
		}
		
		if(timer>=0)
		{
		
			timer-=Time.deltaTime;
		}
		
		else
		{
			gameObject.SetActive(false);
			Destroy(gameObject);
			
		}
	
	}
}
