/*
 * Defines three keyword-case options, NONE, UPPER and LOWER, as Java-style enum instances whose
 * ordinals 0 to 2 follow field order. The static constructor gathers them into a list that
 * values() copies, and every static lookup scans that copy to convert between constant name and
 * ordinal. The text returned by getText is the constant name itself, so name lookups and text
 * lookups accept the same strings. Misses return NONE or 0; valueOf instead throws.
 */
using System;
using System.Collections.Generic;
namespace com.velvotec.api.enums.gui {

    /// <summary>
    /// replaces FormatCaseKeywords
    /// </summary>
    public sealed class CaseKeyword {

        /// <summary>
        /// Construction order sets the ordinals: NONE 0, UPPER 1, LOWER 2. Reordering these fields
        /// changes what a stored number means.
        /// </summary>
        public static readonly CaseKeyword NONE = new CaseKeyword("NONE", InnerEnum.NONE);
        public static readonly CaseKeyword UPPER = new CaseKeyword("UPPER", InnerEnum.UPPER);
        public static readonly CaseKeyword LOWER = new CaseKeyword("LOWER", InnerEnum.LOWER);

        private static readonly List<CaseKeyword> valueList = new List<CaseKeyword>();

        static CaseKeyword() {
            valueList.Add(NONE);
            valueList.Add(UPPER);
            valueList.Add(LOWER);
        }

        public enum InnerEnum {
            NONE,
            UPPER,
            LOWER
        }

        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        private static int nextOrdinal = 0;

        private CaseKeyword(string name, InnerEnum innerEnum) {
            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        /// <param name="s">as stored in config file</param>
        /// <returns></returns>
        public static CaseKeyword getFromString(string s) {
            // Matching ignores case, so "upper" yields UPPER; null or unknown input gives NONE.
            foreach (CaseKeyword c in values())
                if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return NONE;
        }


        /// <summary>
        /// Compares against getText(), which is the constant name, so it accepts exactly the
        /// strings that getFromString can match.
        /// </summary>
        public static bool checkFromStringOK(string s) {
            foreach (var c in values())
                if (c.getText().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// to get GUI text from config file store number
        /// (encapsulates code encoding/decoding)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string getTextFromOrdinal(int i) {
            // Returns the constant name; for example 2 gives "LOWER", and an unknown number gives
            // "NONE".
            foreach (CaseKeyword c in values())
                if (c.ordinal() == i)
                    return c.ToString();
            return NONE.getText();
        }

        /// <summary>
        /// Matching ignores case; unknown text gives 0, which is NONE's ordinal.
        /// </summary>
        public static int getOrdinalFromString(string text) {
            foreach (CaseKeyword c in values())
                if (c.ToString().Equals(text, StringComparison.OrdinalIgnoreCase))
                    return c.ordinal();
            return 0;
        }

        /// <summary>
        /// May be different from code-textencoding i.e. getName()
        /// </summary>
        /// <returns></returns>
        public string getText() {
            return ToString();
        }

        /// <summary>
        /// Prefixes the upper-cased runtime type name, so UPPER gives "CASEKEYWORD_UPPER".
        /// </summary>
        public string getName() {
            return GetType().Name.ToUpper() + "_" + getText();
        }

        /// <summary>
        /// Builds a new array of texts in ordinal order: "NONE", "UPPER", "LOWER".
        /// </summary>
        public static string[] getTextArray() {
            CaseKeyword[] ccArr = values();
            string[] arr = new string[ccArr.Length];
            for (int i = 0; i < ccArr.Length; i++)
                arr[i] = ccArr[i].getText();
            return arr;
        }




        // anlehnung an java enum

        public static CaseKeyword[] values() {
            return valueList.ToArray();
        }

        public int ordinal() {
            return ordinalValue;
        }

        public override string ToString() {
            return nameValue;
        }

        /// <summary>
        /// Requires an exact, case-sensitive name and throws ArgumentException instead of falling
        /// back to NONE.
        /// </summary>
        public static CaseKeyword valueOf(string name) {
            foreach (CaseKeyword enumInstance in CaseKeyword.valueList)
                if (enumInstance.nameValue == name)
                    return enumInstance;
            throw new ArgumentException(name);
        }

    } // end of class
}
