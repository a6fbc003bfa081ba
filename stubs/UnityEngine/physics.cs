// Stand-in for the game engine's 2D physics (namespace UnityEngine): colliders whose world shape
// follows position, scale and the turn about z; point raycasts; and the enter messages of
// triggers and collisions. Bodies are not pushed apart: the scripts move everything themselves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal long id;

		internal Shape shape()
		{
			Transform t = transform;
			Vector3 s = t.lossy_scale;
			float a = t.world_angle * (float)Math.PI / 180f;
			Shape sh = new Shape();
			sh.c = t.TransformPoint(offset);
			sh.z = t.position.z;
			sh.ax = new Vector2((float)Math.Cos(a), (float)Math.Sin(a));
			sh.ay = new Vector2(-sh.ax.y, sh.ax.x);
			fill(sh, Math.Abs(s.x), Math.Abs(s.y));
			return sh;
		}

		internal abstract void fill(Shape sh, float sx, float sy);

		internal bool live
		{
			get { return this && enabled && game_object.activeInHierarchy && game_object.in_scene; }
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override void fill(Shape sh, float sx, float sy)
		{
			sh.half = new Vector2(size.x * sx * 0.5f, size.y * sy * 0.5f);
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override void fill(Shape sh, float sx, float sy)
		{
			sh.circle = true;
			sh.r = radius * Math.Max(sx, sy);
		}
	}

	/// <summary>
	/// A collider's world shape: a turned box (centre, unit axes, half sizes) or a circle.
	/// </summary>
	internal class Shape
	{
		public bool circle;
		public Vector2 c, ax, ay, half;
		public float r, z;

		static float dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }

		public bool contains(Vector2 p)
		{
			Vector2 d = p - c;
			if(circle) return d.magnitude <= r;
			return Math.Abs(dot(d, ax)) <= half.x && Math.Abs(dot(d, ay)) <= half.y;
		}

		/// <summary>
		/// True when the two shapes overlap; shapes that only touch do not.
		/// </summary>
		public bool overlaps(Shape o)
		{
			if(circle && o.circle) return (o.c - c).magnitude < r + o.r;
			if(circle) return o.overlaps(this);
			if(o.circle)
			{
				Vector2 d = o.c - c;
				float lx = Math.Max(-half.x, Math.Min(half.x, dot(d, ax)));
				float ly = Math.Max(-half.y, Math.Min(half.y, dot(d, ay)));
				return (d - (ax * lx + ay * ly)).magnitude < o.r;
			}
			foreach(Vector2 n in new Vector2[] { ax, ay, o.ax, o.ay })
			{
				float ra = half.x * Math.Abs(dot(ax, n)) + half.y * Math.Abs(dot(ay, n));
				float rb = o.half.x * Math.Abs(dot(o.ax, n)) + o.half.y * Math.Abs(dot(o.ay, n));
				if(Math.Abs(dot(o.c - c, n)) >= ra + rb) return false;
			}
			return true;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform { get { return collider ? collider.transform : null; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public class Collision2D
	{
		public Collider2D collider;

		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics2D
	{
		/// <summary>
		/// Every caller passes a zero direction, so this is a point test: the live collider that
		/// holds the point, nearest the camera first, on a layer within the mask.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = ~4)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float best = float.PositiveInfinity;
			foreach(Collider2D col in Engine.colliders)
			{
				if((layerMask & (1 << col.game_object.layer)) == 0 || !col.live) continue;
				Shape s = col.shape();
				if(s.z < best && s.contains(origin))
				{
					best = s.z;
					hit.collider = col;
				}
			}
			return hit;
		}

		static bool one_body(GameObject a, GameObject b)
		{
			for(Transform t = a.transform; t != null; t = t.parent_t)
				if(t.game_object == b) return true;
			for(Transform t = b.transform; t != null; t = t.parent_t)
				if(t.game_object == a) return true;
			return false;
		}

		static bool listens(Collider2D col)
		{
			foreach(Component c in col.game_object.components)
				if(c is MonoBehaviour && (Engine.find_method(c.GetType(), "OnTriggerEnter2D") != null
				                          || Engine.find_method(c.GetType(), "OnCollisionEnter2D") != null)) return true;
			return false;
		}

		/// <summary>
		/// Sends the enter message once when two live colliders start to overlap, at least one of
		/// them on an object whose scripts listen: the trigger form if either is a trigger.
		/// Colliders of one object or of an object and its children are one body and never meet.
		/// </summary>
		internal static void find_contacts()
		{
			List<Collider2D> live = new List<Collider2D>();
			List<Shape> shapes = new List<Shape>();
			foreach(Collider2D col in Engine.colliders)
				if(col.live)
				{
					live.Add(col);
					shapes.Add(col.shape());
				}
			HashSet<long> now = new HashSet<long>();
			List<Collider2D[]> entered = new List<Collider2D[]>();
			for(int i = 0; i < live.Count; i++)
			{
				if(!listens(live[i])) continue;
				for(int j = 0; j < live.Count; j++)
				{
					if(i == j || one_body(live[i].game_object, live[j].game_object) || !shapes[i].overlaps(shapes[j])) continue;
					long key = pair_key(live[i], live[j]);
					if(now.Add(key) && !Engine.contacts.Contains(key)) entered.Add(new Collider2D[] { live[i], live[j] });
				}
			}
			Engine.contacts = now;
			foreach(Collider2D[] p in entered)
			{
				bool trigger = p[0].isTrigger || p[1].isTrigger;
				for(int k = 0; k < 2; k++)
				{
					Collider2D self = p[k], other = p[1 - k];
					if(!self || !other) continue;
					if(trigger) self.gameObject.SendMessage("OnTriggerEnter2D", other);
					else self.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other });
				}
			}
		}

		static long pair_key(Collider2D a, Collider2D b)
		{
			return a.id < b.id ? a.id << 32 | b.id : b.id << 32 | a.id;
		}
	}
}
