/*
 * Swaps the SpriteRenderer between two sprites every 0.1 s of game time; the check runs in
 * FixedUpdate, so a swap waits for the next physics step.
 */
using UnityEngine;

public class flying : MonoBehaviour {
	public Sprite sprite1;
	public Sprite sprite2;
	private float dt = 0.1f;
	private float T;
	private bool pos;
	// Use this for initialization
	void Start () {
		T = Time.time;
	}
	
	void FixedUpdate () {
		if(Time.time > T + dt)
		{
			T = Time.time;
			if (pos == true)
			{
				pos = false;
				GetComponent<SpriteRenderer>().sprite = sprite1;
			}
			else
			{
				pos = true;
				GetComponent<SpriteRenderer>().sprite = sprite2;
			}
		}
	}
}
