using UnityEngine;

public class NewBehaviourScript8 : MonoBehaviour {

	public Rigidbody istos;
	public float speed=10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The iron hero raises "rikseiron" for each of its punches.
		if(PlayerPrefs.GetInt("rikseiron")==1)
			{
				
					Rigidbody clone =Instantiate(istos,transform.position, istos.transform.rotation) as Rigidbody;
								// Launches toward -x with ten times the force of the other punch.
								clone.AddForce(Vector3.right*-400);
					PlayerPrefs.SetInt("rikseiron",0);
					// Signals the spider opponent, which may roll a block.
					PlayerPrefs.SetInt("rikseiron1",1);
					
			}
	}
}
