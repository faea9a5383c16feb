/*
 * Runs the menu, records, pause and game-over buttons: each button carries this script and OnClick
 * branches on the clicked object's own name. Start caches the UI Root panels in static fields,
 * fills button labels from words fields, and when move.first is false starts play at once. OnClick
 * slides panels with LeanTween, sets the static move flags that move.Update reads for Escape and
 * pause, and reloads the "main" scene after saving sound and music for exit, retry and replay.
 */
using UnityEngine;

public class Clickbutton : MonoBehaviour {
	private static GameObject back;
	private static GameObject title;
	private static GameObject g_over;
	private static GameObject grid_1;
	private static GameObject grid_2;
	private static GameObject grid_3;
	private static GameObject hamster;

	// Use this for initialization
	void Start () {
		back = GameObject.Find("UI Root/back");
		title = GameObject.Find("UI Root/title");
		g_over = GameObject.Find("UI Root/g_over");
		grid_1 = GameObject.Find("UI Root/g_over_grid");
		grid_2 = GameObject.Find("UI Root/menu_grid");
		grid_3 = GameObject.Find("UI Root/records");
		hamster = GameObject.Find("UI Root/hamst");

		// move.first is false after a reload for a new run, so the menu leaves at once, the same
		// way as the first "playgame" click: back and menu grid go down 1000, title up 1000, over
		// one second.
		if(!move.first)
		{
			move.menu = false;
			move.secmenu = false;
			LeanTween.moveLocalY(back, -1000, 1);
			LeanTween.moveLocalY(grid_2, -1000, 1);
			LeanTween.moveLocalY(title, 1000, 1);
		}

		GameObject.Find("UI Root/menu_grid/music/music/Label").GetComponent<UILabel>().text = words.music;
		GameObject.Find("UI Root/menu_grid/records/Label").GetComponent<UILabel>().text = words.records;
		GameObject.Find("UI Root/menu_grid/playgame/Label").GetComponent<UILabel>().text = words.play;
		GameObject.Find("UI Root/menu_grid/sound/sound/Label").GetComponent<UILabel>().text = words.sound;
		GameObject.Find("UI Root/pause/resume/Label").GetComponent<UILabel>().text = words.resume;
		GameObject.Find("UI Root/pause/Label").GetComponent<UILabel>().text = words.pause;
		GameObject.Find("UI Root/pause/menu1/Label").GetComponent<UILabel>().text = words.exit;
		
		GameObject.Find("UI Root/const/Label/h").GetComponent<UILabel>().text = words.height;
		GameObject.Find("UI Root/const/Label/dist").GetComponent<UILabel>().text = words.distance;
		GameObject.Find("UI Root/const/Label/game_pause/Label").GetComponent<UILabel>().text = words.pause;
		GameObject.Find("UI Root/g_over").GetComponent<UILabel>().text = words.gover;
		GameObject.Find("UI Root/g_over_grid/menu/Label").GetComponent<UILabel>().text = words.exit;
		GameObject.Find("UI Root/g_over_grid/tryagain/Label").GetComponent<UILabel>().text = words.tryagain;

		GameObject.Find("UI Root/records/tomenu/Label").GetComponent<UILabel>().text = words.exit;
		GameObject.Find("UI Root/records/clearrecords/Label").GetComponent<UILabel>().text = words.clearRecords;
	}

	void OnClick () {
		if (this.name == "records")
		{
			move.secmenu = true;
			// Set to x 1000 first so the records panel slides in from the right while the menu
			// grid leaves left; the hamster crosses from 530 to -550 with y scale -1, the mirror
			// of "tomenu".
			grid_3.transform.localPosition = new Vector3(1000, 0, 0);
			LeanTween.moveLocalX(grid_3, 0, 1.5f);
			LeanTween.moveLocalX(grid_2, -1000, 1.5f);
			records.redraw = "start";
			hamster.transform.localPosition = new Vector3(530, -160, 0);
			hamster.transform.localScale = new Vector3(1, -1, 1);
			runhamst.X = 600;
			LeanTween.moveLocalX(hamster, -550, 1.6f);
		}

		if (this.name == "menu1")
		{
			// Setting first makes the reloaded scene open on the menu instead of starting play.
			move.first = true;
			Save_hamster.SaveSound();
			Save_hamster.SaveMusic();
			Application.LoadLevel("main");
		}
		if(this.name == "menu")
		{
			move.secmenu = false;
			// Back from game over: title enters from the left, menu grid from the right, while the
			// game-over label and grid leave; move.menu stays true from game over.
			title.transform.localPosition = new Vector3(-1000, 0, 0);
			grid_2.transform.localPosition = new Vector3(1000, 0, 0);
			LeanTween.moveLocalX(title, 0, 1.5f);
			LeanTween.moveLocalX(g_over, 1000, 1.5f);
			LeanTween.moveLocalX(grid_1, -1000, 1.5f);
			LeanTween.moveLocalX(grid_2, 0, 1.5f);
			hamster.transform.localPosition = new Vector3(530, -160, 0);
			hamster.transform.localScale = new Vector3(1, -1, 1);
			runhamst.X = 600;
			LeanTween.moveLocalX(hamster, -550, 1.6f);
		}

		if(this.name == "resume")
		{
			// Undoes a pause from "game_pause" or Escape: timeScale back to 1 and the panel parked
			// at (-1000, -1000).
			Time.timeScale = 1;
			GameObject.Find("UI Root/pause").transform.localPosition = new Vector3(-1000, -1000, 0);
			move.pause = false;
		}
		
		if (this.name == "tomenu")
		{
			move.secmenu = false;
			grid_2.transform.localPosition = new Vector3(-1000, 0, 0);
			LeanTween.moveLocalX(grid_3, 1000, 1.5f);
			LeanTween.moveLocalX(grid_2, 0, 1.5f);
			hamster.transform.localPosition = new Vector3(-530, -160, 0);
			hamster.transform.localScale = new Vector3(1, 1, 1);
			runhamst.X = -600;
			LeanTween.moveLocalX(hamster, 550, 1.6f);

		}

		if(this.name == "playgame")
		{
			if(move.first){
				// On the first run the scene is already live, so play starts in place and
				// localTime restarts so the results time counts from this click; later runs reload
				// the scene.
				move.first = false;
				move.menu = false;
				move.secmenu = false;
				move.localTime = Time.time;
				
				LeanTween.moveLocalY(back, -1000, 1);
				LeanTween.moveLocalY(grid_2, -1000, 1);
				LeanTween.moveLocalY(title, 1000, 1);
			}
			else
			{
				Save_hamster.SaveSound();
				Save_hamster.SaveMusic();
				Application.LoadLevel("main");
			}
		}
		if(this.name == "tryagain")
		{
			Save_hamster.SaveSound();
			Save_hamster.SaveMusic();
			Application.LoadLevel("main");
		}
		
		// Only during play and when not already paused; timeScale 0 also stops Time.time, freezing
		// move's timers.
		if(move.menu == false && this.name == "game_pause" && !move.pause)
		{
			Time.timeScale = 0;
			GameObject.Find("UI Root/pause").transform.localPosition = Vector3.zero;
			move.pause = true;
		}
	}
}
