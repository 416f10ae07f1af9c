using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pool of falling objects. Each prefab gets its buffer count of inactive copies at start, kept
/// by the prefab's name.
/// </summary>
public class HMassivePool : MonoBehaviour
{
	public static HMassivePool instance;

	public GameObject[] prefabs;
	public int[] cantidades;

	private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

	void Awake()
	{
		instance = this;
		for (int i = 0; i < prefabs.Length; i++)
		{
			pool[prefabs[i].name] = new List<GameObject>();
			for (int j = 0; j < cantidades[i]; j++)
			{
				PoolObject(Nuevo(prefabs[i]));
			}
		}
	}

	private GameObject Nuevo(GameObject _prefab)
	{
		GameObject o = (GameObject)Instantiate(_prefab);
		o.name = _prefab.name;
		return o;
	}

	/// <summary>
	/// A pooled copy, or a new one unless onlyPooled; null when onlyPooled and none is left.
	/// </summary>
	public GameObject GetObjectForType(string _tipo, bool _onlyPooled, bool _activo)
	{
		List<GameObject> lista = pool[_tipo];
		GameObject o = null;
		if (lista.Count > 0)
		{
			o = lista[lista.Count - 1];
			lista.RemoveAt(lista.Count - 1);
		}
		else if (!_onlyPooled)
		{
			for (int i = 0; i < prefabs.Length; i++)
			{
				if (prefabs[i].name == _tipo)
				{
					o = Nuevo(prefabs[i]);
				}
			}
		}

		if (o != null)
		{
			o.SetActive(_activo);
		}
		return o;
	}

	public void PoolObject(GameObject _objeto)
	{
		_objeto.SetActive(false);
		pool[_objeto.name].Add(_objeto);
	}
}
