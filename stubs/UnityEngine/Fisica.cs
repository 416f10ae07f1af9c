// Stand-in for the engine (UnityEngine): 2D colliders, rigidbodies and the trigger and point
// queries the game uses. Boxes are axis-aligned; bodies move only when the scripts move them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		internal Rect Caja()
		{
			BoxCollider2D b = this as BoxCollider2D;
			Vector2 tam = b == null ? new Vector2(1, 1) : b.size, off = b == null ? Vector2.zero : b.offset;
			Vector3 escala = transform.lossyScale, c = transform.TransformPoint(off);
			float ancho = Mathf.Abs(tam.x * escala.x) / 2, alto = Mathf.Abs(tam.y * escala.y) / 2;
			return new Rect(c.x - ancho, c.y - alto, c.x + ancho, c.y + alto);
		}

		internal Rigidbody2D Cuerpo()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Rigidbody2D r = t.gameObject.GetComponent<Rigidbody2D>();
				if (r != null)
				{
					return r;
				}
			}
			return null;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1), offset;
	}

	internal struct Rect
	{
		public float xMin, yMin, xMax, yMax;

		public Rect(float x0, float y0, float x1, float y1)
		{
			xMin = x0;
			yMin = y0;
			xMax = x1;
			yMax = y1;
		}

		public bool Toca(Rect o)
		{
			return xMin <= o.xMax && o.xMin <= xMax && yMin <= o.yMax && o.yMin <= yMax;
		}

		public bool Contiene(Vector2 p)
		{
			return p.x >= xMin && p.x <= xMax && p.y >= yMin && p.y <= yMax;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity, centerOfMass;

		public Vector2 position
		{
			get { return transform.position; }
		}

		public float rotation
		{
			get
			{
				Quaternion q = transform.rotation;
				return 2 * (float)System.Math.Atan2(q.z, q.w) / Mathf.Deg2Rad;
			}
		}

		public void MovePosition(Vector2 p)
		{
			// Takes effect at once, not at Unity's next physics step.
			transform.position = new Vector3(p.x, p.y, transform.position.z);
		}

		public void MoveRotation(float grados)
		{
			transform.rotation = Quaternion.Euler(0, 0, grados);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> tocando = new HashSet<(Collider2D, Collider2D)>();

		static Collider2D[] Activos()
		{
			return Object.FindObjectsOfType(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.enabled).ToArray();
		}

		/// <summary>
		/// Colliders that begin to overlap this frame send OnTriggerEnter2D to both objects, when
		/// at least one has a rigidbody and they don't share it.
		/// </summary>
		internal static void Paso()
		{
			Collider2D[] cs = Activos();
			Rect[] cajas = cs.Select(c => c.Caja()).ToArray();
			Rigidbody2D[] cuerpos = cs.Select(c => c.Cuerpo()).ToArray();
			var ahora = new HashSet<(Collider2D, Collider2D)>();
			var nuevos = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < cs.Length; i++)
			{
				for (int j = i + 1; j < cs.Length; j++)
				{
					// Overlap alone sends the enter message. Unity also needs a trigger collider
					// and sends stay and exit messages, which this stub never does.
					if ((cuerpos[i] != null || cuerpos[j] != null) && cuerpos[i] != cuerpos[j] && cajas[i].Toca(cajas[j]))
					{
						ahora.Add((cs[i], cs[j]));
						if (!tocando.Contains((cs[i], cs[j])))
						{
							nuevos.Add((cs[i], cs[j]));
						}
					}
				}
			}
			tocando = ahora;
			foreach ((Collider2D a, Collider2D b) in nuevos)
			{
				Avisar(a, b);
				Avisar(b, a);
			}
		}

		static void Avisar(Collider2D a, Collider2D otro)
		{
			foreach (MonoBehaviour m in a.gameObject.componentes.OfType<MonoBehaviour>().ToArray())
			{
				if (m.enabled && a.gameObject.activeInHierarchy)
				{
					Bucle.Mensaje(m, "OnTriggerEnter2D", otro);
				}
			}
		}

		/// <summary>
		/// With a zero direction: the first collider under the point on the mask's layers.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origen, Vector2 direccion, float distancia, int mascara)
		{
			// Direction and distance are ignored: the hit is the first enabled collider on the
			// mask whose box holds the origin, unlike Unity, which casts along the direction.
			return new RaycastHit2D { collider = Activos().FirstOrDefault(c => (mascara & (1 << c.gameObject.layer)) != 0 && c.Caja().Contiene(origen)) };
		}
	}
}
