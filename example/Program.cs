// The start: builds and loads the scene, then turns the commands read from standard input, one a
// line, into the player's taps, slides, swipes, keys and contacts. The game's Debug.Log lines are
// printed as they come.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Reads lines until input ends or quitRequested is set; a blank line is skipped without using
	/// any game time.
	/// </summary>
	public static void Main ()
	{
		GameScene scene = GameScene.Build ();
		scene.Load ();
		string line;
		// quitRequested is checked before each read, so a Quit raised while running a command ends
		// the loop without reading another line.
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			// Empty entries are dropped, so "tap  A  B" still gives three words.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string said = Run (scene, words);
			if (said != null) Console.WriteLine (said);
			// A player's next press comes at least a frame later.
			if (words [0] != "show" && words [0] != "wait") scene.Wait (GameScene.FrameStep);
		}
	}

	/// <summary>Carries out one command; returns what it has to say, or null.</summary>
	private static string Run (GameScene scene, string[] words)
	{
		string command = words [0], usage = "commands: tap OBJECT METHOD, slide OBJECT VALUE, swipe X1 Y1 X2 Y2, spin X1 X2, key Escape, hit TAG, wait SECONDS, show";
		// numbers is shifted by one from words (numbers[0] is words[1]); a word that does not
		// parse becomes NaN, so "swipe 1 2 x 4" fails its NaN check and gets the usage text.
		float[] numbers = words.Skip (1).Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray ();
		// The first object with that name, whether active or not; each command checks activity
		// itself.
		GameObject named = words.Length > 1 ? Host.allObjects.FirstOrDefault (o => o.name == words [1]) : null;
		if (command == "tap" && words.Length == 3) {
			// Takes the first script on the object that has a public parameterless method with
			// that name.
			MonoBehaviour target = named?.GetComponents<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().GetMethod (words [2], Type.EmptyTypes) != null);
			if (target == null) return "no object " + words [1] + " with a method " + words [2];
			if (!named.activeInHierarchy) return words [1] + " is not on screen";
			// Errors thrown inside the invoked method arrive wrapped, so the inner one is logged
			// and the loop carries on.
			try {
				target.GetType ().GetMethod (words [2], Type.EmptyTypes).Invoke (target, null);
			} catch (TargetInvocationException e) {
				UnityEngine.Debug.LogError (e.InnerException);
			}
			return null;
		}
		if (command == "slide" && words.Length == 3 && !float.IsNaN (numbers [1])) {
			Slider slider = named?.GetComponent<Slider> ();
			if (slider == null || !slider.gameObject.activeInHierarchy) return "no slider " + words [1] + " on screen";
			// The slider fires onValueChanged only when this differs from its current value.
			slider.value = numbers [1];
			return null;
		}
		if (command == "swipe" && words.Length == 5 && !numbers.Any (float.IsNaN))
			return scene.Swipe (numbers [0], numbers [1], numbers [2], numbers [3]) ? null : "the swipe area is not on screen";
		if (command == "spin" && words.Length == 3 && !numbers.Any (float.IsNaN))
			return scene.Spin (numbers [0], numbers [1]) ? null : "the character preview is not on screen";
		if (command == "key" && words.Length == 2 && Enum.TryParse (words [1], out KeyCode key)) {
			scene.Key (key);
			return null;
		}
		if (command == "hit" && words.Length == 2)
			return scene.Hit (words [1]) ? null : "nothing tagged " + words [1] + " can touch the player now";
		// A NaN fails this comparison too, so "wait x" is rejected.
		if (command == "wait" && words.Length == 2 && numbers [0] >= 0) {
			scene.Wait (numbers [0]);
			return null;
		}
		if (command == "show" && words.Length == 1)
			return string.Join (Environment.NewLine, scene.Show ());
		// A known command with the wrong word count also ends here.
		return "unknown: " + string.Join (" ", words) + " (" + usage + ")";
	}
}
