/*
 * Filters phone-number input: digits are inserted at the caret, and other characters are turned
 * into a '-' only under the count rule below.
 */
using System;
using UnityEngine;

namespace TMPro
{
	[Serializable]
	public class TMP_PhoneNumberValidator : TMP_InputValidator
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
			// Counts a typed '+' plus every digit, '+' and '-' already in the text. A total of
			// exactly 2, such as typing "x" after "55", inserts '-' instead of the typed
			// character.
			int num2 = 0;
			if (ch == '+')
			{
				num2++;
			}
			foreach (char c in text)
			{
				if (c != '-')
				{
					if (c != '+')
					{
						if (c >= '0' && c <= '9')
						{
							num2++;
						}
					}
					else
					{
						num2++;
					}
				}
				else
				{
					num2++;
				}
			}
			if (num2 == 2)
			{
				string text3 = text;
				int num = pos;
				pos = num + 1;
				text = text3.Insert(num, "-");
				return ch;
			}
			return '\0';
		}
	}
}
