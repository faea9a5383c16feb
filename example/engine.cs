// The engine's part, and no more: loads scene "main", runs the frames at 50 a second, sends the scripts
// their messages, and takes the player's and the physics' input as typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class engine
{
	/// <summary>
	/// Set only by stop(); the program's read loop and hold() both end once it is true.
	/// </summary>
	public bool quit;

	public engine()
	{
		// With the invariant culture, float.Parse in command reads "0.5" as a half on any machine,
		// and the value types' string.Format prints '.' too.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		scene.load();
		frame();
	}

	static List<MonoBehaviour> scripts(bool enabledOnly = true)
	{
		// ToList takes a copy, so scripts may add objects while the caller loops over it; stop
		// passes false to reach disabled scripts as well.
		return GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled || !enabledOnly).ToList();
	}

	// One frame; a tap on the object given reaches its scripts unless its collider is disabled.
	public void frame(GameObject tapped = null)
	{
		// Time moves 0.02 a frame times timeScale, so wait 1 is 50 frames; at timeScale 0 it
		// stands still, and so do the tweens.
		Time.time += 0.02f * Time.timeScale;
		foreach (MonoBehaviour b in scripts().Where(b => !b.started))
		{
			b.started = true;
			b.Message("Start");
		}
		// Paused frames skip FixedUpdate and motion but still send Update. A body at velocity (20,
		// 0) moves 0.4 along x a frame.
		if (Time.timeScale > 0)
		{
			foreach (MonoBehaviour b in scripts()) b.Message("FixedUpdate");
			foreach (Rigidbody2D body in GameObject.scene.Select(g => g.rigidbody2D).Where(r => r != null))
			{
				body.transform.localPosition += new Vector3(body.velocity.x * 0.02f, body.velocity.y * 0.02f, 0);
			}
		}
		foreach (MonoBehaviour b in scripts()) b.Message("Update");
		// The tap comes after Update; an object with no BoxCollider gets it too, since null !=
		// false.
		if (tapped != null && tapped.GetComponent<BoxCollider>()?.enabled != false) tapped.SendMessage("OnClick");
		LeanTween.update();
		// Input lasts only this frame unless hold sets it again before the next.
		Input.key = null;
		Input.keyDown = Input.mouseHeld = Input.mouseDown = false;
		GameObject.scene.RemoveAll(g => g.destroyed);
		// A quit or reload asked for during the frame acts only after it; a reload runs its first
		// frame at once so the new scripts get Start.
		if (Application.quitting)
		{
			Application.quitting = false;
			stop();
		}
		else if (Application.levelToLoad == "main")
		{
			Application.levelToLoad = null;
			scene.load();
			frame();
		}
	}

	public void stop()
	{
		foreach (MonoBehaviour b in scripts(false)) b.Message("OnApplicationQuit");
		quit = true;
	}

	/// <summary>
	/// press gets true only on the first frame, so a key or touch is down once and held after;
	/// quitting ends it early.
	/// </summary>
	void hold(int frames, Action<bool> press)
	{
		for (int i = 0; i < frames && !quit; i++)
		{
			press(i == 0);
			frame();
		}
	}

	public void command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// path keeps inner spaces, as in "UI Root/pause"; frames() reads an optional count from
		// the third word, default 1.
		string path = line.Trim().Substring(words[0].Length).Trim();
		int frames() => words.Length > 2 ? int.Parse(words[2]) : 1;
		GameObject target = GameObject.Find(path);
		// Guarded cases come first, so a click, hit or show whose object is not found falls to the
		// shared not-found case.
		switch (words[0])
		{
			case "click" when target != null:
				Input.mouseHeld = Input.mouseDown = true;
				// A click holds the pointer down at the screen centre for one frame and taps the
				// object.
				Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
				frame(target);
				break;
			case "key":
				KeyCode key = Enum.Parse<KeyCode>(words[1]);
				hold(frames(), first => { Input.key = key; Input.keyDown = first; });
				break;
			case "touch":
				float x = float.Parse(words[1]);
				hold(frames(), first => { Input.mouseHeld = true; Input.mouseDown = first; Input.mousePosition = new Vector3(x, Screen.height / 2f, 0); });
				break;
			case "vel":
				GameObject.Find("/sprite").rigidbody2D.velocity = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				break;
			case "hit" when target != null:
				target.SendMessage("OnCollisionEnter2D", new Collision2D());
				break;
			case "wait":
				// S seconds is S*50 frames, rounded: 0.02 is one frame, 1.4 is 70.
				hold((int)Math.Round(float.Parse(words[1]) * 50), first => { });
				break;
			case "show" when path == "":
				foreach (GameObject g in GameObject.scene)
				{
					foreach (UILabel l in g.components.OfType<UILabel>()) Console.WriteLine(g.path + ": " + l.text);
				}
				break;
			case "show" when target != null:
				Console.WriteLine(target.path);
				foreach (Component c in target.components) Console.WriteLine("  " + c);
				break;
			case "click":
			case "hit":
			case "show":
				Console.WriteLine("no object " + path);
				break;
			default:
				Console.WriteLine("commands: click PATH | key Escape|LeftArrow|RightArrow [N] | touch X [N] | vel VX VY | hit PATH | wait S | show [PATH]");
				break;
		}
	}
}
