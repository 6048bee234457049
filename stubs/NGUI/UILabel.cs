// Replaces NGUI's UILabel (a text widget). Own code, written from the callers in src/: text (and
// colour/pivot from UIWidget). No font: the size counts half a font unit per character.
using System;
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";

	public override Vector2 relativeSize
	{
		get
		{
			string[] lines = (text ?? "").Split('\n');
			int longest = 1;
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			return new Vector2(longest * 0.5f, lines.Length);
		}
	}
}
