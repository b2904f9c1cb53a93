using UnityEngine;

public class staminaspider : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetFloat ("staminaspider", 0.1f);

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Bar width tracks the shared "staminaspider" value every frame; height and depth stay as
		// set.
		transform.localScale = new Vector3 (PlayerPrefs.GetFloat ("staminaspider"), transform.localScale.y, transform.localScale.z);
	}
}
