using UnityEngine;

public class NewBehaviourScript2 : MonoBehaviour {

	public Rigidbody istos;
public float speed=10;	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Same flag as NewBehaviourScript8 uses; whichever reads it first in a frame clears it.
	if(PlayerPrefs.GetInt("rikseiron")==1)
			{
				
					Rigidbody clone =Instantiate(istos,transform.position, istos.transform.rotation) as Rigidbody;
								// Pushes the punch toward +x with a small force.
								clone.AddForce(Vector3.right*40);
					PlayerPrefs.SetInt("rikseiron",0);
					
			}
	}
}
