/*
 * Stores game data in PlayerPrefs: Save writes move.results_best as one string with each value
 * followed by '*', and Load parses it back into the same array by position. The sound and music
 * pairs store the "sound/sound" and "music/music" toggle states as 1 or 0 and write them back to
 * those toggles. Each Load returns false and changes nothing when its key is absent.
 */
using UnityEngine;

public class Save_hamster : MonoBehaviour {
	public static void Save()
	{
		string s = string.Empty;
		for(int i=0; i<move.results_best.Length; ++i)
		{
			s += move.results_best[i] + "*"; // добавим в строку
		}
		PlayerPrefs.SetString("myA", s);
	}
	public static bool Load()
	{
		if(!PlayerPrefs.HasKey("myA")) return false;
		
		string s = PlayerPrefs.GetString("myA");
		// The trailing '*' leaves an empty last piece, which the check below skips: "3*15*" splits
		// into "3", "15" and "".
		string[] m = s.Split(new char[] { '*' }); // делим строку по символу *
		for(int i=0; i<m.Length; ++i)
		{
			string str = m[i];
			if(str != string.Empty)
				move.results_best[i] = int.Parse(str); // преобразуем строку в числое и сохраняем
		}
		return true;
	}
	public static void SaveSound()
	{
		int A = 1;
		if (GameObject.Find("sound/sound").GetComponent<UIToggle>().value == true)
		{
			A = 1;
		} else 
		{
			A = 0;
		}
		PlayerPrefs.SetInt("sound", A);
	}
	public static bool LoadSound()
	{
		if(!PlayerPrefs.HasKey("sound")) return false;
		
		int x = PlayerPrefs.GetInt("sound");
		// Any stored value other than 1 switches the toggle off.
		if (x == 1)
		{
			GameObject.Find("sound/sound").GetComponent<UIToggle>().value = true;
		} else 
		{
			GameObject.Find("sound/sound").GetComponent<UIToggle>().value = false;
		}
		return true;
	}
	public static void SaveMusic()
	{
		int A = 1;
		if (GameObject.Find("music/music").GetComponent<UIToggle>().value == true)
		{
			A = 1;
		} else 
		{
			A = 0;
		}
		PlayerPrefs.SetInt("music", A);
	}
	public static bool LoadMusic()
	{
		if(!PlayerPrefs.HasKey("music")) return false;
		
		int x = PlayerPrefs.GetInt("music");
		if (x == 1)
		{
			GameObject.Find("music/music").GetComponent<UIToggle>().value = true;
		} else 
		{
			GameObject.Find("music/music").GetComponent<UIToggle>().value = false;
		}
		return true;
	}
}
