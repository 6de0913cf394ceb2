/*
 * Gives each test its own temporary PlayerPrefs file through the PLAYERPREFS_FILE variable, starts
 * the program with Scenes.Launch and captures console output in Log. The helpers build on one
 * another: Menu launches with the Seen prefs and waits for the menu, Levels then clicks Play, Guns
 * unlocks and opens a level, and Play starts it, asserting the expected popup state at each step.
 * Time passes only through Engine: Wait advances it, and Until steps it one frame at a time while
 * polling a condition. Test parallelization is off for the assembly because the prefs path, the
 * console writer and the static game state are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from its own PlayerPrefs file and drives the joined program: typed commands,
/// frames, and look-ups of what the scripts show.
/// </summary>
public abstract class Game : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();
	string file;

	/// <summary>
	/// Formats a date relative to today with the current culture's default pattern, so Day(-1) is
	/// yesterday at midnight.
	/// </summary>
	protected static string Day(int offset) => DateTime.Today.AddDays(offset).ToString();
	// A launch past the welcome popup, with today's bonus already claimed.
	protected static readonly string[] Seen = { "i|FIRST_TIME_DATA|1", "s|CheckDailyBonus|" + Day(0), "i|CheckDailyBonusDays|1", "i|IsDailyBonusClaimed|1" };

	protected void Launch(params string[] prefs)
	{
		// A new GUID-named file in the temp folder keeps each test's prefs apart, and Dispose
		// deletes it.
		file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		// Each string is one raw line in the PlayerPrefs file format, with a type letter i or s,
		// then the key and the value, all split by '|', as in "i|TotalCoins|100".
		File.WriteAllLines(file, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		Relaunch();
	}

	protected void Relaunch()
	{
		// Debug.Log writes to Console.Out, so this redirect collects log messages in Log; Relaunch
		// reuses the same writer, so messages from both launches pile up.
		Console.SetOut(Log);
		Scenes.Launch();
	}

	public void Dispose() { if (file != null) File.Delete(file); }

	protected static ePOPUP_STATE State => StaticVariables.mPopUpState;
	protected static int Coins => StaticVariables.iTotalCoins;
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	protected static string Run(string line)
	{
		string r = Commands.Run(line);
		// Any reply that starts with "error" or contains "exception:" fails the test, and the
		// failure message shows both the command and the reply.
		Assert.False(r.StartsWith("error") || r.Contains("exception:"), line + " -> " + r);
		return r;
	}

	protected static void Wait(float s) => Engine.Wait(s);

	protected static bool Until(Func<bool> done, float max = 12)
	{
		// Steps frames of Engine.FrameTime until done holds or max seconds of simulated time have
		// passed, then evaluates done once more so the result reflects the last frame.
		for (float t = 0; !done() && t < max; t += Engine.FrameTime) Engine.Frame();
		return done();
	}

	// Waits for the state, then lets the page's animations settle.
	protected static void Reach(ePOPUP_STATE s, float max = 12)
	{
		Assert.True(Until(() => State == s, max), "state " + State + ", expected " + s);
		// The second check, made after 0.3 s, fails if the page moves on right after being
		// reached.
		Wait(0.3f);
		Assert.Equal(s, State);
	}

	protected static void Click(string button, ePOPUP_STATE? then = null)
	{
		Run("click " + button);
		if (then != null) Reach(then.Value);
	}

	/// <summary>
	/// Throws when no active object has the name, so the test fails with that name instead of a
	/// null reference.
	/// </summary>
	protected static GameObject Obj(string name) => GameObject.Find(name) ?? throw new Xunit.Sdk.XunitException("no active object " + name);
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected static string Text(string name) => Obj(name).GetComponent<Text>().text;
	protected static Image Img(string name) => Obj(name).GetComponent<Image>();
	protected static T Find<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();
	protected static AudioSource Audio(string name) => Obj(name).GetComponent<AudioSource>();

	protected void Menu(params string[] prefs)
	{
		Launch(Seen.Concat(prefs).ToArray());
		Reach(ePOPUP_STATE.Menu);
	}

	protected void Levels(params string[] prefs)
	{
		Menu(prefs);
		Click("PlayButton", ePOPUP_STATE.LevelSelection);
	}

	protected void Guns(int level, params string[] prefs)
	{
		Levels(new[] { "i|UnlockedLevel|" + level }.Concat(prefs).ToArray());
		Click("Level" + level + "Button", ePOPUP_STATE.GunSelection);
	}

	// Into a level past its instructions (unless ins), waiting for play to start.
	protected void Play(int level, params string[] prefs) => Play(level, false, prefs);

	protected void Play(int level, bool ins, params string[] prefs)
	{
		Guns(level, ins ? prefs : prefs.Append("i|Ins_" + level + "|1").ToArray());
		Click("GunPlayButton");
		// Waits up to 15 s for a level scene, meaning neither MenuScene nor LoadingScene, with
		// state InGame or, when the instructions are left in place, Instructions.
		Assert.True(Until(() => Engine.LoadedScene != "MenuScene" && Engine.LoadedScene != "LoadingScene" && (State == ePOPUP_STATE.InGame || State == ePOPUP_STATE.Instructions), 15), "level " + level + " did not start: " + Engine.LoadedScene + " " + State);
	}

	protected static AI_RobotScript Robot() => Find<AI_RobotScript>();
}
