/*
 * Plays its music on enable and grows the object from zero scale back to its original scale. Awake
 * stores the starting scale and collapses it to zero. Each Update adds an ever-larger step to
 * every axis, so growth accelerates, and snaps to the stored scale once the x gap is within one
 * step.
 */
using UnityEngine;

public class EndScreen : MonoBehaviour {
	
	public AudioSource musica;
	Vector3 scaleInicial;
	float velocidad;
	
	void OnEnable()
	{
		musica.Play();
	}
	
	// Use this for initialization
	void Awake () {
		scaleInicial = new Vector3();
		scaleInicial.Set(transform.localScale.x, transform.localScale.y, transform.localScale.z);
		Vector3 s = transform.localScale;
		s.x = 0;
		s.y = 0;
		s.z = 0;		
		transform.localScale = s;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 a = transform.localScale;
		
		velocidad += Time.smoothDeltaTime*3;
		
		if(scaleInicial.x - a.x <= velocidad)
		{
			a.Set(scaleInicial.x,scaleInicial.y,scaleInicial.z);
		}
		else
		{
			a.x += velocidad;
			a.y += velocidad;
			a.z += velocidad;
		}
		
		transform.localScale = a;
	}
}
