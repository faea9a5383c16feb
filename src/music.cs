using UnityEngine;
public class music : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	/// <summary>
	/// Each call flips the mute state; it never reads the toggle's value.
	/// </summary>
	public void OnValueChange()
	{
		if(GetComponent<AudioSource>().mute)  GetComponent<AudioSource>().mute = false; else GetComponent<AudioSource>().mute = true;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
