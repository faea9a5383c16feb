using UnityEngine;

/// <summary>
/// Alternates the sprite between "hamster_1" and "hamster_2" each time local x moves more than dx
/// (100) from the last switch point X, in either direction; X is static and shared by every
/// instance.
/// </summary>
public class runhamst : MonoBehaviour {
	bool pos;
	public static float X = 0;
	float dx = 100;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.localPosition.x > X + dx) {X = transform.localPosition.x; if (pos == true) {pos = false; GetComponent<UISprite>().spriteName = "hamster_1";} else {pos = true; GetComponent<UISprite>().spriteName = "hamster_2";}}
		if (transform.localPosition.x < X - dx) {X = transform.localPosition.x;if (pos == true) {pos = false; GetComponent<UISprite>().spriteName = "hamster_1";} else {pos = true; GetComponent<UISprite>().spriteName = "hamster_2";}}
	}
}
