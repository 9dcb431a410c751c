using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Played {
	static GameObject Dino { get { return Scenes.dino; } }
	static DinoBehaviour Player { get { return Dino.GetComponent<DinoBehaviour>(); } }
	static ShotAt Health { get { return Dino.GetComponent<ShotAt>(); } }
	static string Clip { get { return Dino.animation.current; } }
	static int Heading { get { var f = Dino.transform.forward; return ((int)System.Math.Round(System.Math.Atan2(f.x, f.z) * 180 / System.Math.PI) + 360) % 360; } }

	/// <summary>Runs frames until the condition holds, at most the given number.</summary>
	static bool Until(System.Func<bool> condition, int frames){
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
		Run("touch 1100 150 60");
		Assert.Equal(10, Dino.transform.position.z, 1);
		Run("touch 90 150 30");
		Assert.Equal(330, Heading);
		Run("touch 280 150 30");
		Assert.Equal(0, Heading);
		Run("click DinoRun", "wait 59");
		Assert.Equal(("run", 20f), (Clip, (float)System.Math.Round(Dino.transform.position.z)));
		Assert.True(Shown("RunSource"));
		Run("click runtoidle", "click DinoWalk", "wait 59");
		Assert.Equal(("walk", 22f, false), (Clip, (float)System.Math.Round(Dino.transform.position.z), Shown("RunSource")));
		Assert.True(Player.WalkSoundObj.isPlaying);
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
		Run("wait 1100");
		Assert.Equal(53, Player.HungerBar.value, 0);
		Assert.Equal("Hunger: 53", Scenes.hungerLabel.text);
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
		Assert.Single(output.ToString().Split('\n'), line => line.Contains("Ads: ShowInterstitial"));
		var dino = Dino;
		Run("click OnRetry");
		Assert.Equal("DinoRush", Engine.scene);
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
}
