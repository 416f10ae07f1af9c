/*
 * Spawns falling gems and special pickups from pooled objects and returns inactive ones to the
 * pool. While running, elapsed stage time steps through a table that shortens the wave interval,
 * adds items per wave and shifts the gem/special weights; each wave puts its items in distinct
 * columns out of five, stacked upward by offset. The accelerator forces quick single-item waves
 * and freezes stage time. In the tutorial it only keeps one gem of the player's color alive.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControladorGemas : MonoBehaviour 
{
	private enum Especial
	{
		Inversor=0,
		Acelerador=1,
		Opal=2,
	}

	private enum CasosProbabilidad
	{
		Gema=0,
		Especial=1,
	}
	List<GameObject> gemas;
	public float caerCada;
	public int numeroCada;
	float tiempo;
	public float aceleracionInicial;
	public float offset;

	/// <summary>
	/// The five column indices; listaIndexAux is refilled from it before each wave and every spawn
	/// removes the column it takes, so items in one wave never share a column.
	/// </summary>
	List <int> listaIndex;
	List<int> listaIndexAux;

	/// <summary>
	/// Vertical stacking within a wave: each spawn adds offset, so the third item sits at y = 10 +
	/// 2 * offset; reset after every wave.
	/// </summary>
	float sumOffset;
	public float aceleracion;
	public float aceleracionCopia;

	public int[] probabilidades;
	public int[] probabilidadesEspecial;

	public bool especial = false;
	public float cooldownEspecial;
	private float tiempoEspecial;

	//Caida de gemas
	int estado = 0;
	/// <summary>
	/// Running time that drives the stage table; it does not advance while the accelerator is
	/// active or stopGemas is set.
	/// </summary>
	float tiempoCambio;

	/// <summary>
	/// Interval and count for the next wave only; restored from caerCada and numeroCada after each
	/// wave, then possibly overridden by the extra-wave roll or the accelerator.
	/// </summary>
	float caerCadaAux;
	float numeroCadaAux;

	public float numeroCadaExtra;
	public int probabilidadExtra;

	//Acelerador
	public bool aceleradorActivado = false;
	public float aceleradorAceleracion;
	/// <summary>
	/// Cleared every running frame before any spawn, so only the first gem of a wave is flagged
	/// unless the accelerator is on.
	/// </summary>
	private bool protegerAcelerador = false;

	public bool stopGemas;

	void Start () 
	{
		listaIndex = new List<int>();
		listaIndex.Add (0);
		listaIndex.Add (1);
		listaIndex.Add (2);
		listaIndex.Add (3);
		listaIndex.Add (4);
		
		listaIndexAux = new List<int> ();
		AddAllFrom (listaIndex, listaIndexAux);
		
		gemas = new List<GameObject> ();
		aceleracion = aceleracionInicial;
		especial = false;
		estado = 0;

		caerCadaAux = caerCada;
		numeroCadaAux = numeroCada;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(HMotor.Instance.paused)
			return;

		switch(HMotor.Instance.estado)
		{
		case HMotor.HMotorEstado.Running:		
				// Each stage waits for its own time threshold and moves on one step; e.g. stage 0
				// sets caerCada to 1 after 10 s and at 15 s switches to two items per wave with
				// gem/special weights 80/20. Stage 9 has no case, so nothing changes after 80 s.
				switch(estado)
				{
				case 0:
					if(tiempoCambio > 10)
					{
						caerCada = 1;
					}
					if(tiempoCambio > 15)
					{
						numeroCada = 2;
						estado = 1;
						probabilidades[0] = 80;
						probabilidades[1] = 20;
					}
					break;
				case 1:
					if(tiempoCambio > 20)
					{
						caerCada = 0.6f;
					}
					if(tiempoCambio > 25)
					{
						
						GamePlay.Instance.ActivarColores(1);
						estado = 2;
						probabilidades[0] = 75;
						probabilidades[1] = 25;
					}
					break;
				case 2:
					if(tiempoCambio > 40)
					{
						numeroCada = 3;
						estado = 3;
						probabilidades[0] = 70;
						probabilidades[1] = 30;
						aceleradorAceleracion ++;
					}
					break;
				case 3:
					if(tiempoCambio > 45)
					{
						
						GamePlay.Instance.ActivarColores(1);
						estado = 4;	
					}
					break;
				case 4:
					if(tiempoCambio > 50)
					{
						numeroCadaExtra = 2;
						probabilidadExtra += 10;
						estado = 5;
						probabilidades[0] = 50;
						probabilidades[1] = 50;
						aceleradorAceleracion ++;
					}
					break;
				case 5:
					if(tiempoCambio > 55)
					{
						estado = 6;
					}
					break;
				case 6:
					if(tiempoCambio > 60)
					{
						probabilidadExtra += 10;
						estado = 7;
					}
					break;
				case 7:
					if(tiempoCambio > 70)
					{
						estado = 8;
					}
					break;
				case 8:
					if(tiempoCambio > 80)
					{
						numeroCada = 4;
						probabilidadExtra -= 10;
						estado = 9;
					}
					break;
				}
				protegerAcelerador = false;
				// While the accelerator is on, each wave holds one item and fires once tiempo
				// passes 0.3 s.
				if(aceleradorActivado)
				{
					caerCadaAux = 0.3f;
					numeroCadaAux = 1;
				}
				if (tiempo > caerCadaAux) 
				{
					AddAllFrom (listaIndex, listaIndexAux);
					// With more than two colors active one slot is forced to the player's color;
					// integer Range excludes its maximum, so numeroCada 3 gives slot 0 or 1.
					int auxObligatorio = -1;
					if(GamePlay.Instance.GetColoresActivos() > 2)
					{
						 auxObligatorio = Random.Range(0,numeroCada-1);
					}
					for(int i = 0; i < numeroCadaAux; i++)
					{
						
						
						// A slot rolls for a special only if it is not the forced slot, no special
						// is flagged, the character is in its normal state and stage time exceeds
						// 5 s.
						if(auxObligatorio != i && !especial && GamePlay.Instance.personaje.estadoEspecial == Personaje.EstadoEspecial.Normal && tiempoCambio > 5)
						{
							switch((CasosProbabilidad)Choose (probabilidades)) 
							{
								case CasosProbabilidad.Especial:
									NewEspecial();
									break;					
								case CasosProbabilidad.Gema:
									NewGema(i,auxObligatorio);
									break;
							}
						}
						else
						{
							NewGema(i,auxObligatorio);

							// Only spawns that skip the roll clear especial, and only once
							// cooldownEspecial has passed since the last special.
							if(tiempoEspecial > cooldownEspecial)
							{
								especial = false;
							}
						}
					}
					sumOffset = 0;
					tiempo = 0;

					
					caerCadaAux = caerCada;
					numeroCadaAux = numeroCada;

					// Range(0,100) yields 0 to 99. With probabilidadExtra at 10, 90 to 99 pass,
					// so the chance is 10%. Such a wave comes 40% sooner and holds
					// numeroCadaExtra items.
					if(UnityEngine.Random.Range(0,100) >= 100 - probabilidadExtra)
					{
						caerCadaAux *= 0.6f;
						numeroCadaAux = numeroCadaExtra;
					}

				}
				
				int auxCount = gemas.Count;
				
				// Walks backward so RemoveAt does not shift entries not yet visited.
				for(int i = auxCount -1; i >= 0; i--)
				{
					GameObject auxGameObject = gemas[i];
					if(!gemas[i].activeSelf)
					{
						HMassivePool.instance.PoolObject(auxGameObject);
						gemas.RemoveAt(i);
					}
				}

				if(!stopGemas)
				{
					tiempoEspecial += Time.deltaTime;
					tiempo += Time.deltaTime;

					if(!aceleradorActivado)
					{
						tiempoCambio += Time.deltaTime;
					}

					// Fall speed grows 0.05 per second until it reaches 12; from 9 that takes 60
					// s. aceleracionCopia grows by the same amount.
					if(aceleracion < 12)
					{
						aceleracion += 0.05f * Time.deltaTime;
						aceleracionCopia += 0.05f * Time.deltaTime;
					}
				}
				break;
			case HMotor.HMotorEstado.Tutorial:
				// Columns are refilled every tutorial frame and a gem is spawned only when the
				// tracked one is missing or inactive; NewGema(0,0) makes slot 0 the forced slot,
				// so that gem takes the player's color.
				AddAllFrom (listaIndex, listaIndexAux);
				Tutorial tutorial = HMotor.Instance.tutorial;

				switch(tutorial.estado)
				{
				case Tutorial.Estado.CristalUno :
				case Tutorial.Estado.CristalDos:	
					if(tutorial.GemaActiva == null || !tutorial.GemaActiva.gameObject.activeSelf)
					{
						tutorial.GemaActiva = NewGema(0,0);
						tutorial.GemaActiva.tutorial = true;
					}
					break;
				}

				int auxCount2 = gemas.Count;
				
				for(int i = auxCount2 -1; i >= 0; i--)
				{
					GameObject auxGameObject = gemas[i];
					if(!gemas[i].activeSelf)
					{
						HMassivePool.instance.PoolObject(auxGameObject);
						gemas.RemoveAt(i);
					}
				}
				break;
		}
	}

	private void AddAllFrom(List<int> _lista, List<int> _to)
	{
		_to.Clear ();
		int auxCount = _lista.Count;
		
		for (int i = 0; i < auxCount; i++) 
		{
			_to.Add (_lista [i]);
		}
	}

	/// <summary>
	/// Weighted pick returning index i with chance weight i / total. With {80, 20} a point of 85 is
	/// not below 80, becomes 5 and falls below 20, giving 1. Random.value can be exactly 1, which
	/// exhausts the loop and returns the last index.
	/// </summary>
	private int Choose(int[] _probs)
	{
		
		int total = 0;
		int auxCount = _probs.Length;
		
		for (int i = 0; i < auxCount; i++) 
		{
			total += _probs[i];
		}
		
		float randomPoint = UnityEngine.Random.value * total;
		
		for(int i = 0; i < _probs.Length; i++)
		{
			if(randomPoint < _probs[i])
			{
				return i;
			}
			else
			{
				randomPoint -= _probs[i];
			}
		}
		
		return _probs.Length - 1;	
	}
	
	/// <summary>
	/// Returns null when the pool yields no gem. Otherwise it takes a random remaining column at y
	/// = 10 + sumOffset, a random color or the player's color for the forced slot, this object's
	/// parent and layer, and the current fall speed before activation.
	/// </summary>
	private Gema NewGema(int _i, int _colorObligatorio) 
	{
		GameObject auxGameObject = HMassivePool.instance.GetObjectForType("Gema", true, false);
		if (auxGameObject != null) 
		{
			gemas.Add (auxGameObject);
			Gema auxGama = auxGameObject.GetComponent<Gema>();

			// The first gem after the per-frame clear, or every gem while the accelerator is on,
			// is marked protected.
			if(!protegerAcelerador || aceleradorActivado)
			{
				auxGama.protegerAcelerador = true;
				protegerAcelerador = true;
			}
			else
			{
				auxGama.protegerAcelerador = false;
			}
			Vector3 auxPosition = auxGameObject.transform.position;
			
			int auxIndex = UnityEngine.Random.Range(0, listaIndexAux.Count);
			
			int auxPosicionActual = listaIndexAux[auxIndex];
			listaIndexAux.RemoveAt(auxIndex);
			auxPosition.x = Grid.Instance.posiciones[auxPosicionActual];
			auxPosition.y = 10 + sumOffset;
			auxGameObject.transform.position = auxPosition;
			
			auxGama.tipo = GamePlay.Instance.GetRandomColor();
			
			if(_colorObligatorio != -1 && _colorObligatorio == _i)
			{
				auxGama.tipo = GamePlay.Instance.personaje.tipo;
			}
			
			auxGameObject.transform.parent = transform.gameObject.transform;
			auxGameObject.layer = transform.gameObject.layer;
			
			auxGama.setAceleracion(aceleracion);
			auxGameObject.SetActive(true);
			
			sumOffset += offset;
			return auxGama;
		}
		return null;
	}

	/// <summary>
	/// Same placement as NewGema without color or protection; NewOpal and NewAcelerador repeat
	/// these steps with their own pool type and component.
	/// </summary>
	private void NewInversor()
	{
		GameObject auxGameObject = HMassivePool.instance.GetObjectForType("Inversor", true, false);
		if (auxGameObject != null) 
		{
			gemas.Add (auxGameObject);
			Inversor auxInversor = auxGameObject.GetComponent<Inversor>();
			
			
			if(auxGameObject != null)
			{
				Vector3 auxPosition = auxGameObject.rigidbody2D.transform.position;
				
				int auxIndex = UnityEngine.Random.Range(0, listaIndexAux.Count);
				
				int auxPosicionActual = listaIndexAux[auxIndex];
				listaIndexAux.RemoveAt(auxIndex);
				auxPosition.x = Grid.Instance.posiciones[auxPosicionActual];
				auxPosition.y = 10 + sumOffset;
				auxGameObject.transform.position = auxPosition;
				auxGameObject.transform.parent = transform.gameObject.transform;
				auxGameObject.layer = transform.gameObject.layer;
				
				auxInversor.setAceleracion(aceleracion);
				auxGameObject.SetActive(true);
				
				sumOffset += offset;
			}
		}
	}

	private void NewOpal()
	{
		GameObject auxGameObject = HMassivePool.instance.GetObjectForType("Opal", true, false);
		if (auxGameObject != null) 
		{
			gemas.Add (auxGameObject);
			Opal auxOpal = auxGameObject.GetComponent<Opal>();
			
			
			if(auxGameObject != null)
			{
				Vector3 auxPosition = auxGameObject.rigidbody2D.transform.position;
				
				int auxIndex = UnityEngine.Random.Range(0, listaIndexAux.Count);
				
				int auxPosicionActual = listaIndexAux[auxIndex];
				listaIndexAux.RemoveAt(auxIndex);
				auxPosition.x = Grid.Instance.posiciones[auxPosicionActual];
				auxPosition.y = 10 + sumOffset;
				auxGameObject.transform.position = auxPosition;
				auxGameObject.transform.parent = transform.gameObject.transform;
				auxGameObject.layer = transform.gameObject.layer;
				
				auxOpal.setAceleracion(aceleracion);
				auxGameObject.SetActive(true);
				
				sumOffset += offset;
			}
		}
	}

	private void NewAcelerador()
	{
		GameObject auxGameObject = HMassivePool.instance.GetObjectForType("Acelerador", true, false);
		if (auxGameObject != null) 
		{
			gemas.Add (auxGameObject);
			Acelerador auxAcelerador = auxGameObject.GetComponent<Acelerador>();
			
			
			if(auxGameObject != null)
			{
				Vector3 auxPosition = auxGameObject.rigidbody2D.transform.position;
				
				int auxIndex = UnityEngine.Random.Range(0, listaIndexAux.Count);
				
				int auxPosicionActual = listaIndexAux[auxIndex];
				listaIndexAux.RemoveAt(auxIndex);
				auxPosition.x = Grid.Instance.posiciones[auxPosicionActual];
				auxPosition.y = 10 + sumOffset;
				auxGameObject.transform.position = auxPosition;
				auxGameObject.transform.parent = transform.gameObject.transform;
				auxGameObject.layer = transform.gameObject.layer;
				
				auxAcelerador.setAceleracion(aceleracion);
				auxGameObject.SetActive(true);
				
				sumOffset += offset;
			}
		}
	}

	private void NewEspecial()
	{
		// Weights index 0 as Inversor, 1 as Acelerador and 2 as Opal; tiempoEspecial restarts so
		// especial can only be cleared after a full cooldown.
		switch((Especial)Choose(probabilidadesEspecial))
		{
			case Especial.Inversor:
				NewInversor();
				break;
			case Especial.Acelerador:
				NewAcelerador();
				break;
			case Especial.Opal:
				NewOpal();
				break;
		}
		tiempoEspecial = 0;
	}

	/// <summary>
	/// aceleradorAceleracion rises by one at stages 2 and 4, so later activations copy a larger
	/// value; deactivation copies back the running aceleracion.
	/// </summary>
	public void activarAcelerador()
	{
		aceleradorActivado = true;
		aceleracionCopia = aceleradorAceleracion;
	}

	public void desactivarAcelerador()
	{
		aceleradorActivado = false;
		aceleracionCopia = aceleracion;
	}
}
