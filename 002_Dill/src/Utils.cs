/*
 * Turns a six-digit hex colour string into an opaque Unity Color, one channel per two-character
 * pair.
 */
using System.Globalization;
using UnityEngine;

public static class Utils
{
	/// <summary>
	/// "RRGGBB" hex as an opaque Color.
	/// </summary>
	public static Color ColorHexToRGBA(string hex)
	{
		// Each pair is parsed as a byte from 0 to 255 and scaled to 0..1, so "FF8000" gives r 1, g
		// about 0.5 and b 0; any characters after the sixth are ignored.
		float r = int.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
		float g = int.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
		float b = int.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
		return new Color(r, g, b);
	}
}
