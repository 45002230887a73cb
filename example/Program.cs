// The start of the program: builds the game scene (Scene.cs), presses the home screen's play button
// and plays the run through the engine stand-in's host loop, fed from standard input:
//   a line naming a key as KeyCode names it (RightArrow, LeftArrow, UpArrow, DownArrow, A, D, ...)
//   presses it in the next frame; a number runs that many seconds. After the last line the run goes
//   on until the score window shows or 60 more seconds have passed.
// It prints one line a second and a last line with the run's result and the banked coins, all read
// from the game's components. The game's own log (Debug.Log) goes to standard error. Progress stays
// in PlayerPrefs' file, so the next start goes on from it.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	// FoxfRunnerUnl._Start locks the lanes for its first 2.5 s (waitTime) while the camera swings in
	// behind the fox (FollowNodeUnl's intro); the input's clock starts after that.
	public const float IntroSeconds = 2.5f;
	const float MaxSecondsAfterInput = 60f;

	static TextWriter output;
	static int frames;
	static float highest;

	public static int Main(string[] args)
	{
		output = Console.Out;
		Console.SetOut(Console.Error);

		// A desktop player: the runner reads jump and slide from the keyboard (on a phone it reads
		// swipes and the tilt instead).
		Host.Platform = RuntimePlatform.WindowsPlayer;
		Scene.Build();
		Host.Frame();
		GameProgress progress = Scene.Progress;
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "start: totalCoins {0}, totalScore {1:0}", progress.totalCoins, progress.totalScore));

		Scene.Menu.Click_Play();
		RunSeconds(IntroSeconds);

		string line;
		while (!Scene.RunEnded && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			float seconds;
			KeyCode key;
			if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				RunSeconds(seconds);
			else if (Enum.TryParse(line, true, out key) && Enum.IsDefined(typeof(KeyCode), key))
			{
				Host.PressKey(key);
				Step();
			}
			else
				Console.Error.WriteLine("not a key or a number of seconds: " + line);
		}
		RunSeconds(MaxSecondsAfterInput);

		string result;
		if (!Scene.RunEnded)
			result = "still running";
		else if (Scene.Energy.energy <= 0f)
			result = "out of energy";
		else
			result = "crashed";
		output.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"{0} at {1:0.0} s: distance {2:0} m, score {3:0}, coins {4}; totalCoins {5}, totalScore {6:0}",
			result, frames * Host.FrameTime, progress.distanceRunned, progress.currentScore, progress.currentCoins,
			progress.totalCoins, progress.totalScore));

		// Home, as the player leaves the score window: the run's components are put back and the
		// missions save their progress; then the app quits.
		Scene.Pause.Click_Home();
		Host.Quit();
		return 0;
	}

	// Frames for that many seconds, or until the score window shows.
	static void RunSeconds(float seconds)
	{
		int n = Mathf.RoundToInt(seconds / Host.FrameTime);
		for (int i = 0; i < n && !Scene.RunEnded; i++)
			Step();
	}

	// One frame; every whole second of the run prints what the game's components hold.
	static void Step()
	{
		Host.Frame();
		frames++;
		highest = Mathf.Max(highest, Scene.CollisionNode.transform.position.y);
		if (frames % Mathf.RoundToInt(1f / Host.FrameTime) != 0)
			return;
		// "jump" is the highest the body rose during that second.
		output.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"{0,5:0.0} s  distance {1,6:0.0} m  score {2,6:0}  coins {3,3}  speed {4,5:0.0}  lane {5,2}  jump {6,4:0.0} m  energy {7,5:0.0}",
			frames * Host.FrameTime, Scene.Progress.distanceRunned, Scene.Progress.currentScore, Scene.Progress.currentCoins,
			Scene.Runner.speed, Scene.Lane, highest, Scene.Energy.energy));
		highest = 0f;
	}
}
