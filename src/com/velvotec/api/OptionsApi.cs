using System;
using System.Collections.Generic;
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;

namespace com.velvotec.api
{
    /// <summary>
    /// the value of every Option as string (default Option.getDefault());
    /// bool as "True"/"False", gui enums as getText(), DB and FormatLanguage as getGuiText()
    /// </summary>
    public class OptionsApi
    {
        private readonly Dictionary<Option, string> values = new Dictionary<Option, string>();

        public OptionsApi()
        {
            foreach (Option o in Option.values())
            {
                values[o] = o.getDefault();
            }
        }

        public virtual string get(Option o)
        {
            return values[o];
        }

        public virtual void set(Option o, string s)
        {
            values[o] = s;
        }

        public virtual void set(Option o, bool b)
        {
            set(o, b.ToString());
        }

        public virtual bool ist(Option o)
        {
            return get(o).Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public virtual bool istnot(Option o)
        {
            return !ist(o);
        }

        public virtual int getInt(Option o)
        {
            return int.Parse(get(o));
        }

        public virtual DB getDb()
        {
            return DB.getFromGuiText(get(Option.SRCE_DB));
        }

        public virtual bool ist(DB db)
        {
            return getDb() == db;
        }

        public virtual bool istnot(DB db)
        {
            return !ist(db);
        }

        public virtual bool ist(FormatLanguage f)
        {
            return getLanguage() == f;
        }

        public virtual bool ist(CaseKeyword c)
        {
            return isText(Option.CASE_KEYWORDS, c.getText());
        }

        public virtual bool ist(CaseStatement c)
        {
            return isText(Option.CASE_STATEMENT, c.getText());
        }

        public virtual bool ist(CaseNonKeyword c)
        {
            return isText(Option.CASE_NONKEYWORDS, c.getText());
        }

        public virtual bool ist(SpacesBracket c)
        {
            return isText(Option.WHSP_BRACKET, c.getText());
        }

        public virtual bool ist(SpacesComma c)
        {
            return isText(Option.WHSP_COMMA, c.getText());
        }

        public virtual bool ist(SpacesEqual c)
        {
            return isText(Option.WHSP_EQUAL, c.getText());
        }

        public virtual bool ist(EmptyLines c)
        {
            return isText(Option.EDIT_DELETE_EMPTYLINES, c.getText());
        }

        public virtual bool ist(SQLAutoIndent.InnerEnum c)
        {
            return SQLAutoIndent.getFromString(get(Option.GEN_SQL_AUTO_IND)).innerEnumValue == c;
        }

        private bool isText(Option o, string text)
        {
            return get(o).Equals(text, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// spaces per indent level; with tabs the width of one tab
        /// </summary>
        public virtual int getSpacesPerLvl()
        {
            return ist(Option.EDIT_USE_TABS_INDENT) ? getInt(Option.GEN_NBR_SP_TAB) : getInt(Option.GEN_NBR_SPACES_INDENT);
        }

        public virtual string getLineSeparator()
        {
            return Environment.NewLine;
        }

        public virtual string getSqlStart()
        {
            return wrap(getLanguage().getSqlStart());
        }

        public virtual string getSqlLineStart()
        {
            return wrap(getLanguage().getSqlLineStart());
        }

        public virtual string getSqlLineEnd()
        {
            return wrap(getLanguage().getSqlLineEnd());
        }

        public virtual string getSqlEnd()
        {
            return wrap(getLanguage().getSqlEnd());
        }

        private FormatLanguage getLanguage()
        {
            return FormatLanguage.getFromGuiText(get(Option.OUTPUT_LANGUAGE));
        }

        private string wrap(string format)
        {
            return string.Format(format, get(Option.MY_VARIABLENAME), getLineSeparator());
        }
    }
}
