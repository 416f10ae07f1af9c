/*
 * Runs the end-of-run score display as a state machine that restarts on each enable. Iniciar waits
 * tiempoTraspasoCalcular seconds, then merges the leaderboard score, the saved best and this run's
 * score into the save. Calcular counts the shown number up to the run's score, Grabar reports the
 * score and refreshes the high-score text, and Fin keeps adopting any higher leaderboard score
 * that arrives later.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class FinalScore : MonoBehaviour {
	
	TextMesh text;
	enum Estado
	{
		Iniciar,
		Calcular,	
		Grabar,
		Fin,	
	}
	
	Estado estado;
	public float tiempoTraspasoCalcular;
	public float tiempoCalculo;
	float tiempo = 0;
	float scoreAux = 0;
	
	public HighScore highScore;

	void Awake()
	{
		
		((MeshRenderer )gameObject.GetComponent(typeof(MeshRenderer))).sortingLayerName = "Ui";
    	((MeshRenderer )gameObject.GetComponent(typeof(MeshRenderer))).sortingOrder = 5;
		text = gameObject.GetComponent<TextMesh>();
		
	}
	
	void OnEnable()
	{
		text.text = "0";
		tiempo = 0;
		scoreAux = 0;
		estado = Estado.Iniciar;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Mirrors the platform login acceptance into the save every frame, in every state.
		GameController.Instance.save.gameCenter = GameController.Instance.gameCenter.aceptado;
		switch(estado)
		{
		case Estado.Iniciar:
			if(Score.Instance.puntaje <= 4)
				tiempoTraspasoCalcular = 0;
			
			if(tiempo > tiempoTraspasoCalcular)
			{
				// The leaderboard value is merged first, so a new best must beat the higher of the
				// two.
				if(GameController.Instance.gameCenter.score > GameController.Instance.save.score)
				{
					GameController.Instance.save.score = GameController.Instance.gameCenter.score;
					GameController.Instance.save.Save();
				}
				
				if(Score.Instance.puntaje > GameController.Instance.save.score)
				{
					GameController.Instance.save.score = Score.Instance.puntaje;
					GameController.Instance.save.Save();
					GameController.Instance.gameCenter.SaveScore(Score.Instance.puntaje);
				}
				
				GameController.Instance.gameCenter.score = GameController.Instance.save.score;
				estado = Estado.Calcular;
			}
			tiempo += Time.smoothDeltaTime;
			break;
		case Estado.Calcular:
			
			
			if(Score.Instance.puntaje <= 4)
			{
				scoreAux = Score.Instance.puntaje;
				estado = Estado.Grabar;
			}
			else
			{
				// For a score of 100 with tiempoCalculo 2 at 60 fps, this adds about 0.83 per
				// frame and reaches 100 after 2 seconds; scores of 4 or less skip the count.
				float value = Time.smoothDeltaTime*Score.Instance.puntaje/tiempoCalculo;
				scoreAux += value;
				if(scoreAux >= Score.Instance.puntaje)
				{
					scoreAux = Score.Instance.puntaje;
					estado = Estado.Grabar;
				}
			}
			
			text.text = ((int)scoreAux).ToString();
			
			break;
		case Estado.Grabar:
			
			GameController.Instance.gameCenter.SaveScore(Score.Instance.puntaje);
			highScore.SetText();
			estado = Estado.Fin;
			break;
		case Estado.Fin:
			if(GameController.Instance.gameCenter.score > GameController.Instance.save.score)
			{
				GameController.Instance.save.score = GameController.Instance.gameCenter.score;
				GameController.Instance.save.Save();

				highScore.SetText();
			}
			break;
		}	
	}
}
