/*
 * Converts between a Unity Color and a six-character uppercase RRGGBB hex string. Each channel is
 * split into two nibbles, which are mapped through a digit lookup string one way and a character
 * switch the other way.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HexConverter: MonoBehaviour {
	
	public virtual string GetHex(int @decimal) {
		string hString = "0123456789ABCDEF";
		// The value indexes the sixteen-character digit table, so anything outside 0 to 15 throws
		// IndexOutOfRangeException.
		string result = ""+hString[@decimal];
		return result;
	}

	public virtual int HexToInt (char hexChar) {
		string inString = ""+hexChar;
		switch (inString) {
			case "0": return 0;
			case "1": return 1;
			case "2": return 2;
			case "3": return 3;
			case "4": return 4;
			case "5": return 5;
			case "6": return 6;
			case "7": return 7;
			case "8": return 8;
			case "9": return 9;
			case "A": return 10;
			case "B": return 11;
			case "C": return 12;
			case "D": return 13;
			case "E": return 14;
			case "F": return 15;
		}
		// Any other character, lowercase a to f included, returns 0.
		return 0; //error
	}
	
	public virtual string RGBToHex(Color color) {
		float r = Mathf.Round(color.r*255);
		float g = Mathf.Round(color.g*255);
		float b = Mathf.Round(color.b*255);
		// Each channel is scaled to 0-255 and split into a high and a low nibble. For example, r =
		// 200 gives floor(200/16) = 12, which is "C", and 200 % 16 = 8, which is "8", so the pair
		// is "C8".
		string upperR = GetHex((int)Mathf.Floor(r/16));
		string lowerR = GetHex((int)Mathf.Round(r%16));
		string upperG = GetHex((int)Mathf.Floor(g/16));
		string lowerG = GetHex((int)Mathf.Round(g%16));
		string upperB = GetHex((int)Mathf.Floor(b/16));
		string lowerB = GetHex((int)Mathf.Round(b%16));
		string final = upperR+lowerR+upperG+lowerG+upperB+lowerB;
		return final;
	}
	
	public virtual Color HexToRGB(string color) {
		// Expects at least six characters with no leading '#'. Each pair is read high digit first,
		// so "C8" gives 12*16+8 = 200, and 200/255 is about 0.78.
		float r = (HexToInt(color[1])+HexToInt(color[0])*16)/255.0f;
		float g = (HexToInt(color[3])+HexToInt(color[2])*16)/255.0f;
		float b = (HexToInt(color[5])+HexToInt(color[4])*16)/255.0f;
		Color returnColor = new Color();
		returnColor.r = r;
		returnColor.g = g;
		returnColor.b = b;
		// The hex form carries no alpha, so the result is always fully opaque.
		returnColor.a = 1;

		return returnColor;
	}

}
