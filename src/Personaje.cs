/*
 * Runs the player character: a sprite that rolls between five grid columns, eats falling objects,
 * changes color, enters timed special modes and plays a death sequence. Each frame Update points
 * the per-color sprite fields at the current color, then runs the branch for the current
 * PersonajeEstado. In that branch, controles reads input, movimiento turns it into a target
 * column, the roll code moves and spins toward it, and LimitarMovimiento clamps to the outer
 * columns. canEat applies a cooldown and state checks, and comer applies the result of eating,
 * which may queue a special mode in estadoAuxEspecial. RevisarEstadoEspecial and the Asco state
 * later commit that mode, and UpdateEstadoEspecial times it out. Sprites and animations sit in
 * static fields shared by every instance and are loaded by SetAssets in Awake, and every frame in
 * the editor.
 */
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Awake and Update run in the editor as well; outside play mode Update
/// only reloads the assets, so the sprite previews without any game logic running.
/// </summary>
[ExecuteInEditMode]
public class Personaje : MonoBehaviour {

    /// <summary>
    /// Target of the current roll. Only x is used: movimiento sets it to the grid column at index,
    /// and the Rotar and Comer branches stop the roll on it.
    /// </summary>
    private Vector2 pos;
    /// <summary>
    /// tiempo clocks the eating, dying and death animations; comer resets it, and so does the
    /// switch into Muerte. tiempoNormal clocks the idle sub-animations. pestaniarCada is the random
    /// idle wait, 1.5 to 2.5 seconds, before the next idle animation starts.
    /// </summary>
    private float tiempo=0f, tiempoNormal=0f,pestaniarCada;
    /// <summary>
    /// Idle sub-state while estado is Normal. 0 holds frame 0 of animationNormal, 1 plays
    /// animationNormal once, and 2 plays animationDespertar once with the talk sound.
    /// </summary>
    private int estadoNormal;

	public enum PersonajeEstado{Roca,Despertar,Normal,Comer,Rotar,Muriendo,Muerte,Asco,TerminarAsco};
    public enum PersonajeEstadoCambio{Nada, Iniciar, Terminar};
    public enum EstadoEspecial{ Normal,Invertido,Opal,Acelerador};
    /// <summary>
    /// estado selects the Update branch; estadoAux holds the state that the last accepted
    /// CambiarEstado left, and TerminarAsco returns to it when it ends.
    /// </summary>
    public PersonajeEstado estado;
    public PersonajeEstado estadoAux;
    /// <summary>
    /// estadoEspecial is the active special mode and estadoAuxEspecial the mode queued by comer.
    /// While they differ and neither is Opal, movimiento ignores input and the roll code in Rotar
    /// and Comer is skipped. This lasts until RevisarEstadoEspecial and the Asco state copy the
    /// queued mode over.
    /// </summary>
    public EstadoEspecial estadoEspecial;
    public EstadoEspecial estadoAuxEspecial;
    /// <summary>
    /// Current color. A gem of this color scores, a gem of another color kills, and SetColorSprites
    /// picks the sprite set from it every frame.
    /// </summary>
    public GamePlay.GamePlayColor tipo;
    public Boca boca;

    /// <summary>
    /// x and y bound the random number of same-colored gems eaten before the next color change. The
    /// float from Random.Range is cast to int, which truncates, so 4.7 becomes 4.
    /// </summary>
    public Vector2 rangoCambio=new Vector2();

    // Movimiento ==============================================================
    private int index;
    /// <summary>
    /// Distance between the first two grid columns, used as the length of every step. The start
    /// speed, the 10% arrival tolerance in movimiento and the roll angle all scale with it. index,
    /// above, is the target column from 0 to 4 and starts at 2.
    /// </summary>
    private float diferencia;
    /// <summary>
    /// Seconds a step would take at its start speed: movimiento sets velocidad to diferencia /
    /// tiempoMovimiento, so 1.2 / 0.2 gives 6 units per second.
    /// </summary>
    public float tiempoMovimiento;
    /// <summary>
    /// Accumulated roll angle. Only z changes, by 360 degrees for each diferencia travelled, and it
    /// is zeroed on arrival, on clamping and on eating.
    /// </summary>
    private Vector3 rotacion;
    /// <summary>
    /// velocidad is the signed horizontal speed. desAceleracion is added to it every frame of a
    /// roll, and movimiento forces its sign opposite to velocidad, so each step slows down.
    /// </summary>
    public float velocidad;
    public float desAceleracion;
    /// <summary>
    /// The arrow pressed most recently, so that while both arrows are held the newer press decides
    /// the direction.
    /// </summary>
    private KeyCode lastPressed=KeyCode.None;
    /// <summary>
    /// Index of the touch that began most recently; -1 means no touch has begun since the last
    /// pause, which blocks touch steering until a new touch starts.
    /// </summary>
    private int lastTouchIndex;

    //Cambio de Color=================================================
    private int contadorCambiar;
    /// <summary>
    /// Number of same-colored gems, counted in contadorCambiar, that triggers a color change. The
    /// first value, from Start, is 3 or 4 because the integer Random.Range excludes its upper
    /// bound; later values come from rangoCambio.
    /// </summary>
    private int cambiarEnNumero;
    /// <summary>
    /// Set when a color change is due and cleared by CambiarColor once it has picked the new color.
    /// </summary>
    private bool activarCambio;
    /// <summary>
    /// Resting scale, captured in Start. The color-change pulse in UpdateCambio grows from it and
    /// snaps back to it.
    /// </summary>
    private Vector3 scaleInicial;
    /// <summary>
    /// Phase of that pulse: Nada is idle, Iniciar grows, Terminar restores.
    /// </summary>
    private PersonajeEstadoCambio estadoCambio;

    // Sprites ==============================================================
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// These animations are static and shared by every Personaje; each color has its own set. The
    /// per-instance fields below point at the set for the color currently shown.
    /// </summary>
    private static HAnimation
        animationComerRojo = new HAnimation(),
        animationComerAmarillo = new HAnimation(),
        animationComerVerde = new HAnimation(),
        animationComerMorado = new HAnimation();
    /// <summary>
    /// The eating animation of the current color. The Muriendo state plays it too, before the death
    /// animation starts.
    /// </summary>
    private HAnimation animationComer;
    /// <summary>
    /// Frame durations passed to SetFrameDuration. The animations are static, so whichever instance
    /// last ran SetAssets sets these durations for all instances.
    /// </summary>
    public float frameAnimationComer;

    private static HAnimation
    animationMuerteRojo = new HAnimation(),
    animationMuerteAmarillo = new HAnimation(),
    animationMuerteVerde = new HAnimation(),
    animationMuerteMorado = new HAnimation();
    /// <summary>
    /// Death animation of the current color, played by the Muerte state from tiempo 0.
    /// </summary>
    private HAnimation animationMuerte;
    public float frameAnimationMuerte;

    private static HAnimation
    animationNormalRojo = new HAnimation(),
    animationNormalAmarillo = new HAnimation(),
    animationNormalVerde = new HAnimation(),
    animationNormalMorado = new HAnimation();
    /// <summary>
    /// Idle animation. SetColorSprites points it at the blink set, or at the two-frame enfermo set
    /// while Invertido or Acelerador is active.
    /// </summary>
    private HAnimation animationNormal;
    public float frameAnimationNormal,frameAnimationNormalEnfermo;

