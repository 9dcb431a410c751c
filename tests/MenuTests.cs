/*
 * Played sends console output to a StringWriter when a test object is built, so tests can search
 * what the scripts printed. Its Dispose searches that output for "Exception in ". Run passes each
 * command to Program.Run in turn and returns the last status. MenuTests drives the MainMenu and
 * MainMenu_VR scenes with these helpers.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's commands and keeps what the program printed.</summary>
public abstract class Played : System.IDisposable {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test searches only its own output.
	/// </summary>
	protected readonly StringWriter output = new StringWriter();

	protected Played(){ System.Console.SetOut(output); }

	/// <summary>No script may throw on the way.</summary>
	public void Dispose(){ Assert.DoesNotContain("Exception in ", output.ToString()); }

	protected static string Run(params string[] commands){
		// With no commands the result stays null.
		string status = null;
		foreach (var command in commands) status = Program.Run(command);
		return status;
	}

	protected static bool Shown(string name){ return GameObject.Find(name) != null; }
}

public class MenuTests : Played {
	[Fact]
	public void MainMenuTogglesSoundShowsThePanelAndQuits(){
		Program.Start("MainMenu");
		Run("click Sound");
		Assert.Equal((1, false, true, false), (PlayerPrefs.GetInt("sound"), AudioListener.pause, Shown("soundOn"), Shown("soundOff")));
		Run("click Sound");
		// A second click flips the preference, the listener pause and which icon shows.
		Assert.Equal((0, true, false, true), (PlayerPrefs.GetInt("sound"), AudioListener.pause, Shown("soundOn"), Shown("soundOff")));
		Run("click Play");
		Assert.True(Shown("Env_Select") && !Shown("MainMenu"));
		Assert.Contains("Ads: ShowHeyzapp", output.ToString());
		Run("click exit", "click Share", "click More", "click ExitNo");
		Assert.True(Shown("MainMenu") && Shown("soundOn") && !Shown("Env_Select") && !Shown("Exit_box"));
		Assert.Contains("Share: ", output.ToString());
		Assert.Contains("OpenURL: ", output.ToString());
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ExitYesQuits(){
		Program.Start("MainMenu");
		Run("click ExitYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GazeOpensMapSelectionThenTheGame(){
		Program.Start("MainMenu_VR");
		Assert.True(Shown("NotSupported") && Shown("message"));
		Run("wait 200");
		Assert.True(!Shown("message") && !Shown("menuUI") && Shown("MapSelection"));
		Assert.Contains("Button will press in : 1", output.ToString());
		Run("key Escape");
		Assert.False(Engine.quit);
		// Looking away for ten frames delays the gaze press, so 150 frames after looking back do
		// not yet load the game, while 40 more do.
		Run("wait 100", "look 40 0", "wait 10", "look 0 0", "wait 150");
		Assert.Equal("MainMenu_VR", Engine.scene);
		Run("wait 40");
		Assert.Equal("DinoRush", Engine.scene);
	}

	[Fact]
	public void EscapeQuitsTheGazeMenu(){
		Program.Start("MainMenu_VR");
		Run("key Escape");
		Assert.True(Engine.quit);
	}
}
