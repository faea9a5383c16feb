/*
 * Each physics step sets humster3's spin from its own rotation, or to 1200 once ball spins at 1500
 * or more, then swaps two sprites at a rate set by the spin difference.
 */
using UnityEngine;

public class hamster : MonoBehaviour {

	public Sprite humster1;
	public Sprite humster2;
	public GameObject ball;
	public GameObject humster3;
	private float tilt;
	private float dt = 0.1f;
	private float T = 1;
	private bool pos;
	private static float deltavelocity;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	humster3.transform.localPosition = Vector3.zero;
	}
	void FixedUpdate () {
		// rotation.z is the quaternion component, the sine of half the angle, not degrees.
		tilt = humster3.transform.rotation.z;
		if(Mathf.Abs(ball.rigidbody2D.angularVelocity) < 1500)
		humster3.rigidbody2D.angularVelocity = tilt*2500;
		else
		humster3.rigidbody2D.angularVelocity = 1200;
		deltavelocity = ball.rigidbody2D.angularVelocity - humster3.rigidbody2D.angularVelocity;
		// dt = 100/|difference|: 1000 gives 0.1 s, 5000 and up 0.02 s; equal spins give infinity,
		// so the sprite holds.
		if (Mathf.Abs(deltavelocity) < 5000)
		dt = 100/Mathf.Abs(deltavelocity);
		else
		dt = 0.02f;
		if(Time.time > T + dt)
		{
			T = Time.time;
			if (pos == true)
			{
				pos = false;
				humster3.GetComponent<SpriteRenderer>().sprite = humster1;
			}
			else
			{
				pos = true;
				humster3.GetComponent<SpriteRenderer>().sprite = humster2;
			}
		}
	}
}
