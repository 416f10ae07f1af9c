/*
 * Scrolls three layers of cloud pairs horizontally, each layer at its own speed, and wraps each
 * cloud back once it passes its layer's edge.
 */
using UnityEngine;

public class ControladorNubes : MonoBehaviour {


	public GameObject nube1;
	public GameObject nube2;

	public GameObject nubeLejos1;
	public GameObject nubeLejos2;

	public GameObject nubeMuyLejos1;
	public GameObject nubeMuyLejos2;

	public float velocidadCerca;
	public float velocidadLejos;
	public float velocidadMasLejos;


	
	// Use this for initialization
	void Start () {


		Vector2 pos = nube1.transform.position;
		pos.x = -3;
		nube1.transform.position = pos;
		
		pos = nube2.transform.position;
		pos.x = 4.75F;
		nube2.transform.position = pos;

	}
	


	void Update () {


		// Movement uses unscaled time, so cloud speed does not follow the time scale. The scale is
		// set back to HMotor's factor afterward.
		Time.timeScale = 1F;

		UpdateNube(nube1, velocidadCerca, -7.5F, 8.5F);
		UpdateNube(nube2, velocidadCerca, -7.5F, 8.5F);

		UpdateNube(nubeLejos1, velocidadLejos, -5F, 5.8F);
		UpdateNube(nubeLejos2, velocidadLejos, -5F, 5.8F);

		UpdateNube(nubeMuyLejos1, velocidadMasLejos, -4F, 4.8F);
		UpdateNube(nubeMuyLejos2, velocidadMasLejos, -4F, 4.8F);


		Time.timeScale =  HMotor.Instance.factorDelta;
		
	}


	void UpdateNube(GameObject _o, float _velocidad, float _maximaDistancia ,float _posReset)
	{
		Vector2 pos = _o.transform.position;
		pos.x += Time.unscaledDeltaTime * _velocidad;
		
		// Wrapping happens only when x drops below the bound, so only a negative speed brings a
		// cloud back. For example, near clouds jump from below -7.5 to 8.5.
		if(pos.x < _maximaDistancia)
		{
			pos.x = _posReset;
		}
		
		_o.transform.position = pos;
	}

}
