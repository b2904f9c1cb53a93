/*
 * Runs a 60-second round between a spider side and an iron side whose stamina values live in
 * PlayerPrefs. A round starts when text sets 'new' and ends on timeout or when either stamina
 * reaches zero. Each ending may remove a life, resets both staminas to 0.1, sets 'news' so text
 * replays the loading countdown, and parks time at -5.
 */
using UnityEngine;



public class timer : MonoBehaviour
{
	public GameObject spiderlifes1;
	public GameObject spiderlifes2;
	public GameObject spiderlifes3;
	public GameObject ironlifes1;
	public GameObject ironlifes2;
	public GameObject ironlifes3;
	public Camera camload;
	public Camera maincam;
	public GameObject leveltext;
	TextMesh levelTextMesh;

	TextMesh textMesh;
	float min;
	float sec;
	/// <summary>
	/// -5 means idle: neither the countdown nor the timeout branch runs until 'new' sets 60.
	/// </summary>
	float time = -5;
	
	// Use this for initialization
	void Start ()
	{

	
		
		
		
		PlayerPrefs.SetInt ("start", 0);
		textMesh = gameObject.transform.GetComponent (typeof(TextMesh))as TextMesh;
		levelTextMesh = leveltext.transform.GetComponent (typeof(TextMesh))as TextMesh;



		
	}
	
	// Update is called once per frame
	void Update ()
	{
		

		if (PlayerPrefs.GetInt ("new") == 1) {
			
			time = 60;
			levelTextMesh.text = "Level:" + PlayerPrefs.GetInt ("level");

			PlayerPrefs.SetInt ("new", 0);
		}

		

		if (time > 0) {
			time = time - Time.deltaTime;
		
			// Floored parts of the remaining time, e.g. 7.6 gives min 0 and sec 7, displayed as
			// 0:07 by the padding branch below.
			min = Mathf.FloorToInt (time / 60);
			sec = Mathf.FloorToInt (time % 60);

			if (sec < 10) {

				textMesh.text = min + ":0" + sec;
		
			}

			else

	
				textMesh.text = min + ":" + sec;

			}
			


		else if (time <= 0 && time > -1) {

			

			// On timeout the side with less stamina loses a life; a tie falls to the else branch,
			// so iron loses.
			if (PlayerPrefs.GetFloat ("staminaspider") < PlayerPrefs.GetFloat ("staminairon")) {
				
				// Lives go from marker 3 down; when only marker 1 remains, markers 2 and 3 are
				// restored and level rises by one.
				if (spiderlifes3.activeSelf) {
					spiderlifes3.SetActive (false);
				}

				else if (spiderlifes2.activeSelf) {
					spiderlifes2.SetActive (false);
				}

				else if (spiderlifes1.activeSelf) {
					spiderlifes3.SetActive (true);
					spiderlifes2.SetActive (true);
					PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
				}

					
			} else {

				if (ironlifes3.activeSelf) {
					ironlifes3.SetActive (false);
				}

				else if (ironlifes2.activeSelf) {
					ironlifes2.SetActive (false);
				}

				else if (ironlifes1.activeSelf) {
					ironlifes3.SetActive (true);
					ironlifes2.SetActive (true);
					PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
				}

			
			}

			PlayerPrefs.SetFloat ("staminaspider", 0.1f);
			PlayerPrefs.SetFloat ("staminairon", 0.1f);
			PlayerPrefs.SetInt ("start", 0);
			PlayerPrefs.SetInt("news",1);
			
			maincam.gameObject.SetActive (false);
			camload.gameObject.SetActive (true);
			// Back to -5 so this timeout block cannot run again on the next frame.
			time = -5;
		
		} 
		else
		{
			
			
		}

		// Checked every frame whatever time holds; spider is tested first, so if both are at zero
		// only spider loses.
		if (PlayerPrefs.GetFloat ("staminaspider") <= 0) {

			
			if (spiderlifes3.activeSelf) {
				spiderlifes3.SetActive (false);
			}
			
			else if (spiderlifes2.activeSelf) {
				spiderlifes2.SetActive (false);
			}
			
			else if (spiderlifes1.activeSelf) {
				spiderlifes3.SetActive (true);
				spiderlifes2.SetActive (true);
				PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
			}
			
			PlayerPrefs.SetFloat ("staminairon", 0.1f);
			PlayerPrefs.SetFloat ("staminaspider", 0.1f);
			PlayerPrefs.SetInt ("start", 0);
			PlayerPrefs.SetInt ("news", 1);
			// Unlike the other endings in this class, this one sets 'new3', making sprite show an
			// interstitial.
			PlayerPrefs.SetInt ("new3",1);
			maincam.gameObject.SetActive (false);
			camload.gameObject.SetActive (true);
			time = -5;



		} 

		else if (PlayerPrefs.GetFloat ("staminairon") <= 0) {
			

			if (ironlifes3.activeSelf) {
				ironlifes3.SetActive (false);
			}
			
			else if (ironlifes2.activeSelf) {
				ironlifes2.SetActive (false);
			}
			
			else if (ironlifes1.activeSelf) {
				ironlifes3.SetActive (true);
				ironlifes2.SetActive (true);
				PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
			}

			PlayerPrefs.SetFloat ("staminaspider", 0.1f);
			PlayerPrefs.SetFloat ("staminairon", 0.1f);
			PlayerPrefs.SetInt ("start", 0);
			PlayerPrefs.SetInt ("news", 1);
			maincam.gameObject.SetActive (false);
			camload.gameObject.SetActive (true);
			time = -5;
			
			
		}

	}
}
