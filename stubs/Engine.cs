// Stand-in for the Unity engine, not the engine: the host's frame loop. It holds the scenes and
// the current scene's objects, and calls the scripts' messages by reflection each frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Timer { public float at; public int frame; public Object owner; public System.Action action; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string scene;
		/// <summary>Set by Application.Quit; the host ends the program.</summary>
		public static bool quit;
		internal static object pendingLoad;
		internal static readonly List<GameObject> dying = new List<GameObject>();
		static readonly List<KeyValuePair<string, System.Action>> scenes = new List<KeyValuePair<string, System.Action>>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
		static int frameCount;
		static string lastGui = "";
		static readonly HashSet<string> logged = new HashSet<string>();

		/// <summary>Registers a scene in build order; build makes its objects.</summary>
		public static void AddScene(string name, System.Action build){ scenes.Add(new KeyValuePair<string, System.Action>(name, build)); }

		/// <summary>Loads a scene by name or build index: the old scene's objects go.</summary>
		public static void Load(object nameOrIndex){
			var entry = nameOrIndex is int index ? scenes[index] : scenes.First(s => s.Key == (string)nameOrIndex);
			foreach (var go in objects) go.destroyed = true;
			objects.Clear();
			timers.Clear();
			dying.Clear();
			Physics.touching.Clear();
			pendingLoad = null;
			Time.timeSinceLevelLoad = 0;
			scene = entry.Key;
			entry.Value();
		}

		/// <summary>Takes a GameObject and its children out of the scene, to be cloned.</summary>
		public static GameObject Prefab(GameObject go){
			foreach (var part in Tree(go)) objects.Remove(part);
			return go;
		}

		static IEnumerable<GameObject> Tree(GameObject go){
			return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject))).ToList();
		}

		/// <summary>One frame: Awake, Start, FixedUpdate and physics, Update, timers, OnGUI, then the
		/// frame's destroys and scene load.</summary>
		public static void Step(){
			var all = objects.Where(o => o.active).SelectMany(o => o.components).ToList();
			foreach (var c in all.Where(c => !c.awoken && Runs(c)).ToList()) { c.awoken = true; Call(c, "Awake"); }
			foreach (var c in all.Where(c => !c.started && Runs(c)).ToList()) { c.started = true; Call(c, "Start"); }
			if (Time.timeScale > 0) {
				Each(all, "FixedUpdate");
				Physics.Simulate();
			}
			Each(all, "Update");
			foreach (var t in timers.ToList()) {
				if (t.frame < frameCount && t.at <= Time.timeSinceLevelLoad && timers.Remove(t) && (t.owner == null || t.owner)) t.action();
			}
			GUI.drawn.Clear();
			Each(all, "OnGUI");
			var gui = string.Join(" | ", GUI.drawn);
			if (gui != lastGui && gui != "") System.Console.WriteLine("GUI: " + gui);
			lastGui = gui;
			Time.timeSinceLevelLoad += Time.deltaTime;
			frameCount++;
			foreach (var go in dying.Where(go => !go.destroyed).ToList()) {
				foreach (var part in Tree(go)) { part.destroyed = true; objects.Remove(part); }
				go.transform.parent = null;
			}
			dying.Clear();
			Input.NextFrame();
			if (pendingLoad != null) Load(pendingLoad);
		}

		static bool Runs(Component c){ return c.gameObject.active && !(c is Behaviour b && !b.enabled); }

		static void Each(List<Component> all, string method){
			foreach (var c in all) if (c.started) Call(c, method);
		}

		/// <summary>Calls a script's message, whatever its access, if it has one.</summary>
		internal static void Call(Component c, string method, params object[] args){
			if (!methods.TryGetValue((c.GetType(), method), out var info))
				methods[(c.GetType(), method)] = info = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null || !Runs(c)) return;
			try {
				info.Invoke(c, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null);
			} catch (System.Exception e) {
				// As in the engine, a script's exception is logged and the frame goes on; each once.
				if (logged.Add(c.GetType().Name + "." + method + ": " + e.Message)) System.Console.WriteLine("Exception in " + c.GetType().Name + "." + method + ": " + e.Message);
			}
		}

		internal static void After(float seconds, Object owner, System.Action action){
			timers.Add(new Timer { at = Time.timeSinceLevelLoad + seconds, frame = frameCount, owner = owner, action = action });
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine){
			if (!routine.MoveNext()) return;
			var wait = routine.Current as WaitForSeconds;
			After(wait == null ? 0 : wait.seconds, owner, () => Resume(owner, routine));
		}
	}
}
