using UnityEngine;

[ExecuteInEditMode()]
public class CentrarMasa : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Logs the centre of mass every frame, in edit mode too.
		Debug.Log(rigidbody2D.centerOfMass);
	}
}
