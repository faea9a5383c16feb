/*
 * Handles pickups the ball touches, picking the effect by the second character of the pickup's own
 * name; both kinds are ignored while move.menu is true and destroy the pickup. An 'o' pickup adds
 * 400 hp and one hp_int bar and counts in results_loc[0]; an 'a' pickup gives "sprite" the ball
 * material and green tint and sets isball, which move reads to skip hit damage.
 */
using UnityEngine;

public class bonus_script : MonoBehaviour {
	public static bool isball = false;
	public PhysicsMaterial2D ball;
	public Color green;
	private static GameObject GO;
	private static GameObject go_ball;

	// Use this for initialization
	void Start () {
		GO = GameObject.Find("UI Root/const/bonus");
		go_ball = GameObject.Find("UI Root/const/ball");
	}
	void OnCollisionEnter2D (Collision2D col) {
		if(move.menu == false && this.name[1] == 'o')
		{
			GO.GetComponent<UILabel>().text = "+4";
			GO.animation.Play("bonus");
			Debug.Log(this.name);
			// Below 19600, 400 more cannot pass the 20000 cap; at or above it hp and hp_int clamp
			// to 20000 and 50.
			if(move.hp < 19600)
			{
				move.hp += 400;
				move.hp_int ++;
			}
			else
			{
				move.hp = 20000;
				move.hp_int = 50;
			}
			Destroy(this.gameObject);
			move.results_loc[0] ++;
		}
		else if (move.menu == false && this.name[1] == 'a')
		{
			if(GameObject.Find("sound/sound").GetComponent<UIToggle>().value == true){
				GameObject.Find("const/Label/distance").GetComponent<UIPlaySound>().Play();
			}
			Debug.Log(this.name);
			GameObject.Find("sprite").GetComponent<CircleCollider2D>().sharedMaterial = ball;
			Destroy(this.gameObject);
			GameObject.Find("sprite").GetComponent<SpriteRenderer>().color = green;
			// ballTime stamps the pickup time; move.Update ends the shield six seconds later.
			move.ballTime = Time.time;
			isball = true;
			move.results_loc[1] ++;
			go_ball.animation.Play("ballOpen");
		}
	}
}
