using UnityEngine;
using UnityEngine.SceneManagement;
public class HitDetectByTrain : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnCollisionEnter(Collision coll)
	{
		// Any collision with an object whose root is tagged "my_train" (the player's train) reloads the current scene.
		if(coll.transform.root.tag == "my_train")
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}
}
