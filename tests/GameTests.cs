/*
 * Plays the game from the menu through the example's own command handling and checks what it
 * prints and where objects end up. The constructor restarts the engine's static state with
 * Program.Start, so each test begins at the menu. Play runs commands through Program.Command and
 * returns only the text added since it was called. The static helpers read world positions of
 * named objects through Program.Find.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from the menu through the example's own command handling.
public class GameTests {
	
	/// <summary>
	/// Keeps everything printed since the constructor, across any later Start calls; Play slices it
	/// by length.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	
	public GameTests(){
		// MonoBehaviour.print writes to standard error, so the scripts' messages are dropped here.
		Console.SetError(TextWriter.Null);
		// Resets game time, timeScale and quit, clears the scene and builds the menu.
		Program.Start(output);
	}
	
	// Runs the typed commands and returns what they printed.
	string Play(params string[] commands){
		// The writer's length before the commands; the substring from it is this call's output
		// only.
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands){
			Program.Command(command);
		}
		return output.ToString().Substring(from);
	}
	
	/// <summary>
	/// Iniciar leads to instructions2, whose Skip button loads main.
	/// </summary>
	string ToMain() => Play("click Iniciar", "click Skip");
	
	// Holds all three pairs and cuts one cable of each.
	void CutOneOfEachPair(int first, int second, int third){
		// Each press or click runs at least one frame, and "wait 0.1" adds two frames of the 0.05
		// second step.
		Play("press Q", "press S", "click cable" + first, "press A", "press W", "click cable" + second, "press Z", "press X", "click cable" + third, "wait 0.1");
	}
	
	/// <summary>
	/// Takes the first object of that name; an empty match throws IndexOutOfRangeException.
	/// </summary>
	static Vector3 At(string name) => Program.Find(name)[0].transform.position;
	static Player Player => Program.Find("Player")[0].GetComponent<Player>();
	/// <summary>
	/// A cable counts as cut once its upper half sits left of the cable's own x.
	/// </summary>
	static bool IsCut(int cable) => At("cable" + cable + "_1").x < At("cable" + cable).x;
	// The camera's angle about the bomb, in degrees, up from where it starts.
	static float Tilt() => MathF.Atan2(At("Main Camera").y, -At("Main Camera").z) * 180 / MathF.PI;
	/// <summary>
	/// Plain Euclidean distance. The camera starts at (0, 0, -10), so Tilt begins at atan2(0, 10),
	/// which is 0 degrees.
	/// </summary>
	static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	
	[Fact]
	public void MenuButtonsLoadTheirLevelsAndSairEnds(){
		// Each click is checked by the level it loads, in order: Skip leads to main, and Menu
		// leads back to menu.
		string shown = Play("click Iniciar", "click Skip", "click Menu", "click Instrucoes", "click Back", "click Creditos", "click Back");
		Assert.Equal(new[] {"instructions2", "main", "menu", "instructions1", "menu", "credits", "menu"},
			Regex.Matches(shown, "level (\\S+)").Select(m => m.Groups[1].Value));
		StringWriter typed = new StringWriter();
		// Sair sets Application.quit, so Run stops before reading "click Creditos"; only the first
		// load is printed.
		Program.Run(new StringReader("click Sair\nclick Creditos\n"), typed);
		Assert.Equal("level menu", typed.ToString().Trim());
	}
	
	[Fact]
	public void MenuLightCirclesItsPivotAndInstructionLightSwingsWithinBounds(){
		Vector3 pivot = At("Pivot"), before = At("Light");
		// One second is 20 frames.
		Play("wait 1");
		Assert.True(Distance(before, At("Light")) > 0.5f);
		Assert.Equal(Distance(before, pivot), Distance(At("Light"), pivot), 0.001);
		Play("click Instrucoes");
		// Samples z after each of 400 frames, 20 seconds in all.
		float[] z = Enumerable.Range(0, 400).Select(i => { Play("wait 0.05"); return At("Light").z; }).ToArray();
		Assert.InRange(z.Max(), 0.995f, 1.011f);
		Assert.InRange(z.Min(), -1.011f, -0.995f);
	}
	
	[Fact]
	public void KeyPairUnlocksOnlyWhileBothKeysAreHeld(){
		ToMain();
		Assert.Contains("sound click", Play("press Q"));
		Assert.Equal(-0.01f, At("Q model").z, 0.0001);
		Play("click cable1");
		Assert.False(IsCut(1));
		Play("press S", "click cable1");
		Assert.True(IsCut(1));
		Play("release S", "click cable2");
		Assert.Equal(0.01f, At("S model").z, 0.0001);
		Assert.False(IsCut(2));
	}
	
	[Fact]
	public void CutsNeedTheirPairAndApplyTheCablesRole(){
		ToMain();
		// Clicking cable5 without A and W held must not cut it.
		Play("wait 3");
		Assert.Matches("sound (error 1|thoughts \\d)", Play("click cable5"));
		Assert.False(IsCut(5));
		Assert.Equal(5, Player.nervous);
		Assert.Contains("sound cut", Play("press A", "press W", "click cable5"));
		Assert.True(IsCut(5));
		Assert.Contains("material green", Play("show save1"));
		Assert.DoesNotContain("material", Play("show save2", "show explosive1"));
		Play("click cable6", "press Q", "press S", "click cable1", "click cable2", "press Z", "press X", "click cable7");
		Assert.Contains("material red", Play("show explosive1"));
		Assert.Equal(5 - 2 + 3 + 3, Player.nervous);
	}
	
	[Fact]
	public void ThreeSafeCutsWinThenShowTheCredits(){
		ToMain();
		// One cable from each trio of three.
		CutOneOfEachPair(3, 5, 9);
		Assert.Contains("Win active", Play("show Win"));
		Assert.Contains("fov 160", Play("show Main Camera"));
		// The credits load after more than 8 and at most 11 seconds.
		Assert.DoesNotContain("level", Play("wait 8"));
		Assert.Contains("level credits", Play("wait 3"));
	}
	
	[Fact]
	public void ThreeExplosiveCutsOrTheEndOfTimeLose(){
		ToMain();
		CutOneOfEachPair(1, 4, 8);
		Assert.Contains("Bomb inactive", Play("show Bomb"));
		Assert.Contains("Loose active", Play("show Loose"));
		Assert.DoesNotContain("level", Play("wait 8"));
		Assert.Contains("level credits", Play("wait 3"));
		// The clock counts from startup: its last minute ends at second 239.
		Play("click Back", "click Iniciar", "click Skip");
		Assert.Contains("Loose inactive", Play("wait 225", "show Loose"));
		Assert.Contains("Loose active", Play("wait 3", "show Loose"));
		Assert.Contains("Bomb inactive", Play("show Bomb"));
	}
	
	[Fact]
	public void ClockCountsDownWithASparkPerTimeZoneAndATimeLineEachMinute(){
		ToMain();
		Assert.Contains("text \"3 : 59\"", Play("show Clock"));
		Play("wait 31");
		Assert.Contains("text \"3 : 28\"", Play("show Clock"));
		// Exactly one Sparks object reports emitting.
		Assert.Single(Regex.Matches(Play("show Sparks"), "emitting"));
		Assert.Matches("sound time \\d", Play("wait 28"));
		Assert.Contains("text \"2 : 0\"", Play("show Clock"));
	}
	
	[Fact]
	public void HighNervesDarkenTheScreenUntilThreeQuietSeconds(){
		ToMain();
		Play("press Q", "press S", "click cable2", "press Z", "press X", "click cable7");
		Play("click cable5", "click cable5", "click cable5", "click cable5", "click cable5");
		Assert.Equal(15, Player.nervous);
		Assert.Contains("overlay on", Play("wait 1", "show Player"));
		Assert.True(Player.guiTexture.color.a > 0);
		Play("wait 2.5");
		Assert.Equal(4, Player.nervous);
		Assert.Contains("overlay off", Play("wait 3", "show Player"));
	}
	
	[Fact]
	public void ScrollTiltsTheCameraWithinItsBoundsUnlessPaused(){
		ToMain();
		Play("scroll 15");
		// "scroll 15" is 15 frames with a scroll of +1 each.
		Assert.Equal(20, Tilt(), 0.01);
		Play("scroll -40");
		float lowest = Tilt();
		Assert.InRange(lowest, -35.01f, -33f);
		Play("click Pause", "scroll 5");
		// While paused, scrolling leaves the tilt where it was.
		Assert.Equal(lowest, Tilt(), 0.001);
	}
	
	[Fact]
	public void PauseStopsTimeAndASecondClickResumes(){
		ToMain();
		Play("wait 3");
		Assert.Contains("sound pause 0", Play("click Pause"));
		Assert.Contains("text \"Continue\"", Play("show Pause"));
		Assert.Contains("Paused active", Play("show Paused"));
		string clock = Play("show Clock");
		// Two show outputs are compared as strings, so any change in the clock's text fails.
		Assert.Equal(clock, Play("wait 3", "show Clock"));
		Assert.Contains("sound pause 1", Play("click Pause"));
		Assert.Contains("text \"Pause\"", Play("show Pause"));
		Assert.Contains("Paused inactive", Play("show Paused"));
		Assert.NotEqual(clock, Play("wait 2", "show Clock"));
	}
	
	[Fact]
	public void CompanionSpeaksFirstThenHintsAfterSilencesWithoutRepeatOrTalkingOverItself(){
		// Hints are drawn at random, so a repeat is looked for over several games. The hint drawn
		// at the start is not heard, as the start line is playing; the next two are.
		for (int game = 0; game < 8; game++){
			// Start resets the game each round; output is shared, and Play still returns only new
			// text.
			Program.Start(output);
			Assert.Matches("sound start \\d", ToMain());
			Assert.DoesNotContain("sound", Play("click cable5", "wait 14"));
			// Collects the name of every clip started during the 16 seconds.
			string[] heard = Regex.Matches(Play("wait 16"), "sound (.+)").Select(m => m.Groups[1].Value.Trim()).ToArray();
			Assert.Equal(2, heard.Length);
			Assert.All(heard, line => Assert.StartsWith("hints ", line));
			Assert.NotEqual(heard[0], heard[1]);
		}
	}
	
	[Fact]
	public void SecondCutOfAKindPlaysAOneMoreLine(){
		ToMain();
		Play("press Q", "press S", "press A", "press W", "wait 2", "click cable3", "wait 2.5");
		Assert.Contains("sound one_more 1", Play("click cable5"));
		Play("wait 2.5", "click cable1", "wait 2.5");
		Assert.Contains("sound one_more 0", Play("click cable4"));
	}
	
	[Fact]
	public void ScissorsFollowThePointer(){
		ToMain();
		foreach (string target in new[] {"cable9", "Pause"}){
			Play("click " + target);
			// The stub camera divides screen x and y by 640 and 480, so for cable9 at x 4 the
			// scissors sit at x 0.00625. For Pause at (-6, -4) they sit at (-0.009375, -0.00833).
			Assert.Equal(At(target).x / Screen.width, At("Scissors").x, 0.00001);
			Assert.Equal(At(target).y / Screen.height, At("Scissors").y, 0.00001);
		}
	}
}
