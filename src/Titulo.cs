/*
 * Drives the title logo: hidden until the intro gem dies, then it appears oversized with a sound
 * and shrinks into place while HMotor moves from Preparando to Ready. Once both are done,
 * LateUpdate waits for a tap or click that starts the tutorial or the game and shrinks the logo
 * away. Every frame it also slides up while the credits are open and back down otherwise.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Titulo : MonoBehaviour {

	public GemaInicio gema;
	public GoogleAnalyticsV3 googleAnalytics;
	public AudioSource sonido;	

	private SpriteRenderer spriteRenderer;
	private enum Estado {Esperando, Inicio, Terminar, Desaparecer};
	private Estado estado;
	private Vector3 scaleInicial;
	private float velocidad;
	private Vector3 posicionInicial;
	/// <summary>
	/// Exit message visibility copied at the end of Update and read by LateUpdate in the same
	/// frame.
	/// </summary>
	private bool mensajeExit;
	
	void Awake () {
		SetAssets();
		Ubicar();
		spriteRenderer.enabled = false;
		scaleInicial = new Vector3();
		// Scale the intro shrink ends at; the logo starts at 2.625, so it shrinks by 1.275.
		scaleInicial.Set(1.35f,1.35f,1.35f);
		Vector3 scaleActual = transform.localScale;
		scaleActual.Set(2.625f,2.625f,2.625f);
		transform.localScale = scaleActual;

	}

	//Assigns Assets 
	private void SetAssets(){
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/titulo");   
	}

	private void Ubicar(){
		// Only the y of this point is used, 70% of the screen height, with x set to 0; the result
		// becomes the rest position UpdatePosicion returns to.
		Vector3 posicion = Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height*.7f,Camera.main.nearClipPlane));
		Vector3 posicionActual = transform.position;
		posicionActual.x = 0.0f;
		posicionActual.y = posicion.y;
		transform.position = posicionActual;
		posicionInicial = new Vector3();
		posicionInicial.Set(transform.position.x,transform.position.y,transform.position.z);

	}
	
	// Update is called once per frame
	void Update () {
		if(!Application.isPlaying){
			SetAssets();
			Ubicar();
		}

		UpdatePosicion();

		switch(estado){
			case Estado.Esperando:
				if(gema.muerta){
					Destroy(gema.gameObject);
					estado = Estado.Inicio;
					sonido.Play();
					spriteRenderer.enabled = true;
					HMotor.Instance.estado = HMotor.HMotorEstado.Preparando;
				}
				break;
			case Estado.Inicio:
				bool terminar = true;
				// The sound reaching 1.5 s marks HMotor Ready; until then terminar stays false, so
				// Terminar is reached only when both the cue and the shrink are done.
				if(sonido.time > 1.5f && HMotor.Instance.estado == HMotor.HMotorEstado.Preparando){				
					HMotor.Instance.estado = HMotor.HMotorEstado.Ready;
				}
				if(HMotor.Instance.estado == HMotor.HMotorEstado.Preparando){
					terminar = false;
				}

				// Speed grows by 62 per second, so the shrink covers 31·t² and the 1.275 gap
				// closes in about 0.2 s; the clamp lands exactly on the target scale.
				velocidad += 62 * Time.deltaTime;
				float movimiento = Time.deltaTime * velocidad;
				Vector3 scaleActual = transform.localScale;
				if(scaleActual.x - scaleInicial.x <= movimiento){
					scaleActual.Set(scaleInicial.x,scaleInicial.y,scaleInicial.z);
				}else{
					scaleActual.x -= movimiento;
					scaleActual.y -= movimiento;
					scaleActual.z -= movimiento;
					terminar = false;
				}
				transform.localScale = scaleActual;
				if(terminar){
					estado = Estado.Terminar;
				}
				break;
			case Estado.Desaparecer:
				// Gentler acceleration of 10: from 1.35 the scale reaches zero after about 0.52 s,
				// then the object is deactivated.
				velocidad += 10  * Time.deltaTime;
				movimiento = Time.deltaTime * velocidad;
				scaleActual = transform.localScale;
				if(scaleActual.x <= movimiento){
					scaleActual.Set(0,0,0);
					gameObject.SetActive(false);
				}else{
					scaleActual.x -= movimiento;
					scaleActual.y -= movimiento;
					scaleActual.z -= movimiento;
				}
				transform.localScale = scaleActual;
				break;
		}
		mensajeExit = HMotor.Instance.mensajeExit.activeSelf;
	}
	
	void LateUpdate() {
		//Si termino de hacer la animacion acepta el input
		if(estado == Estado.Terminar){
			switch(Application.platform){
				case RuntimePlatform.Android:
				case RuntimePlatform.IPhonePlayer: 
				case RuntimePlatform.WP8Player:
					if(!mensajeExit && !HMotor.Instance.creditos.gameObject.activeSelf){
						for(int i = 0; i < Input.touchCount; i++){
							Touch touch = Input.GetTouch(i);
							if(touch.phase == TouchPhase.Began ){
								// Tutorial sets save.tutorial when it finishes, so the tutorial is
								// chosen only until it has been completed once.
								if(!GameController.Instance.save.tutorial){
									HMotor.Instance.estado = HMotor.HMotorEstado.Tutorial;

								}else{
									HMotor.Instance.estado = HMotor.HMotorEstado.Running;
								}
								googleAnalytics.LogEvent("Sessiones","MainMenuStart","Touch",1);
								estado = Estado.Desaparecer;
								// Reset so the disappear animation accelerates from rest.
								velocidad = 0;
							}
						}
					}
					break;
				default:
					if(!mensajeExit && !HMotor.Instance.creditos.gameObject.activeSelf && Input.GetMouseButtonDown(0)){
						if(!GameController.Instance.save.tutorial){
							HMotor.Instance.estado = HMotor.HMotorEstado.Tutorial;
						}else{
							HMotor.Instance.estado = HMotor.HMotorEstado.Running;
						}
						estado = Estado.Desaparecer;
						velocidad = 0;
					}
					break;
			}
		}
	}

	private void UpdatePosicion(){
		Vector3 posicionActual = transform.position;
		// While the credits are open the logo slides up at 2 units per second to 0.9 above its
		// rest position, and slides back down otherwise.
		if(HMotor.Instance.creditos.estado == Creditos.Estado.Activo && HMotor.Instance.creditos.gameObject.activeSelf){
			float movimiento = Time.smoothDeltaTime * 2;
			if(posicionInicial.y + 0.9f - posicionActual.y <= movimiento){		
				posicionActual.y = posicionInicial.y + 0.9f;
			}else{
				posicionActual.y += movimiento;
			}
		}else{
			float movimiento = Time.smoothDeltaTime * 2;
			if(posicionActual.y - posicionInicial.y <= movimiento){
				posicionActual.y = posicionInicial.y;
				// Once back at rest the credits object is switched off, and this repeats every
				// frame while the logo stays there.
				HMotor.Instance.creditos.gameObject.SetActive(false);
			}else{
				posicionActual.y -= movimiento;
			}
		}

		transform.position = posicionActual;	
	}
			
}
