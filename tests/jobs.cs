/*
 * Each test drives one job of the game through the typed commands of example/engine.cs, joined by
 * ';', and then reads objects back by path to check the result. start takes those commands, and
 * optionally a screen size, saved bests or a prefs file, and returns the engine; later steps go on
 * through game.run. Time comes only from wait, at 50 frames a second, so "wait 0.1" is 5 frames.
 * The tests lean on static state (the scene, Time, PlayerPrefs, move.menu), and xUnit runs the
 * tests of one class one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static play;

// One test for each job of the game, played through the scene and the loop as the program runs them.
public class jobs
{
	[Fact]
	public void menu_shows_the_words_and_the_run_waits()
	{
		start("key RightArrow 5;touch 1000 5");
		Assert.Equal("开始播放", text("UI Root/menu_grid/playgame/Label"));
		Assert.Equal("音乐", text("UI Root/menu_grid/music/music/Label"));
		Assert.Equal("你输了", text("UI Root/g_over"));
		Assert.Equal("消除记录", text("UI Root/records/clearrecords/Label"));
		// Five frames each of arrow and touch before play leave the ball unspun.
		Assert.Equal(0, ball.angularVelocity);
	}

	[Fact]
	public void play_slides_the_menu_off_and_starts_the_run()
	{
		engine game = start(playgame + ";wait 0.5");
		// wait 0.5 is 25 frames, mid-slide; 0.6 more brings the menu to -1000.
		Assert.InRange(at("UI Root/menu_grid").y, -600, -400);
		game.run("wait 0.6;key RightArrow");
		Assert.Equal(-1000, at("UI Root/menu_grid").y);
		Assert.Equal(1000, at("UI Root/title").y);
		Assert.Equal(-30, ball.angularVelocity);
	}

	[Fact]
	public void arrows_and_touches_spin_and_brake_the_ball()
	{
		engine game = start(playgame + ";key RightArrow 2;touch 700;touch 500");
		// With the default 1024-wide screen, touches at 700 and 500 land right and left of the
		// centre at 512.
		Assert.Equal(-90, ball.angularVelocity);
		game.run("key LeftArrow 3");
		Assert.True(ball.fixedAngle);
		// wait 0.02 is one frame with no input, which releases the brake.
		game.run("wait 0.02");
		Assert.False(ball.fixedAngle);
		game.run("touch 300 3");
		Assert.True(ball.fixedAngle);
		game.run("wait 0.02");
		Assert.False(ball.fixedAngle);
	}

	[Fact]
	public void a_sharp_turn_at_speed_costs_health()
	{
		start(playgame + ";vel 20 0;wait 0.1;vel -20 0;wait 0.04");
		// 0.1 s at 20 is 5 frames; reversing to -20 takes four of the bar's 25 marks.
		Assert.Equal("-16", text("UI Root/const/dam"));
		Assert.Equal("dam", get<Animation>("UI Root/const/dam").clip);
		Assert.Equal(1, get<UIPlaySound>("UI Root/const/Label/height").played);
		Assert.Equal(21, marks);
		Assert.True(GameObject.Find("/sprite").transform.localScale.x < 1);
	}

	[Fact]
	public void spikes_hurt_drag_and_end_the_shield()
	{
		// At 50 a second the ball moves 1 a frame, so the 70 frames of wait 1.4 bring it from x 0
		// onto the spike at 70.
		engine game = start(playgame + ";hit level/ball;vel 50 0;wait 1.4;vel 0 0;wait 1");
		Assert.Equal(10, ball.drag);
		Assert.Equal(18, marks);
		Assert.Equal("dam2", get<Animation>("UI Root/const/dam2").clip);
		Assert.Equal("ballClose", get<Animation>("UI Root/const/ball").clip);
		game.run("vel 50 0;wait 0.3");
		// 15 more frames take it to 85, past 70 + 5.2, and the drag is back to 0.1.
		Assert.Equal(0.1f, ball.drag);
	}

	[Fact]
	public void a_nut_gives_a_health_mark_and_is_gone()
	{
		start(playgame + ";hit level/bonus;wait 0.02");
		// One nut adds one mark to the 25, and only one of the two level/bonus objects is left.
		Assert.Equal(26, marks);
		Assert.Equal("+4", text("UI Root/const/bonus"));
		Assert.Equal("bonus", get<Animation>("UI Root/const/bonus").clip);
		Assert.Single(GameObject.scene, g => g.path == "level/bonus");
	}

	[Fact]
	public void the_shield_ball_protects_for_six_seconds()
	{
		engine game = start(playgame + ";hit level/ball;vel 20 0;wait 0.1;vel -20 0;wait 0.1");
		Assert.Equal(25, marks);
		Assert.Equal("ballOpen", get<Animation>("UI Root/const/ball").clip);
		Assert.Equal(1, get<UIPlaySound>("UI Root/const/Label/distance").played);
		// 5.8 s after the hit the shield still holds; by 6.2 s the ball's colour and material are
		// back.
		game.run("wait 5.6");
		Assert.Equal(Color.green, get<SpriteRenderer>("/sprite").color);
		Assert.Equal("bouncy", get<CircleCollider2D>("/sprite").sharedMaterial.name);
		game.run("wait 0.4");
		Assert.Equal(new Color(0, 0, 1, 1), get<SpriteRenderer>("/sprite").color);
		Assert.Equal("normal", get<CircleCollider2D>("/sprite").sharedMaterial.name);
		Assert.Equal("ballClose", get<Animation>("UI Root/const/ball").clip);
	}

	[Fact]
	public void the_hud_follows_the_ball_and_its_health()
	{
		// One second at (7.5, 2.5) moves the ball 7.5 right and 2.5 up from (0, 25).
		engine game = start(playgame + ";vel 7.5 2.5;wait 1;vel 0 0;wait 0.02");
		Assert.Equal("0.7", text("UI Root/const/Label/distance"));
		Assert.Equal("0.4", text("UI Root/const/Label/height"));
		Assert.Equal(Color.green, get<UILabel>("UI Root/const/hp").color);
		game.run("vel 116 20;wait 1;vel 30 0;wait 0.1;vel -30 0;wait 0.1");
		Assert.Equal("12.3", text("UI Root/const/Label/distance"));
		Assert.Equal("2.4", text("UI Root/const/Label/height"));
		Assert.Equal(16, marks);
		Assert.Equal(new Color(0.5f, 1, 0, 1), get<UILabel>("UI Root/const/hp").color);
	}

	[Fact]
	public void death_counts_the_results_up_and_saves_the_bests()
	{
		// The nine bests are '*'-separated; damage_sum's saved 9000 shows as 900.0, so they are
		// kept in tenths.
		engine game = start("wait 2;" + playgame + ";hit level/bonus;wait 0.5;" + crash + ";" + die, bests: "0*0*0*0*0*0*0*0*9000*");
		Assert.Equal(1, get<UIPlaySound>("UI Root/const/Label").played);
		Assert.Null(get<SpriteRenderer>("/sprite").sprite);
		Assert.Equal(500, get<Rigidbody2D>("/sprite/humster").mass);
		Assert.Equal("play", get<Animation>("UI Root/g_over").clip);
		// tryagain stays closed while the results count up and opens once they are done.
		Assert.False(get<BoxCollider>("UI Root/g_over_grid/tryagain").enabled);
		game.run("wait 3");
		Assert.Equal(0, at("UI Root/g_over_grid").y);
		Assert.Equal("1", text("UI Root/g_over_grid/Grid/nuts/nuts_var"));
		// A result of 9 tenths counts up to 0.9, not past it, in the results and in the beaten best.
		Assert.Equal("0.9", text("UI Root/g_over_grid/Grid/time/time_var"));
		Assert.Equal("0.9", text("UI Root/g_over_grid/Grid/time/time_best"));
		Assert.Equal("400.0", text("UI Root/g_over_grid/Grid/damage_max/damage_max_var"));
		Assert.Equal("416.0", text("UI Root/g_over_grid/Grid/damage_sum/damage_sum_var"));
		Assert.Equal(Color.yellow, get<UILabel>("UI Root/g_over_grid/Grid/nuts/nuts_best").color);
		Assert.Equal("900.0", text("UI Root/g_over_grid/Grid/damage_sum/damage_sum_best"));
		Assert.True(get<BoxCollider>("UI Root/g_over_grid/tryagain").enabled);
		// nuts 1, balls 0 and time 9 tenths are saved; damage_max's 400.0 saves as 4000, while
		// damage_sum's 416.0 does not beat 9000, so 9000 stays.
		Assert.Equal("1*0*9*", PlayerPrefs.GetString("myA").Substring(0, 6));
		Assert.EndsWith("*4000*9000*", PlayerPrefs.GetString("myA"));
	}

	[Fact]
	public void records_show_and_clear_the_bests()
	{
		// Saved 3 nuts, 125 and 7 tenths show as 3, 12.5 and 0.7.
		engine game = start("click UI Root/menu_grid/records;wait 1.6", bests: "3*0*125*7*0*0*0*0*0*");
		Assert.Equal(0, at("UI Root/records").x);
		Assert.Equal("时间", text("UI Root/records/records_grid/time"));
		Assert.Equal("3", text("UI Root/records/records_grid/nuts/nuts_best"));
		Assert.Equal("12.5", text("UI Root/records/records_grid/time/time_best"));
		Assert.Equal("0.7", text("UI Root/records/records_grid/distance/distance_best"));
		game.run("click UI Root/records/clearrecords;wait 0.02");
		Assert.Equal("0", text("UI Root/records/records_grid/nuts/nuts_best"));
		Assert.Equal("0.0", text("UI Root/records/records_grid/time/time_best"));
		Assert.Equal("0*0*0*0*0*0*0*0*0*", PlayerPrefs.GetString("myA"));
		game.run("click UI Root/records/tomenu;wait 1.6");
		Assert.Equal(1000, at("UI Root/records").x);
		Assert.Equal(0, at("UI Root/menu_grid").x);
	}

	[Fact]
	public void pause_stops_the_run_and_exits_to_the_menu()
	{
		engine game = start(playgame + ";vel 10 0;wait 0.5;click UI Root/const/Label/game_pause");
		float x = at("/sprite").x;
		game.run("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Vector3.zero, at("UI Root/pause"));
		// Paused, the ball stays put, since frames skip motion at timeScale 0.
		Assert.Equal(x, at("/sprite").x);
		game.run("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-1000, at("UI Root/pause").x);
		game.run("key Escape;click UI Root/pause/resume");
		Assert.Equal(1, Time.timeScale);
		game.run("click UI Root/const/Label/game_pause;click UI Root/menu_grid/sound/sound;click UI Root/pause/menu1");
		Assert.True(move.menu);
		// The menu button brings the ball back to its scene start (0, 25) and saves the sound
		// switch turned off.
		Assert.Equal(new Vector3(0, 25, 0), at("/sprite"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void after_game_over_the_player_tries_again_or_goes_back()
	{
		engine game = start(playgame + ";" + die + ";wait 3;click UI Root/g_over_grid/tryagain;wait 1.1");
		Assert.False(move.menu);
		Assert.Equal(-1000, at("UI Root/menu_grid").y);
		game.run(die + ";wait 3;click UI Root/g_over_grid/menu;wait 1.6");
		Assert.Equal(Vector3.zero, at("UI Root/menu_grid"));
		Assert.Equal(Vector3.zero, at("UI Root/title"));
		game.run(playgame + ";" + die + ";wait 3;key Escape");
		// Escape on the game-over screen goes to the menu; in the menu it quits.
		Assert.True(move.menu);
		Assert.Equal(-1000, at("UI Root/g_over_grid").y);
		Assert.False(game.quit);
		game.run("key Escape");
		Assert.True(game.quit);
	}

	[Fact]
	public void the_switches_gate_the_sounds_and_are_kept()
	{
		string file = Path.GetTempFileName();
		// A temp file holds the prefs, so the second start reads what the first game saved.
		engine game = start("click UI Root/menu_grid/music/music;click UI Root/menu_grid/sound/sound;" + playgame + ";" + crash + ";" + die, file: file);
		Assert.True(get<AudioSource>("UI Root/menu_grid/music/music").mute);
		Assert.Equal(0, get<UIPlaySound>("UI Root/const/Label/height").played);
		Assert.Equal(0, get<UIPlaySound>("UI Root/const/Label").played);
		Assert.True(get<AudioSource>("UI Root/g_over").mute);
		game.run("wait 3;click UI Root/g_over_grid/tryagain");
		Assert.True(get<AudioSource>("UI Root/menu_grid/music/music").mute);
		Assert.False(get<UIToggle>("UI Root/menu_grid/sound/sound").value);
		game.run("click UI Root/menu_grid/music/music");
		game.stop();
		start("", file: file);
		Assert.True(get<UIToggle>("UI Root/menu_grid/music/music").value);
		Assert.False(get<AudioSource>("UI Root/menu_grid/music/music").mute);
		Assert.False(get<UIToggle>("UI Root/menu_grid/sound/sound").value);
	}

	[Fact]
	public void a_narrow_screen_grows_the_camera_background_and_hud()
	{
		start("", 800, 600);
		// 800 by 600 grows the camera from the scene's 30 to 40 and the HUD label from 300 to 400,
		// both by 4/3; 1280 by 576 keeps them.
		Assert.Equal(40, get<Camera>("/Main Camera").orthographicSize, 3);
		Assert.Equal(4.0 / 3, GameObject.Find("/background").transform.localScale.x, 3);
		Assert.Equal(400, at("UI Root/const/Label").y, 3);
		start("", 1280, 576);
		Assert.Equal(30, get<Camera>("/Main Camera").orthographicSize);
		Assert.Equal(300, at("UI Root/const/Label").y);
	}

	static int changes(engine game, float seconds, Func<string> look)
	{
		int n = 0;
		// Counts the frames, over about seconds × 50, at which the looked-at value differs from
		// the frame before.
		for (string last = look(); seconds > 0; seconds -= 0.02f)
		{
			game.command("wait 0.02");
			if (look() != last) n++;
			last = look();
		}
		return n;
	}

	[Fact]
	public void the_sprites_alternate()
	{
		engine game = start(playgame + ";key RightArrow 10");
		Func<string> humster = () => get<SpriteRenderer>("/sprite/humster").sprite.name;
		int slow = changes(game, 1, humster);
		game.run("key RightArrow 90");
		// A slow spin flips the hamster's sprite 1 to 4 times a second; after 90 more frames of
		// RightArrow, 15 to 30.
		Assert.InRange(slow, 1, 4);
		Assert.InRange(changes(game, 1, humster), 15, 30);
		// The bird flaps at its own pace, 9 to 11 changes a second.
		Assert.InRange(changes(game, 1, () => get<SpriteRenderer>("/bird").sprite.name), 9, 11);
		game.run("click UI Root/menu_grid/records");
		// On the records screen the running hamster changes 8 to 11 times in 1.6 s.
		Assert.InRange(changes(game, 1.6f, () => get<UISprite>("UI Root/hamst").spriteName), 8, 11);
	}
}
