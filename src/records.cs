using UnityEngine;

/// <summary>
/// Drives the records panel. Start caches nine best-value labels and seven name labels by scene
/// path; the nuts and balls rows get no name label. OnClick resets the bests, and Update redraws
/// the panel whenever the static redraw holds "start". Because redraw is static, code elsewhere
/// that sets it also triggers the redraw on the next frame.
/// </summary>
public class records : MonoBehaviour {
	public static UILabel[] labels_best = new UILabel[9];
	public static UILabel[] labels_name = new UILabel[7];
	/// <summary>
	/// One-shot signal: "start" asks Update for a redraw, and Update then sets it back to empty.
	/// </summary>
	public static string redraw;

	// Use this for initialization
	void Start () {
	labels_best[0] = GameObject.Find("UI Root/records/records_grid/nuts/nuts_best").GetComponent<UILabel>();
	labels_best[1] = GameObject.Find("UI Root/records/records_grid/balls/balls_best").GetComponent<UILabel>();
	labels_best[2] = GameObject.Find("UI Root/records/records_grid/time/time_best").GetComponent<UILabel>();
	labels_best[3] = GameObject.Find("UI Root/records/records_grid/distance/distance_best").GetComponent<UILabel>();
	labels_best[4] = GameObject.Find("UI Root/records/records_grid/altitude/altitude_best").GetComponent<UILabel>();
	labels_best[5] = GameObject.Find("UI Root/records/records_grid/average_speed/average_speed_best").GetComponent<UILabel>();
	labels_best[6] = GameObject.Find("UI Root/records/records_grid/speed_max/speed_max_best").GetComponent<UILabel>();
	labels_best[7] = GameObject.Find("UI Root/records/records_grid/damage_max/damage_max_best").GetComponent<UILabel>();
	labels_best[8] = GameObject.Find("UI Root/records/records_grid/damage_sum/damage_sum_best").GetComponent<UILabel>();

	// labels_name index 0 is time, so its indices run two behind the matching labels_best entries.
	labels_name[0] = GameObject.Find("UI Root/records/records_grid/time").GetComponent<UILabel>();
	labels_name[1] = GameObject.Find("UI Root/records/records_grid/distance").GetComponent<UILabel>();
	labels_name[2] = GameObject.Find("UI Root/records/records_grid/altitude").GetComponent<UILabel>();
	labels_name[3] = GameObject.Find("UI Root/records/records_grid/average_speed").GetComponent<UILabel>();
	labels_name[4] = GameObject.Find("UI Root/records/records_grid/speed_max").GetComponent<UILabel>();
	labels_name[5] = GameObject.Find("UI Root/records/records_grid/damage_max").GetComponent<UILabel>();
	labels_name[6] = GameObject.Find("UI Root/records/records_grid/damage_sum").GetComponent<UILabel>();
	 

	}
	/// <summary>
	/// Zeroes all nine bests and saves them. The panel redraws on the next Update through redraw.
	/// </summary>
	void OnClick()
	{
		for (int i = 0; i < 9; i ++)
		{
			move.results_best[i] = 0;
		}
		redraw = "start";
		Save_hamster.Save ();
	}
	// Update is called once per frame
	void Update () {
		// Names come from words. Values use the results-screen layout: indices 0 and 1 are plain
		// integers, and the rest get a leading zero under 10 and a dot before the last digit, so 0
		// shows "0.0" and 123 shows "12.3".
		if (redraw == "start"){
			labels_name[2].text = words.maxHeight;
			labels_name[3].text = words.averageSpeed;
			labels_name[5].text = words.maxDamage;
			labels_name[6].text = words.sumDamage;
			labels_name[1].text = words.distance;
			labels_name[4].text = words.maxSpeed;
			labels_name[0].text = words.time;
			redraw = string.Empty;
			for (int i = 0; i < 9; i ++)
			{
				if (i > 1){
					if (move.results_best[i] < 10)
					labels_best[i].text = "0"+ move.results_best[i];
					else
						labels_best[i].text = string.Empty + move.results_best[i];
					labels_best[i].text = labels_best[i].text.Insert(labels_best[i].text.Length -1, ".");
				}
				else  
					labels_best[i].text = string.Empty + move.results_best[i];
			}
		}
	}
}
