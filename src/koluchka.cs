using UnityEngine;

public class koluchka : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// move.FixedUpdate hurts the ball within 5.2 of any position in this list.
		move.all_koluchka.Add(transform.localPosition);
	}
}
