// The scenes, built as the editor's inspector wires them: build index 0 the main menu, then the VR
// menu, then the game. Art and sound are blank: objects with no mesh and sources with no clip.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register adds the three builders in the order that sets their build indices 0, 1 and 2, which
/// Application.LoadLevel with an int resolves through Engine.Load; each builder also refreshes the
/// fields below, which Program.Status reads.
/// </summary>
public static class Scenes {
	/// <summary>The menus and panels the status line names when they show.</summary>
	public static string[] panels = new string[0];
	/// <summary>
	/// Set only by DinoRush and kept after leaving it; Status falls back to it when no active
	/// object has the Player tag, and reads it only while the scene is DinoRush.
	/// </summary>
	public static GameObject dino;
	/// <summary>
	/// These are the same Text components handed to DinoBehaviour, so Status prints whatever that
	/// script writes into them.
	/// </summary>
	public static Text pointLabel, hungerLabel;

	/// <summary>
	/// Program.Start calls this only while Engine.scene is null, which keeps the list from getting
	/// a second copy of each scene.
	/// </summary>
	public static void Register(){
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("MainMenu_VR", MainMenuVR);
		Engine.AddScene("DinoRush", DinoRush);
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Engine.objects; the parent is set
	/// before localPosition, so position is an offset in the parent's frame, e.g. BitePoint at
	/// (0,0,3) stays 3 units ahead of the dino as it turns.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, Vector3 position = default, bool active = true){
		var go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = position;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The Collider is the box that Physics.Simulate and Physics.Raycast test, centred on the
	/// object; returning the object lets callers chain Make, Box and a tag or component.
	/// </summary>
	static GameObject Box(GameObject go, Vector3 size){
		go.AddComponent<Collider>().size = size;
		return go;
	}

	static GameObject Sound(string name, GameObject parent, bool active = true){
		var go = Make(name, parent, default, active);
		go.AddComponent<AudioSource>();
		return go;
	}

	static T Ui<T>(GameObject canvas, string name) where T : Component, new() {
		return Make(name, canvas).AddComponent<T>();
	}

	/// <summary>Points on a circle round centre, the first one at +z.</summary>
	static Transform[] Ring(string name, Vector3 centre, float radius, int count){
		// Point i sits at 360*i/count degrees about y and radius units from centre, so 8 points
		// are 45 degrees apart; Waypoint0 round (30,0,0) is (30,0,30).
		return Enumerable.Range(0, count).Select(i => Make(name + i, null, centre + Quaternion.Euler(0, 360f * i / count, 0) * Vector3.forward * radius).transform).ToArray();
	}

	/// <summary>
	/// Env_Select has no parent, so its active state does not follow the canvas; it starts hidden,
	/// like soundOff.
	/// </summary>
	static void MainMenu(){
		panels = new[] { "MainMenu", "title", "play", "more", "share", "soundOn", "soundOff", "Exit_box", "Env_Select" };
		var canvas = new GameObject("MainMenu");
		var menu = canvas.AddComponent<MainMenuScript>();
		menu.title = Make("title", canvas);
		menu.play = Make("play", canvas);
		menu.more = Make("more", canvas);
		menu.share = Make("share", canvas);
		menu.soundOn = Make("soundOn", canvas);
		menu.soundOff = Make("soundOff", canvas, default, false);
		menu.Exit_box = Make("Exit_box", canvas);
		menu.Soundclip = new AudioClip { name = "click" };
		menu.Env_Select = Make("Env_Select", null, default, false);
		menu.Env_Select.AddComponent<Env_Select_Script>().Main_Menu_Canvas = canvas;
	}

	static void MainMenuVR(){
		panels = new[] { "menuUI", "MapSelection", "NotSupported", "message" };
		// The Camera and the menu script share this object, so the look command, which finds the
		// first active Camera, turns the view the menu uses.
		var head = new GameObject("Camera");
		head.AddComponent<Camera>();
		var menu = head.AddComponent<MainMenu_VR>();
		menu.menuUI = Make("menuUI");
		// With the camera at the origin facing +z, a ray meets the near face of this 0.2-deep box
		// 4.9 units away; Env1 sits in the same spot.
		Box(Make("Play", menu.menuUI, new Vector3(0, 0, 5)), new Vector3(2, 1, 0.2f));
		menu.MapSelection = Make("MapSelection");
		Box(Make("Env1", menu.MapSelection, new Vector3(0, 0, 5)), new Vector3(2, 1, 0.2f));
		menu.textStyle = new GUIStyle();
		menu.NotSupported = Make("NotSupported");
		menu.message = Make("message");
		menu.playClickSound = new AudioClip { name = "click" };
	}

	static void DinoRush(){
		panels = new[] { "pauseMenu", "GameOverMenu", "CameraUI", "pause_btn" };
		// The ground's top is at -0.2 and the dino's 0.5-high box reaches down to -0.25, so they
		// overlap from the first physics step and report OnCollisionEnter once.
		Box(Make("ground", null, new Vector3(0, -0.7f, 0)), new Vector3(1000, 1, 1000));
		Box(Make("building", null, new Vector3(-20, 0, 0)), new Vector3(10, 20, 10)).tag = "buildings";
		// Prefab takes these out of Engine.objects, so they never run but can still be cloned with
		// Instantiate.
		var blood = Engine.Prefab(new GameObject("blood"));
		var footstep = Engine.Prefab(Sound("footstep", null));
		var walk = Engine.Prefab(Sound("walk", null));

		var canvas = new GameObject("GameCanvas");
		var ui = canvas.AddComponent<GameCanvasUI>();
		ui.pauseMenu = Make("pauseMenu", canvas);
		ui.GameOverMenu = Make("GameOverMenu", canvas, default, false);
		ui.CameraUI = Make("CameraUI", canvas);
		ui.pause_btn = Make("pause_btn", canvas);

		dino = new GameObject("Dinosaur") { tag = "Player" };
		dino.AddComponent<Animation>().current = "idle";
		// The stub Rigidbody zeroes vertical velocity under FreezePositionY, so the dino never
		// falls.
		dino.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionY;
		Box(dino, new Vector3(2, 0.5f, 4));
		var health = dino.AddComponent<ShotAt>();
		health.HealthLabel = Ui<Text>(canvas, "HealthLabel");
		health.HealthBar1 = Ui<Slider>(canvas, "HealthBar1");
		health.HealthBar2 = Ui<Slider>(canvas, "HealthBar2");
		health.blood = blood;
		var player = dino.AddComponent<DinoBehaviour>();
		player.DinoObj = dino;
		player.DinoRoarSource = Sound("DinoRoarSource", dino);
		player.DinoWalkSource = Sound("DinoWalkSource", dino);
		player.WalkSoundObj = player.DinoWalkSource.GetComponent<AudioSource>();
		player.RunSource = Sound("RunSource", dino, false);
		player.PointLabel = pointLabel = Ui<Text>(canvas, "PointLabel");
		player.HungerLabel = hungerLabel = Ui<Text>(canvas, "HungerLabel");
		player.HungerBar = Ui<Slider>(canvas, "HungerBar");
		dino.AddComponent<JumpDetect>();
		dino.AddComponent<BuildingDetect>();
		var bitePoint = Make("BitePoint", dino, new Vector3(0, 0, 3)).transform;

		var civilians = new[] { "Male_Civilian1", "Male_Civilian2", "Male_Civilian3", "Male_Civilian4", "Female_Civilian1", "Female_Civilian2" };
		for (int i = 0; i < civilians.Length; i++) {
			// Six civilians 10 apart from (500,0,500); indices 0 to 3 get BasicMale and 4 and 5
			// get BasicFemale, each with its own Scream source but shared footstep, walk and blood
			// objects.
			var person = Box(Make(civilians[i], null, new Vector3(500 + 10 * i, 0, 500)), new Vector3(1, 2, 1));
			person.AddComponent<NavMeshAgent>();
			person.AddComponent<Animation>();
			person.AddComponent<Rigidbody>().useGravity = false;
			var scream = Sound("Scream", person);
			if (i < 4) {
				var male = person.AddComponent<BasicMale>();
				male.MaleScreamSource = scream;
				male.FootstepSource = footstep;
				male.WalkSource = walk;
				male.blood1 = blood;
				male.BitePoint = bitePoint;
				male.DinoScript = player;
			} else {
				var female = person.AddComponent<BasicFemale>();
				female.FemaleScreamSource = scream;
				female.FootstepSource = footstep;
				female.WalkSource = walk;
				female.blood1 = blood;
				female.BitePoint = bitePoint;
				female.DinoScript = player;
			}
		}
		Make("CivilianSpawner", null, new Vector3(30, 0, 0)).AddComponent<CivilanScript>().points = Ring("Waypoint", new Vector3(30, 0, 0), 30, 8);

		// Gravity is off, so a bullet keeps whatever velocity it gets.
		var bullet = Box(new GameObject("bullet"), new Vector3(0.2f, 0.2f, 0.2f));
		bullet.AddComponent<Rigidbody>().useGravity = false;
		bullet.AddComponent<Renderer>().enabled = false;
		Engine.Prefab(bullet);
		var soldier = Box(new GameObject("soldier"), new Vector3(1, 2, 1));
		soldier.AddComponent<NavMeshAgent>();
		soldier.AddComponent<Animation>();
		soldier.AddComponent<Rigidbody>().useGravity = false;
		var shooter = soldier.AddComponent<SoldierScript>();
		shooter.ShootPosition = Make("muzzle", soldier, new Vector3(0, 0, 0.8f)).transform;
		// AddForce adds force*deltaTime/mass, so one push of 3000 on the bullet's mass of 1 at
		// timeScale 1 gives 50 units a second.
		shooter.ShootForce = 3000;
		// Instantiate on this Rigidbody clones its whole object and returns the cloned Rigidbody.
		shooter.PrefabOfBullet = bullet.rigidbody;
		shooter.GunSoundSource = Sound("GunSound", soldier);
		shooter.FootstepSource = footstep;
		var bite = soldier.AddComponent<BiteDetect>();
		bite.BitePoint = bitePoint;
		bite.DinoScript = player;
		bite.ScriptOfSoldier = shooter;
		bite.MaleScreamSource = Sound("Scream", soldier);
		bite.blood1 = bite.blood2 = blood;
		shooter.BiteIsDead = bite;
		// Prefab must come after the children are made; when a soldier is cloned, fields pointing
		// at its muzzle, sources or scripts are remapped to the clone's, while bitePoint, player,
		// footstep, bullet and blood stay shared.
		Engine.Prefab(soldier);
		var mine = Make("LandMine", null, new Vector3(0, 0, 60)).AddComponent<LandMineScript>();
		mine.PrefabForSoldier = soldier;
		mine.InstantaitePosition = new[] { new Vector3(0, 0, 75), new Vector3(-8, 0, 78), new Vector3(8, 0, 78) }.Select(p => Make("SoldierSpot", null, p).transform).ToArray();

		// The seven cars are live scene objects 10 apart along z at x -500; both traffic scripts
		// get the same array, and Status counts only names ending in (Clone).
		var cars = new[] { "Caprise", "HotRod", "Lingo", "Lolvo", "Passied", "SUV", "Taxicab" }.Select((name, i) => {
			var car = Box(Make("Model_Cars_" + name, null, new Vector3(-500, 0, 500 + 10 * i)), new Vector3(2, 1.5f, 4));
			car.AddComponent<NavMeshAgent>().speed = 8;
			return car;
		}).ToArray();
		Make("TraficDetect", null, new Vector3(-50, 0, -50)).AddComponent<TraficDetect>().points = Ring("TraficDetectPoint", new Vector3(-50, 0, -50), 20, 8);
		var road = Make("TraficCar", null, new Vector3(-50, 0, 50)).AddComponent<TraficCar>();
		road.CarPrefab = cars;
		road.points = Ring("TraficCarPoint", new Vector3(-50, 0, 50), 20, 8);
		var park = Make("ParkTraffic", null, new Vector3(-70, 0, 0)).AddComponent<ParkTraffic>();
		park.CarPrefab = cars;
		// Twelve points 30 degrees apart, 15 units round the park.
		park.points = Ring("ParkTrafficPoint", new Vector3(-70, 0, 0), 15, 12);
	}
}
