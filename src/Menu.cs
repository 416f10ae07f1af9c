/*
 * Starts the menu music when HMotor is Ready. Once play is Running or in Tutorial, it fades the
 * music out at 5 volume units per second and stops it at zero.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	public AudioSource musica;
	
	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
		if(HMotor.Instance.estado == HMotor.HMotorEstado.Ready && !musica.isPlaying)
			musica.Play();
		else if(HMotor.Instance.estado == HMotor.HMotorEstado.Running || HMotor.Instance.estado == HMotor.HMotorEstado.Tutorial)
		{
			if(musica.volume<=Time.deltaTime*5)
			{
				musica.volume = 0;
				musica.Stop();
			}
			else
				musica.volume -= Time.deltaTime*5;
		}
			
	}
}
