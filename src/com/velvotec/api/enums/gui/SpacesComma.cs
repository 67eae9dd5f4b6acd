/*
 * Defines five comma-spacing options as Java-style enum instances, each with an ordinal from 0 to
 * 4 and a display text. The static constructor adds the instances to a list in field order, and
 * values() returns a copy of it. Each static lookup walks that copy to turn a constant name into
 * an instance or ordinal, or an ordinal into an instance or name. Misses return NONE, "NONE" or 0,
 * while valueOf throws.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace com.velvotec.api.enums.gui {
    /// <summary>
    /// replaces FormatCommaSpaces
    /// </summary>
    public sealed class SpacesComma {

        /// <summary>
        /// Construction order fixes the ordinals: NONE 0, NOAROUND 1, ONEBEFORE 2, ONEAFTER 3,
        /// ONEAROUND 4. A stored number keeps its meaning only while this order is unchanged.
        /// </summary>
        public static readonly SpacesComma NONE = new SpacesComma("NONE", InnerEnum.NONE, "Keep unchanged");
        public static readonly SpacesComma NOAROUND = new SpacesComma("NOAROUND", InnerEnum.NOAROUND, "No Spaces");
        public static readonly SpacesComma ONEBEFORE = new SpacesComma("ONEBEFORE", InnerEnum.ONEBEFORE, "One Space before");
        public static readonly SpacesComma ONEAFTER = new SpacesComma("ONEAFTER", InnerEnum.ONEAFTER, "One Space after");
        public static readonly SpacesComma ONEAROUND = new SpacesComma("ONEAROUND", InnerEnum.ONEAROUND, "One Space around");

        private static readonly List<SpacesComma> valueList = new List<SpacesComma>();

        static SpacesComma() {
            valueList.Add(NONE);
            valueList.Add(NOAROUND);
            valueList.Add(ONEBEFORE);
            valueList.Add(ONEAFTER);
            valueList.Add(ONEAROUND);
        }

        public enum InnerEnum {
            NONE,
            NOAROUND,
            ONEBEFORE,
            ONEAFTER,
            ONEAROUND
        }

        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        private static int nextOrdinal = 0;

        private string guiText;

        private SpacesComma(string name, InnerEnum innerEnum, string s) {
            guiText = s;

            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        public string getGuiText() {
            return guiText;
        }

        /// <param name="s">as stored in config file</param>
        /// <returns></returns>
        public static SpacesComma getFromString(string s) {
            // Comparison ignores case, so "OneAfter" yields ONEAFTER; null or unknown input yields
            // NONE instead of an error.
            foreach (SpacesComma c in values())
                if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return NONE;
        }

        /// <summary>
        /// to get the entry from config file store number
        /// (encapsulates code encoding/decoding)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static SpacesComma getFromOrdinal(int i) {
            // Any number outside 0 to 4, including a negative one, yields NONE.
            foreach (SpacesComma c in values())
                if (c.ordinal() == i)
                    return c;
            return NONE;
        }


        /// <summary>
        /// Tests against getText(), the constant name, so it accepts exactly the strings that
        /// getFromString resolves to a real member.
        /// </summary>
        public static bool checkFromStringOK(string s) {
            foreach (SpacesComma c in values())
                if (c.getText().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// For example "onebefore" gives 2; unknown text gives 0, which is also NONE's ordinal.
        /// </summary>
        public static int getOrdinalFromString(string text) {
            foreach (SpacesComma c in values())
                if (c.ToString().Equals(text, StringComparison.OrdinalIgnoreCase))
                    return c.ordinal();
            return 0;
        }

        /// <summary>
        /// to get GUI text from config file store number
        /// (encapsulates code encoding/decoding)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string getTextFromOrdinal(int i) {
            // Returns the constant name rather than the display text: 3 gives "ONEAFTER", and a
            // number with no match gives "NONE".
            foreach (SpacesComma c in values())
                if (c.ordinal() == i)
                    return c.ToString();
            return NONE.getText();
        }

        // wird für whats new benötigt
        public int getOrdinal() {
            // Same value as ordinal().
            return ordinal();
        }

        /// <summary>
        /// May be different from code-textencoding i.e. getName()
        /// </summary>
        /// <returns></returns>
        public string getText() {
            return ToString();
        }

        /// <summary>
        /// code-textencoding i.e. getName()
        /// </summary>
        /// <returns></returns>
        public string getName() {
            // For example ONEBEFORE gives "SPACESCOMMA_ONEBEFORE".
            return GetType().Name.ToUpper() + "_" + getText();
        }

        /// <summary>
        /// Returns a new array of the five names in ordinal order.
        /// </summary>
        public static string[] getTextArray() {
            SpacesComma[] ccArr = values();
            string[] arr = new string[ccArr.Length];
            for (int i = 0; i < ccArr.Length; i++)
                arr[i] = ccArr[i].getText();
            return arr;
        }

        // anlehnung an java enum

        public static SpacesComma[] values() {
            // Returns a fresh copy each call, so callers cannot change the shared list through it.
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
        public static SpacesComma valueOf(string name) {
            foreach (SpacesComma enumInstance in SpacesComma.valueList)
                if (enumInstance.nameValue == name)
                    return enumInstance;
            throw new ArgumentException(name);
        }

    } // end of class
}
