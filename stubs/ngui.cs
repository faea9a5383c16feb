// A small replacement for the NGUI widgets that the scripts use (no registry serves NGUI): a label's text
// and colour, a toggle's value with its onChange delegates, a sprite's name, and a sound that counts its
// plays. Nothing is drawn and no sound is heard.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
	public override string ToString() => "UILabel \"" + text + "\" color " + color;
}

public class UIToggle : MonoBehaviour
{
	public List<Action> onChange = new List<Action>();
	bool state;

	// Each change of value calls every onChange delegate.
	public bool value
	{
		get => state;
		set
		{
			if (state == value) return;
			state = value;
			foreach (Action a in onChange) a();
		}
	}

	// A click flips it.
	void OnClick()
	{
		value = !value;
	}

	public override string ToString() => "UIToggle value " + value;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public override string ToString() => "UISprite " + spriteName;
}

public class UIPlaySound : MonoBehaviour
{
	public int played;
	public void Play() => played++;
	public override string ToString() => "UIPlaySound played " + played;
}
