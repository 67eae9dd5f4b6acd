using System;
using System.Collections.Generic;

namespace com.velvotec.api.enums.gui {
    /// <summary>
    /// output language: plain SQL or SQL wrapped as string code.
    /// wrappers are format strings: {0} = variable name (Option.MY_VARIABLENAME), {1} = line separator
    /// </summary>
    public sealed class FormatLanguage {

        public static readonly FormatLanguage SQL = new FormatLanguage("SQL", InnerEnum.SQL, "SQL", "", "", "{1}", "");
        public static readonly FormatLanguage VBSTRING5 = new FormatLanguage("VBSTRING5", InnerEnum.VBSTRING5, "VB String", "{0} = \"\"{1}", "{0} = {0} & \"", "\" & vbCrLf{1}", "");

        private static readonly List<FormatLanguage> valueList = new List<FormatLanguage>();

        static FormatLanguage() {
            valueList.Add(SQL);
            valueList.Add(VBSTRING5);
        }

        public enum InnerEnum {
            SQL,
            VBSTRING5
        }

        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        private static int nextOrdinal = 0;

        private readonly string guiText;
        private readonly string sqlStart;
        private readonly string sqlLineStart;
        private readonly string sqlLineEnd;
        private readonly string sqlEnd;

        private FormatLanguage(string name, InnerEnum innerEnum, string s, string start, string lineStart, string lineEnd, string end) {
            guiText = s;
            sqlStart = start;
            sqlLineStart = lineStart;
            sqlLineEnd = lineEnd;
            sqlEnd = end;

            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        /// <summary>
        /// s used for building the gui elements and as storage value of Option.OUTPUT_LANGUAGE
        /// </summary>
        public string getGuiText() {
            return guiText;
        }

        public static FormatLanguage getFromGuiText(string s) {
            foreach (FormatLanguage c in values())
                if (c.guiText.Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return SQL;
        }

        public string getSqlStart() {
            return sqlStart;
        }

        public string getSqlLineStart() {
            return sqlLineStart;
        }

        public string getSqlLineEnd() {
            return sqlLineEnd;
        }

        public string getSqlEnd() {
            return sqlEnd;
        }


        // anlehnung an java enum

        public static FormatLanguage[] values() {
            return valueList.ToArray();
        }

        public int ordinal() {
            return ordinalValue;
        }

        public override string ToString() {
            return nameValue;
        }

    } // end of class
}
