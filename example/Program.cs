// The start: the host's part of the game. It registers the scenes, starts the one named by the
// first argument (the main menu by default), reads the player's commands from standard input and
// prints a status line after each.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main(string[] args){
		System.Console.WriteLine(Start(args.Length > 0 ? args[0] : "MainMenu"));
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null) System.Console.WriteLine(Run(line));
	}

	/// <summary>Starts the program in a scene and runs its first frame.</summary>
	public static string Start(string scene){
		if (Engine.scene == null) Scenes.Register();
		Engine.quit = false;
		Time.timeScale = 1;
		Engine.Load(scene);
		Frames(1);
		return Status();
	}

	/// <summary>Runs one command and returns the status line, or names a command it does not know.</summary>
	public static string Run(string line){
		var w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		var command = w.Length == 0 ? "" : w[0] + " " + (w.Length - 1);
		if (command == "click 1" && Click(w[1])) Frames(1);
		else if (command == "touch 3") {
			Input.touches = new[] { new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])) } };
			Frames(int.Parse(w[3]));
			Input.touches = new Touch[0];
		}
		else if (command == "key 1" && System.Enum.TryParse<KeyCode>(w[1], out var key)) {
			Input.Press(key);
			Frames(1);
			Input.Release(key);
			Frames(1);
		}
		else if (command == "look 2" && Find<Camera>() is Camera head) {
			head.transform.rotation = Quaternion.Euler(float.Parse(w[2]), float.Parse(w[1]), 0);
			Frames(1);
		}
		else if (command == "wait 1") Frames(int.Parse(w[1]));
		else return "unknown command: " + line;
		return Status();
	}

	static void Frames(int count){
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Step();
		// A scene loaded at the end of the last frame gets its first frame, so its Start has run.
		if (Time.timeSinceLevelLoad == 0 && !Engine.quit) Engine.Step();
	}

	/// <summary>A UI button: calls the public method on the active scene behaviour that has it.</summary>
	static bool Click(string method){
		foreach (var script in Engine.objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) {
			var info = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new System.Type[0], null);
			if (info == null) continue;
			info.Invoke(script, null);
			return true;
		}
		return false;
	}

	public static T Find<T>() where T : Component {
		return Engine.objects.Where(o => o.active).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public static List<GameObject> Clones(string name){ return Engine.objects.Where(o => o.name.Contains(name) && o.name.EndsWith("(Clone)")).ToList(); }

	/// <summary>Degrees clockwise from +z, seen from above.</summary>
	public static int Heading(Transform t){
		var f = t.forward;
		return ((int)System.Math.Round(System.Math.Atan2(f.x, f.z) * 180 / System.Math.PI) + 360) % 360;
	}

	public static string Status(){
		var status = string.Format("[{0} {1:F2}s] shown: {2}", Engine.scene, Time.timeSinceLevelLoad,
			string.Join(" ", Scenes.panels.Where(p => GameObject.Find(p) != null)));
		if (Engine.scene == "MainMenu") status += " | sound " + PlayerPrefs.GetInt("sound") + (AudioListener.pause ? " paused" : "");
		var dino = GameObject.FindWithTag("Player") ?? Scenes.dino;
		if (Engine.scene != "DinoRush" || dino == null) return status;
		var civilians = Clones("Civilian").OrderBy(o => Vector3.Distance(o.transform.position, dino.transform.position)).ToList();
		return status + string.Format(" | dino {0} heading {1} clip {2} | health {3} | {4} | points {5} | civilians {6}{7} | soldiers {8} | cars {9} | bullets {10}",
			dino.transform.position, Heading(dino.transform), dino.animation.current, dino.GetComponent<ShotAt>().health,
			Scenes.hungerLabel.text, Scenes.pointLabel.text, civilians.Count,
			civilians.Count > 0 ? " nearest " + civilians[0].transform.position : "",
			Clones("soldier").Count, Clones("Model_Cars").Count, Clones("bullet").Count);
	}
}
