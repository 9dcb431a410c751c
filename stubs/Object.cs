// Stand-in for the Unity engine, not the engine: the object model the game's scripts use (Object,
// GameObject, Component, Behaviour, MonoBehaviour, Transform) with plain behaviour.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False for null and for a destroyed object, or a component of one.</summary>
		public static implicit operator bool(Object o){
			return !ReferenceEquals(o, null) && !(o is Component c ? c.gameObject : o).destroyed;
		}

		/// <summary>Clones a GameObject with its children and components into the scene. Fields that
		/// point inside the cloned hierarchy point at the clones.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original as GameObject ?? ((Component)original).gameObject, null, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform))) {
				for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType) {
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var value = field.GetValue(pair.Key);
						field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var clone) ? clone : value);
					}
				}
			}
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map){
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (var component in source.components.Where(c => !(c is Transform)).ToList())
				map[component] = copy.Add((Component)System.Activator.CreateInstance(component.GetType()));
			foreach (var child in source.transform.children.ToList())
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Removes a GameObject at the end of the frame, or after that many scaled seconds.</summary>
		public static void Destroy(Object obj, float t = 0){
			var go = obj as GameObject;
			if (go == null) return;
			if (t <= 0) Engine.dying.Add(go);
			else Engine.After(t, null, () => Engine.dying.Add(go));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelf = true;
		/// <summary>Host side: the components, for the example's clicks.</summary>
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		/// <summary>A new GameObject joins the current scene.</summary>
		public GameObject(string name){
			this.name = name;
			transform = Add(new Transform());
			Engine.objects.Add(this);
		}

		/// <summary>Active when it and all its parents are.</summary>
		public bool active { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.active); } }
		public void SetActive(bool value){ activeSelf = value; }
		public GameObject gameObject { get { return this; } }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() { return Add(new T()); }
		internal T Add<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name){ return Engine.objects.FirstOrDefault(o => o.active && o.name == name); }
		public static GameObject FindWithTag(string tag){ return Engine.objects.FirstOrDefault(o => o.active && o.tag == tag); }
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs to the first yield now; null waits a frame, WaitForSeconds scaled seconds.</summary>
		public void StartCoroutine(IEnumerator routine){ Engine.Resume(this, routine); }
		public void Invoke(string methodName, float time){ Engine.After(time, this, () => Engine.Call(this, methodName)); }
		public static void print(object message){ System.Console.WriteLine(message); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Host side: setting the parent keeps the local offset.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}
		/// <summary>Moves in local space.</summary>
		public void Translate(Vector3 translation){ position += rotation * translation; }
		/// <summary>Turns by degrees about the local axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle){ localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Vector3 worldPosition){ rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
