/*
 * Steps the first-run tutorial through a fixed sequence: two arrows shown one after another, two
 * crystals that must each be eaten, then a fade-out ending in normal play. FondoTutorial moves it
 * out of Iniciando and Terminar, so those cases do nothing here.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	public enum Estado{Iniciando, FlechaUno, FlechaDos, CristalUno, CristalDos, Terminar, Desactivado}
	public Estado estado;
	public FlechaTutorial flechaTutoialUno;
	public FlechaTutorial flechaTutoialDos;

	private Gema gemaActiva;

	public Gema GemaActiva{
		get{
			return gemaActiva;
		}
		set{
			gemaActiva = value;
		}
	}

	// Use this for initialization
	void Start () {
		gemaActiva = null;
	}
	
	// Update is called once per frame
	void Update () {
		switch(estado){
			case Estado.Iniciando:
				break;
			case Estado.FlechaUno:
				if(flechaTutoialUno.estado == FlechaTutorial.Estado.Esperando){
					flechaTutoialUno.estado = FlechaTutorial.Estado.Normal;
				}else if(flechaTutoialUno.estado == FlechaTutorial.Estado.Desactivada){
					estado = Estado.FlechaDos;
				}
				break;
			case Estado.FlechaDos:
				if(flechaTutoialDos.estado == FlechaTutorial.Estado.Esperando){
					flechaTutoialDos.estado = FlechaTutorial.Estado.Normal;
				}else if(flechaTutoialDos.estado == FlechaTutorial.Estado.Desactivada){
					estado = Estado.CristalUno;
				}
				break;
			case Estado.CristalUno:
				// gemaActiva must be set through GemaActiva before this state; clearing it after
				// the crystal is eaten lets the next one be tracked.
				if(gemaActiva.estado == ObjetoCaer.Estado.Comida){
					gemaActiva = null;
					estado = Estado.CristalDos;
				}
				break;
			case Estado.CristalDos:
				if(gemaActiva.estado == ObjetoCaer.Estado.Comida){
					gemaActiva = null;
					estado = Estado.Terminar;
				}
				break;
			case Estado.Terminar:

				break;
			case Estado.Desactivado:
				// Deactivating the object stops further Updates, so this runs once; marking the
				// tutorial done makes Titulo start play directly afterwards.
				gameObject.SetActive(false);
				HMotor.Instance.estado = HMotor.HMotorEstado.Running;
				GameController.Instance.save.tutorial = true;
				break;
		}
		
	}

	
}
