/*
 * Each unpaused frame, snaps this object's position onto the cuerpo object's position.
 */
using UnityEngine;

public class Boca : MonoBehaviour
{
	public GameObject cuerpo;

	void Update()
	{
		if ( HMotor.Instance.paused )
		   return;

		transform.position = cuerpo.transform.position;
	}
}
