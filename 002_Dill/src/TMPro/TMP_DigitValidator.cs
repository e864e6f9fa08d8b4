/*
 * Accepts only the digits 0–9, inserting each one at the caret and moving the caret one place
 * right. Any other character returns '\0'.
 */
using System;
using UnityEngine;

namespace TMPro
{
	[Serializable]
	public class TMP_DigitValidator : TMP_InputValidator
	{
		public override char Validate(ref string text, ref int pos, char ch)
		{
			if (ch >= '0' && ch <= '9')
			{
				string text2 = text;
				int num = pos;
				pos = num + 1;
				text = text2.Insert(num, ch.ToString());
				return ch;
			}
			return '\0';
		}
	}
}
