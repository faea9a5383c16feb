/*
 * Runs the end-of-round results animation through the static count. While count is 0 to 8,
 * FixedUpdate counts each of nine move.labels_loc up to its move.results_loc value. While count is
 * 9 to 17, it counts move.labels_best up from the stored best wherever the new result beats it. A
 * mouse click while move.menu is true fills the current phase at once. begin disables the menu and
 * try-again colliders and starts at 0; at 18 the instance named "g_over" merges and saves the
 * bests and re-enables them.
 */
using UnityEngine;

public class publicvoid : MonoBehaviour {
	public static int i;
	/// <summary>
	/// -1 keeps FixedUpdate idle until begin sets it to 0; being static, every instance shares one
	/// position.
	/// </summary>
	static int count = -1;
	bool counting = true;
	// Use this for initialization
	void Start () {
		count = -1;
		i = 0;
		counting = true;
	}
	
	public void begin() 
	{
		GameObject.Find("g_over_grid/menu").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("g_over_grid/tryagain").GetComponent<BoxCollider>().enabled = false;

		counting = true;
		Debug.Log(Time.timeScale);

		count = 0;
			if(GameObject.Find("sound/sound").GetComponent<UIToggle>().value) audio.mute = false;
	}

	
	// Update is called once per frame
	void Update () {
		 if (move.menu == true)
		{
			if (Input.GetMouseButtonDown(0)) {
				counting = false;
				if(count >= 0 && count <9)
				{
					while (count < 9)
					{
						// Indices above 1 get a leading zero under 10 and a dot before the last
						// digit, so 7 shows "0.7" and 345 shows "34.5".
						if (move.results_loc[count] < 10 && count >1) move.labels_loc[count].text = "0" + move.results_loc[count]; else  move.labels_loc[count].text = string.Empty + move.results_loc[count];
						if (count >1) move.labels_loc[count].text = move.labels_loc[count].text.Insert(move.labels_loc[count].text.Length -1, ".");
						count++;
					}
					i = move.results_best[0];
					counting = true;
				
				}
				else if (count >=9 && count <18)
				{
					while (count < 18)
						{
							// Only labels whose new result beats the stored best are overwritten
							// and turned yellow; the others keep their text.
							if(move.results_loc[count-9] > move.results_best[count-9])
							{
								if (move.results_loc[count-9] < 10 && count >10) move.labels_best[count-9].text = "0" +
												move.results_loc[count-9];else  move.labels_best[count-9].text = string.Empty +
												move.results_loc[count-9];
								move.labels_best[count-9].color = Color.yellow;
								if(count > 10)move.labels_best[count-9].text = move.labels_best[count-9].text.Insert(move.labels_best[count-9].text.Length -1, ".");
							}
							count++;
						}
						counting = true;
				 }
			}
		}
	}
	void FixedUpdate()
	{
		if (count >= 0 && count <9 && counting)
		{
			if (move.results_loc[count] - i  > 0)
			{
				int n = 1;
				// Step n is the largest power of ten not above result-i, capped at a million.
				// 345 from 0 goes 100, 200, 300, 310..340, 341..345.
				while (n < 1000000)
				{
					// Stop once the remaining gap is under ten steps, so adding n never passes the
					// target.
					if ((move.results_loc[count] - i)/ (n * 10) < 1) break;
					n *= 10;
				}
				i = i + n;
			move.labels_loc[count].text = string.Empty + i;
			if (i < 10 && count > 1) move.labels_loc[count].text = "0" + i;
			if (count >1) move.labels_loc[count].text = move.labels_loc[count].text.Insert(move.labels_loc[count].text.Length -1, ".");			}
			else 
			{
				// Target reached, so move to the next label; the best phase starts from the stored
				// best, so only the gain is counted.
				count++;	
				i=0;
				if (count == 9) i = move.results_best[0];
			}
		}
		else if (count >=9 && count <18 && counting)
		{
			if (move.results_loc[count-9] - i  > 0)
			{
				int n = 1;
				while (n < 1000000)
				{
					if ((move.results_loc[count-9] - i)/ (n * 10) < 1) break;
					n *= 10;
			}
				i = i + n;
			if (i < 10 && count > 10) move.labels_best[count-9].text = "0" + i;else 
			{move.labels_best[count-9].text = string.Empty + i ;}
				move.labels_best[count-9].color = Color.yellow;
				if (count > 10)move.labels_best[count-9].text = move.labels_best[count-9].text.Insert(move.labels_best[count-9].text.Length -1, ".");
			}
			else 
			{
				count++;
				if(count != 18) i = move.results_best[count-9];
		 	}
		}
		else if (count == 18 && this.name == "g_over" )
		{
			for (int j = 0; j < 9; j ++)
			{
				if(move.results_loc[j] > move.results_best[j]) move.results_best[j] = move.results_loc[j];
			}
			Save_hamster.Save ();

			GameObject.Find("g_over_grid/menu").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("g_over_grid/tryagain").GetComponent<BoxCollider>().enabled = true;

			audio.mute = true;
		}
	}
	
}
