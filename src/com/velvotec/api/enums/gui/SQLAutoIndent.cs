/*
 * Defines three indentation options, NONE, SMALL and BIG, as Java-style enum instances whose
 * ordinals 0 to 2 follow field order. The static constructor adds them to a list that values()
 * copies for each lookup. The lookups convert between the constant name, returned by getText, and
 * the ordinal, falling back to NONE or 0 when nothing matches. Unlike its sibling option types,
 * this class has no throwing valueOf.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace com.velvotec.api.enums.gui {
    public sealed class SQLAutoIndent {


        /// <summary>
        /// Construction order sets the ordinals: NONE 0, SMALL 1, BIG 2. Reordering these fields
        /// shifts every stored number.
        /// </summary>
        public static readonly SQLAutoIndent NONE = new SQLAutoIndent("NONE", InnerEnum.NONE, "General Indention");
        public static readonly SQLAutoIndent SMALL = new SQLAutoIndent("SMALL", InnerEnum.SMALL, "Small Keyword Size");
        public static readonly SQLAutoIndent BIG = new SQLAutoIndent("BIG", InnerEnum.BIG, "Large Keyword Size");

        private static readonly List<SQLAutoIndent> valueList = new List<SQLAutoIndent>();

        static SQLAutoIndent() {
            valueList.Add(NONE);
            valueList.Add(SMALL);
            valueList.Add(BIG);
        }

        public enum InnerEnum {
            NONE,
            SMALL,
            BIG
        }

        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        private static int nextOrdinal = 0;

        private string guiText;

        private SQLAutoIndent(string name, InnerEnum innerEnum, string s) {
            guiText = s;

            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }


        /// <summary>
        /// Matches the constant name ignoring case, so "big" yields BIG; null or unknown input
        /// yields NONE.
        /// </summary>
        public static SQLAutoIndent getFromString(string s) {
            foreach (SQLAutoIndent c in values())
                if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return NONE;
        }

        /// <summary>
        /// to get GUI text from config file store number
        /// (encapsulates code encoding/decoding)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string getTextFromOrdinal(int i) {
            // Returns the constant name: 2 gives "BIG", and a number with no match gives "NONE".
            foreach (SQLAutoIndent c in values())
                if (c.ordinal() == i)
                    return c.ToString();
            return NONE.getText();
        }

        /// <summary>
        /// Compares against getText(), which is the constant name, so it accepts the same strings
        /// getFromString matches.
        /// </summary>
        public static bool checkFromStringOK(string s) {
            foreach (SQLAutoIndent c in values())
                if (c.getText().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }


        /// <summary>
        /// Matching ignores case; unknown text gives 0, the ordinal of NONE.
        /// </summary>
        public static int getOrdinalFromString(string text) {
            foreach (SQLAutoIndent c in values())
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



        // anlehnung an java enum
        public static SQLAutoIndent[] values() {
            // Returns a fresh copy each call, in ordinal order.
            return valueList.ToArray();
        }

        public int ordinal() {
            return ordinalValue;
        }

        public override string ToString() {
            return nameValue;
        }
    }
}
