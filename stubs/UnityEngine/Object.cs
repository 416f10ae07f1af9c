// Stand-in for the engine (UnityEngine): objects, components and the object tree. Not the engine;
// enough of it for the game's scripts to run under the host's player loop (Bucle).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destruido;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destruido, bn = b is null || b.destruido;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object o)
		{
			return o is Object obj && this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Destruction happens at once here: flags are set and the object leaves the lists
		/// immediately, whereas Unity delays the destruction until after the current update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g)
			{
				g.Destruir();
			}
			else if (o is Component c)
			{
				c.destruido = true;
				c.gameObject.componentes.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.transform.root.gameObject.persistente = true;
		}

		public static Object FindObjectOfType(Type t)
		{
			return FindObjectsOfType(t).FirstOrDefault();
		}

		/// <summary>
		/// Only components are searched here, so asking for GameObject finds nothing, unlike Unity,
		/// where FindObjectsOfType(typeof(GameObject)) returns game objects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type t)
		{
			return Bucle.objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes).Where(t.IsInstanceOfType).ToArray();
		}

		/// <summary>
		/// Copies the object with its children and components; references that point inside the
		/// original point at the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject g = original as GameObject ?? ((Component)original).gameObject;
			var mapa = new Dictionary<Object, Object>();
			GameObject copia = g.Copiar(null, mapa);
			foreach (Component o in mapa.Values.OfType<Component>().Where(c => !(c is Transform)))
			{
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(o);
						if (v is Object r && mapa.TryGetValue(r, out Object nuevo))
						{
							f.SetValue(o, nuevo);
						}
						else if (v is Array a)
						{
							f.SetValue(o, a.Clone());
						}
					}
				}
			}
			copia.Activar();
			return original is GameObject ? copia : mapa[original];
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditModeAttribute : Attribute
	{
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> componentes = new List<Component>();
		internal bool persistente;
		bool activo = true;

		public GameObject(string nombre)
		{
			name = nombre;
			transform = new Transform();
			Unir(transform);
			Bucle.objetos.Add(this);
		}

		public bool activeSelf
		{
			get { return activo; }
		}

		public bool activeInHierarchy
		{
			get { return activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool CompareTag(string t)
		{
			return tag == t;
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent<Rigidbody2D>(); }
		}

		public Collider2D collider2D
		{
			get { return GetComponent<Collider2D>(); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Unir(new T());
			if (c is MonoBehaviour m && activeInHierarchy && !Bucle.construyendo)
			{
				Bucle.Despertar(m);
			}
			return c;
		}

		T Unir<T>(T c) where T : Component
		{
			c.gameObject = this;
			// The name is copied once, so renaming the GameObject later leaves it stale, unlike
			// Unity, where a component's name is always its GameObject's name.
			c.name = name;
			componentes.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return componentes.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type t)
		{
			return componentes.FirstOrDefault(t.IsInstanceOfType);
		}

		public void SetActive(bool valor)
		{
			if (valor == activo)
			{
				return;
			}
			activo = valor;
			if (!valor)
			{
				Desactivar();
			}
			else if (activeInHierarchy && !Bucle.construyendo)
			{
				Activar();
			}
		}

		void Desactivar()
		{
			foreach (MonoBehaviour m in componentes.OfType<MonoBehaviour>())
			{
				m.habilitado = false;
			}
			foreach (Transform h in transform.hijos)
			{
				h.gameObject.Desactivar();
			}
		}

		/// <summary>
		/// Awake on first activation, then OnEnable, down the tree.
		/// </summary>
		internal void Activar()
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour m in componentes.OfType<MonoBehaviour>().ToArray())
			{
				Bucle.Despertar(m);
			}
			foreach (Transform h in transform.hijos.ToArray())
			{
				h.gameObject.Activar();
			}
		}

		internal void Destruir()
		{
			destruido = true;
			foreach (Component c in componentes)
			{
				c.destruido = true;
			}
			foreach (Transform h in transform.hijos.ToArray())
			{
				h.gameObject.Destruir();
			}
			transform.parent?.hijos.Remove(transform);
			Bucle.objetos.Remove(this);
		}

		internal GameObject Copiar(Transform padre, Dictionary<Object, Object> mapa)
		{
			// The copy keeps the name unchanged, unlike Unity, which appends (Clone) to the
			// instantiated object's name.
			var g = new GameObject(name) { tag = tag, layer = layer, activo = activo };
			mapa[this] = g;
			mapa[transform] = g.transform;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			g.transform.padre = padre;
			padre?.hijos.Add(g.transform);
			foreach (Component c in componentes.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies every field, private and non-serialized ones included,
				// unlike Unity's Instantiate, which copies serialized fields only.
				Component nuevo = (Component)c.Clonar();
				nuevo.gameObject = g;
				if (nuevo is MonoBehaviour m)
				{
					m.despierto = m.habilitado = m.iniciado = false;
				}
				g.componentes.Add(nuevo);
				mapa[c] = nuevo;
			}
			foreach (Transform h in transform.hijos)
			{
				h.gameObject.Copiar(g.transform, mapa);
			}
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return gameObject.rigidbody2D; }
		}

		public Collider2D collider2D
		{
			get { return gameObject.collider2D; }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string t)
		{
			return gameObject.CompareTag(t);
		}

		internal object Clonar()
		{
			return MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, habilitado, iniciado;

		public static void print(object mensaje)
		{
			Debug.Log(mensaje);
		}
	}

	/// <summary>
	/// Position, rotation and scale relative to the parent; children follow their parent.
	/// </summary>
	public class Transform : Component
	{
		internal Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return padre; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				padre?.hijos.Remove(this);
				padre = value;
				padre?.hijos.Add(this);
				position = p;
				rotation = r;
				localScale = padre == null ? s : Vector3.Dividir(s, padre.lossyScale);
			}
		}

		public Transform root
		{
			get { return padre == null ? this : padre.root; }
		}

		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.TransformPoint(localPosition); }
			set { localPosition = padre == null ? value : padre.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value.normalized : Quaternion.Inverse(padre.rotation) * value.normalized; }
		}

		public Vector3 lossyScale
		{
			get { return padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			return Vector3.Dividir(Quaternion.Inverse(rotation) * (p - position), lossyScale);
		}
	}
}
