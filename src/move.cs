/*
 * Drives the player ball and holds the state other scripts share through static fields: hp,
 * hp_int, the menu, pause and first flags, and per-run and best results. Start resets that state
 * on each scene load and caches the results labels. FixedUpdate compares the ball's velocity with
 * the previous step's to detect hits, then applies input, spikes and per-run records, and ends the
 * run once hp falls below zero during play; Update handles Escape and ends the shield.
 */
using UnityEngine;
using System.Collections.Generic;
public class move : MonoBehaviour {	
	
	/// <summary>
	/// vel1 and vel2 hold the last two velocities; vel12 says which one the next physics step
	/// overwrites, so every step compares the new velocity with the one before.
	/// </summary>
	private static Vector2 vel1 = new Vector2(0, 0);
	private static Vector2 vel2 = new Vector2(0, 0);
	private static bool vel12 = false;
	private float scale1;
	private static float DeltaAngle = 0;
	private static float T = 0;
	public static float ballTime = 1000;
	private float dt = 0.1f;
	
	public static float localTime = 0;
	
	private static bool ani = false;
	
	/// <summary>
	/// hp starts at 10000; move recomputes hp_int as floor(hp/400) after each loss, 25 at start,
	/// and View_hp draws it.
	/// </summary>
	public static float hp = 10000;
	public static int hp_int = 25;
	
	public PhysicsMaterial2D normal;

	

	
	/// <summary>
	/// Clickbutton clears menu to start play; while it is true, input, spikes, records and the
	/// game-over check are skipped. secmenu marks a panel from which Escape reloads instead of
	/// quitting.
	/// </summary>
	public static bool pause = false;
	public static bool menu = true;
	public static bool first = true;
	public static bool secmenu = false;
	public Color blue;
	
	private static GameObject GO;
	public GameObject go;
	private static int g = 0;
	
	/// <summary>
	/// Indices follow the results grid rows: 0 'o' pickups (nuts), 1 'a' pickups (balls), 2 time in
	/// tenths of seconds, 3 best x, 4 best y less 23, 5 average speed, 6 top squared speed over
	/// 100, 7 largest hit over 10, 8 damage total over 10.
	/// </summary>
	public static int[] results_loc = new int [9];
	
	public static int[] results_best = new int [9];
	
	public static UILabel[] labels_name = new UILabel [7];
	
	public static UILabel[] labels_loc = new UILabel [9];

	public static UILabel[] labels_best = new UILabel [9];

	private static GameObject back;
	private static GameObject g_over;
	private static GameObject grid_1;
	
