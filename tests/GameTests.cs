/*
 * Plays the game through Player.Line with the same typed lines a person would enter, then checks
 * the scene in PlayerLoop, the GUI calls recorded in the last frame and what was printed. The
 * player, input, scene and PlayerPrefs all live in static fields, so the assembly attribute below
 * turns off parallel runs, and each test loads the menu again through Player.Start before playing.
 * Points are in touch space, origin bottom left, on the 800 by 480 screen, and 60 frames make one
 * second while timeScale is 1.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the player's scenes and input lines, each test in a fresh save folder.
public class GameTests
{
	StringWriter output = new StringWriter();

	/// <summary>
	/// A new temporary folder per test gives PlayerPrefs a new file path, so it rereads and finds
	/// no saved keys; the caught console lets tests search what was printed.
	/// </summary>
	public GameTests()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Console.SetOut(output);
	}

	static void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Player.Line(line);
		}
	}

	/// <summary>
	/// Ends the touch in the frame after it began, which GUI.Button takes as a click, then plays
	/// one more frame so that a scene the tap loaded gets its first.
	/// </summary>
	static void Tap(string point) => Play("1 " + point, "2");
	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects such as locks and cameras.
	/// </summary>
	static GameObject Find(string name) => PlayerLoop.objects.Find(o => o.name == name);
	static float Z(string name) => Find(name).transform.position.z;
	static string Countdown() => Find("Finish").GetComponent<GUIText>().text;
	static bool Drawn(string text) => GUI.drawn.Any(d => d.EndsWith(" " + text));

	static void SaveProgress(int kacacik)
	{
		PreviewLabs.PlayerPrefs.SetInt("kacacik", kacacik);
		PreviewLabs.PlayerPrefs.Flush();
	}

	static void StartLevel1()
	{
		Player.Start();
		Tap("400,240");
		// kamera2's ray through 200,240 starts at (-200, 1000, 0), in front of box 1, which has no
		// lock.
		Tap("200,240");
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void MenuOpensLevelSelectLoadsOpenLevelsAndQuitsFromFirstCameraOnly()
	{
		Player.Start();
		Tap("400,240");
		Play("escape");
		Assert.True(Find("kamera2").active);
		Assert.DoesNotContain("Quit", output.ToString());
		Tap("400,240");
		Assert.Equal("Menu", Application.loadedLevelName);
		Tap("400,80");
		Play("escape");
		Assert.Contains("Quit", output.ToString());
		Player.Start();
		Assert.Single(output.ToString().Split('\n'), l => l.StartsWith("OpenURL"));
		Tap("400,240");
		Tap("200,240");
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void MenuTapActsOncePerTouch()
	{
		Player.Start();
		Play("10 400,240");
		Assert.True(Find("kamera2").active);
		Assert.DoesNotContain("couldn't be loaded", output.ToString());
	}

	[Fact]
	public void SavedProgressHidesLocksUpToIt()
	{
		SaveProgress(2);
		Player.Start();
		Play("1");
		Assert.False(Find("k2").active);
		Assert.True(Find("k3").active);
		Tap("400,240");
		Tap("600,240");
		Assert.Equal("Menu", Application.loadedLevelName);
		Tap("400,240");
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Fact]
	public void GasDrivesForwardAndSteeringTurnsTheCar()
	{
		StartLevel1();
		Play("60 740,60");
		Assert.True(Z("car") > 2);
		Assert.True(Find("car").GetComponent<AudioSource>().pitch > 0.2f);
		Play("1 740,60 120,120", "1 740,60 150,230", "20 740,60 230,150");
		Assert.Equal(12, Find("sagonteker").transform.localEulerAngles.y, 2);
		Assert.InRange(Find("car").transform.eulerAngles.y, 5, 90);
		Play("40");
		// Adding 180 first keeps angles near 0 off the 360 seam: 359.8 gives 179.8 and 0.2 gives
		// 180.2.
		Assert.InRange((Find("sagonteker").transform.localEulerAngles.y + 180) % 360, 179.6f, 180.4f);
		Play("1 120,120", "1 150,230", "1 230,150", "1 600,150", "40");
		Assert.InRange((Find("sagonteker").transform.localEulerAngles.y + 180) % 360, 179.6f, 180.4f);
	}

	[Fact]
	public void EachWheelQuadrantTurnsOneWayForAClockwiseDragUpToTheLimit()
	{
		StartLevel1();
		Play("1 120,120");
		// Each pair drags clockwise through one quadrant round 120,120; the fifth repeats the
		// first and expects 36, not the 37.5 that one more step would give.
		string[][] quadrants = { new[] { "40,170", "90,220" }, new[] { "150,220", "200,170" }, new[] { "200,70", "150,20" }, new[] { "90,20", "40,70" }, new[] { "40,170", "90,220" } };
		float[] angles = { 7.5f, 15, 22.5f, 30, 36 };
		for (int i = 0; i < quadrants.Length; i++)
		{
			Play("1 " + quadrants[i][0], "2 " + quadrants[i][1]);
			Assert.Equal(angles[i], Find("sagonteker").transform.localEulerAngles.y, 2);
		}
	}

	[Fact]
	public void BrakeStopsWithoutReversingAndALaterGasFingerDrives()
	{
		StartLevel1();
		Play("60 740,60", "60 580,60");
		float stopped = Z("car");
		Play("60 580,60");
		Assert.Equal(stopped, Z("car"));
		Play("30 580,60 740,60");
		Assert.True(Z("car") > stopped);
	}

	[Fact]
	public void CountdownEndsInTimeIsOver()
	{
		StartLevel1();
		Play("60");
		// 60 frames are one second, so 20 becomes 19; 1200 more are 20 seconds, past the end.
		Assert.Equal("19", Countdown());
		Play("1200");
		Assert.Equal("", Countdown());
		Assert.True(Drawn("Time is Over"));
	}

	[Fact]
	public void ParkingCompletesAndUnlocksTheNextLevel()
	{
		StartLevel1();
		Play("300 740,60");
		Assert.True(Drawn("COMPLETED IN 3 SECONDS"));
		Assert.Contains("kacacik=2", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
		Tap("400,120");
		Assert.False(Find("k2").active);
	}

	[Fact]
	public void ReplayingAnOlderLevelKeepsProgress()
	{
		SaveProgress(3);
		StartLevel1();
		Play("300 740,60");
		Tap("400,360");
		Assert.Equal(3, PreviewLabs.PlayerPrefs.GetInt("kacacik"));
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Fact]
	public void ReversingIntoTheWallCrashesAndFreezesTime()
	{
		StartLevel1();
		Tap("740,300");
		Play("120 740,60");
		Assert.True(Drawn("CRASHED"));
		Assert.Equal(0, Time.timeScale);
		float crashed = Z("car");
		// While timeScale is 0, Time.deltaTime is 0 too.
		Play("30 740,60");
		Assert.Equal(crashed, Z("car"));
	}

	[Fact]
	public void PauseStopsTheCountdownUntilResumed()
	{
		StartLevel1();
		Tap("40,440");
		Assert.True(Drawn("Resume Game"));
		Play("120");
		Assert.Equal("20", Countdown());
		Tap("400,360");
		Play("60");
		Assert.Equal("19", Countdown());
	}

	[Fact]
	public void BarrierWaitsThenSwingsUpToNinetyAndBack()
	{
		StartLevel1();
		Play("60");
		Assert.Equal(0, Find("barrier").transform.localEulerAngles.z);
		float highest = 0;
		for (int frame = 0; frame < 300; frame++)
		{
			Play("1");
			highest = Math.Max(highest, Find("barrier").transform.localEulerAngles.z);
		}
		Assert.InRange(highest, 90, 91);
		Assert.InRange(Find("barrier").transform.localEulerAngles.z, 1, 89);
	}
}
