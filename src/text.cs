/*
 * Shows a four-second Loading countdown, adding a dot each second, then switches from the loading
 * camera to the main one and sets 'new' so timer starts a round.
 */
using UnityEngine;
using System;


public class text : MonoBehaviour
{

	public Camera camload;
	public Camera maincam;
	TextMesh textMesh;
	string zone;
	DateTime millis;
	float timer=4;
	int aaa=2;
	bool pame=true;
	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt ("start", 0);
		textMesh = gameObject.transform.GetComponent (typeof(TextMesh))as TextMesh;
		
		
		
	}

	
	
	// Update is called once per frame
	void Update ()
	{
		
		timer = timer-Time.deltaTime;
		if (timer >= 0) 
			{
			  if(timer>3&&timer<4)
				textMesh.text = "Loading";
			else if(timer>2&&timer<3)
			{
				textMesh.text = "Loading.";
				pame=true;

			}
			else if(timer>1&&timer<2)
				{
					textMesh.text="Loading..";
				// pame is re-armed in the 2 to 3 band, so 'new3' is set once per countdown.
				if(pame)
				{
					PlayerPrefs.SetInt("new3",1);
					pame=false;

				}

				}
			else if(timer>0&&timer<1)
				textMesh.text = "Loading...";
			}
			else if(timer<0&&timer>-1)
		{timer = -10;
			PlayerPrefs.SetInt ("new",1);
			PlayerPrefs.SetInt ("start",1);
			camload.gameObject.SetActive (false);
			maincam.gameObject.SetActive (true);	
		}
		// Set by timer when a round ends, this restarts the countdown from 4.
		if (PlayerPrefs.GetInt ("news") == 1) 
		{
			PlayerPrefs.SetInt("news",0);
			timer=4;

		}



		
	}
}