	/// <summary>
	/// Spike positions; the ball counts as on spikes within 5.2 units of any of them.
	/// </summary>
	public static List<Vector3> all_koluchka = new List<Vector3>();
	// Use this for initialization
	void Start () {

		// Static fields survive Application.LoadLevel, so each reload resets them here or the last
		// run's values would carry over.
		vel1 = new Vector2(0,0);
		vel2 = new Vector2(0,0);
		vel12 = false;
		DeltaAngle = 0;
		T = 0;
		hp = 10000;
		hp_int = 25;
		localTime = Time.time;
		
		// Pause sets timeScale to 0 and it persists across loads, so a reload from the pause menu
		// would otherwise start frozen.
		Time.timeScale = 1;
		GO = GameObject.Find("UI Root/const/dam");
		
		for (int i = 0; i < 9; i++)
		{
			results_loc[i] = 0;
		}
		
		bool exist = Save_hamster.Load();
		if (!exist)
		{
			for (int i = 0; i < 9; i++)
			{
				results_best[i] = 0;
			}
		}
		
		Save_hamster.LoadSound();
		
		bool m = Save_hamster.LoadMusic();
		// Music is unmuted only when LoadMusic returns true and the music toggle is on.
		if(m && GameObject.Find("music/music").GetComponent<UIToggle>().value == true)
		{
			GameObject.Find("music/music").GetComponent<AudioSource>().mute = false;
		}

		pause = false;
		menu = true;
		secmenu = false;
		
		labels_loc[0] = GameObject.Find("UI Root/g_over_grid/Grid/nuts/nuts_var").GetComponent<UILabel>();
		labels_loc[1] = GameObject.Find("UI Root/g_over_grid/Grid/balls/balls_var").GetComponent<UILabel>();
		labels_loc[2] = GameObject.Find("UI Root/g_over_grid/Grid/time/time_var").GetComponent<UILabel>();
		labels_loc[3] = GameObject.Find("UI Root/g_over_grid/Grid/distance/distance_var").GetComponent<UILabel>();
		labels_loc[4] = GameObject.Find("UI Root/g_over_grid/Grid/altitude/altitude_var").GetComponent<UILabel>();
		labels_loc[5] = GameObject.Find("UI Root/g_over_grid/Grid/average_speed/average_speed_var").GetComponent<UILabel>();
		labels_loc[6] = GameObject.Find("UI Root/g_over_grid/Grid/speed_max/speed_max_var").GetComponent<UILabel>();
		labels_loc[7] = GameObject.Find("UI Root/g_over_grid/Grid/damage_max/damage_max_var").GetComponent<UILabel>();
		labels_loc[8] = GameObject.Find("UI Root/g_over_grid/Grid/damage_sum/damage_sum_var").GetComponent<UILabel>();
		
		labels_best[0] = GameObject.Find("UI Root/g_over_grid/Grid/nuts/nuts_best").GetComponent<UILabel>();
		labels_best[1] = GameObject.Find("UI Root/g_over_grid/Grid/balls/balls_best").GetComponent<UILabel>();
		labels_best[2] = GameObject.Find("UI Root/g_over_grid/Grid/time/time_best").GetComponent<UILabel>();
		labels_best[3] = GameObject.Find("UI Root/g_over_grid/Grid/distance/distance_best").GetComponent<UILabel>();
		labels_best[4] = GameObject.Find("UI Root/g_over_grid/Grid/altitude/altitude_best").GetComponent<UILabel>();
		labels_best[5] = GameObject.Find("UI Root/g_over_grid/Grid/average_speed/average_speed_best").GetComponent<UILabel>();
		labels_best[6] = GameObject.Find("UI Root/g_over_grid/Grid/speed_max/speed_max_best").GetComponent<UILabel>();
		labels_best[7] = GameObject.Find("UI Root/g_over_grid/Grid/damage_max/damage_max_best").GetComponent<UILabel>();
		labels_best[8] = GameObject.Find("UI Root/g_over_grid/Grid/damage_sum/damage_sum_best").GetComponent<UILabel>();
		
		labels_name[0] = GameObject.Find("UI Root/g_over_grid/Grid/time").GetComponent<UILabel>();
		labels_name[1] = GameObject.Find("UI Root/g_over_grid/Grid/distance").GetComponent<UILabel>();
		labels_name[2] = GameObject.Find("UI Root/g_over_grid/Grid/altitude").GetComponent<UILabel>();
		labels_name[3] = GameObject.Find("UI Root/g_over_grid/Grid/average_speed").GetComponent<UILabel>();
		labels_name[4] = GameObject.Find("UI Root/g_over_grid/Grid/speed_max").GetComponent<UILabel>();
		labels_name[5] = GameObject.Find("UI Root/g_over_grid/Grid/damage_max").GetComponent<UILabel>();
		labels_name[6] = GameObject.Find("UI Root/g_over_grid/Grid/damage_sum").GetComponent<UILabel>();

		back = GameObject.Find("UI Root/back");
		g_over = GameObject.Find("UI Root/g_over");
		grid_1 = GameObject.Find("UI Root/g_over_grid");
	}

	// Update is called once per frame
	void Update () {
		// Escape: with secmenu set (records or game over) it reloads to the menu, on the main menu
		// it quits, and during play it toggles the pause panel and timeScale like the pause and
		// resume buttons.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(menu)
			{
				if(secmenu)
				{
					first = true;
					Application.LoadLevel("main");
				}
				else
				{
					Application.Quit();
				}
			}
			else
			{
				if (!pause)
				{
					Time.timeScale = 0;
					GameObject.Find("UI Root/pause").transform.localPosition = Vector3.zero;
					pause = true;
				}
				else
				{
					Time.timeScale = 1;
					GameObject.Find("UI Root/pause").transform.localPosition = new Vector3(-1000, -1000, 0);
					pause = false;
				}
			}
		}
		
