using UnityEngine;

/// <summary>
/// Main camera zoom. estado 1 (colour change) and 3 (power-down) each play a short pulse: zoom
/// dips below 1 and comes back, then estado returns to 0.
/// </summary>
public class HCamera : MonoBehaviour
{
	public int estado;
	public float zoom = 1;
	public float duracionPulso;
	public float profundidadPulso;
	private float tamanoInicial;
	private float tiempo;

	void Awake()
	{
		tamanoInicial = camera.orthographicSize;
	}

	void Update()
	{
		if (estado != 0)
		{
			tiempo += Time.deltaTime;
			if (tiempo >= duracionPulso)
			{
				tiempo = 0;
				zoom = 1;
				estado = 0;
			}
			else
			{
				zoom = 1 - profundidadPulso * Mathf.Sin(Mathf.PI * tiempo / duracionPulso);
			}
		}
		camera.orthographicSize = tamanoInicial * zoom;
	}
}
