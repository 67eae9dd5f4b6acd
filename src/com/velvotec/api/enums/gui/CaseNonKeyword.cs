/*
 * Models a fixed set of four case options (NONE, UPPER, LOWER, CAMEL) as a class that works like
 * an enum, with a name, an ordinal and a nested InnerEnum for switch statements. Each instance is
 * built once in a static field and added to valueList, so every lookup walks the same ordered
 * list.
 */
using System;
using System.Collections.Generic;

namespace com.velvotec.api.enums.gui
{


	public sealed class CaseNonKeyword
	{

		/// <summary>
		/// Ordinals follow declaration order, so NONE is 0, UPPER 1, LOWER 2 and CAMEL 3.
		/// </summary>
		public static readonly CaseNonKeyword NONE = new CaseNonKeyword("NONE", InnerEnum.NONE);
		public static readonly CaseNonKeyword UPPER = new CaseNonKeyword("UPPER", InnerEnum.UPPER);
		public static readonly CaseNonKeyword LOWER = new CaseNonKeyword("LOWER", InnerEnum.LOWER);
		public static readonly CaseNonKeyword CAMEL = new CaseNonKeyword("CAMEL", InnerEnum.CAMEL);

		private static readonly List<CaseNonKeyword> valueList = new List<CaseNonKeyword>();

		static CaseNonKeyword()
		{
			valueList.Add(NONE);
			valueList.Add(UPPER);
			valueList.Add(LOWER);
			valueList.Add(CAMEL);
		}

		public enum InnerEnum
		{
			NONE,
			UPPER,
			LOWER,
			CAMEL
		}

		public readonly InnerEnum innerEnumValue;
		private readonly string nameValue;
		private readonly int ordinalValue;
		/// <summary>
		/// Static initializers run in textual order, so the four instances take ordinals 0 to 3
		/// from the counter's default zero before this initializer sets it back to 0.
		/// </summary>
		private static int nextOrdinal = 0;

		private CaseNonKeyword(string name, InnerEnum innerEnum)
		{
			nameValue = name;
			ordinalValue = nextOrdinal++;
			innerEnumValue = innerEnum;
		}

		// STATIC METHODS   
		public static CaseNonKeyword getFromString(string s)
		{
			foreach (CaseNonKeyword c in values())
			{
				if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
				{
					return c;
				}
			}
			// Unknown or null input falls back to NONE instead of failing, so "upper" gives UPPER
			// but "title" gives NONE.
			return CaseNonKeyword.NONE;
		}

		public static bool checkFromStringOK(string s)
		{
			foreach (CaseNonKeyword c in values())
			{
				if (c.getText().Equals(s, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		public static string getTextFromOrdinal(int i)
		{
			foreach (CaseNonKeyword c in values())
			{
				if (c.ordinal() == i)
				{
					return c.ToString();
				}
			}
			// An ordinal outside 0 to 3, such as 7 or -1, gives the text "NONE".
			return CaseNonKeyword.NONE.getText();

		}

		public static int getOrdinalFromString(string text)
		{
			foreach (CaseNonKeyword c in values())
			{
				if (c.ToString().Equals(text, StringComparison.OrdinalIgnoreCase))
				{
					return c.ordinal();
				}
			}
			// An unmatched string gives 0, which is the same value as NONE's ordinal.
			return 0;

		}

		public string getText()
		{
			return ToString();
		}

		// METHODS
		public string getName()
		{
			// For UPPER this gives "CASENONKEYWORD_UPPER".
			return GetType().Name.ToUpper() + "_" + getText();
		}

		public static string[] getTextArray()
		{
			CaseNonKeyword[] allValues = values();
			string[] fields = new string[allValues.Length];
			for (int i = 0; i < allValues.Length; i++)
			{
				fields[i] = allValues[i].getText();
			}
			return fields;
		}

		public static CaseNonKeyword[] values()
		{
			// Returns a new array on each call, so changes to it do not reach valueList.
			return valueList.ToArray();
		}

		public int ordinal()
		{
			return ordinalValue;
		}

		public override string ToString()
		{
			return nameValue;
		}

		public static CaseNonKeyword valueOf(string name)
		{
			foreach (CaseNonKeyword enumInstance in CaseNonKeyword.valueList)
			{
				// Unlike getFromString, this match is case-sensitive and throws an
				// ArgumentException when nothing matches.
				if (enumInstance.nameValue == name)
				{
					return enumInstance;
				}
			}
			throw new System.ArgumentException(name);
		}
	}

}
