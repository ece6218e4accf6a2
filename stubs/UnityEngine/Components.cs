// Stand-in for the Unity engine (not the engine itself): camera, 2D colliders and bodies, renderers and
// audio. Components hold their values; there is no physics simulation, rendering or sound output.
// Touching is computed from collider boxes.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float depth;

		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		/// <summary>Orthographic: the screen centre is the camera's position, half the screen height is orthographicSize.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float k = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
		}

		/// <summary>
		/// The ray here has only an origin and no direction, unlike Unity's Ray.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p) };
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
			Collider2D.All().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(point, new Vector2(radius, radius)));

		/// <summary>
		/// This returns the first enabled collider whose box contains the ray's origin, where Unity
		/// casts the ray through space.
		/// </summary>
		public static RaycastHit2D GetRayIntersection(Ray ray) =>
			new RaycastHit2D { collider = Collider2D.All().FirstOrDefault(c => c.Overlaps(ray.origin, Vector2.zero)) };
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		/// <summary>Half the size of the collider's box before scaling.</summary>
		internal virtual Vector2 half => new Vector2(0.5f, 0.5f);

		internal static Collider2D[] All() => Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();

		internal bool Overlaps(Vector2 centre, Vector2 extent)
		{
			var s = transform.position;
			var sc = transform.localScale;
			Vector2 c = new Vector2(s.x + offset.x * sc.x, s.y + offset.y * sc.y);
			Vector2 h = new Vector2(half.x * System.Math.Abs(sc.x), half.y * System.Math.Abs(sc.y));
			return System.Math.Abs(c.x - centre.x) <= h.x + extent.x && System.Math.Abs(c.y - centre.y) <= h.y + extent.y;
		}

		bool Touches(Collider2D other)
		{
			if (other == null || other.gameObject == gameObject || !isActiveAndEnabled || !other.isActiveAndEnabled)
				return false;
			var p = other.transform.position;
			var sc = other.transform.localScale;
			return Overlaps(new Vector2(p.x + other.offset.x * sc.x, p.y + other.offset.y * sc.y),
				new Vector2(other.half.x * System.Math.Abs(sc.x), other.half.y * System.Math.Abs(sc.y)));
		}

		public bool IsTouching(Collider2D collider) => Touches(collider);

		public bool IsTouchingLayers(int layerMask = -1) => All().Any(c => (layerMask & 1 << c.gameObject.layer) != 0 && Touches(c));
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 half => new Vector2(size.x / 2, size.y / 2);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		/// <summary>
		/// A circle collider is tested as a square box of half width radius here, unlike Unity,
		/// which tests a circle.
		/// </summary>
		internal override Vector2 half => new Vector2(radius, radius);
	}

	/// <summary>
	/// A PolygonCollider2D here is a unit box rather than its polygon.
	/// </summary>
	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		public Collider2D collider => gameObject.GetComponent<Collider2D>();
	}

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public RigidbodyType2D bodyType;
		public RigidbodyConstraints2D constraints;
	}

	public class ConstantForce2D : Behaviour
	{
		public Vector2 force;
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public Color startColor = Color.white, endColor = Color.white;

		public int positionCount {
			get { return positions.Length; }
			set { System.Array.Resize(ref positions, value); }
		}

		public void SetVertexCount(int count) => positionCount = count;
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time;
		public bool isPlaying { get; private set; }

		public void Pause() => isPlaying = false;

		/// <summary>Restarts a playing clip from the start; after Pause it resumes.</summary>
		public void Play()
		{
			if (isPlaying)
				time = 0;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
			time = 0;
		}
	}
}
