/*
 * Fits a 1024x576 layout to a screen taller than that ratio: factor x/y enlarges the camera size
 * and back's scale and moves const/Label's y; at 1024x768, x is 1, y 0.75, factor about 1.33.
 */
using UnityEngine;

public class masshtab1 : MonoBehaviour {

	public Camera cam;
	public GameObject back;
	// Use this for initialization
	void Start () {
	
		float x = 1024.0f/Screen.width;
		Debug.Log(x);
		float y = 576.0f/Screen.height;
		Debug.Log(y);
		if (x > y)
		{
			cam.orthographicSize = cam.orthographicSize*x/y;
			float k = back.transform.localScale.y;

			back.transform.localScale = new Vector3(k*x/y, k*x/y, 1.0f);
			GameObject.Find("const/Label").transform.localPosition = new Vector3(GameObject.Find("const/Label").transform.localPosition.x, GameObject.Find("const/Label").transform.localPosition.y*(x/y), 0);
		}
		else
		{

		}

		
		Debug.Log(cam.orthographicSize);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
