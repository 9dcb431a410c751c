// Stand-in for the Unity engine, not the engine: the components the game's scripts use. Nothing
// sounds or is drawn; physics is plain (axis-aligned boxes around the object's position, no
// collision response, no rotation) and navigation goes straight to the destination.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class AudioClip : Object {
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		public void Play(){ isPlaying = true; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){ }
	}

	public class Animation : Behaviour {
		/// <summary>The clip played last.</summary>
		public string current;
		public void Play(string animation){ current = animation; }
		public bool IsPlaying(string name){ return current == name; }
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Collider : Component {
		/// <summary>Host side: the box's size, centred on the object's position.</summary>
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public enum RigidbodyConstraints { FreezePositionY = 4, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component {
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public RigidbodyConstraints constraints;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force){ velocity += force * (Time.deltaTime / mass); }

		void FixedUpdate(){
			if (isKinematic) return;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			else if (useGravity) velocity.y -= 9.81f * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders(){
			return Engine.objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>())
				.Where(c => c.rigidbody?.detectCollisions != false).ToList();
		}

		/// <summary>When two colliders start to overlap and one has a Rigidbody, both get
		/// OnCollisionEnter. The boxes are swept along the axis they spread most on.</summary>
		internal static void Simulate(){
			var all = Colliders();
			var boxes = all.Select((c, i) => (collider: c, index: i, body: c.rigidbody != null, min: c.transform.position - c.size * 0.5f, max: c.transform.position + c.size * 0.5f)).ToList();
			var axis = Enumerable.Range(0, 3).OrderByDescending(a => boxes.Count == 0 ? 0 : boxes.Max(b => b.min[a] + b.max[a]) - boxes.Min(b => b.min[a] + b.max[a])).First();
			boxes.Sort((a, b) => a.min[axis].CompareTo(b.min[axis]));
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count && boxes[j].min[axis] < boxes[i].max[axis]; j++) {
					var (a, b) = boxes[i].index < boxes[j].index ? (boxes[i], boxes[j]) : (boxes[j], boxes[i]);
					if ((!a.body && !b.body) || a.min.y >= b.max.y || b.min.y >= a.max.y || a.min.x >= b.max.x || b.min.x >= a.max.x || a.min.z >= b.max.z || b.min.z >= a.max.z) continue;
					now.Add((a.collider, b.collider));
					if (touching.Contains((a.collider, b.collider))) continue;
					Enter(a.collider, b.collider);
					Enter(b.collider, a.collider);
				}
			}
			touching = now;
		}

		static void Enter(Collider self, Collider other){
			foreach (var c in self.gameObject.components.ToList()) Engine.Call(c, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
		}

		/// <summary>Hits the nearest active collider along the ray within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance){
			hitInfo = new RaycastHit();
			var d = direction.normalized;
			foreach (var c in Colliders()) {
				var min = c.transform.position - c.size * 0.5f;
				var max = c.transform.position + c.size * 0.5f;
				float enter = 0, exit = maxDistance;
				for (int i = 0; i < 3 && enter <= exit; i++) {
					if (System.Math.Abs(d[i]) < 1e-6f) {
						if (origin[i] < min[i] || origin[i] > max[i]) exit = -1;
						continue;
					}
					float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (enter <= exit) {
					maxDistance = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		bool hasDestination;
		Vector3 target;

		public Vector3 destination {
			get { return target; }
			set { target = value; hasDestination = true; }
		}
		public bool SetDestination(Vector3 target){ destination = target; return true; }
		/// <summary>Distance to the destination, 0 when there is none.</summary>
		public float remainingDistance { get { return hasDestination ? Vector3.Distance(transform.position, target) : 0; } }

		/// <summary>Moves straight toward the destination at speed units a second.</summary>
		void Update(){
			if (!hasDestination) return;
			var way = target - transform.position;
			float step = speed * Time.deltaTime, left = way.magnitude;
			transform.position = left <= step ? target : transform.position + way * (step / left);
		}
	}

	public class Camera : Behaviour {
		/// <summary>The camera's position, for the screen centre at depth 0.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position){ return transform.position; }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Slider : Component {
		public float value;
	}
}
