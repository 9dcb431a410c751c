/*
 * Plays the DinoRush scene through text commands sent via Played.Run and checks steering, hunger,
 * menus and the spawned civilians, soldiers and cars. Each test first calls Program.Start. The
 * static properties reread the dinosaur from Scenes.dino on every access, so they follow the new
 * object after a retry reloads the scene. Until steps one frame at a time, so a test can wait for
 * an event without fixing its exact frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Played {
	static GameObject Dino { get { return Scenes.dino; } }
	static DinoBehaviour Player { get { return Dino.GetComponent<DinoBehaviour>(); } }
	static ShotAt Health { get { return Dino.GetComponent<ShotAt>(); } }
	static string Clip { get { return Dino.animation.current; } }
	static int Heading { get { return Program.Heading(Dino.transform); } }

	/// <summary>Runs frames until the condition holds, at most the given number.</summary>
	static bool Until(System.Func<bool> condition, int frames){
		// The condition is checked before each frame, so the loop stops as soon as it holds. The
		// final check also counts a condition met on the last allowed frame, and with zero frames
		// the condition is tested once.
		for (int i = 0; i < frames && !condition(); i++) Run("wait 1");
		return condition();
	}

	[Fact]
	public void EnvironmentPanelPlayLoadsTheGame(){
		Program.Start("MainMenu");
		Run("click Play", "click play");
		Assert.Equal("DinoRush", Engine.scene);
		Assert.Equal("Hunger: 50", Scenes.hungerLabel.text);
	}

	[Fact]
	public void TouchAndButtonsSteerTheDinosaur(){
		Program.Start("DinoRush");
		// This touch leaves the dinosaur at z 10 in the run clip, the same 10 units that DinoRun
		// plus 59 waited frames add further down.
		Run("touch 1100 150 60");
		Assert.Equal((10, "run"), (System.Math.Round(Dino.transform.position.z, 1), Clip));
		Run("wait 1");
		Assert.Equal("idle", Clip);
		Run("touch 90 150 30");
		Assert.Equal(330, Heading);
		Run("touch 280 150 30");
		Assert.Equal(0, Heading);
		Run("click DinoRun", "wait 59");
		Assert.Equal(("run", 20f), (Clip, (float)System.Math.Round(Dino.transform.position.z)));
		Assert.True(Shown("RunSource"));
		// After runtoidle, sixty frames of walking add only about 2 units (20 to 22) and hide
		// RunSource, while the walk sound plays.
		Run("click runtoidle", "click DinoWalk", "wait 59");
		Assert.Equal(("walk", 22f, false), (Clip, (float)System.Math.Round(Dino.transform.position.z), Shown("RunSource")));
		Assert.True(Player.WalkSoundObj.isPlaying);
		// The click and 9 waited frames turn 10 degrees, 0 to 350, and below the click and 19
		// frames turn 20, 350 to 10, which is one degree per frame.
		Run("click DinoLeftRotate", "wait 9");
		Assert.Equal(350, Heading);
		Run("click DinoRightRotate", "wait 19");
		Assert.Equal(10, Heading);
		Run("click DinoRoar");
		Assert.Equal("IdleAggressive", Clip);
		Assert.True(Player.RoarObj.isPlaying);
		foreach (var (button, clip) in new[] { ("DinoBite", "Bite"), ("DinoEat", "Eat"), ("DinoIdle", "idle"), ("DinoDie", "Die") }) {
			Run("click " + button);
			Assert.Equal(clip, Clip);
		}
	}

	[Fact]
	public void HungerRisesUntilTheDinosaurStarves(){
		Program.Start("DinoRush");
		// At 0.003 hunger per frame, 1100 frames raise 50 to 53.3, which the label and the
		// whole-number assert both show as 53.
		Run("wait 1100");
		Assert.Equal(53, Player.HungerBar.value, 0);
		Assert.Equal("Hunger: 53", Scenes.hungerLabel.text);
		// 99.99 plus two frames of 0.003 is 99.996, still below 100, so health holds. Two more
		// frames pass 100 and the dinosaur dies.
		Player.hunger = 99.99f;
		Run("wait 2");
		Assert.Equal(100, Health.health);
		Run("wait 2");
		Assert.Equal((0, "Die"), (Health.health, Clip));
	}

	[Fact]
	public void GameCanvasPausesEndsTheGameAndLeaves(){
		Program.Start("DinoRush");
		Assert.Contains("Ads: ShowSmarBannnerAtTop", output.ToString());
		// While paused, the time scale is 0 and the dinosaur is inactive, so sixty frames leave z
		// at 0. After resuming, sixty frames of running reach z 10.
		Run("wait 1", "click OnPause", "wait 60");
		Assert.Equal((0f, false, true), (Time.timeScale, Dino.active, Shown("pauseMenu")));
		Assert.Equal(0, Dino.transform.position.z, 1);
		Run("click OnResume", "click DinoRun", "wait 59");
		Assert.Equal((1f, true, false), (Time.timeScale, Dino.active, Shown("pauseMenu")));
		Assert.Equal(10, Dino.transform.position.z, 1);
		Player.hunger = 100;
		Run("wait 170");
		Assert.False(Shown("GameOverMenu"));
		Run("wait 20");
		Assert.True(Shown("GameOverMenu") && Shown("CameraUI"));
		Run("wait 60");
		// Single requires the interstitial to be requested exactly once across the 60 frames after
		// the game-over menu appears.
		Assert.Single(output.ToString().Split('\n'), line => line.Contains("Ads: ShowInterstitial"));
		var dino = Dino;
		Run("click OnRetry");
		Assert.Equal("DinoRush", Engine.scene);
		// The retry reloads the scene, so Dino now returns a different object.
		Assert.NotSame(dino, Dino);
		Assert.False(Shown("GameOverMenu"));
		Run("click OnMainMenu");
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void RunningIntoABuildingTurnsTheDinosaur(){
		Program.Start("DinoRush");
		Run("click DinoLeftRotate", "wait 89");
		Assert.Equal(270, Heading);
		Run("click DinoRun");
		Assert.True(Until(() => Heading != 270, 120));
		// The building turns the dinosaur by 45 degrees once, from 270 to 315, and 120 further
		// frames bring no second turn.
		Assert.Equal(315, Heading);
		Run("wait 120");
		Assert.Equal(315, Heading);
	}

	[Fact]
	public void JumpLiftsAndTheGroundCatches(){
		Program.Start("DinoRush");
		Run("click DinoJump");
		Assert.True(Until(() => Dino.transform.position.y > 2, 60));
		Run("wait 1");
		Assert.Equal(0, (int)(Dino.rigidbody.constraints & RigidbodyConstraints.FreezePositionY));
		Run("click DinoIdle", "wait 120");
		Assert.Equal(0, Dino.transform.position.y, 0);
		Assert.NotEqual(0, (int)(Dino.rigidbody.constraints & RigidbodyConstraints.FreezePositionY));
	}

	static AudioSource Sound(GameObject go, string child){ return Engine.objects.Single(o => o.name == child && o.transform.parent == go.transform).GetComponent<AudioSource>(); }
	static float Far(GameObject go, Vector3 from){ return Vector3.Distance(go.transform.position, from); }

	[Fact]
	public void CiviliansSpawnFleeAreBittenEatenAndLeave(){
		Program.Start("DinoRush");
		var spawner = Program.Find<CivilanScript>();
		var person = spawner.person;
		Assert.Equal(person, Program.Clones("Civilian").Single());
		Assert.Equal(new[] { 1, 3, 5, 7 }.Max(i => Far(spawner.points[i].gameObject, new Vector3())), Far(person, new Vector3()), 3);
		Run("wait 1");
		Assert.Contains(person.animation.current, new[] { "walk", "maleWalk" });
		Assert.True(Until(() => Far(person, new Vector3()) < 34, 1800));
		Run("wait 1");
		Assert.Contains(person.animation.current, new[] { "run", "maleRun" });
		Assert.Equal(6, person.GetComponent<NavMeshAgent>().speed);
		Assert.True(Until(() => Player.points == 1, 1200));
		Run("wait 1");
		Assert.Equal(("Bite", "1", 100), (Clip, Scenes.pointLabel.text, Health.health));
		Assert.True(Sound(person, "Scream").isPlaying);
		Assert.NotEmpty(Program.Clones("blood"));
		var hunger = Player.hunger;
		Run("click DinoEat", "wait 59");
		// Eating subtracts 10, while the click and 59 frames add 60 × 0.003 = 0.18.
		Assert.Equal(hunger - 10 + 60 * 0.003f, Player.hunger, 2);
		// After a 180-degree turn the dinosaur runs until it is 80 units from the spawner. The
		// civilian is still there 119 frames later and gone two frames after that, and running
		// back brings a new one.
		Run("click DinoLeftRotate", "wait 179", "click DinoRun");
		Assert.True(Until(() => Far(Dino, spawner.transform.position) > 80, 600));
		Run("wait 119");
		Assert.True(person);
		Run("wait 2");
		Assert.False(person);
		Run("click DinoRightRotate", "wait 179", "click DinoRun");
		Assert.True(Until(() => spawner.person && spawner.person != person, 300));
	}

	[Fact]
	public void SoldiersComeShootWoundAndStopWhenBitten(){
		Program.Start("DinoRush");
		Run("click DinoRun");
		Assert.True(Until(() => Program.Clones("soldier").Count == 3, 240));
		Run("click DinoIdle");
		Assert.Equal(30, Far(Dino, Program.Find<LandMineScript>().transform.position), 0);
		Assert.True(Until(() => Health.health < 100, 900));
		Assert.Equal((Health.health, Health.health), ((int)Health.HealthBar1.value, (int)Health.HealthBar2.value));
		Assert.NotEmpty(Program.Clones("blood"));
		Assert.NotEmpty(Program.Clones("bullet"));
		Assert.Contains(Program.Clones("soldier"), s => s.animation.current == "soldierCrouch" && Sound(s, "GunSound").isPlaying);
		Run("click DinoRun");
		Assert.True(Until(() => Player.points > 0, 240));
		var dead = Program.Clones("soldier").First(s => s.GetComponent<BiteDetect>().IsDead);
		var where = dead.transform.position;
		Run("wait 120");
		Assert.Equal((false, "soldierDieFront", where), (dead.GetComponent<SoldierScript>().isAlive, dead.animation.current, dead.transform.position));
	}

	[Fact]
	public void TheMineCallsSoldiersOnceUntilTheDinosaurHasBeenFar(){
		Program.Start("DinoRush");
		var mine = Program.Find<LandMineScript>().transform.position;
		Run("click DinoRun");
		Assert.True(Until(() => Program.Clones("soldier").Count == 3, 240));
		var first = Program.Clones("soldier");
		Run("click DinoLeftRotate", "wait 179");
		Assert.Equal(first, Program.Clones("soldier"));
		Run("click DinoRun");
		Assert.True(Until(() => Program.Clones("soldier").Count == 0, 3000));
		// By the time all soldiers are gone, the first one is more than 199 units from the
		// dinosaur. Coming back within 30 of the mine then calls three anew one frame later.
		Assert.True(Far(first[0], Dino.transform.position) > 199);
		Run("click DinoRightRotate", "wait 179", "click DinoRun");
		Assert.True(Until(() => Far(Dino, mine) < 30, 3000));
		Run("wait 1");
		Assert.Equal(3, Program.Clones("soldier").Count);
	}

	[Fact]
	public void CarsSpawnOnTheFarthestPointDriveRoundAndLeave(){
		// Select is lazy, so the ten scene starts run when Distinct enumerates it on the next
		// line. That leaves the tenth scene loaded for the rest of the test.
		var drawn = Enumerable.Range(0, 10).Select(i => { Program.Start("DinoRush"); return Program.Find<TraficCar>().car.name; });
		Assert.True(drawn.Distinct().Count() > 1);
		var spawners = new[] {
			(Program.Find<TraficDetect>().car, Program.Find<TraficDetect>().points, new[] { 1, 3, 5, 7 }),
			(Program.Find<TraficCar>().car, Program.Find<TraficCar>().points, new[] { 1, 3, 5, 7 }),
			(Program.Find<ParkTraffic>().car, Program.Find<ParkTraffic>().points, new[] { 2, 5, 8, 11 }) };
		// For each spawner this is the index, among its candidate points in Item3, of the point
		// farthest from the origin, where the car must stand exactly.
		var spawns = spawners.Select(s => s.Item3.OrderByDescending(i => Far(s.Item2[i].gameObject, new Vector3())).First()).ToArray();
		for (int i = 0; i < 3; i++) Assert.Equal(spawners[i].Item2[spawns[i]].position, spawners[i].Item1.transform.position);
		Run("wait 30");
		for (int i = 0; i < 3; i++) {
			// The modulo wraps the last point back to point 0. Thirty frames bring each car 4
			// units nearer its next point.
			var next = spawners[i].Item2[(spawns[i] + 1) % spawners[i].Item2.Length].gameObject;
			Assert.Equal(Far(next, spawners[i].Item2[spawns[i]].position) - 4, Far(next, spawners[i].Item1.transform.position), 0);
		}
		Run("click DinoRightRotate", "wait 89", "click DinoRun");
		Assert.True(Until(() => Dino.transform.position.x > 40, 300));
		Assert.Equal(3, Program.Clones("Model_Cars").Count);
		Run("click DinoIdle", "wait 360");
		Assert.Empty(Program.Clones("Model_Cars"));
		Run("click DinoLeftRotate", "wait 179", "click DinoRun");
		Assert.True(Until(() => Program.Clones("Model_Cars").Count == 3, 300));
	}
}
