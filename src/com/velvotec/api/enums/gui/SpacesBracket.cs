/*
 * Defines five bracket-spacing options as Java-style enum instances. Their ordinals run 0 to 4 in
 * field order, and each carries a display text. A static list filled in that order backs values(),
 * and every static lookup scans a copy of it to convert between constant name, ordinal and
 * instance. Unknown names or numbers fall back to NONE or 0; valueOf alone throws.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace com.velvotec.api.enums.gui {
    /// <summary>
    /// replaces FormatBracketSpaces
    /// </summary>
    public sealed class SpacesBracket {

        /// <summary>
        /// Ordinals follow construction order: NONE 0, NOAROUND 1, ONEINSIDE 2, ONEOUTSIDE 3,
        /// ONEAROUND 4. Inserting or reordering fields changes what a stored number means.
        /// </summary>
        public static readonly SpacesBracket NONE = new SpacesBracket("NONE", InnerEnum.NONE, "Keep unchanged");
        public static readonly SpacesBracket NOAROUND = new SpacesBracket("NOAROUND", InnerEnum.NOAROUND, "No Spaces");
        public static readonly SpacesBracket ONEINSIDE = new SpacesBracket("ONEINSIDE", InnerEnum.ONEINSIDE, "One Space inside");
        public static readonly SpacesBracket ONEOUTSIDE = new SpacesBracket("ONEOUTSIDE", InnerEnum.ONEOUTSIDE, "One Space outside");
        public static readonly SpacesBracket ONEAROUND = new SpacesBracket("ONEAROUND", InnerEnum.ONEAROUND, "One Space around");

        private static readonly List<SpacesBracket> valueList = new List<SpacesBracket>();

        static SpacesBracket() {
            valueList.Add(NONE);
            valueList.Add(NOAROUND);
            valueList.Add(ONEINSIDE);
            valueList.Add(ONEOUTSIDE);
            valueList.Add(ONEAROUND);
        }

        public enum InnerEnum {
            NONE,
            NOAROUND,
            ONEINSIDE,
            ONEOUTSIDE,
            ONEAROUND
        }

        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        private static int nextOrdinal = 0;

        private string guiText;

        private SpacesBracket(string name, InnerEnum innerEnum, string s) {
            guiText = s;

            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        public string getGuiText() {
            return guiText;
        }

        /// <summary>
        /// Matches the constant name ignoring case, so "noaround" yields NOAROUND; null or unknown
        /// input yields NONE.
        /// </summary>
        public static SpacesBracket getFromString(string s) {
            foreach (SpacesBracket c in values())
                if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return NONE;
        }

        /// <summary>
        /// For example "oneoutside" gives 3; unknown text gives 0, NONE's ordinal.
        /// </summary>
        public static int getOrdinalFromString(string text) {
            foreach (SpacesBracket c in values())
                if (c.ToString().Equals(text, StringComparison.OrdinalIgnoreCase))
                    return c.ordinal();
            return 0;
        }

        /// <summary>
        /// Compares against getText(), which is the constant name, so a true result means
        /// getFromString finds a real match rather than its fallback.
        /// </summary>
        public static bool checkFromStringOK(string s) {
            foreach (var c in values())
                if (c.getText().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// Scans the five instances; any number outside 0 to 4 yields NONE.
        /// </summary>
        public static SpacesBracket getFromOrdinal(int i) {
            foreach (SpacesBracket c in values())
                if (c.ordinal() == i)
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
            // Returns the constant name, not the display text: 2 gives "ONEINSIDE" rather than
            // "One Space inside". A number with no match gives "NONE".
            foreach (SpacesBracket c in values())
                if (c.ordinal() == i)
                    return c.ToString();
            return NONE.getText();
        }

        /// <summary>
        /// May be different from code-textencoding i.e. getName()
        /// </summary>
        /// <returns></returns>
        public string getText() {
            return ToString();
        }

        // wird für whats new benötigt
        public int getOrdinal() {
            // Same value as ordinal().
            return ordinal();
        }

        /// <summary>
        /// code-textencoding i.e. getName()
        /// </summary>
        /// <returns></returns>
        public string getName() {
            // For example ONEINSIDE gives "SPACESBRACKET_ONEINSIDE".
            return GetType().Name.ToUpper() + "_" + getText();
        }

        /// <summary>
        /// Builds a new array in ordinal order, so index i holds the text of the member with
        /// ordinal i.
        /// </summary>
        public static string[] getTextArray() {
            SpacesBracket[] ccArr = values();
            string[] arr = new string[ccArr.Length];
            for (int i = 0; i < ccArr.Length; i++)
                arr[i] = ccArr[i].getText();
            return arr;
        }


        // anlehnung an java enum

        public static SpacesBracket[] values() {
            return valueList.ToArray();
        }

        public int ordinal() {
            return ordinalValue;
        }

        public override string ToString() {
            return nameValue;
        }

        /// <summary>
        /// Requires an exact, case-sensitive name; an unknown name throws ArgumentException
        /// carrying that name.
        /// </summary>
        public static SpacesBracket valueOf(string name) {
            foreach (SpacesBracket enumInstance in SpacesBracket.valueList)
                if (enumInstance.nameValue == name)
                    return enumInstance;
            throw new ArgumentException(name);
        }


    } // end of class
}
