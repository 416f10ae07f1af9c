/*
 * Fades a tutorial backdrop in and out and advances the shared Tutorial state when each fade
 * completes.
 */
using UnityEngine;

public class FondoTutorial : MonoBehaviour {

	private SpriteRenderer spriteRenderer;
	private float alpha;

	void Awake(){
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start () {
		alpha = 0;
		
		Color colorActual = spriteRenderer.color;
		colorActual.a = 0;
		spriteRenderer.color = colorActual;
	}
	
	// Update is called once per frame
	void Update () {
		switch(HMotor.Instance.tutorial.estado){
			case Tutorial.Estado.Iniciando:
				// Fades in at one alpha unit per second up to 0.57, about 0.57 s, then hands
				// control to the first arrow by setting FlechaUno.
				if(.57f - alpha < Time.deltaTime){
					alpha = .57f;
					HMotor.Instance.tutorial.estado = Tutorial.Estado.FlechaUno;
				}else{
					alpha += Time.deltaTime;
				}

				Color colorActual = spriteRenderer.color;
				colorActual.a = alpha;
				spriteRenderer.color = colorActual;		
				break;
			case Tutorial.Estado.Terminar:
				// Fades out from 0.57 the same way; reaching zero sets Desactivado, which makes
				// Tutorial close itself.
				if(alpha < Time.deltaTime){
					alpha = 0;
					HMotor.Instance.tutorial.estado = Tutorial.Estado.Desactivado;
				}else{
					alpha -= Time.deltaTime;
				}

				Color colorActual2 = spriteRenderer.color;
				colorActual2.a = alpha;
				spriteRenderer.color = colorActual2;		
				break;
		}
	}
}
