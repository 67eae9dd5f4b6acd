/*
 * Defines three options for spaces around an equals sign as Java-style enum instances. Each has an
 * ordinal from 0 to 2, set by field order, and a display text. The static constructor collects
 * them in that order into a list that values() copies. The static lookups map constant names,
 * which double as text, to instances or ordinals and back, returning NONE, "NONE" or 0 on a miss;
 * valueOf throws instead.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace com.velvotec.api.enums.gui {
    /// <summary>
    /// replaces FormatEqualSpaces
    /// </summary>
    public sealed class SpacesEqual {


        /// <summary>
        /// Ordinals follow construction order: NONE 0, NOAROUND 1, ONEAROUND 2. Reordering the
        /// fields shifts every stored number.
        /// </summary>
        public static readonly SpacesEqual NONE = new SpacesEqual("NONE", InnerEnum.NONE, "Keep unchanged");
        public static readonly SpacesEqual NOAROUND = new SpacesEqual("NOAROUND", InnerEnum.NOAROUND, "No Spaces");
        public static readonly SpacesEqual ONEAROUND = new SpacesEqual("ONEAROUND", InnerEnum.ONEAROUND, "One Space around");

        private static readonly List<SpacesEqual> valueList = new List<SpacesEqual>();

        static SpacesEqual() {
            valueList.Add(NONE);
            valueList.Add(NOAROUND);
            valueList.Add(ONEAROUND);
        }

        public enum InnerEnum {
            NONE,
            NOAROUND,
            ONEAROUND
        }

        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        private static int nextOrdinal = 0;

        private string guiText;

        private SpacesEqual(string name, InnerEnum innerEnum, string s) {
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
        /// input gives NONE.
        /// </summary>
        public static SpacesEqual getFromString(string s) {
            foreach (SpacesEqual c in values())
                if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return NONE;
        }

        /// <summary>
        /// For example "ONEAROUND" gives 2; unknown text gives 0, NONE's ordinal.
        /// </summary>
        public static int getOrdinalFromString(string text) {
            foreach (SpacesEqual c in values())
                if (c.ToString().Equals(text, StringComparison.OrdinalIgnoreCase))
                    return c.ordinal();
            return 0;
        }

        /// <summary>
        /// to get the entry from config file store number
        /// (encapsulates code encoding/decoding)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static SpacesEqual getFromOrdinal(int i) {
            // A number outside 0 to 2 matches nothing and yields NONE.
            foreach (SpacesEqual c in values())
                if (c.ordinal() == i)
                    return c;
            return NONE;
        }

        /// <summary>
        /// Uses getText(), which is the constant name, so it accepts the same strings getFromString
        /// resolves to a real member.
        /// </summary>
        public static bool checkFromStringOK(string s) {
            foreach (SpacesEqual c in values())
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
            // Returns the constant name, not the display text: 1 gives "NOAROUND" rather than "No
            // Spaces". A number with no match gives "NONE".
            foreach (SpacesEqual c in values())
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
        /// Produces "NONE", "NOAROUND", "ONEAROUND" in ordinal order.
        /// </summary>
        public static string[] getTextArray() {
            SpacesEqual[] ccArr = values();
            string[] arr = new string[ccArr.Length];
            for (int i = 0; i < ccArr.Length; i++)
                arr[i] = ccArr[i].getText();
            return arr;
        }

        /// <summary>
        /// code-textencoding i.e. getName()
        /// </summary>
        /// <returns></returns>
        public string getName() {
            // For example NOAROUND gives "SPACESEQUAL_NOAROUND".
            return GetType().Name.ToUpper() + "_" + getText();
        }

        // anlehnung an java enum

        public static SpacesEqual[] values() {
            return valueList.ToArray();
        }

        public int ordinal() {
            return ordinalValue;
        }

        public override string ToString() {
            return nameValue;
        }

        /// <summary>
        /// Requires an exact, case-sensitive name; a miss throws ArgumentException carrying that
        /// name.
        /// </summary>
        public static SpacesEqual valueOf(string name) {
            foreach (SpacesEqual enumInstance in SpacesEqual.valueList)
                if (enumInstance.nameValue == name)
                    return enumInstance;
            throw new ArgumentException(name);
        }

    } // end of class
}