    /// <summary>
    /// Two-frame animations that replace the blink as animationNormal during Invertido and
    /// Acelerador, timed by frameAnimationNormalEnfermo.
    /// </summary>
    private static HAnimation
        animationNormalEnfermoRojo = new HAnimation(),
        animationNormalEnfermoAmarillo = new HAnimation(),
        animationNormalEnfermoVerde = new HAnimation(),
        animationNormalEnfermoMorado = new HAnimation();
 
    /// <summary>
    /// The Alegre sets are played when waking from Roca and as idle sub-state 2.
    /// </summary>
    private static HAnimation
        animationNormalAlegreRojo = new HAnimation(),
        animationNormalAlegreAmarillo = new HAnimation(),
        animationNormalAlegreVerde = new HAnimation(),
        animationNormalAlegreMorado = new HAnimation();
    /// <summary>
    /// animationDespertar points to the Alegre animation of the current color. tiempoDespertar
    /// clocks it during the Despertar state and is held at 0 while in Roca.
    /// </summary>
    private HAnimation animationDespertar;
    public float frameAnimationNormalAlegre;
    private float tiempoDespertar;

    /// <summary>
    /// Single sprite shown for the whole of a roll, picked per color.
    /// </summary>
    private Sprite spriteRotar;
    private static Sprite 
    spriteRotarRojo,
    spriteRotarAmarillo,
    spriteRotarVerde,
    spriteRotarMorado;

    /// <summary>
    /// Sprite shown during the Asco pause. For each color it reuses the m_2 sprite of that color's
    /// death animation.
    /// </summary>
    private Sprite spriteAsco;
    private static Sprite 
    spriteAscoRojo,
    spriteAscoAmarillo,
    spriteAscoVerde,
    spriteAscoMorado;

