using System.IO;
using UnityEngine;
using Xunit;

// The scripts' statics and PlayerPrefs outlive a scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as a new run of it would: on a PlayerPrefs file of its own, with the statics that
// no script resets at their first values, then plays the commands given, separated by ';'.
public static class play
{
	public const string playgame = "click UI Root/menu_grid/playgame";
	// A turn that costs 16 marks of health, then the ball at rest.
	public const string crash = "vel 20 0;wait 0.1;vel -20 0;wait 0.1;vel 0 0;wait 0.1";
	public const string die = "vel 100 0;wait 0.1;vel -100 0;wait 0.1";

	public static engine start(string commands, int width = 1024, int height = 768, string bests = null, string file = null)
	{
		PlayerPrefs.file = file ?? Path.GetTempFileName();
		if (bests != null) PlayerPrefs.SetString("myA", bests);
		move.first = true;
		bonus_script.isball = false;
		runhamst.X = 0;
		Screen.width = width;
		Screen.height = height;
		return new engine().run(commands);
	}

	public static engine run(this engine game, string commands)
	{
		foreach (string line in commands.Split(';')) game.command(line);
		return game;
	}

	public static T get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();
	public static string text(string path) => get<UILabel>(path).text;
	public static Vector3 at(string path) => GameObject.Find(path).transform.localPosition;
	public static Rigidbody2D ball => get<Rigidbody2D>("/sprite");
	public static int marks => text("UI Root/const/hp").Length;
}
