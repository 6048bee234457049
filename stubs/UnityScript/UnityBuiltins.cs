// Stands in for UnityScript.Lang.UnityBuiltins (UnityScript.Lang.dll): the global functions
// parseInt and parseFloat of UnityScript.
using System;
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// Text must hold a whole number (surrounding blanks allowed); anything else fails as
		// int.Parse does.
		public static int parseInt(string value)
		{
			return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		public static int parseInt(int value)
		{
			return value;
		}

		// Drops the fraction.
		public static int parseInt(float value)
		{
			return (int)value;
		}

		public static int parseInt(double value)
		{
			return (int)value;
		}

		public static float parseFloat(string value)
		{
			return float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static float parseFloat(int value)
		{
			return value;
		}

		public static float parseFloat(float value)
		{
			return value;
		}

		public static float parseFloat(double value)
		{
			return (float)value;
		}
	}
}