		if(bonus_script.isball && Time.time > ballTime + 6)
		{

			bonus_script.isball = false;
			GameObject.Find("sprite").GetComponent<SpriteRenderer>().color = blue;
			GameObject.Find("sprite").GetComponent<CircleCollider2D>().sharedMaterial = normal;
			GameObject.Find("UI Root/const/ball").animation.Play("ballClose");
		}
	}

	void FixedUpdate () {
		// Steps alternate: here vel1 gets the new velocity and vel2 is the previous, and the else
		// branch swaps the roles. A hit needs a turn over 50 degrees from a previous squared speed
		// over 300.
		if(vel12)
		{
			vel12 = !vel12;
			vel1 = this.rigidbody2D.velocity;
			
			DeltaAngle = Vector2.Angle(vel1, vel2);
			if ( DeltaAngle > 50 && vel2.sqrMagnitude > 300)
			{
				// Squash width falls with the previous squared speed: 300 gives 0.68, 10300 gives
				// 0.34.
				scale1 = 0.68f*(1 - (vel2.sqrMagnitude - 300)/20000);
				
				// Over 105 degrees the ball also squashes along x for dt; from 50 to 105 only hp
				// is taken.
				if( DeltaAngle > 105)
				{
					LeanTween.scaleX(this.gameObject, scale1, dt);
					T = Time.time + dt;
					ani = true;
					if(!bonus_script.isball)
					{
						// Damage is the squared velocity change: (20,0) to (-10,0) is 180 degrees
						// from squared speed 400, so hp falls by 900 to 9100, hp_int to 22, the
						// total rises by 90, the label shows "-9" and scale1 is 0.6766.
						hp -= (vel1 - vel2).sqrMagnitude;
						results_loc[8] += Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10);
						hp_int = Mathf.FloorToInt(hp/400);
						GO.GetComponent<UILabel>().text = "-" + Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/100);
						GO.animation.Play("dam");
						if(Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10) > results_loc[7])
						{
							results_loc[7] = Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10);
						}	
						if(GameObject.Find("sound/sound").GetComponent<UIToggle>().value == true){
							GameObject.Find("const/Label/height").GetComponent<UIPlaySound>().Play();
						}	
					}
				}
				else
				{
					T = Time.time + dt;
					ani = true;
					if(!bonus_script.isball)
					{
						hp -= (vel1 - vel2).sqrMagnitude;
						results_loc[8] += Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10);
						hp_int = Mathf.FloorToInt(hp/400);
						GO.GetComponent<UILabel>().text = "-" + Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/100);
						GO.animation.Play("dam");
						if(Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10) > results_loc[7])
						{
							results_loc[7] = Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10);
						}	
						if(GameObject.Find("sound/sound").GetComponent<UIToggle>().value == true){
							GameObject.Find("const/Label/height").GetComponent<UIPlaySound>().Play();
						}	
					}
				}
			}
		}
		else
		{
			vel12 = !vel12;
			vel2 = this.rigidbody2D.velocity;
			
			DeltaAngle = Vector2.Angle(vel1, vel2);
			if ( DeltaAngle > 50 && vel1.sqrMagnitude > 300)
			{
				scale1 = 0.68f*(1 - (vel1.sqrMagnitude - 300)/20000);
				
				if( DeltaAngle > 105)
				{
					LeanTween.scaleX(this.gameObject, scale1, dt);
					T = Time.time + dt;
					ani = true;
					if(!bonus_script.isball)
					{
						hp -= (vel1 - vel2).sqrMagnitude;
						results_loc[8] += Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10);
						hp_int = Mathf.FloorToInt(hp/400);
						GO.GetComponent<UILabel>().text = "-" + Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/100);
						GO.animation.Play("dam");
						if(Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10) > results_loc[7])
						{
							results_loc[7] = Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10);
						}	
						if(GameObject.Find("sound/sound").GetComponent<UIToggle>().value == true){
							GameObject.Find("const/Label/height").GetComponent<UIPlaySound>().Play();
						}	
					}
				}
				else
				{

					T = Time.time + dt;
					ani = true;
					if(!bonus_script.isball)
					{
						hp -= (vel1 - vel2).sqrMagnitude;
						results_loc[8] += Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10);
						hp_int = Mathf.FloorToInt(hp/400);
						GO.GetComponent<UILabel>().text = "-" + Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/100);
						GO.animation.Play("dam");
						if(Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10) > results_loc[7])
						{
							results_loc[7] = Mathf.RoundToInt((vel1 - vel2).sqrMagnitude/10);
						}
						if(GameObject.Find("sound/sound").GetComponent<UIToggle>().value == true){
							GameObject.Find("const/Label/height").GetComponent<UIPlaySound>().Play();
						}	
					}
				}
			}
		}
		
		if(ani && Time.time > T)
		{
			ani = false;
			LeanTween.scale(this.gameObject, Vector2.one, dt);
		}
		
		// Left arrow freezes rotation; right arrow, when left is not held, adds clockwise spin of
		// 30 per physics step.
		if(menu == false && Input.GetKey(KeyCode.LeftArrow))
		{
			this.rigidbody2D.fixedAngle = true;
		}
		else if(menu == false && Input.GetKey(KeyCode.RightArrow))
		{
			this.rigidbody2D.angularVelocity -= 30;
		}
		// Mouse: the right 40% of the screen spins like the right arrow, the left 40% freezes
		// rotation, and the middle 20% leaves fixedAngle as it was.
		if(menu == false && Input.GetMouseButton(0))
		{
			Vector3 v = Input.mousePosition;
			if(v.x > 0.6f*Screen.width)
			{
				this.rigidbody2D.angularVelocity -= 30;
			}
			else if(v.x < 0.4f*Screen.width)
			{
				this.rigidbody2D.fixedAngle = true;
			}
			
		}
		else if(!(menu == false && Input.GetKey(KeyCode.LeftArrow)))
		{
			// Rotation is unlocked on every step that neither the mouse nor the left arrow is held.
			this.rigidbody2D.fixedAngle = false;
		}
		// Runs once, since menu turns true here: the ball's collider and sprite go, humster gets
		// mass 500 and drag and its hamster script stops, results are filled, secmenu makes Escape
		// reload, and the game-over grid slides in.
		if(menu == false && hp < 0)
		{
			if(GameObject.Find("sound/sound").GetComponent<UIToggle>().value == true){
				GameObject.Find("UI Root/const/Label").GetComponent<UIPlaySound>().Play();
			}
			GetComponent<CircleCollider2D>().enabled = false;
			GetComponent<SpriteRenderer>().sprite = null;
			
			GameObject.Find("sprite/humster").rigidbody2D.drag = 1;
			GameObject.Find("sprite/humster").rigidbody2D.angularDrag = 1;
			GameObject.Find("sprite/humster").rigidbody2D.mass = 500;
			GameObject.Find("sprite/humster").GetComponent<hamster>().enabled = false;
			
			
			results();

			menu = true;
			secmenu = true;
			
			LeanTween.moveLocalY(back, 0, .5f);
			LeanTween.moveLocalY(grid_1, 0, .5f);
			g_over.animation.Play("play");
		}
		if(menu == false){
			// Height uses the same 23 offset as the height readout in View_distance.
			if(Mathf.FloorToInt(this.transform.position.y) - 23 > results_loc[4])
			{
				results_loc[4] = Mathf.FloorToInt(this.transform.position.y) - 23;
			}
		}
		if(menu == false){
			if(Mathf.FloorToInt(this.transform.position.x) > results_loc[3])
			{
				results_loc[3] = Mathf.FloorToInt(this.transform.position.x);
			}
		}
		if(menu == false){
			// Top speed is kept as squared speed over 100: velocity (30,40) gives 25.
			if(Mathf.FloorToInt(this.rigidbody2D.velocity.sqrMagnitude/100) > results_loc[6])
			{
				results_loc[6] = Mathf.FloorToInt(this.rigidbody2D.velocity.sqrMagnitude/100);
			}
		}

		bool onSpikes = false;
		// Every position is checked with no early exit; one within 5.2 units is enough.
		foreach (Vector3 p in all_koluchka)
		{
			float m = (p - this.transform.localPosition).magnitude;
			if (m < 5.2f)
			{
				onSpikes = true;
			}
		}
		
		// On spikes the shield ends at once, drag rises to 10 and 50 hp go each physics step, a
		// bar every 8 steps, adding 5 to the total; "dam2" plays on every sixth such step.
		if(menu == false && onSpikes == true)
		{
			if(bonus_script.isball)
			{
				bonus_script.isball = false;
				GameObject.Find("sprite").GetComponent<SpriteRenderer>().color = blue;
				GameObject.Find("sprite").GetComponent<CircleCollider2D>().sharedMaterial = normal;
				GameObject.Find("UI Root/const/ball").animation.Play("ballClose");
			}
			rigidbody2D.drag = 10;
			hp -= 50;
			results_loc[8] += 5;
			hp_int = Mathf.FloorToInt(hp/400);
			if (g%6 == 0)
			{
				go.animation.Play("dam2");
			}
			g++;
		}
		else
		{
			rigidbody2D.drag = 0.1f;
		}
	}
	
	private void results()
	{
		// Time in tenths of seconds: 12.34 s gives 123; average speed is distance*10/time in
		// integers, so distance 250 gives 20.
		results_loc[2] = Mathf.FloorToInt((Time.time - localTime)*10);
		results_loc[5] = results_loc[3]*10/results_loc[2];
		
		labels_name[2].text = words.maxHeight;
		labels_name[3].text = words.averageSpeed;
		labels_name[5].text = words.maxDamage;
		labels_name[6].text = words.sumDamage;
		labels_name[1].text = words.distance;
		labels_name[4].text = words.maxSpeed;
		labels_name[0].text = words.time;

		for (int i = 0; i < 9; i++)
		{
			// Rows 2 to 8 of the best results get one decimal like the readouts, 7 showing as
			// "0.7"; rows 0 and 1 stay plain counts.
			if (i > 1 && results_best[i] < 10)
			{
				labels_best[i].text = "0" + results_best[i];
			}
			else
			{
				labels_best[i].text = "" + results_best[i];
			}
			if(i>1)
			labels_best[i].text = labels_best[i].text.Insert(labels_best[i].text.Length-1, ".");
			labels_loc[i].text = "0";
		}
	}
	
	void OnApplicationQuit()
	{
		Save_hamster.SaveMusic();
		Save_hamster.SaveSound();
	}
}