    /// <summary>
    /// Gets the SpriteRenderer and fills every static animation from the game atlas by path, giving
    /// each one its frame duration from this instance's fields. A sprite repeated in a key-frame
    /// list is held for extra frame durations. It then points this instance at the Amarillo set and
    /// shows its first idle frame. It runs in Awake and, in the editor, on every Update, so
    /// GameController.Instance and its atlas must already exist at those times.
    /// </summary>
    private void SetAssets() {
        this.spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        // Seven frames, indices 0 to 6. Comer checks index 4 before the eating animation may hand
        // over to a roll, and index 5 before applying a pending color change.
        animationComerRojo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_3"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_5"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_5"));
        animationComerRojo.SetFrameDuration(frameAnimationComer);

        animationComerAmarillo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_3"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_5"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_5"));
        animationComerAmarillo.SetFrameDuration(frameAnimationComer);

        animationComerVerde.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_3"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_5"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_5"));
        animationComerVerde.SetFrameDuration(frameAnimationComer);


        animationComerMorado.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_3"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_5"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_5"));
      
        animationComerMorado.SetFrameDuration(frameAnimationComer);

        // Thirteen frames in which m_2 is held for five frames. The Muerte state plays the death
        // sound and lowers the sorting order at index 8.
        animationMuerteRojo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_3"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_5"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_6"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_7"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_8"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_9"));
        animationMuerteRojo.SetFrameDuration(frameAnimationMuerte);

        animationMuerteAmarillo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_3"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_5"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_6"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_7"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_8"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_9"));
        animationMuerteAmarillo.SetFrameDuration(frameAnimationMuerte);

        animationMuerteVerde.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_3"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_5"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_6"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_7"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_8"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_9"));
        animationMuerteVerde.SetFrameDuration(frameAnimationMuerte);

        animationMuerteMorado.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_3"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_4"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_5"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_6"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_7"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_8"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_9"));
        animationMuerteMorado.SetFrameDuration(frameAnimationMuerte);

        // Blink: four frames that start and end on c_1. Idle sub-state 0 shows frame 0 of
        // whichever animation animationNormal points to.
        animationNormalRojo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_1"));
        animationNormalRojo.SetFrameDuration(frameAnimationNormal);

        animationNormalAmarillo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_1"));
        animationNormalAmarillo.SetFrameDuration(frameAnimationNormal);

        animationNormalVerde.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_1"));
        animationNormalVerde.SetFrameDuration(frameAnimationNormal);

        animationNormalMorado.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_2"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_1"));
        animationNormalMorado.SetFrameDuration(frameAnimationNormal);

        animationNormalEnfermoRojo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_2"));
        animationNormalEnfermoRojo.SetFrameDuration(frameAnimationNormalEnfermo);

        animationNormalEnfermoAmarillo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_2"));
        animationNormalEnfermoAmarillo.SetFrameDuration(frameAnimationNormalEnfermo);

        animationNormalEnfermoVerde.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_2"));
        animationNormalEnfermoVerde.SetFrameDuration(frameAnimationNormalEnfermo);

        animationNormalEnfermoMorado.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_2"));
        animationNormalEnfermoMorado.SetFrameDuration(frameAnimationNormalEnfermo);

        // Twenty-six frames that alternate e_11 and e_12 with pauses on c_1, timed by
        // frameAnimationNormalAlegre.
        animationNormalAlegreRojo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/c_1"));
        animationNormalAlegreRojo.SetFrameDuration(frameAnimationNormalAlegre);

        animationNormalAlegreAmarillo.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_1"));
        animationNormalAlegreAmarillo.SetFrameDuration(frameAnimationNormalAlegre);

        animationNormalAlegreVerde.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/c_1"));
        animationNormalAlegreVerde.SetFrameDuration(frameAnimationNormalAlegre);

        animationNormalAlegreMorado.SetKeyFrames(GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_1"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_12"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/e_11"),
            GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/c_1"));
        animationNormalAlegreMorado.SetFrameDuration(frameAnimationNormalAlegre);

        // Rolling sprites, one per color, picked by SetColorSprites or, during Opal, by
        // UpdateEstadoEspecial.
        spriteRotarRojo = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Normal/p_1");
        spriteRotarAmarillo = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/p_1");
        spriteRotarVerde = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Normal/p_1");
        spriteRotarMorado = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Normal/p_1");
        // Defaults to the Amarillo set until Start picks a color and SetColorSprites switches to
        // it.
        this.animationComer = animationComerAmarillo;
        this.animationMuerte = animationMuerteAmarillo;
        this.animationNormal = animationNormalAmarillo;
        this.spriteRotar = spriteRotarAmarillo;
        
        spriteAscoRojo = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Rojo/Muerte/m_2");
        spriteAscoAmarillo = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Muerte/m_2");
        spriteAscoVerde = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Verde/Muerte/m_2");
        spriteAscoMorado = GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Morado/Muerte/m_2");
        this.spriteAsco = spriteAscoAmarillo;

        spriteRenderer.sprite= GameController.Instance.assets.atlasGame.GetSprite("Gameplay/Personaje/Amarillo/Normal/c_1");
    }
    /// <summary>
    /// Loads the assets before any Update runs and puts the sprite on sorting order 0; Muerte later
    /// lowers it to -1. It also stores the talk sound's authored volume. Normal restores that
    /// volume on each play, and SonidoHablarFadeOut compares against it to tell whether a fade has
    /// begun.
    /// </summary>
    void Awake() {
        SetAssets();
		this.spriteRenderer.sortingOrder = 0;

        this.sonidoHablarVolumen = this.sonidoHablar.volume;

    }

    public void InitColor()
    {

    }

    /// <summary>
    /// Prepares play: the step length from the first two columns, the middle column as target, the
    /// first color-change count, the resting scale, the starting state and a random color.
    /// </summary>
    void Start() {
        //========================================Movimiento Inicio
        pos = new Vector2();
        // Every step uses this one spacing and index runs from 0 to 4, so Grid.Instance.posiciones
        // needs at least five entries.
        diferencia = Mathf.Abs(Grid.Instance.posiciones[0] - Grid.Instance.posiciones[1]);
        index = 2;

        //========================================Cambio Inicio ==================================
        contadorCambiar = 0;
        // Integer Random.Range excludes 5, so the first color change comes after 3 or 4 matching
        // gems.
        cambiarEnNumero = Random.Range(3, 5);
        this.scaleInicial = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);

        // On a first play the character starts hidden in Roca and waits for Despertar; otherwise
        // it is ready at once.
        if (GameController.Instance.firstTimePlayed)
        {
            this.estado = PersonajeEstado.Roca;
        }
        else {
            this.estado = PersonajeEstado.Normal;
        }

        this.estadoCambio = PersonajeEstadoCambio.Nada;
        this.estadoEspecial = EstadoEspecial.Normal;

        pestaniarCada = Random.Range(1.5f, 2.5f);

        // Touches already on screen at start are ignored until one begins.
        lastTouchIndex = -1;

        this.tipo = GamePlay.Instance.GetRandomColor();
        // Runs here so the first frame already uses the chosen color.
        this.SetColorSprites();
    }

    /// <summary>
    /// Runs the state machine once per frame. Order matters: SetColorSprites first sets the
    /// per-color animations, then the state branch, and UpdateEstadoEspecial inside it, may replace
    /// them. The scale pulse, the talk fade and the eat clock advance last.
    /// </summary>
    void Update() {
        // While paused nothing advances, including tiempoComer, so the eat cooldown pauses too.
        // skipControls makes the first touch seen after the pause be ignored, and clearing
        // lastTouchIndex stops a finger held through the pause from steering.
        if (HMotor.Instance.paused)
        {
            skipControls = true;
            lastTouchIndex =-1;
            return;
        }
        if (!Application.isPlaying)
        {
            SetAssets();
			return;
        }

        this.SetColorSprites();

        switch (estado)
        {
            // Roca draws nothing and holds the wake-up clock at 0 until Despertar switches the
            // state.
            case PersonajeEstado.Roca:
                this.spriteRenderer.sprite = null;
                tiempoDespertar = 0;
                break;
            // Activates petro and plays the Alegre animation once. The finish check comes before
            // drawing, so the last frame is still drawn on the frame the state turns Normal.
            case PersonajeEstado.Despertar:
                petro.estado = Petro.Estado.Activado;

                if (animationDespertar.isAnimationFinished(tiempoDespertar))
                {
                    estado = PersonajeEstado.Normal;
                }
                this.spriteRenderer.sprite = animationDespertar.getKeyFrame(tiempoDespertar, false);
                tiempoDespertar += Time.deltaTime;

                break;
            case PersonajeEstado.Normal:
                UpdateEstadoEspecial();
                controles();

                // Idle sub-states: frame 0, the blink, or the Alegre animation with the talk
                // sound.
                switch (estadoNormal)
                {
                    case 0:
                        // A new idle animation starts only while no special mode is active, so
                        // during Invertido or Acelerador frame 0 of the enfermo animation stays on
                        // screen.
                        if (tiempoNormal > pestaniarCada && estadoEspecial==EstadoEspecial.Normal)
                        {
                            pestaniarCada=Random.Range(1.5f,2.5f);
                            
                            tiempoNormal = 0;
                            // Integer Random.Range(0, 2) yields 0 or 1, so sub-state 1 or 2 is
                            // picked with equal chance.
                            estadoNormal = Random.Range(0, 2) + 1;
                            if (estadoNormal == 2) {
                                this.sonidoHablar.Play();
                                // The volume is set back after Play because an earlier fade may
                                // have left it at 0.
                                this.sonidoHablar.volume = sonidoHablarVolumen;
                            }
                        }
                        this.spriteRenderer.sprite = animationNormal.getKeyFrame(0, false);
                        break;
                    case 1:
                        this.spriteRenderer.sprite = animationNormal.getKeyFrame(tiempoNormal, false);
                        if (animationNormal.isAnimationFinished(tiempoNormal))
                        {
                            estadoNormal = 0;
                            tiempoNormal = 0;
                        }
                        break;
                    case 2:
                        this.spriteRenderer.sprite = animationDespertar.getKeyFrame(tiempoNormal, false);
                        if (animationDespertar.isAnimationFinished(tiempoNormal))
                        {
                            estadoNormal = 0;
                            tiempoNormal = 0;
                        }
                        break;
                }   
                // The idle clock runs in every sub-state. Case 0 compares it with pestaniarCada,
                // and the other cases use it as animation time.
                tiempoNormal += Time.deltaTime;

                LimitarMovimiento();

                break;
            // Rotar: the roll between columns. Input can still retarget it, and a pending color
            // change is applied.
            case PersonajeEstado.Rotar:
                UpdateEstadoEspecial();
                controles();
                CambiarColor();

                this.spriteRenderer.sprite = spriteRotar;

                // The roll advances only when no special mode is waiting to be committed; a queued
                // or active Opal never blocks it.
                if (estadoAuxEspecial == estadoEspecial || estadoEspecial == EstadoEspecial.Opal || estadoAuxEspecial == EstadoEspecial.Opal)
                {
                    // Deceleration is applied before the arrival test, so the test uses this
                    // frame's reduced speed.
                    velocidad += desAceleracion * Time.deltaTime;

                    // The roll has arrived when the remaining distance is shorter than this
                    // frame's step, or when the speed has fallen below one frame of deceleration.
                    // The second test also snaps the sprite onto a target the roll would stop
                    // short of. With diferencia 1.2, start speed 6 and desAceleracion 20, the roll
                    // would coast only 0.9 units, and this test then jumps it the rest of the way.
                    if (Mathf.Abs(transform.position.x - pos.x) < Mathf.Abs(Time.deltaTime * velocidad) || Mathf.Abs(velocidad) < Mathf.Abs(desAceleracion * Time.deltaTime))
                    {
                        Vector3 p = transform.position;
                        p.x = pos.x;
                        transform.position = p;
                        rotacion.z = 0;
                        transform.rotation = Quaternion.Euler(rotacion);
                        CambiarEstado(PersonajeEstado.Normal);
                    }
                    else
                    {
                        Vector3 p = transform.position;
                        p.x += Time.deltaTime * velocidad;
                        transform.position = p;

                        // Turns 360 degrees per diferencia travelled. diferencia / velocidad is
                        // the seconds per step at this speed, so 360 divided by it gives degrees
                        // per second: 1.2 / 6 = 0.2 s, or 1800 degrees per second. A negative
                        // velocidad turns the other way.
                        rotacion.z -= Time.deltaTime * 360 / (diferencia / velocidad);
                        transform.rotation = Quaternion.Euler(rotacion);
                    }
                }

                // Checked on every frame of the roll, so a queued special mode starts as soon as
                // eating has handed over to Rotar, even after arrival has already switched to
                // Normal.
                RevisarEstadoEspecial();

                LimitarMovimiento();

                break;
            // Comer: plays the eating animation from tiempo, which comer reset, while the roll
            // toward the target may continue.
            case PersonajeEstado.Comer:
                UpdateEstadoEspecial();
                controles();
                this.spriteRenderer.sprite = animationComer.getKeyFrame(tiempo, false);
                tiempo += Time.deltaTime;

                if (estadoAuxEspecial == estadoEspecial || estadoEspecial == EstadoEspecial.Opal || estadoAuxEspecial == EstadoEspecial.Opal)
                {
                    velocidad += desAceleracion * Time.deltaTime;

                     // Same arrival test as Rotar, but arriving does not change the state here;
                     // the eating animation decides when to leave.
                     if (Mathf.Abs(transform.position.x - pos.x) < Mathf.Abs(Time.deltaTime * velocidad) || Mathf.Abs(velocidad) < Mathf.Abs(desAceleracion * Time.deltaTime))
                    {
                        Vector3 p = transform.position;
                        p.x = pos.x;
                        transform.position = p;
                        rotacion.z = 0;
                        transform.rotation = Quaternion.Euler(rotacion);
                    }
                    else
                    {
                        Vector3 p = transform.position;
                        p.x += Time.deltaTime * velocidad;
                        transform.position = p;

                        // The angle is accumulated but not written to the transform in this
                        // branch; the next Rotar frame applies it.
                        rotacion.z -= Time.deltaTime * 360 / (diferencia / velocidad);

                        // While still moving, the character goes on as Rotar once the animation is
                        // past frame 3, or has ended 0.05 s ago, and may start a queued special
                        // mode.
                        if ( (tiempo > 0.05f && animationComer.isAnimationFinished(tiempo - 0.05f)) || animationComer.getKeyFrameIndex(tiempo)>=4)
                        {
                            CambiarEstado(PersonajeEstado.Rotar);
                            RevisarEstadoEspecial();
                        }
                    }
                }

                // From frame index 5 on, a pending color change is applied.
                if (animationComer.getKeyFrameIndex(tiempo) >= 5)
                {
                    CambiarColor();
                }

                // Whether moving or not, the character leaves the eating animation 0.05 s after
                // its end.
                if (tiempo > 0.05f && animationComer.isAnimationFinished(tiempo - 0.05f))
                {
                    CambiarEstado(PersonajeEstado.Rotar);
                    RevisarEstadoEspecial();
                }

             
                LimitarMovimiento();

                break;
            // Muriendo: no input is read and the inversion effect is told to switch off. The
            // eating animation plays from tiempo, which comer just reset, and 0.05 s after its end
            // the death animation starts from 0.
            case PersonajeEstado.Muriendo:
                inversorEfectoScript.desactivar = true;
                UpdateEstadoEspecial();
                this.spriteRenderer.sprite = animationComer.getKeyFrame(tiempo, false);
                tiempo += Time.deltaTime;
                if (tiempo > 0.05f && animationComer.isAnimationFinished(tiempo - 0.05f))
                {
                    estado = PersonajeEstado.Muerte;
                    tiempo = 0;
                }
                break;
            case PersonajeEstado.Muerte:
                UpdateEstadoEspecial();
                // Once tiempo is within one frame of 0.3 s, HMotor.End is called, but only while
                // HMotor is still Running.
                if (0.3f-tiempo <= Time.deltaTime && HMotor.Instance.estado==HMotor.HMotorEstado.Running)
                {
                    HMotor.Instance.End();
                }

                // At death frame 8 the death sound plays once, tracked by sonidoMuerteSono, and
                // the sprite moves to sorting order -1.
                if (animationMuerte.getKeyFrameIndex(tiempo) >= 8 && !this.sonidoMuerteSono)
                {
                    this.sonidoMorir.Play();
                    this.sonidoMuerteSono = true;
					this.spriteRenderer.sortingOrder = -1;
                }

                this.spriteRenderer.sprite = animationMuerte.getKeyFrame(tiempo, false);
                tiempo += Time.deltaTime;
                break;
            // Asco: this case draws nothing, so the sprite set by RevisarEstadoEspecial stays for
            // 0.3 s. The queued mode is then committed, the music switches, gems are released and
            // Comer resumes.
            case PersonajeEstado.Asco:

                if (0.3f - tiempoAsco < Time.deltaTime)
                {
                    // After this copy the two modes match again, which re-enables movement and
                    // rolling.
                    estadoEspecial = estadoAuxEspecial;
                    switch (estadoEspecial) {
                        case EstadoEspecial.Invertido:
                            GamePlay.Instance.controladorMusica.CambiarEstado(ControladorMusica.Estado.Inversor);
                            break;
                        case EstadoEspecial.Opal:
                            break;
                        case EstadoEspecial.Acelerador:
                            GamePlay.Instance.controladorGemas.activarAcelerador();
                            GamePlay.Instance.controladorMusica.CambiarEstado(ControladorMusica.Estado.Acelerador);
                            break;
                    }
                    
					GamePlay.Instance.controladorGemas.stopGemas = false;
                    // CambiarEstado accepts this because estado is Asco. tiempo is not reset, so
                    // Comer continues from the earlier eating time.
                    CambiarEstado(PersonajeEstado.Comer);
                }

                tiempoAsco += Time.deltaTime;
                break;
            // TerminarAsco: waits 0.65 s, then releases gems and returns to the state saved in
            // estadoAux. The return is a direct assignment because CambiarEstado drops requests
            // for Normal, Rotar, Comer and Asco while in TerminarAsco.
            case PersonajeEstado.TerminarAsco:
                if (0.65f - tiempoAsco < Time.deltaTime)
                {
                    GamePlay.Instance.controladorGemas.stopGemas = false;
                    estado = estadoAux;
                }

                tiempoAsco += Time.deltaTime;
                break;
        }

        UpdateCambio();
        SonidoHablarFadeOut();

        // Eat cooldown clock used by canEat. It runs only in play mode while unpaused.
        tiempoComer += Time.deltaTime;
    }

    /// <summary>
    /// Turns keyboard and touch input into movimiento calls, and only while HMotor is Running or in
    /// the tutorial. movimiento may be called several times in one frame, keys first and then each
    /// touch. A repeated call in the same direction during a step does not advance index again.
    /// </summary>
    private void controles()
    {
        
        switch (HMotor.Instance.estado)
        {
            case HMotor.HMotorEstado.Running:
                // Left counts when left is held and was pressed last, or is held without right;
                // right is symmetric. Holding right and then pressing left makes left win until it
                // is released.
                if (Input.GetKeyDown(KeyCode.LeftArrow))lastPressed=KeyCode.LeftArrow;
                if (Input.GetKeyDown(KeyCode.RightArrow))lastPressed=KeyCode.RightArrow;
                movimiento((Input.GetKey(KeyCode.LeftArrow)&&(lastPressed==KeyCode.LeftArrow))||(Input.GetKey(KeyCode.LeftArrow)&&!Input.GetKey(KeyCode.RightArrow)),
                           ((Input.GetKey(KeyCode.RightArrow) && (lastPressed == KeyCode.RightArrow)) || (!Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow))));


                for (var i = 0; i < Input.touchCount; ++i)
                {
                    // The newest touch becomes the steering one.
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        lastTouchIndex = i;
                    }
                    Vector3 touch = Input.GetTouch(i).position;

                    // Right after a pause, the first touch seen only clears skipControls and is
                    // otherwise ignored.
                    if (!skipControls)
                    {
                        // touchToUi maps x to -0.5 to 0.5 with 0 at the screen center, so the half
                        // of the screen touched decides the direction.
                        touch = touchToUi(touch);

                        int layerMask =  (1 << 5);
                        // Touches over a collider on layer 5, the only layer in the mask, do not
                        // move the character.
                        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), -Vector2.zero, Mathf.Infinity, layerMask);
                        if (hit.collider == null)
                        {

                            // Only the newest touch, or a sole touch, steers. lastTouchIndex -1
                            // means no touch has begun since the last pause.
                            if (i == lastTouchIndex || Input.touchCount==1)
                            {
                                if (lastTouchIndex != -1)
                                {
                                    movimiento(touch.x <= 0, touch.x > 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        skipControls = false;
                    }
                }
                break;
            // Tutorial steps restrict the direction: FlechaUno allows only right, FlechaDos only
            // left, and the Cristal steps allow both. Tutorial touches skip the layer 5 raycast.
            case HMotor.HMotorEstado.Tutorial:
                switch (HMotor.Instance.tutorial.estado)
                {
                    case Tutorial.Estado.FlechaUno:
                        if (Input.GetKeyDown(KeyCode.LeftArrow)) lastPressed = KeyCode.LeftArrow;
                        if (Input.GetKeyDown(KeyCode.RightArrow)) lastPressed = KeyCode.RightArrow;
                        movimiento(false,
                           ((Input.GetKey(KeyCode.RightArrow) && (lastPressed == KeyCode.RightArrow)) || (!Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow))));


                        for (var i = 0; i < Input.touchCount; ++i)
                        {
                            if (Input.GetTouch(i).phase == TouchPhase.Began)
                            {
                                lastTouchIndex = i;
                            }
                            Vector3 touch = Input.GetTouch(i).position;

                            if (!skipControls)
                            {
                                touch = touchToUi(touch);

                                if (i == lastTouchIndex || Input.touchCount == 1)
                                {
                                    if (lastTouchIndex != -1)
                                    {
                                        movimiento(false, touch.x > 0);
                                    }
                                }
                            }
                            else
                            {
                                skipControls = false;
                            }
                        }
                        break;
                    case Tutorial.Estado.FlechaDos:
                        if (Input.GetKeyDown(KeyCode.LeftArrow)) lastPressed = KeyCode.LeftArrow;
                        if (Input.GetKeyDown(KeyCode.RightArrow)) lastPressed = KeyCode.RightArrow;
                        movimiento((Input.GetKey(KeyCode.LeftArrow) && (lastPressed == KeyCode.LeftArrow)) || (Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow)),
                                    false);


                        for (var i = 0; i < Input.touchCount; ++i)
                        {
                            if (Input.GetTouch(i).phase == TouchPhase.Began)
                            {
                                lastTouchIndex = i;
                            }
                            Vector3 touch = Input.GetTouch(i).position;

                            if (!skipControls)
                            {
                                touch = touchToUi(touch);

                                if (i == lastTouchIndex || Input.touchCount == 1)
                                {
                                    if (lastTouchIndex != -1)
                                    {
                                        movimiento(touch.x <= 0, false);
                                    }
                                }
                            }
                            else
                            {
                                skipControls = false;
                            }
                        }
                        break;
                    case Tutorial.Estado.CristalUno:
                    case Tutorial.Estado.CristalDos:

                        if (Input.GetKeyDown(KeyCode.LeftArrow)) lastPressed = KeyCode.LeftArrow;
                        if (Input.GetKeyDown(KeyCode.RightArrow)) lastPressed = KeyCode.RightArrow;
                        movimiento((Input.GetKey(KeyCode.LeftArrow) && (lastPressed == KeyCode.LeftArrow)) || (Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow)),
                                   ((Input.GetKey(KeyCode.RightArrow) && (lastPressed == KeyCode.RightArrow)) || (!Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow))));


                        for (var i = 0; i < Input.touchCount; ++i)
                        {
                            if (Input.GetTouch(i).phase == TouchPhase.Began)
                            {
                                lastTouchIndex = i;
                            }
                            Vector3 touch = Input.GetTouch(i).position;

                            if (!skipControls)
                            {
                                touch = touchToUi(touch);

                                if (i == lastTouchIndex || Input.touchCount == 1)
                                {
                                    if (lastTouchIndex != -1)
                                    {
                                        movimiento(touch.x <= 0, touch.x > 0);
                                    }
                                }
                            }
                            else
                            {
                                skipControls = false;
                            }
                        }
                        break;
                }
               
        break;
        }

    }

    /// <summary>
    /// Retargets the roll one column left or right, keeping index within 0 to 4. It acts only when
    /// no special mode is waiting (Opal on either side does not block), and it swaps the directions
    /// while Invertido. A step is taken when the character is within 10% of diferencia of its
    /// current target, or is moving the other way, which reverses it at once.
    /// </summary>
    private void movimiento(bool _izq, bool _der)
    {
        if (estadoAuxEspecial == estadoEspecial || estadoEspecial==EstadoEspecial.Opal || estadoAuxEspecial==EstadoEspecial.Opal)
        {
            if (estadoEspecial == EstadoEspecial.Invertido)
            {
                if (_izq)
                {
                    _izq = false;
                    _der = true;
                }
                else if (_der)
                {
                    _der = false;
                    _izq = true;
                }
            }


            if (_der && index < 4)
            {
                // With diferencia 1.2, a step right is taken within 0.12 of the current target, or
                // at any distance while velocidad is negative.
                if (Mathf.Abs(Grid.Instance.posiciones[index] - transform.position.x) < diferencia * 0.1f || velocidad < 0)
                {
                    index++;
                    // During Comer, estado stays Comer until eating is past frame 3, though the
                    // new speed and target are set at once.
                    if (estado != PersonajeEstado.Comer || animationComer.getKeyFrameIndex(tiempo) >= 4)
                    {
                        CambiarEstado(PersonajeEstado.Rotar);
                    }
                    // Start speed toward the new column; the deceleration is forced to the
                    // opposite sign so the step slows down.
                    velocidad = diferencia / tiempoMovimiento;
                    this.desAceleracion = -Mathf.Abs(this.desAceleracion);
                }
            }
            if (_izq && index > 0)
            {
                if (Mathf.Abs(Grid.Instance.posiciones[index] - transform.position.x) < diferencia * 0.1f || velocidad > 0)
                {
                    index--;
                    if (estado != PersonajeEstado.Comer || animationComer.getKeyFrameIndex(tiempo) >= 4)
                    {
                        CambiarEstado(PersonajeEstado.Rotar);
                    }
                    velocidad = -1 * diferencia / tiempoMovimiento;
                    this.desAceleracion = Mathf.Abs(this.desAceleracion); 
                }
            }
            // The target follows index after every call, even when no step was taken.
            pos.x = Grid.Instance.posiciones[index];
        }
    }

    /// <summary>
    /// Clamps x to the span of columns 0 to 4 and straightens the sprite whenever it clamps, so a
    /// roll that overshoots an outer column ends upright on it.
    /// </summary>
    private void LimitarMovimiento()
    {
        if (transform.position.x < Grid.Instance.posiciones[0])
        {
            Vector3 p = transform.position;
            p.x = Grid.Instance.posiciones[0];
            rotacion.z = 0;
            transform.rotation = Quaternion.Euler(rotacion);
            transform.position = p;
        }

        if (transform.position.x > Grid.Instance.posiciones[4])
        {
            Vector3 p = transform.position;
            p.x = Grid.Instance.posiciones[4];
            rotacion.z = 0;
            transform.rotation = Quaternion.Euler(rotacion);
            transform.position = p;
        } 
    }

    /// <summary>
    /// Decides whether an object can be eaten now. The cooldown restarts before the state checks,
    /// so a refused object still uses up the window. With cooldownComer 0.2 and tiempoComer 5.0,
    /// the call sets the next allowed time to 5.2, and a call at 5.1 returns false because 0.1
    /// exceeds one frame.
    /// </summary>
    public bool canEat(ObjetoCaer _o)
    {
        if (tiempoCooldownComer - tiempoComer <= Time.deltaTime)
        {
            tiempoCooldownComer = tiempoComer + cooldownComer;

            // Gems and objects with other tags are refused only while dying, dead or in
            // TerminarAsco. Inversor, Opal and Acelerador also need no special mode to be active.
            if (_o.gameObject.CompareTag("Gema"))
            {
                return estado != PersonajeEstado.Muriendo && estado != PersonajeEstado.Muerte && estado != PersonajeEstado.TerminarAsco;
            }
            else if (_o.gameObject.CompareTag("Inversor"))
            {
                return estado != PersonajeEstado.Muriendo && estado != PersonajeEstado.Muerte && estado != PersonajeEstado.TerminarAsco && estadoEspecial == EstadoEspecial.Normal;
            }
            else if (_o.gameObject.CompareTag("Opal"))
            {
                return estado != PersonajeEstado.Muriendo && estado != PersonajeEstado.Muerte && estado != PersonajeEstado.TerminarAsco && estadoEspecial == EstadoEspecial.Normal;
            }
            else if (_o.gameObject.CompareTag("Acelerador"))
            {
                return estado != PersonajeEstado.Muriendo && estado != PersonajeEstado.Muerte && estado != PersonajeEstado.TerminarAsco && estadoEspecial == EstadoEspecial.Normal;
            }
            else
            {
                return estado != PersonajeEstado.Muriendo && estado != PersonajeEstado.Muerte && estado != PersonajeEstado.TerminarAsco;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Applies what was eaten: score, next state, color change, death or a queued special mode.
    /// While inmortal is set nothing here runs. Every other eaten object plays the eat sound,
    /// resets tiempo and straightens the sprite. The reset tiempo is where the Comer or Muriendo
    /// animation starts.
    /// </summary>
    public void comer(ObjetoCaer _o)
    {
        if (!inmortal)
        {
            if (_o.gameObject.CompareTag("Gema"))
            {
                Gema _gema = (Gema)_o;
                // During Opal a gem of any color scores.
                if (estadoEspecial == EstadoEspecial.Opal)
                {
                    Score.Instance.AumentarPuntaje();
                    CambiarEstado(PersonajeEstado.Comer);
                }
                else if (_gema.tutorial)
                {
                    // A tutorial gem changes color at once, without scoring or counting.
                    CambiarEstado(PersonajeEstado.Comer);
                    GameController.Instance.hCamera.estado = 1;

                    this.cambiarEnNumero = (int)Random.Range(this.rangoCambio.x, this.rangoCambio.y);
                    this.contadorCambiar = 0;
                    activarCambio = true;
                    estadoCambio = PersonajeEstadoCambio.Iniciar;

                    // CambiarColor runs immediately, so tipo changes now and activarCambio is
                    // already cleared when Update calls it later.
                    CambiarColor();
                }
                else if (_gema.tipo == this.tipo)
                {
                    Score.Instance.AumentarPuntaje();
                    CambiarEstado(PersonajeEstado.Comer);

                    // With cambiarEnNumero 4, the fourth matching gem sets camera state 1, draws a
                    // new count from rangoCambio, starts the scale pulse and switches to a random
                    // other color.
                    contadorCambiar++;

                    if (contadorCambiar >= cambiarEnNumero)
                    {
                        GameController.Instance.hCamera.estado = 1;

                        this.cambiarEnNumero = (int)Random.Range(this.rangoCambio.x, this.rangoCambio.y);
                        this.contadorCambiar = 0;
                        activarCambio = true;
                        estadoCambio = PersonajeEstadoCambio.Iniciar;

                        CambiarColor();
                    }
                }
                else
                {
                    // A gem of another color kills. Muriendo is assigned directly; CambiarEstado
                    // has no case for it.
                    estado = PersonajeEstado.Muriendo;
                }
            }
            else if (_o.gameObject.CompareTag("Inversor"))
            {
                CambiarEstado(PersonajeEstado.Comer);
                // The mode is only queued here. It starts after eating, through
                // RevisarEstadoEspecial and the 0.3 s Asco pause, and controladorGemas.stopGemas
                // stays set until Asco clears it.
                if (estadoEspecial == EstadoEspecial.Normal)
                {
                    estadoAuxEspecial = EstadoEspecial.Invertido;
					GamePlay.Instance.controladorGemas.stopGemas = true;
                    GameController.Instance.hCamera.estado = 3;
                    this.sonidoPowerdown.Play();
                    this.inversorEfecto.SetActive(true);
                }
            }
            else if (_o.gameObject.CompareTag("Opal"))
            {
                CambiarEstado(PersonajeEstado.Comer);
                // Opal is queued without stopping gems. RevisarEstadoEspecial starts it directly,
                // with no Asco pause.
                if (estadoEspecial == EstadoEspecial.Normal)
                {
                    estadoAuxEspecial = EstadoEspecial.Opal;
                }
            }
            else if (_o.gameObject.CompareTag("Acelerador"))
            {
                CambiarEstado(PersonajeEstado.Comer);
                if (estadoEspecial == EstadoEspecial.Normal)
                {
                    estadoAuxEspecial = EstadoEspecial.Acelerador;
					GamePlay.Instance.controladorGemas.stopGemas = true;
                    GameController.Instance.hCamera.estado = 3;
                    this.sonidoPowerdown.Play();
                }
            }
         

            this.sonidoComer.Play();

            tiempo = 0;
            
            rotacion.z = 0;
            transform.rotation = Quaternion.Euler(rotacion);
        }
    }

    /// <summary>
    /// Applies a pending color change by picking a random color other than the current one. With
    /// nothing pending it does nothing.
    /// </summary>
    private void CambiarColor()
    {
        if (activarCambio)
        {
            this.tipo = GamePlay.Instance.GetRandomColorExepto(tipo);
            activarCambio = false;
        }
    }

    /// <summary>
    /// Scale pulse for a color change. Iniciar grows each axis by 5 units per second until it
    /// reaches the resting scale plus 0.1, and Terminar snaps back in one frame. At 60 fps from 1.0
    /// the scale goes to 1.083, then 1.1 (now Terminar), then 1.0.
    /// </summary>
    private void UpdateCambio()
    {
        switch (this.estadoCambio)
        {
            case PersonajeEstadoCambio.Nada:
                break;
            case PersonajeEstadoCambio.Iniciar:

                Vector3 scale = this.transform.localScale;
                // Only x is tested, and all three axes are set together.
                if(this.scaleInicial.x+0.1f- this.transform.localScale.x < Time.deltaTime*5)
                {
                    scale.x = this.scaleInicial.x + 0.1f;
                    scale.y = this.scaleInicial.y + 0.1f;
                    scale.z = this.scaleInicial.z + 0.1f;
                    this.estadoCambio = PersonajeEstadoCambio.Terminar;
                }
                else
                {
                    scale.x += Time.deltaTime * 5;
                    scale.y += Time.deltaTime * 5;
                    scale.z += Time.deltaTime * 5;
                }
                this.transform.localScale = scale;
                break;
            case PersonajeEstadoCambio.Terminar:


                Vector3 scaleX = this.transform.localScale;

                scaleX.x = this.scaleInicial.x;
                scaleX.y = this.scaleInicial.y;
                scaleX.z = this.scaleInicial.z;

                this.transform.localScale = scaleX;


                this.estadoCambio = PersonajeEstadoCambio.Nada;
                break;
        }
    }

    /// <summary>
    /// Starts a queued special mode unless already in Asco. Invertido and Acelerador first show
    /// spriteAsco and enter Asco, which copies the mode after 0.3 s. tiempoAsco is reset for that
    /// wait.
    /// </summary>
    private void RevisarEstadoEspecial()
    {
        if (estadoAuxEspecial != estadoEspecial && estado!=PersonajeEstado.Asco)
        {
            tiempoAsco = 0;
            switch (estadoAuxEspecial)
            {
                case EstadoEspecial.Invertido:
                    this.spriteRenderer.sprite = spriteAsco;
                    CambiarEstado(PersonajeEstado.Asco);
                    break;
                case EstadoEspecial.Acelerador:
                    this.spriteRenderer.sprite = spriteAsco;
                    CambiarEstado(PersonajeEstado.Asco);
                    break;
                // Opal is copied at once, its music starts and the queue is set to Normal. The two
                // fields then differ, but the movement gates accept Opal on either side, and this
                // method does nothing for a queued Normal.
                case EstadoEspecial.Opal:
                    estadoEspecial = estadoAuxEspecial;
                    estadoAuxEspecial = EstadoEspecial.Normal;
                    GamePlay.Instance.controladorMusica.CambiarEstado(ControladorMusica.Estado.Opal);
                break;
            }
        }
    }

    /// <summary>
    /// Times the active special mode in tiempoEspecial and ends it. While no mode is active the
    /// timer is held at 0. Invertido and Acelerador end through the TerminarAsco pause; Opal ends
    /// without one.
    /// </summary>
    private void UpdateEstadoEspecial()
    {
        switch (estadoEspecial)
        {
            case EstadoEspecial.Normal:
                this.tiempoEspecial = 0;
                break;
            case EstadoEspecial.Invertido:
                
                // When time runs out, both mode fields return to Normal, the inversion effect is
                // told to switch off, and TerminarAsco holds the character for 0.65 s.
                if (tiempoEspecial > this.invertidoDuracion)
                {
                    this.estadoEspecial = EstadoEspecial.Normal;
                    this.estadoAuxEspecial = EstadoEspecial.Normal;
                    this.inversorEfectoScript.desactivar = true;
					CambiarEstado(PersonajeEstado.TerminarAsco);

                }

                this.tiempoEspecial += Time.deltaTime;

                break;
            case EstadoEspecial.Opal:

                // Opal cycles the shown color: every opalIntervalo seconds for most of the mode,
                // and every opalIntervalo plus 0.08 s in the last 2 s. In the last 0.3 s the real
                // color tipo is held. With opalDuracion 8 the fast swaps run until 6 s and the
                // slower ones until 7.7 s, then the color stays steady.
                if (this.tiempoEspecial > this.opalDuracion - 0.3f)
                {
                    this.opalRandom = this.tipo;
                }
                else if (this.tiempoEspecial > this.opalDuracion - 2f)
                {
                    if (opalTiempo > this.opalIntervalo + 0.08f)
                    {
                        opalTiempo = 0;
                        this.opalRandom = GamePlay.Instance.GetRandomColorExepto(this.opalRandom);
                    }
                }
                else
                {
                    if (opalTiempo > this.opalIntervalo)
                    {
                        opalTiempo = 0;
                        this.opalRandom = GamePlay.Instance.GetRandomColorExepto(this.opalRandom);
                    }
                }

                // At the end the shown color is the real one again, and from then on
                // SetColorSprites alone decides.
                if (this.tiempoEspecial > this.opalDuracion)
                {
                    this.estadoEspecial = EstadoEspecial.Normal;
                    this.estadoAuxEspecial = EstadoEspecial.Normal;
                    this.opalRandom = this.tipo;
                    
                }

                // These assignments replace what SetColorSprites set earlier this frame.
                // animationDespertar and spriteAsco keep the real color.
                switch (opalRandom)
                {
                    case GamePlay.GamePlayColor.Rojo:
                        this.animationComer = animationComerRojo;
                        this.animationMuerte = animationMuerteRojo;
                        this.animationNormal = animationNormalRojo;
                        this.spriteRotar = spriteRotarRojo;
                        break;
                    case GamePlay.GamePlayColor.Amarillo:

                        this.animationComer = animationComerAmarillo;
                        this.animationMuerte = animationMuerteAmarillo;
                        this.animationNormal = animationNormalAmarillo;
                        this.spriteRotar = spriteRotarAmarillo;
                        break;
                    case GamePlay.GamePlayColor.Verde:

                        this.animationComer = animationComerVerde;
                        this.animationMuerte = animationMuerteVerde;
                        this.animationNormal = animationNormalVerde;
                        this.spriteRotar = spriteRotarVerde;
                        break;
                    case GamePlay.GamePlayColor.Violeta:

                        this.animationComer = animationComerMorado;
                        this.animationMuerte = animationMuerteMorado;
                        this.animationNormal = animationNormalMorado;
                        this.spriteRotar = spriteRotarMorado;
                        break;
                }


                this.opalTiempo += Time.deltaTime;
                this.tiempoEspecial += Time.deltaTime;
                break;
            case EstadoEspecial.Acelerador:

                // On timeout the gem accelerator is switched off before the TerminarAsco pause.
                if (tiempoEspecial > this.aceleradorDuracion )
                {
                    this.estadoEspecial = EstadoEspecial.Normal;
                    this.estadoAuxEspecial = EstadoEspecial.Normal;
                    GamePlay.Instance.controladorGemas.desactivarAcelerador();
                    CambiarEstado(PersonajeEstado.TerminarAsco);
                }

                this.tiempoEspecial += Time.deltaTime;

                break;
        }

    }

    /// <summary>
    /// Changes estado and records the old one in estadoAux. While in TerminarAsco, requests for
    /// Normal, Rotar, Comer and Asco are dropped. TerminarAsco is refused while dying or dead; when
    /// accepted it stops gems, sets camera state 3 and restarts tiempoAsco. Other states have no
    /// case here, so Roca, Despertar, Muriendo and Muerte are assigned directly.
    /// </summary>
    private void CambiarEstado(PersonajeEstado _estado)
    {
        switch (_estado)
        {
            case PersonajeEstado.Normal:
                if (estado != PersonajeEstado.TerminarAsco)
                {
                    estadoAux = estado;
                    estado = _estado;
                }
                break;
            case PersonajeEstado.Rotar:
                if (estado != PersonajeEstado.TerminarAsco)
                {
                    estadoAux = estado;
                    estado = _estado;
                }
                break;
            case PersonajeEstado.Comer:
                if (estado != PersonajeEstado.TerminarAsco)
                {
                    estadoAux = estado;
                    estado = _estado;
                }
                break;
            case PersonajeEstado.Asco:
                if (estado != PersonajeEstado.TerminarAsco)
                {
                    estadoAux = estado;
                    estado = _estado;
                }
                break;
            case PersonajeEstado.TerminarAsco:
                if (estado != PersonajeEstado.Muerte && estado != PersonajeEstado.Muriendo)
                {
                    GameController.Instance.hCamera.estado = 3;
                    GamePlay.Instance.controladorGemas.stopGemas = true;
                    tiempoAsco = 0;
                    estadoAux = estado;
                    estado = _estado;
                }
                break;
        }
        
    }

    /// <summary>
    /// Wakes the character from Roca in the given color. The Despertar branch of Update then plays
    /// the Alegre animation and moves to Normal.
    /// </summary>
    public void Despertar(GamePlay.GamePlayColor _tipo)
    {
        this.estado = PersonajeEstado.Despertar;
        this.tipo = _tipo;
    }

    /// <summary>
    /// Maps a screen pixel to a frame centered on the screen: x runs from -0.5 to 0.5 across the
    /// width, and y is flipped and scaled by height / width. On 1080 by 1920, pixel (270, 480)
    /// gives x = 0.25 - 0.5 = -0.25, a left-half touch. The caller's Vector3 converts to Vector2
    /// here and back with z 0.
    /// </summary>
    private Vector2 touchToUi(Vector2 _touch)
    {
        _touch.x = (_touch.x / Screen.width) * 1.0f;
        _touch.y = ((1 - (_touch.y / Screen.height)) * 1.0f) * Screen.height / Screen.width;
        _touch -= new Vector2(0.5f, (1.0f * Screen.height / Screen.width) * 0.5f);
        return _touch;
    }

    /// <summary>
    /// Points the per-instance animation and sprite fields at the set for tipo, using the enfermo
    /// idle animation while Invertido or Acelerador is active. It runs every frame, so a new color
    /// or mode takes effect in the same Update; during Opal, UpdateEstadoEspecial then replaces
    /// some of these fields.
    /// </summary>
    private void SetColorSprites()
    {
        switch (this.tipo)
        {
            case GamePlay.GamePlayColor.Rojo:
                this.animationComer = animationComerRojo;
                this.animationMuerte = animationMuerteRojo;
                if (this.estadoEspecial != EstadoEspecial.Invertido && this.estadoEspecial != EstadoEspecial.Acelerador)
                {
                    this.animationNormal = animationNormalRojo;
                }
                else
                {
                    this.animationNormal = animationNormalEnfermoRojo;
                }
                this.animationDespertar = animationNormalAlegreRojo;

                this.spriteRotar = spriteRotarRojo;
                this.spriteAsco = spriteAscoRojo;
                break;
            case GamePlay.GamePlayColor.Amarillo:
                this.animationComer = animationComerAmarillo;
                this.animationMuerte = animationMuerteAmarillo;
                if (this.estadoEspecial != EstadoEspecial.Invertido && this.estadoEspecial != EstadoEspecial.Acelerador)
                {
                    this.animationNormal = animationNormalAmarillo;
                }
                else
                {
                    this.animationNormal = animationNormalEnfermoAmarillo;
                }
                this.animationDespertar = animationNormalAlegreAmarillo;

                this.spriteRotar = spriteRotarAmarillo;
                this.spriteAsco = spriteAscoAmarillo;
                break;
            case GamePlay.GamePlayColor.Verde:
                this.animationComer = animationComerVerde;
                this.animationMuerte = animationMuerteVerde;
                if (this.estadoEspecial != EstadoEspecial.Invertido && this.estadoEspecial!=EstadoEspecial.Acelerador)
                {
                    this.animationNormal = animationNormalVerde;
                }
                else
                {
                    this.animationNormal = animationNormalEnfermoVerde;
                }
                this.animationDespertar = animationNormalAlegreVerde;

                this.spriteRotar = spriteRotarVerde;
                this.spriteAsco = spriteAscoVerde;
                break;
            case GamePlay.GamePlayColor.Violeta:
                this.animationComer = animationComerMorado;
                this.animationMuerte = animationMuerteMorado;
                if (this.estadoEspecial != EstadoEspecial.Invertido && this.estadoEspecial != EstadoEspecial.Acelerador)
                {
                    this.animationNormal = animationNormalMorado;
                }
                else
                {
                    this.animationNormal = animationNormalEnfermoMorado;
                }
                this.animationDespertar = animationNormalAlegreMorado;

                this.spriteRotar = spriteRotarMorado;
                this.spriteAsco = spriteAscoMorado;
                break;
        }
    }

    /// <summary>
    /// Fades the talk sound by twice smoothDeltaTime per frame, about 2 volume units per second,
    /// once the character leaves Normal. A volume that differs from the stored full volume marks a
    /// fade in progress, so the fade continues even after returning to Normal. At 0 the sound stops
    /// and the idle sub-state returns to 0 with its clock reset.
    /// </summary>
    private void SonidoHablarFadeOut()
    {
        if (this.sonidoHablar.isPlaying)
        {
            if (this.estado!=PersonajeEstado.Normal || this.sonidoHablar.volume!=this.sonidoHablarVolumen)
            {
                if (this.sonidoHablar.volume <= Time.smoothDeltaTime*2 )
                {
                    this.sonidoHablar.volume = 0;
                    this.sonidoHablar.Stop();
                    this.estadoNormal = 0;
                    this.tiempoNormal =0;
                }
                else
                {
                    this.sonidoHablar.volume -= Time.smoothDeltaTime * 2;
                }
            }
        }

    }

    public AudioSource sonidoComer;
    public AudioSource sonidoMorir;
    public AudioSource sonidoPowerdown;
    public AudioSource sonidoHablar;
    private float sonidoHablarVolumen;

    /// <summary>
    /// Makes the death sound play only once.
    /// </summary>
    private bool sonidoMuerteSono;

    /// <summary>
    /// While set, comer ignores every object.
    /// </summary>
    public bool inmortal;
    /// <summary>
    /// Seconds the active special mode has run; held at 0 while no mode is active.
    /// </summary>
    public float tiempoEspecial=0;

    /// <summary>
    /// Clock for the Asco (0.3 s) and TerminarAsco (0.65 s) pauses, reset by RevisarEstadoEspecial
    /// and CambiarEstado.
    /// </summary>
    private float tiempoAsco = 0;
    /// <summary>
    /// Set to Activado on every frame of the wake-up.
    /// </summary>
    public Petro petro;

    //invertido
    public float invertidoDuracion;

    //opal
    private GamePlay.GamePlayColor opalRandom;
    /// <summary>
    /// Clocks the color swaps during Opal; opalRandom, above, is the color shown.
    /// </summary>
    private float opalTiempo;
    public float opalIntervalo;
    public float opalDuracion;

    //acelerador
    public float aceleradorDuracion;

    //Otros
    public GameObject inversorEfecto;
    /// <summary>
    /// Told to switch off when Invertido ends or the character starts dying.
    /// </summary>
    public InversorEfecto inversorEfectoScript;

    /// <summary>
    /// Set on pause; the next touch handled only clears it.
    /// </summary>
    private bool skipControls;

    /// <summary>
    /// Minimum seconds between accepted eat checks, measured on tiempoComer. tiempoCooldownComer
    /// holds the next time a check may pass.
    /// </summary>
    public float cooldownComer;
    private float tiempoComer;
    private float tiempoCooldownComer;
}
