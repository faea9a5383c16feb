/*
 * Shows the hamster object's x on the "distance" label, or its y less 23 on any other, as a
 * one-decimal figure, redrawing only when the floored value changes.
 */
using UnityEngine;

public class View_distance : MonoBehaviour {

	int distance;
	int height;
	
	public GameObject hamster;
	public UILabel label;
	
	// Use this for initialization
	void Start () {
		distance = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (this.name == "distance")
		{
			if(distance != Mathf.FloorToInt(hamster.transform.position.x))
			{
				distance = Mathf.FloorToInt(hamster.transform.position.x);
				// Padded to two digits, then a point goes before the last digit: x 7 gives "07"
				// then "0.7", x 123 gives "12.3".
				if (distance < 10)
				{
					label.text = "0" + distance;
				}
				else
				{
					label.text = "" + distance;
				}
				label.text = label.text.Insert(label.text.Length-1, ".");
			}
		}
		else
		{		
			if(height != Mathf.FloorToInt(hamster.transform.position.y))
			{
				height = Mathf.FloorToInt(hamster.transform.position.y);
				if (height < 33)
				{
					label.text = "0" + (height - 23);
				}
				else
				{
					label.text = "" + (height - 23);
				}
				label.text = label.text.Insert(label.text.Length-1, ".");
			}
		}
	}
}
