/*
 * Runs a tutorial arrow button that stays invisible until told to appear, fades in, blinks between
 * two sprites until touched, then fades out. Tutorial sets estado from Esperando to Normal and
 * then polls it for Desactivada, so estado is the handshake between the two classes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FlechaTutorial : Boton {

	public enum Estado{Esperando, Normal, Activada, Desaparecer, Desactivada};
	/// <summary>
	/// Public so Tutorial can start the arrow and watch for the end; only Update and Tocado advance
	/// it past Normal.
	/// </summary>
	public Estado estado;
	
	private SpriteRenderer spriteRenderer;
	private Sprite spriteActivada;
	private Sprite spriteDesactivada;
	private bool tocado;
	/// <summary>
	/// Seconds since the last sprite swap; the sprite flips once this passes 0.5, so one blink
	/// cycle lasts about a second.
	/// </summary>
	private float tiempo;
	private float alpha;


	private void SetAssets(){
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		spriteActivada = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/flecha apretada");
		spriteDesactivada = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/UI/flecha normal");
		spriteRenderer.sprite = spriteDesactivada;
	}
	
	// Use this for initialization
	void Awake () {
		SetAssets();
		
	}

	// Use this for initialization
	void Start () {
		alpha = 0;

		Color colorActual = spriteRenderer.color;
		// Starting fully transparent keeps the arrow hidden while it waits in Esperando.
		colorActual.a = 0;
		spriteRenderer.color = colorActual;
	}

	// Update is called once per frame
	protected override void Update () {
		if(HMotor.Instance.paused){
			return;
		}

		switch(estado){
			case Estado.Esperando:
				break;
			case Estado.Normal:
				// Fades in at 1.5 per second, about 0.67 s from zero; the clamp keeps alpha from
				// passing 1, e.g. alpha 0.98 with deltaTime 0.016 snaps to 1 and moves to
				// Activada.
				if(1 - alpha < Time.deltaTime*1.5f){
					alpha = 1;
					estado = Estado.Activada;
				}else{
					alpha += Time.deltaTime*1.5f;
				}

				Color colorActual = spriteRenderer.color;
				colorActual.a = alpha;
				spriteRenderer.color = colorActual;		
				base.Update();
			
				if(!tocado){
					if(tiempo > .5f){
						if(spriteRenderer.sprite == spriteActivada){
							spriteRenderer.sprite =  spriteDesactivada;
						}else{
							spriteRenderer.sprite =  spriteActivada;
						}				
						tiempo = 0;
					}
				}
			
				tiempo += Time.deltaTime;
				break;
			case Estado.Activada:
			
				base.Update();
			
				if(!tocado){
					if(tiempo > .5f){
						if(spriteRenderer.sprite == spriteActivada){
							spriteRenderer.sprite =  spriteDesactivada;
						}else{
							spriteRenderer.sprite =  spriteActivada;
						}				
						tiempo = 0;
					}
				}
			
				tiempo += Time.deltaTime;
				break;
			case Estado.Desaparecer:
				// Fades out at 2 per second, half a second from full, clamping at zero before
				// reporting Desactivada.
				if(alpha < Time.deltaTime*2){
					alpha = 0;
					estado = Estado.Desactivada;
				}else{
					alpha -= Time.deltaTime*2;
				}
				Color colorActual2 = spriteRenderer.color;
				colorActual2.a = alpha;
				spriteRenderer.color = colorActual2;	
				break;
			case Estado.Desactivada:
				break;
		}
	}
	
	protected override void Tocado (){
		if(!HMotor.Instance.mensajeExit.activeSelf){
			tocado = true;
			spriteRenderer.sprite =  spriteActivada;		
			estado = Estado.Desaparecer;
		}
	}
	
}
