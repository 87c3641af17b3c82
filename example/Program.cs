// Plays the engine's part for the scripts in src/: builds the scene, reads a run from standard input,
// one hit a line (SECONDS NAME [TAG]), and plays it in frames of 0.1 s, printing a line whenever what
// a player would see changes. Pass `burgertrigger2` to run the burger on the second trigger script.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main (string[] args) {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		var hits = Console.In.ReadToEnd().Split('\n').Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			.Where(w => w.Length > 1).Select(w => (at: float.Parse(w[0]), w)).OrderBy(h => h.at).ToList();
		scene s = new scene(args.Length > 0 && args[0] == "burgertrigger2");
		Console.WriteLine("best " + highscoreintro.highscore1);
		string shown = null;
		for (; ; Time.Advance(0.1f)) {
			if (Application.loadedLevelName != null) {
				Console.WriteLine("loaded " + Application.loadedLevelName + ", best " + highscoreintro.highscore1);
				return;
			}
			s.camera.Update();
			s.aorato.Update();
			for (; hits.Count > 0 && hits[0].at <= Time.time; hits.RemoveAt(0))
				s.hit(hits[0].w[1], hits[0].w.Length > 2 ? hits[0].w[2] : "Untagged");
			string now = s.state();
			if (now != shown)
				Console.WriteLine(Time.time.ToString("0.0") + "  " + (shown = now));
			// Time.Advance(0) moves nothing and tells whether a coroutine still waits.
			if (hits.Count == 0 && Time.Advance(0) == 0)
				return;
		}
	}
}
