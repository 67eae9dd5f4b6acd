/*
 * Defines three empty-line options, NONE, ONE and ALL, as Java-style enum instances with ordinals
 * 0 to 2 and a display text each. A static list built in field order backs values(), and the
 * static lookups convert between the constant name, which serves as text, and the ordinal. Unlike
 * its sibling option types, getFromString here throws on an unknown string. Use checkFromStringOK
 * first when the input may be invalid.
 */
using System;
using System.Collections.Generic;

namespace com.velvotec.api.enums.gui {

    /// <summary>
    /// replaces FormatEmptyLines
    /// </summary>
    public sealed class EmptyLines {

        /// <summary>
        /// Ordinals come from construction order: NONE 0, ONE 1, ALL 2.
        /// </summary>
        public static readonly EmptyLines NONE = new EmptyLines("NONE", InnerEnum.NONE, "Keep none");
        public static readonly EmptyLines ONE = new EmptyLines("ONE", InnerEnum.ONE, "Keep one");
        public static readonly EmptyLines ALL = new EmptyLines("ALL", InnerEnum.ALL, "Keep all");

        private static readonly List<EmptyLines> valueList = new List<EmptyLines>();

        static EmptyLines() {
            valueList.Add(NONE);
            valueList.Add(ONE);
            valueList.Add(ALL);
        }

        public enum InnerEnum { NONE, ONE, ALL }

        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        private static int nextOrdinal = 0;

        /// <summary>
        /// Set in the constructor and read through getGuiText.
        /// </summary>
        private string guiText;

        private EmptyLines(string name, InnerEnum innerEnum, string s) {
            guiText = s;

            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        public string getGuiText() {
            return guiText;
        }

        /// <summary>
        /// Matching ignores case. An unknown or null string throws NotSupportedException whose
        /// message wraps the input in asterisks, for example "Unknown EmptyLines String: *two*".
        /// </summary>
        public static EmptyLines getFromString(string s) {
            foreach (EmptyLines c in values())
                if (c.getText().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            throw new NotSupportedException("Unknown EmptyLines String: *" + s + "*");
        }

        /// <summary>
        /// to get GUI text from config file store number
        /// (encapsulates code encoding/decoding)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string getTextFromOrdinal(int i) {
            // Returns the constant name, not the display text: 1 gives "ONE" rather than "Keep
            // one". A number with no match gives "NONE".
            foreach (EmptyLines c in values())
                if (c.ordinal() == i)
                    return c.getText();
            return NONE.getText();
        }

        /// <summary>
        /// Matches the constant name ignoring case, so "all" gives 2; unknown text gives 0.
        /// </summary>
        public static int getOrdinalFromString(string text) {
            foreach (EmptyLines c in values())
                if (c.getText().Equals(text, StringComparison.OrdinalIgnoreCase))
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
        /// Accepts exactly the strings that getFromString matches, so a true result means that call
        /// will not throw.
        /// </summary>
        public static bool checkFromStringOK(string s) {
            foreach (EmptyLines c in values())
                if (c.getText().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// code-textencoding i.e. getName()
        /// </summary>
        /// <returns></returns>
        public string getName() {
            // For example ALL gives "EMPTYLINES_ALL".
            return GetType().Name.ToUpper() + "_" + getText();
        }

        // wird für whats new benötigt
        public int getOrdinal() {
            return ordinal();
        }


        /// <summary>
        /// liste der sprachcodierten ennums
        /// als text=name
        /// </summary>
        /// <returns></returns>
        public static string[] getTextArray() {
            // Produces "NONE", "ONE", "ALL" in ordinal order.
            EmptyLines[] ccArr = values();
            string[] arr = new string[ccArr.Length];
            for (int i = 0; i < ccArr.Length; i++)
                arr[i] = ccArr[i].getText();
            return arr;
        }


        /**
         * anlehnung an java enum
         */

        public static EmptyLines[] values() {
            return valueList.ToArray();
        }

        public int ordinal() {
            return ordinalValue;
        }

        public override string ToString() {
            return nameValue;
        }

        /// <summary>
        /// Requires an exact, case-sensitive name and throws ArgumentException otherwise.
        /// </summary>
        public static EmptyLines valueOf(string name) {
            foreach (EmptyLines enumInstance in EmptyLines.valueList)
                if (enumInstance.nameValue == name)
                    return enumInstance;
            throw new ArgumentException(name);
        }

    } // end of class
}
