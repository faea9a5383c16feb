/*
 * Draws move.hp_int as a row of "|" characters, starting from 25 to match move's initial value,
 * and recolours it by bands of five.
 */
using UnityEngine;

public class View_hp : MonoBehaviour {

	int hp;
	public UILabel label;
	public Color col_1;
	public Color col_2;
	public Color col_3;
	public Color col_4;
	
	// Use this for initialization
	void Start () {
		hp = 25;
	}
	
	// Update is called once per frame
	void Update () {
		if(move.hp_int != hp)
		{
			// Only the difference is drawn: 25 to 22 removes three characters from the front, and
			// removal stops on empty text.
			int deltaHp = move.hp_int - hp;
			hp = move.hp_int;

			// 0 to 5 is red, 21 to 25 green, anything above 25 or below 0 col_4.
			if (hp >= 0 && hp < 6)
			{
				label.color = Color.red;
			}
			else if (hp >= 6 && hp < 11)
			{
				label.color = col_1;
			}
			else if (hp >= 11 && hp < 16)
			{
				label.color = col_2;
			}
			else if (hp >= 16 && hp < 21)
			{
				label.color = col_3;
			}
			else if (hp >= 21 && hp < 26)
			{
				label.color = Color.green;
			}
			else
			{
				label.color = col_4;
			}
			if (deltaHp > 0)
			{
				for(int i = 0; i < deltaHp; i++)
				{
					label.text += "|";
				}
			}
			else
			{
				for(int i = 0; i > deltaHp && label.text.Length > 0; i--)
				{
					label.text = label.text.Remove(0, 1);
				}
			}
		}
	}
}
