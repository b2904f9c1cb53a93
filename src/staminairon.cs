using UnityEngine;

public class staminairon : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetFloat ("staminairon", 0.1f);

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Bar width tracks the shared "staminairon" value every frame; height and depth stay as
		// set.
		transform.localScale = new Vector3 (PlayerPrefs.GetFloat ("staminairon"), transform.localScale.y, transform.localScale.z);
	}
}
