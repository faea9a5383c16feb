// Scene "main", built in code as the engine would load it: every object that the scripts look up or
// that their public fields name, with its components, the scripts attached and the fields wired. Art is
// a blank placeholder: a sprite with a name.
using System.Collections.Generic;
using UnityEngine;

public static class scene
{
	/// <summary>
	/// Objects by the path given to add. Adding the same path again replaces the entry, so later
	/// children attach to the newest object of that path.
	/// </summary>
	static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	/// <summary>
	/// Row order of both grids; grid puts a header label on the row itself from index 2, time, on.
	/// </summary>
	static string[] rows = { "nuts", "balls", "time", "distance", "altitude", "average_speed", "speed_max", "damage_max", "damage_sum" };

	// The parent is the object made last under the path before the last '/'.
	static GameObject add(string path, params Component[] components)
	{
		int cut = path.LastIndexOf('/');
		// "a/b/c" makes "c" under made["a/b"]; a child added before its parent throws
		// KeyNotFoundException.
		GameObject go = new GameObject(path.Substring(cut + 1), cut < 0 ? null : made[path.Substring(0, cut)]);
		foreach (Component c in components) go.AddComponent(c);
		return made[path] = go;
	}

	/// <summary>
	/// Returns the object so a position can chain after add.
	/// </summary>
	static GameObject at(this GameObject go, float x, float y)
	{
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static UILabel label(string text = "") => new UILabel { text = text };
	static Sprite art(string name) => new Sprite { name = name };

	static void button(string path, MonoBehaviour script, params Component[] components)
	{
		add(path, components).AddComponent(script);
		add(path + "/Label", label());
	}

	// The nine result rows; the seven from time on are labels for their headers.
	static void grid(string path, bool results)
	{
		// Each row gets a _best label, and in the results grid a _var label too: row 0 there gives
		// nuts/nuts_var and nuts/nuts_best.
		add(path);
		for (int i = 0; i < 9; i++)
		{
			string row = path + "/" + rows[i];
			GameObject r = add(row);
			if (i > 1) r.AddComponent(label());
			if (results) add(row + "/" + rows[i] + "_var", label());
			add(row + "/" + rows[i] + "_best", label());
		}
	}

	public static void load()
	{
		// Clearing first means a reload keeps no object or running tween of the old scene.
		GameObject.scene.Clear();
		LeanTween.tweens.Clear();
		PhysicsMaterial2D normal = new PhysicsMaterial2D { name = "normal" };
		PhysicsMaterial2D bouncy = new PhysicsMaterial2D { name = "bouncy" };
		Color blue = new Color(0, 0, 1, 1);

		move ballScript = new move { normal = normal, blue = blue };
		// The ball's script holds the same normal material and blue that the collider and renderer
		// start with; the ball starts at (0, 25).
		GameObject ball = add("sprite", new Rigidbody2D(), new CircleCollider2D { sharedMaterial = normal }, new SpriteRenderer { sprite = art("ball"), color = blue }, ballScript).at(0, 25);
		// The hamster is a child of the ball, so its position is relative to the ball's.
		GameObject humster = add("sprite/humster", new Rigidbody2D(), new SpriteRenderer { sprite = art("humster1") });
		humster.AddComponent(new hamster { humster1 = art("humster1"), humster2 = art("humster2"), ball = ball, humster3 = humster });

		add("level");
		// Two of each kind at y 25, 60 apart: nuts at x 30 and 90, shield balls at 50 and 110,
		// spikes at 70 and 130. Find returns the first in scene order, the one made at i 0.
		for (int i = 0; i < 2; i++)
		{
			add("level/bonus", new bonus_script { ball = bouncy, green = Color.green }).at(30 + 60 * i, 25);
			add("level/ball", new bonus_script { ball = bouncy, green = Color.green }).at(50 + 60 * i, 25);
			add("level/koluchka", new koluchka()).at(70 + 60 * i, 25);
		}

		add("bird", new SpriteRenderer { sprite = art("bird1") }, new flying { sprite1 = art("bird1"), sprite2 = art("bird2") }).at(20, 40);
		GameObject background = add("background", new SpriteRenderer { sprite = art("background") });
		Camera cam = new Camera { orthographicSize = 30 };
		add("Main Camera", cam, new masshtab1 { cam = cam, back = background });

		add("UI Root");
		add("UI Root/back");
		add("UI Root/title");
		// The clip "play" ends in the event that starts the results' count-up.
		add("UI Root/g_over", label(), new AudioSource { mute = true }, new publicvoid(), new Animation { events = { ["play"] = "begin" } });
		// The game-over grid starts 1000 below and is at 0 once the results are shown.
		add("UI Root/g_over_grid").at(0, -1000);
		button("UI Root/g_over_grid/menu", new Clickbutton(), new BoxCollider());
		button("UI Root/g_over_grid/tryagain", new Clickbutton(), new BoxCollider());
		grid("UI Root/g_over_grid/Grid", true);

		// The music plays while its toggle is on, from the first launch on.
		add("UI Root/menu_grid");
		add("UI Root/menu_grid/music");
		music tune = new music();
		// The object initializer sets value before onChange gets its delegate, so building the
		// toggle calls nothing.
		add("UI Root/menu_grid/music/music", new UIToggle { value = true, onChange = { tune.OnValueChange } }, new AudioSource(), tune);
		add("UI Root/menu_grid/music/music/Label", label());
		add("UI Root/menu_grid/sound");
		add("UI Root/menu_grid/sound/sound", new UIToggle { value = true });
		add("UI Root/menu_grid/sound/sound/Label", label());
		button("UI Root/menu_grid/records", new Clickbutton());
		button("UI Root/menu_grid/playgame", new Clickbutton());

		// The pause panel starts at (-1000, -1000) and is at the origin while paused.
		add("UI Root/pause").at(-1000, -1000);
		add("UI Root/pause/Label", label());
		button("UI Root/pause/resume", new Clickbutton());
		button("UI Root/pause/menu1", new Clickbutton());

		add("UI Root/const");
		add("UI Root/const/Label", label(), new UIPlaySound()).at(0, 300);
		add("UI Root/const/Label/h", label());
		add("UI Root/const/Label/dist", label());
		foreach (string name in new[] { "distance", "height" })
		{
			UILabel text = label("0.0");
			// Both readouts watch the ball, each with its own label and sound.
			add("UI Root/const/Label/" + name, text, new View_distance { hamster = ball, label = text }, new UIPlaySound());
		}
		button("UI Root/const/Label/game_pause", new Clickbutton());
		// The health bar starts as 25 '|' marks in green.
		UILabel bar = new UILabel { text = new string('|', 25), color = Color.green };
		add("UI Root/const/hp", bar, new View_hp { label = bar, col_1 = new Color(1, 0.5f, 0, 1), col_2 = Color.yellow, col_3 = new Color(0.5f, 1, 0, 1), col_4 = new Color(0, 1, 1, 1) });
		add("UI Root/const/bonus", label(), new Animation());
		add("UI Root/const/dam", label(), new Animation());
		add("UI Root/const/ball", new Animation());
		// add returns the object, so the ball's script gets the dam2 object itself.
		ballScript.go = add("UI Root/const/dam2", new Animation());

		// The records panel starts 1000 to the right and is at x 0 once opened.
		add("UI Root/records").at(1000, 0);
		grid("UI Root/records/records_grid", false);
		button("UI Root/records/tomenu", new Clickbutton());
		// The clear button carries the records script, not Clickbutton.
		button("UI Root/records/clearrecords", new records());

		add("UI Root/hamst", new UISprite { spriteName = "hamster_1" }, new runhamst()).at(0, -160);
	}
}
