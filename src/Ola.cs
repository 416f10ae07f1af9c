/*
 * Moves an object around its starting point on a cosine/sine path. This traces an ellipse when
 * both factors match.
 */
using UnityEngine;

public class Ola : MonoBehaviour {


	public Vector2 radioMovimiento;
	public Vector2 factorMovimiento;

	public float tiempoDesfase;

	private Vector2 posInicial;

	private float tiempo;

	// Use this for initialization
	void Start () {

		posInicial = new Vector2();
		posInicial.x = transform.position.x;
		posInicial.y = transform.position.y;
	
		Vector3 pos = transform.position;
		// Places the object at its phase-shifted spot right away. For example, with radius (0.2,
		// 0.1), factors (1, 1) and desfase 0, x is start+0.2 and y is start.
		pos.x = posInicial.x + radioMovimiento.x * Mathf.Cos(factorMovimiento.x*(tiempo + tiempoDesfase));
		pos.y = posInicial.y + radioMovimiento.y * Mathf.Sin(factorMovimiento.y*(tiempo + tiempoDesfase));
		transform.position = pos;

	}
	
	// Update is called once per frame
	void Update () {

		Vector3 pos = transform.position;
		pos.x = posInicial.x + radioMovimiento.x * Mathf.Cos(factorMovimiento.x*(tiempo + tiempoDesfase));
		pos.y = posInicial.y + radioMovimiento.y * Mathf.Sin(factorMovimiento.y*(tiempo + tiempoDesfase));
		transform.position = pos;

		tiempo += Time.deltaTime;

	}
}
