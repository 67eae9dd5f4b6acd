/*
 * Defines three statement-case options, NONE, UPPER and LOWER, as Java-style enum instances whose
 * ordinals 0 to 2 follow field order. The instances are added to a static list in the same order,
 * and values() hands out a copy of that list for every lookup. Conversions run between the
 * constant name, used as text, and the ordinal; misses fall back to NONE or 0. valueOf is the one
 * lookup that throws.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace com.velvotec.api.enums.gui {
    /// <summary>
    /// replaces FormatCaseStatement
    /// </summary>
    public sealed class CaseStatement {

        /// <summary>
        /// Ordinals follow construction order: NONE 0, UPPER 1, LOWER 2. A stored number stays
        /// meaningful only while this order holds.
        /// </summary>
        public static readonly CaseStatement NONE = new CaseStatement("NONE", InnerEnum.NONE);
        public static readonly CaseStatement UPPER = new CaseStatement("UPPER", InnerEnum.UPPER);
        public static readonly CaseStatement LOWER = new CaseStatement("LOWER", InnerEnum.LOWER);

        private static readonly List<CaseStatement> valueList = new List<CaseStatement>();

        static CaseStatement() {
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

        private CaseStatement(string name, InnerEnum innerEnum) {
            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        /// <param name="s">as stored in config file</param>
        /// <returns></returns>
        public static CaseStatement getFromString(string s) {
            // Matches the constant name ignoring case, so "lower" yields LOWER; null or unmatched
            // input yields NONE.
            foreach (CaseStatement c in values())
                if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return NONE;
        }

        /// <summary>
        /// Checks against getText(), which equals the constant name, so a true result means
        /// getFromString finds a real match rather than its NONE fallback.
        /// </summary>
        public static bool checkFromStringOK(string s) {
            foreach (CaseStatement c in values())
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
            // Returns the constant name, not a separate label: 1 gives "UPPER", and a number with
            // no match gives "NONE".
            foreach (CaseStatement c in values())
                if (c.ordinal() == i)
                    return c.ToString();
            return NONE.getText();
        }

        /// <summary>
        /// Matching ignores case, for example "Upper" gives 1; unknown text gives 0, NONE's
        /// ordinal.
        /// </summary>
        public static int getOrdinalFromString(string text) {
            foreach (CaseStatement c in values())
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
        /// Joins the upper-cased runtime type name and the text, so LOWER gives
        /// "CASESTATEMENT_LOWER".
        /// </summary>
        public string getName() {
            return GetType().Name.ToUpper() + "_" + getText();
        }

        /// <summary>
        /// Returns a new array in ordinal order, so index i holds the text of the member with
        /// ordinal i.
        /// </summary>
        public static string[] getTextArray() {
            CaseStatement[] ccArr = values();
            string[] arr = new string[ccArr.Length];
            for (int i = 0; i < ccArr.Length; i++)
                arr[i] = ccArr[i].getText();
            return arr;
        }

        // anlehnung an java enum

        public static CaseStatement[] values() {
            return valueList.ToArray();
        }

        public int ordinal() {
            return ordinalValue;
        }

        public override string ToString() {
            return nameValue;
        }

        /// <summary>
        /// Unlike getFromString, requires an exact case-sensitive name; an unknown name throws
        /// ArgumentException carrying that name.
        /// </summary>
        public static CaseStatement valueOf(string name) {
            foreach (CaseStatement enumInstance in CaseStatement.valueList)
                if (enumInstance.nameValue == name) {
                    return enumInstance;
                }
            throw new ArgumentException(name);
        }

    }

}
