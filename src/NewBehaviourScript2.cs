using UnityEngine;

public class NewBehaviourScript2 : MonoBehaviour {

	public Rigidbody istos;
public float speed=10;	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// The spider hero raises "rikse" for each of its punches.
	if(PlayerPrefs.GetInt("rikse")==1)
			{
				
					Rigidbody clone =Instantiate(istos,transform.position, istos.transform.rotation) as Rigidbody;
								// Pushes the punch toward +x with a small force.
								clone.AddForce(Vector3.right*40);
					PlayerPrefs.SetInt("rikse",0);
					// Signals the iron opponent, which may roll a block.
					PlayerPrefs.SetInt("rikse1",1);
					
			}
	}
}
