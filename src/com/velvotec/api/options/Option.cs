/*
 * Defines a closed set of named configuration settings as a class with one static readonly
 * instance per setting, so each setting can carry more than a plain enum could: a string ID, a
 * value Type and a default value stored as text. The static field initializers build the instances
 * in declaration order, and each constructor takes the next ordinal from a shared counter. The
 * static constructor then copies the same instances, in the same order, into a private list. Every
 * lookup by ordinal, name or ID is a linear scan over a fresh array copy of that list, so
 * declaration order, list order and ordinal must stay in step.
 */
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.velvotec.api.options
{
    /// <summary>
    /// Sealed and with only internal constructors, so code outside this assembly can neither
    /// subclass it nor create further settings; the static fields below hold one object per
    /// setting. Equals is not overridden, so comparing two settings with == or Equals compares
    /// references, which works because each field refers to a single shared instance.
    /// </summary>
    public sealed class Option
    {

        /// <summary>
        /// General constructor for settings whose value belongs to one of the enum-like types: c
        /// records that type and defValue its default already rendered as text, so getDefault
        /// returns a string for every setting whatever its type. The other three overloads are
        /// shorthands that supply typeof(bool), typeof(string) or typeof(int) themselves and
        /// convert the default to text before storing it.
        /// </summary>
        internal Option(string name, InnerEnum innerEnum, string s, Type c, string defValue)
        {
            this.defaultValue = defValue;
            this.optionClass = c;
            this.id = s;
            nameValue = name;
            // Post-increment hands out the counter's current value and then advances it, so the
            // first instance built gets 0, the next gets 1, and so on. Static field initializers
            // run in textual order, so a setting's ordinal is its position among the field
            // declarations; moving a declaration changes its ordinal and the ordinal of every
            // setting after it.
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        /// <summary>
        /// Shorthand for on/off settings. The flag is kept as text through bool.ToString, which in
        /// .NET yields "True" or "False" with a capital first letter, so code that reads the
        /// default back should parse it without regard to case (bool.Parse accepts either) rather
        /// than compare it to lowercase literals.
        /// </summary>
        internal Option(string name, InnerEnum innerEnum, string s, bool b)
        {
            this.defaultValue = b.ToString();
            this.optionClass = typeof(bool);
            this.id = s;
            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        /// <summary>
        /// Shorthand for free-text settings. The given text is stored exactly as passed, with no
        /// trimming and no check of its content, so whitespace such as the single space used by
        /// VARIABLETYPES, or escaped quote characters, are kept as they are.
        /// </summary>
        internal Option(string name, InnerEnum innerEnum, string s, String def)
        {
            this.defaultValue = def;
            this.optionClass = typeof(string);
            this.id = s;
            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        /// <summary>
        /// Shorthand for numeric settings. The number is kept as its decimal text via int.ToString,
        /// so 8 becomes "8" and 9999 becomes "9999"; getOptionClass then reports typeof(int), which
        /// tells a caller that the text holds a whole number.
        /// </summary>
        internal Option(string name, InnerEnum innerEnum, string s, int i)
        {
            this.defaultValue = i.ToString();
            this.optionClass = typeof(int);
            this.id = s;
            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        /// <summary>
        /// Counts settings by copying the whole list into a new array and taking its length. With
        /// the declarations below that is 253, one more than the highest ordinal, 252, so valid
        /// ordinals run from 0 to getLength() - 1. Each call allocates a new array, so keep the
        /// result in a local when looping.
        /// </summary>
        public static int getLength()
        {
            return values().Length;
        }

        /// <summary>
        /// Alias of ordinal(): the zero-based position fixed at construction, for example 0 for
        /// RELEASE_GUI, 1 for OUTPUT_LANGUAGE and 2 for GEN_NBR_SPACES_INDENT.
        /// </summary>
        public int getPos()
        {
            return ordinal();
        }

        /// <summary>
        /// Linear scan over a fresh copy of the list that returns the first setting whose ordinal
        /// equals i. Because ordinals match list positions, an in-range value behaves like an index
        /// lookup, for example 3 gives CASE_KEYWORDS; a negative or too large value returns null
        /// instead of throwing, so callers must check the result before use.
        /// </summary>
        public static Option getFromOrdinal(int i)
        {
            foreach (Option c in values())
            {
                if (c.ordinal() == i)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches s against each setting's name, as returned by ToString, using ordinal comparison
        /// that ignores case, so "lbb_comma" and "LBB_COMMA" both give LBB_COMMA. An unknown name,
        /// or null, matches nothing and yields null. valueOf, by contrast, compares names
        /// case-sensitively and throws when nothing matches.
        /// </summary>
        public static Option getFromString(String s)
        {
            foreach (Option c in values())
            {
                // String.Equals with a StringComparison returns false when its argument is null,
                // so a null s falls through the loop to the null result instead of raising an
                // exception here.
                if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// Translates a setting's ID into its name: "ID002" and "id002" both give
        /// "GEN_NBR_SPACES_INDENT". Case is ignored but padding is not, so "ID2" matches nothing
        /// and the result is null. The method returns the name, not the setting; pass the name to
        /// getFromString to reach the instance itself.
        /// </summary>
        public static String getNameFromID(String s)
        {
            foreach (Option c in values())
            {
                // IDs and ordinals follow different numbering, so the ID has to be compared as a
                // whole string; the number inside it cannot be used as an index into values().
                if (c.getID().Equals(s, StringComparison.OrdinalIgnoreCase))
                {
                    return c.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same case-insensitive name match as getFromString but yields the ordinal
        /// instead of the instance, and -1 instead of null when nothing matches; for example
        /// "case_keywords" gives 3. Callers must test for -1 before using the result as an index,
        /// since values()[-1] throws.
        /// </summary>
        public static int getOrdinalFromString(String s)
        {
            foreach (Option c in values())
            {
                if (c.ToString().Equals(s, System.StringComparison.OrdinalIgnoreCase))
                {
                    return c.ordinal();
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the default as text for every setting, whatever its value type; the type to
        /// convert it into comes from getOptionClass. For example GEN_NBR_SPACES_INDENT gives "8",
        /// EDIT_DEL_SPACES gives "True" and SRCE_QUOTECHAR gives a single apostrophe.
        /// </summary>
        public String getDefault()
        {
            return defaultValue;
        }

        /// <summary>
        /// The ID is a key of its own, separate from both name and ordinal; within this class
        /// getNameFromID is the only lookup that starts from it.
        /// </summary>
        public String getID()
        {
            return id;
        }

        /// <summary>
        /// Reports typeof(bool), typeof(int) or typeof(string) for settings built with the
        /// shorthand constructors, and the type passed explicitly otherwise, such as FormatLanguage
        /// for OUTPUT_LANGUAGE or DB for SRCE_DB. Callers can use it to decide how to interpret the
        /// text from getDefault.
        /// </summary>
        public Type getOptionClass()
        {
            return optionClass;
        }
        /// <summary>
        /// Declared first, so its ordinal is 0 and it comes first in values(). The string literal
        /// argument selects the string overload, so its option class is string.
        /// </summary>
        public static readonly Option RELEASE_GUI = new Option("RELEASE_GUI", InnerEnum.RELEASE_GUI, "ID000", "VelvoTec 6.25.10.31");
        /// <summary>
        /// Uses the Type overload: the default text comes from calling getGuiText on a
        /// FormatLanguage member while this class is being initialized, so that type has to be
        /// usable at that moment. The text is stored once in a readonly field and is not read again
        /// from FormatLanguage afterwards.
        /// </summary>
        public static readonly Option OUTPUT_LANGUAGE = new Option("OUTPUT_LANGUAGE", InnerEnum.OUTPUT_LANGUAGE, "ID001", typeof(com.velvotec.api.enums.gui.FormatLanguage), FormatLanguage.SQL.getGuiText());
        /// <summary>
        /// The integer literal selects the int overload, so the default is kept as "8" and the
        /// option class is int.
        /// </summary>
        public static readonly Option GEN_NBR_SPACES_INDENT = new Option("GEN_NBR_SPACES_INDENT", InnerEnum.GEN_NBR_SPACES_INDENT, "ID002", 8);
        /// <summary>
        /// Same pattern as OUTPUT_LANGUAGE, but the text comes from getText. Among the enum-typed
        /// settings here, only FormatLanguage and DB are read through getGuiText; all the others
        /// use getText.
        /// </summary>
        public static readonly Option CASE_KEYWORDS = new Option("CASE_KEYWORDS", InnerEnum.CASE_KEYWORDS, "ID003", typeof(com.velvotec.api.enums.gui.CaseKeyword), CaseKeyword.NONE.getText());
        public static readonly Option GEN_NBR_SP_TAB = new Option("GEN_NBR_SP_TAB", InnerEnum.GEN_NBR_SP_TAB, "ID004", 4);
        public static readonly Option GEN_SQL_AUTO_IND = new Option("GEN_SQL_AUTO_IND", InnerEnum.GEN_SQL_AUTO_IND, "ID005", typeof(com.velvotec.api.enums.gui.SQLAutoIndent), SQLAutoIndent.NONE.getText());
        /// <summary>
        /// The bool literal selects the bool overload, so the stored default is "True" and the
        /// option class is bool.
        /// </summary>
        public static readonly Option EDIT_DEL_SPACES = new Option("EDIT_DEL_SPACES", InnerEnum.EDIT_DEL_SPACES, "ID006", true);
        /// <summary>
        /// The literal holds one apostrophe character; since it goes through the string overload,
        /// the option class is string, not char.
        /// </summary>
        public static readonly Option SRCE_QUOTECHAR = new Option("SRCE_QUOTECHAR", InnerEnum.SRCE_QUOTECHAR, "ID007", "'");
        public static readonly Option IND_DOUBLEMASTERKEYWORD = new Option("IND_DOUBLEMASTERKEYWORD", InnerEnum.IND_DOUBLEMASTERKEYWORD, "ID008", false);
        public static readonly Option GEN_ALWAYS_EXTRACT = new Option("GEN_ALWAYS_EXTRACT", InnerEnum.GEN_ALWAYS_EXTRACT, "ID009", false);
        public static readonly Option GEN_ALWAYS_GENERATE = new Option("GEN_ALWAYS_GENERATE", InnerEnum.GEN_ALWAYS_GENERATE, "ID010", false);
        public static readonly Option LB_DOUBLEUNION = new Option("LB_DOUBLEUNION", InnerEnum.LB_DOUBLEUNION, "ID011", true);
        public static readonly Option LBB_COMMA = new Option("LBB_COMMA", InnerEnum.LBB_COMMA, "ID012", false);
        public static readonly Option LBA_COMMA = new Option("LBA_COMMA", InnerEnum.LBA_COMMA, "ID013", true);
        public static readonly Option LBB_AND = new Option("LBB_AND", InnerEnum.LBB_AND, "ID014", true);
        public static readonly Option LBA_AND = new Option("LBA_AND", InnerEnum.LBA_AND, "ID015", false);
        public static readonly Option LBA_SELECTBRACKET = new Option("LBA_SELECTBRACKET", InnerEnum.LBA_SELECTBRACKET, "ID016", true);
        public static readonly Option LBA_CONDITIONBRACKET = new Option("LBA_CONDITIONBRACKET", InnerEnum.LBA_CONDITIONBRACKET, "ID017", true);
        public static readonly Option GEN_DECIMALPOINT_IS_COMMA = new Option("GEN_DECIMALPOINT_IS_COMMA", InnerEnum.GEN_DECIMALPOINT_IS_COMMA, "ID018", true);
        public static readonly Option EDIT_GENERATE_CODE = new Option("EDIT_GENERATE_CODE", InnerEnum.EDIT_GENERATE_CODE, "ID019", false);
        public static readonly Option SRCE_IS_ENCLOSED = new Option("SRCE_IS_ENCLOSED", InnerEnum.SRCE_IS_ENCLOSED, "ID020", false);
        /// <summary>
        /// The escaped literal is a single double-quote character, again stored with option class
        /// string.
        /// </summary>
        public static readonly Option SRCE_IS_ENCLOSED_CHAR = new Option("SRCE_IS_ENCLOSED_CHAR", InnerEnum.SRCE_IS_ENCLOSED_CHAR, "ID021", "\"");
        /// <summary>
        /// Stored as the text "9999" with option class int, like the other numeric defaults.
        /// </summary>
        public static readonly Option LB_PAGEWIDTH = new Option("LB_PAGEWIDTH", InnerEnum.LB_PAGEWIDTH, "ID022", 9999);
        public static readonly Option COLOR_SQL = new Option("COLOR_SQL", InnerEnum.COLOR_SQL, "ID023", true);
        public static readonly Option IND_IF_THEN = new Option("IND_IF_THEN", InnerEnum.IND_IF_THEN, "ID024", false);
        public static readonly Option IND_IF_ELSE = new Option("IND_IF_ELSE", InnerEnum.IND_IF_ELSE, "ID025", false);
        public static readonly Option LBB_CASE = new Option("LBB_CASE", InnerEnum.LBB_CASE, "ID026", true);
        public static readonly Option LB_WIDTH_SMALL_SQL = new Option("LB_WIDTH_SMALL_SQL", InnerEnum.LB_WIDTH_SMALL_SQL, "ID027", 10);
        public static readonly Option IND_AFT_SELECTBR = new Option("IND_AFT_SELECTBR", InnerEnum.IND_AFT_SELECTBR, "ID028", true);
        public static readonly Option EDIT_USE_TABS_INDENT = new Option("EDIT_USE_TABS_INDENT", InnerEnum.EDIT_USE_TABS_INDENT, "ID029", false);
        public static readonly Option IND_BEGIN_END = new Option("IND_BEGIN_END", InnerEnum.IND_BEGIN_END, "ID030", true);
        public static readonly Option ALI_EQUAL = new Option("ALI_EQUAL", InnerEnum.ALI_EQUAL, "ID031", true);
        public static readonly Option ALI_OPERATOR = new Option("ALI_OPERATOR", InnerEnum.ALI_OPERATOR, "ID032", true);
        /// <summary>
        /// The only setting whose type comes from the enums namespace instead of its gui
        /// sub-namespace; its default text is read through getGuiText, as for OUTPUT_LANGUAGE.
        /// </summary>
        public static readonly Option SRCE_DB = new Option("SRCE_DB", InnerEnum.SRCE_DB, "ID033", typeof(com.velvotec.api.enums.DB), DB.ANYSQL.getGuiText());
        public static readonly Option ALI_RIGHTKEYWORD = new Option("ALI_RIGHTKEYWORD", InnerEnum.ALI_RIGHTKEYWORD, "ID034", false);
        public static readonly Option EDIT_DEL_COMMENT = new Option("EDIT_DEL_COMMENT", InnerEnum.EDIT_DEL_COMMENT, "ID035", false);
        public static readonly Option WHSP_BRACKET = new Option("WHSP_BRACKET", InnerEnum.WHSP_BRACKET, "ID036", typeof(com.velvotec.api.enums.gui.SpacesBracket), SpacesBracket.NONE.getText());
        public static readonly Option LBA_IF = new Option("LBA_IF", InnerEnum.LBA_IF, "ID037", false);
        public static readonly Option LBB_IF_THEN = new Option("LBB_IF_THEN", InnerEnum.LBB_IF_THEN, "ID038", true);
        public static readonly Option LBA_IF_THEN = new Option("LBA_IF_THEN", InnerEnum.LBA_IF_THEN, "ID039", true);
        public static readonly Option WHSP_COMMA = new Option("WHSP_COMMA", InnerEnum.WHSP_COMMA, "ID040", typeof(com.velvotec.api.enums.gui.SpacesComma), SpacesComma.NONE.getText());
        public static readonly Option LBA_IF_ELSE = new Option("LBA_IF_ELSE", InnerEnum.LBA_IF_ELSE, "ID041", true);
        public static readonly Option LBA_CASE = new Option("LBA_CASE", InnerEnum.LBA_CASE, "ID042", true);
        public static readonly Option LBA_CASE_WHEN = new Option("LBA_CASE_WHEN", InnerEnum.LBA_CASE_WHEN, "ID043", true);
        public static readonly Option LBB_CASE_END = new Option("LBB_CASE_END", InnerEnum.LBB_CASE_END, "ID044", true);
        public static readonly Option WHSP_EQUAL = new Option("WHSP_EQUAL", InnerEnum.WHSP_EQUAL, "ID045", typeof(com.velvotec.api.enums.gui.SpacesEqual), SpacesEqual.NONE.getText());
        public static readonly Option LBA_CASE_THEN = new Option("LBA_CASE_THEN", InnerEnum.LBA_CASE_THEN, "ID046", true);
        public static readonly Option LBA_CASE_ELSE = new Option("LBA_CASE_ELSE", InnerEnum.LBA_CASE_ELSE, "ID047", true);
        public static readonly Option IND_CASE_WHEN = new Option("IND_CASE_WHEN", InnerEnum.IND_CASE_WHEN, "ID048", false);
        public static readonly Option ALI_AS = new Option("ALI_AS", InnerEnum.ALI_AS, "ID049", true);
        public static readonly Option ALI_COMMENT = new Option("ALI_COMMENT", InnerEnum.ALI_COMMENT, "ID050", true);
        public static readonly Option ALI_DECLARATION = new Option("ALI_DECLARATION", InnerEnum.ALI_DECLARATION, "ID051", true);
        public static readonly Option LBB_CASE_THEN = new Option("LBB_CASE_THEN", InnerEnum.LBB_CASE_THEN, "ID052", true);
        public static readonly Option LBB_CASE_ELSE = new Option("LBB_CASE_ELSE", InnerEnum.LBB_CASE_ELSE, "ID053", true);
        public static readonly Option MY_VARIABLENAME = new Option("MY_VARIABLENAME", InnerEnum.MY_VARIABLENAME, "ID054", "SQL");
        public static readonly Option LBB_CASE_WHEN = new Option("LBB_CASE_WHEN", InnerEnum.LBB_CASE_WHEN, "ID055", true);
        public static readonly Option LBB_CASE_ANDOR = new Option("LBB_CASE_ANDOR", InnerEnum.LBB_CASE_ANDOR, "ID056", true);
        public static readonly Option EDIT_REPL_COMMENT = new Option("EDIT_REPL_COMMENT", InnerEnum.EDIT_REPL_COMMENT, "ID057", false);
        public static readonly Option LBB_CONCAT = new Option("LBB_CONCAT", InnerEnum.LBB_CONCAT, "ID058", false);
        public static readonly Option LBA_CONCAT = new Option("LBA_CONCAT", InnerEnum.LBA_CONCAT, "ID059", false);
        public static readonly Option ALI_CONCAT = new Option("ALI_CONCAT", InnerEnum.ALI_CONCAT, "ID060", true);
        public static readonly Option LBA_CASE_ANDOR = new Option("LBA_CASE_ANDOR", InnerEnum.LBA_CASE_ANDOR, "ID061", false);
        public static readonly Option LBB_JOIN_ON = new Option("LBB_JOIN_ON", InnerEnum.LBB_JOIN_ON, "ID062", true);
        public static readonly Option LBB_JOIN = new Option("LBB_JOIN", InnerEnum.LBB_JOIN, "ID063", true);
        public static readonly Option SP_LB_NBR_COMMASPERLINE = new Option("SP_LB_NBR_COMMASPERLINE", InnerEnum.SP_LB_NBR_COMMASPERLINE, "ID064", 1);
        public static readonly Option LB_NBR_COMMASPERLINE = new Option("LB_NBR_COMMASPERLINE", InnerEnum.LB_NBR_COMMASPERLINE, "ID065", 1);
        public static readonly Option ALI_COMMA = new Option("ALI_COMMA", InnerEnum.ALI_COMMA, "ID066", true);
        public static readonly Option LB_WIDTH_SMALL_CASE = new Option("LB_WIDTH_SMALL_CASE", InnerEnum.LB_WIDTH_SMALL_CASE, "ID067", 10);
        public static readonly Option IND_JOIN = new Option("IND_JOIN", InnerEnum.IND_JOIN, "ID068", false);
        public static readonly Option IND_AFT_CONDITIONBR = new Option("IND_AFT_CONDITIONBR", InnerEnum.IND_AFT_CONDITIONBR, "ID069", true);
        /// <summary>
        /// Numeric default of zero, kept as the text "0" and not as an empty value, so parsing it
        /// as an int succeeds.
        /// </summary>
        public static readonly Option IND_INITIALVALUE = new Option("IND_INITIALVALUE", InnerEnum.IND_INITIALVALUE, "ID070", 0);
        public static readonly Option SRCE_USE_ESCAPECHARACTER = new Option("SRCE_USE_ESCAPECHARACTER", InnerEnum.SRCE_USE_ESCAPECHARACTER, "ID071", true);
        public static readonly Option EDIT_DELETE_EMPTYLINES = new Option("EDIT_DELETE_EMPTYLINES", InnerEnum.EDIT_DELETE_EMPTYLINES, "ID072", typeof(com.velvotec.api.enums.gui.EmptyLines), EmptyLines.NONE.getText());
        public static readonly Option ALI_ASPOSITION = new Option("ALI_ASPOSITION", InnerEnum.ALI_ASPOSITION, "ID073", false);
        public static readonly Option ALI_ASPOSITIONVALUE = new Option("ALI_ASPOSITIONVALUE", InnerEnum.ALI_ASPOSITIONVALUE, "ID074", 60);
        public static readonly Option WHSP_NONE_SQUARE_BRACKET = new Option("WHSP_NONE_SQUARE_BRACKET", InnerEnum.WHSP_NONE_SQUARE_BRACKET, "ID075", false);
        public static readonly Option LBB_LINECOMMENT = new Option("LBB_LINECOMMENT", InnerEnum.LBB_LINECOMMENT, "ID076", false);
        public static readonly Option LBB_BLOCKCOMMENT = new Option("LBB_BLOCKCOMMENT", InnerEnum.LBB_BLOCKCOMMENT, "ID077", true);
        public static readonly Option SP_LBB_COMMA = new Option("SP_LBB_COMMA", InnerEnum.SP_LBB_COMMA, "ID078", false);
        public static readonly Option SP_LBA_COMMA = new Option("SP_LBA_COMMA", InnerEnum.SP_LBA_COMMA, "ID079", true);
        /// <summary>
        /// The ID numbering jumps from ID079 to ID081 here, so from this setting on the ID number
        /// and the ordinal differ: this setting has ordinal 80.
        /// </summary>
        public static readonly Option EDIT_REPL_HOSTVARIABLE = new Option("EDIT_REPL_HOSTVARIABLE", InnerEnum.EDIT_REPL_HOSTVARIABLE, "ID081", false);
        public static readonly Option EDIT_REMOVEBRACKETS = new Option("EDIT_REMOVEBRACKETS", InnerEnum.EDIT_REMOVEBRACKETS, "ID082", false);
        public static readonly Option LB_ONELINESQL = new Option("LB_ONELINESQL", InnerEnum.LB_ONELINESQL, "ID083", false);
        public static readonly Option IND_AUTO_1STLINE = new Option("IND_AUTO_1STLINE", InnerEnum.IND_AUTO_1STLINE, "ID084", false);
        public static readonly Option IND_CASE_THEN = new Option("IND_CASE_THEN", InnerEnum.IND_CASE_THEN, "ID085", false);
        public static readonly Option IND_CASE_ELSE = new Option("IND_CASE_ELSE", InnerEnum.IND_CASE_ELSE, "ID086", false);
        public static readonly Option LBB_SELECTBRACKET = new Option("LBB_SELECTBRACKET", InnerEnum.LBB_SELECTBRACKET, "ID087", true);
        public static readonly Option LBB_CONDITIONBRACKET = new Option("LBB_CONDITIONBRACKET", InnerEnum.LBB_CONDITIONBRACKET, "ID088", false);
        public static readonly Option LBB_CLOSESELECTBRACKET = new Option("LBB_CLOSESELECTBRACKET", InnerEnum.LBB_CLOSESELECTBRACKET, "ID089", false);
        public static readonly Option LBA_CLOSESELECTBRACKET = new Option("LBA_CLOSESELECTBRACKET", InnerEnum.LBA_CLOSESELECTBRACKET, "ID090", false);
        public static readonly Option LBB_CLOSECONDITIONBRACKET = new Option("LBB_CLOSECONDITIONBRACKET", InnerEnum.LBB_CLOSECONDITIONBRACKET, "ID091", false);
        public static readonly Option LBA_CLOSECONDITIONBRACKET = new Option("LBA_CLOSECONDITIONBRACKET", InnerEnum.LBA_CLOSECONDITIONBRACKET, "ID092", false);
        public static readonly Option SP_LBB_OPENCONDITIONBR = new Option("SP_LBB_OPENCONDITIONBR", InnerEnum.SP_LBB_OPENCONDITIONBR, "ID093", true);
        public static readonly Option SP_LBA_OPENCONDITIONBR = new Option("SP_LBA_OPENCONDITIONBR", InnerEnum.SP_LBA_OPENCONDITIONBR, "ID094", true);
        /// <summary>
        /// The IDs jump again, from ID094 to ID097; this setting has ordinal 94 but ID097, so
        /// neither value can be worked out from the other.
        /// </summary>
        public static readonly Option SP_IND_CONDITIONBR = new Option("SP_IND_CONDITIONBR", InnerEnum.SP_IND_CONDITIONBR, "ID097", true);
        public static readonly Option SP_LBB_CLOSECONDITIONBR = new Option("SP_LBB_CLOSECONDITIONBR", InnerEnum.SP_LBB_CLOSECONDITIONBR, "ID098", true);
        public static readonly Option SP_LBA_CLOSECONDITIONBR = new Option("SP_LBA_CLOSECONDITIONBR", InnerEnum.SP_LBA_CLOSECONDITIONBR, "ID099", true);
        public static readonly Option SP_LBB_OPENPARMBRACKET = new Option("SP_LBB_OPENPARMBRACKET", InnerEnum.SP_LBB_OPENPARMBRACKET, "ID100", false);
        public static readonly Option SP_LBA_OPENPARMBRACKET = new Option("SP_LBA_OPENPARMBRACKET", InnerEnum.SP_LBA_OPENPARMBRACKET, "ID101", false);
        public static readonly Option SP_IND_PARMBRACKET = new Option("SP_IND_PARMBRACKET", InnerEnum.SP_IND_PARMBRACKET, "ID102", false);
        public static readonly Option SP_LBB_CLOSEPARMBRACKET = new Option("SP_LBB_CLOSEPARMBRACKET", InnerEnum.SP_LBB_CLOSEPARMBRACKET, "ID103", false);
        public static readonly Option SP_LBA_CLOSEPARMBRACKET = new Option("SP_LBA_CLOSEPARMBRACKET", InnerEnum.SP_LBA_CLOSEPARMBRACKET, "ID104", false);
        public static readonly Option NOFORMATBETWEEN = new Option("NOFORMATBETWEEN", InnerEnum.NOFORMATBETWEEN, "ID105", false);
        public static readonly Option NOFORMATSTART = new Option("NOFORMATSTART", InnerEnum.NOFORMATSTART, "ID106", "FORMAT_OFF");
        public static readonly Option NOFORMATEND = new Option("NOFORMATEND", InnerEnum.NOFORMATEND, "ID107", "FORMAT_ON");
        public static readonly Option LBB_OPENINSERTBRACKET = new Option("LBB_OPENINSERTBRACKET", InnerEnum.LBB_OPENINSERTBRACKET, "ID108", true);
        public static readonly Option LBA_OPENINSERTBRACKET = new Option("LBA_OPENINSERTBRACKET", InnerEnum.LBA_OPENINSERTBRACKET, "ID109", true);
        public static readonly Option LBB_CLOSEINSERTBRACKET = new Option("LBB_CLOSEINSERTBRACKET", InnerEnum.LBB_CLOSEINSERTBRACKET, "ID110", true);
        public static readonly Option LBA_CLOSEINSERTBRACKET = new Option("LBA_CLOSEINSERTBRACKET", InnerEnum.LBA_CLOSEINSERTBRACKET, "ID111", true);
        public static readonly Option IND_INSERTBRACKET = new Option("IND_INSERTBRACKET", InnerEnum.IND_INSERTBRACKET, "ID112", true);
        public static readonly Option CASE_KEYWORDLIST = new Option("CASE_KEYWORDLIST", InnerEnum.CASE_KEYWORDLIST, "ID113", "");
        /// <summary>
        /// The default is one space character, kept as given by the string overload.
        /// </summary>
        public static readonly Option VARIABLETYPES = new Option("VARIABLETYPES", InnerEnum.VARIABLETYPES, "ID114", " ");
        public static readonly Option ALI_LEFTPARACOMMENT = new Option("ALI_LEFTPARACOMMENT", InnerEnum.ALI_LEFTPARACOMMENT, "ID115", true);
        public static readonly Option IND_PARACOMMENT = new Option("IND_PARACOMMENT", InnerEnum.IND_PARACOMMENT, "ID116", true);
        public static readonly Option LBB_OPENCASEBRACKET = new Option("LBB_OPENCASEBRACKET", InnerEnum.LBB_OPENCASEBRACKET, "ID117", false);
        public static readonly Option LBA_OPENCASEBRACKET = new Option("LBA_OPENCASEBRACKET", InnerEnum.LBA_OPENCASEBRACKET, "ID118", true);
        public static readonly Option LBB_CLOSECASEBRACKET = new Option("LBB_CLOSECASEBRACKET", InnerEnum.LBB_CLOSECASEBRACKET, "ID119", false);
        public static readonly Option LBA_CLOSECASEBRACKET = new Option("LBA_CLOSECASEBRACKET", InnerEnum.LBA_CLOSECASEBRACKET, "ID120", false);
        public static readonly Option IND_CASEBRACKET = new Option("IND_CASEBRACKET", InnerEnum.IND_CASEBRACKET, "ID121", false);
        public static readonly Option ALI_MOVE_COMMALEFT = new Option("ALI_MOVE_COMMALEFT", InnerEnum.ALI_MOVE_COMMALEFT, "ID122", false);
        public static readonly Option WHSP_1AFTERCOMMA = new Option("WHSP_1AFTERCOMMA", InnerEnum.WHSP_1AFTERCOMMA, "ID123", false);
        /// <summary>
        /// The colour defaults are "#RRGGBB" hexadecimal texts held with option class string;
        /// nothing in this class checks their format.
        /// </summary>
        public static readonly Option COLOR_MASTERKEYWORD_RGB = new Option("COLOR_MASTERKEYWORD_RGB", InnerEnum.COLOR_MASTERKEYWORD_RGB, "ID124", "#FF0000");
        public static readonly Option COLOR_LINECOMMENT_RGB = new Option("COLOR_LINECOMMENT_RGB", InnerEnum.COLOR_LINECOMMENT_RGB, "ID125", "#CF43E3");
        public static readonly Option COLOR_BLOCKCOMMENT_RGB = new Option("COLOR_BLOCKCOMMENT_RGB", InnerEnum.COLOR_BLOCKCOMMENT_RGB, "ID126", "#CF43E3");
        public static readonly Option COLOR_CASE_RGB = new Option("COLOR_CASE_RGB", InnerEnum.COLOR_CASE_RGB, "ID127", "#00008B");
        public static readonly Option COLOR_LITERAL_RGB = new Option("COLOR_LITERAL_RGB", InnerEnum.COLOR_LITERAL_RGB, "ID128", "#CE7B00");
        public static readonly Option COLOR_RESERVEDWORD_RGB = new Option("COLOR_RESERVEDWORD_RGB", InnerEnum.COLOR_RESERVEDWORD_RGB, "ID129", "#00008B");
        public static readonly Option COLOR_STRUCTUREKEYWORD_RGB = new Option("COLOR_STRUCTUREKEYWORD_RGB", InnerEnum.COLOR_STRUCTUREKEYWORD_RGB, "ID130", "#008000");
        public static readonly Option IND_JOINON = new Option("IND_JOINON", InnerEnum.IND_JOINON, "ID131", false);
        public static readonly Option COMMENTHOSTVARIABLE = new Option("COMMENTHOSTVARIABLE", InnerEnum.COMMENTHOSTVARIABLE, "ID132", false);
        public static readonly Option COLOR_WHITESPACES = new Option("COLOR_WHITESPACES", InnerEnum.COLOR_WHITESPACES, "ID133", true);
        public static readonly Option COLOR_IF_RGB = new Option("COLOR_IF_RGB", InnerEnum.COLOR_IF_RGB, "ID134", "#FF0000");
        public static readonly Option LB_STACKLISTGROUPBY = new Option("LB_STACKLISTGROUPBY", InnerEnum.LB_STACKLISTGROUPBY, "ID135", true);
        public static readonly Option LB_STACKLISTORDERBY = new Option("LB_STACKLISTORDERBY", InnerEnum.LB_STACKLISTORDERBY, "ID136", true);
        public static readonly Option ALI_ASSOCIATIONOPERATOR = new Option("ALI_ASSOCIATIONOPERATOR", InnerEnum.ALI_ASSOCIATIONOPERATOR, "ID137", true);
        public static readonly Option SP_LBB_HEADER = new Option("SP_LBB_HEADER", InnerEnum.SP_LBB_HEADER, "ID138", true);
        public static readonly Option SP_ALI_EQUAL = new Option("SP_ALI_EQUAL", InnerEnum.SP_ALI_EQUAL, "ID139", true);
        public static readonly Option SP_ALI_ASSIGNMENT = new Option("SP_ALI_ASSIGNMENT", InnerEnum.SP_ALI_ASSIGNMENT, "ID140", true);
        public static readonly Option EDIT_REPL_SINGLEQUOTE = new Option("EDIT_REPL_SINGLEQUOTE", InnerEnum.EDIT_REPL_SINGLEQUOTE, "ID141", false);
        public static readonly Option LBA_WHERE = new Option("LBA_WHERE", InnerEnum.LBA_WHERE, "ID142", true);
        public static readonly Option LBA_FROM = new Option("LBA_FROM", InnerEnum.LBA_FROM, "ID143", true);
        public static readonly Option LBA_ORDERBY = new Option("LBA_ORDERBY", InnerEnum.LBA_ORDERBY, "ID144", true);
        public static readonly Option LBA_GROUPBY = new Option("LBA_GROUPBY", InnerEnum.LBA_GROUPBY, "ID145", true);
        public static readonly Option LBA_JOIN = new Option("LBA_JOIN", InnerEnum.LBA_JOIN, "ID146", true);
        public static readonly Option LBA_JOIN_ON = new Option("LBA_JOIN_ON", InnerEnum.LBA_JOIN_ON, "ID147", true);
        public static readonly Option LBA_SELECT = new Option("LBA_SELECT", InnerEnum.LBA_SELECT, "ID148", true);
        public static readonly Option LB_NBR_COMMASINSERTPERLINE = new Option("LB_NBR_COMMASINSERTPERLINE", InnerEnum.LB_NBR_COMMASINSERTPERLINE, "ID149", 1);
        public static readonly Option LBA_UPDATE = new Option("LBA_UPDATE", InnerEnum.LBA_UPDATE, "ID150", true);
        public static readonly Option LBA_DELETE = new Option("LBA_DELETE", InnerEnum.LBA_DELETE, "ID151", true);
        public static readonly Option LBB_SEMIKOLON = new Option("LBB_SEMIKOLON", InnerEnum.LBB_SEMIKOLON, "ID152", false);
        public static readonly Option LBA_HAVING = new Option("LBA_HAVING", InnerEnum.LBA_HAVING, "ID153", true);
        public static readonly Option EDIT_REPL_PARACOMMENT = new Option("EDIT_REPL_PARACOMMENT", InnerEnum.EDIT_REPL_PARACOMMENT, "ID154", false);
        public static readonly Option LBA_SEMIKOLON_DOUBLE = new Option("LBA_SEMIKOLON_DOUBLE", InnerEnum.LBA_SEMIKOLON_DOUBLE, "ID155", false);
        public static readonly Option ALI_JOINON_AND_TO_ON = new Option("ALI_JOINON_AND_TO_ON", InnerEnum.ALI_JOINON_AND_TO_ON, "ID156", false);
        public static readonly Option CASE_STATEMENT = new Option("CASE_STATEMENT", InnerEnum.CASE_STATEMENT, "ID157", typeof(com.velvotec.api.enums.gui.CaseStatement), CaseStatement.NONE.getText());
        public static readonly Option CASE_NONKEYWORDS = new Option("CASE_NONKEYWORDS", InnerEnum.CASE_NONKEYWORDS, "ID158", typeof(com.velvotec.api.enums.gui.CaseNonKeyword), CaseNonKeyword.NONE.getText());
        public static readonly Option LBA_INTO = new Option("LBA_INTO", InnerEnum.LBA_INTO, "ID159", true);
        public static readonly Option DELIMITER1 = new Option("DELIMITER1", InnerEnum.DELIMITER1, "ID160", ";");
        public static readonly Option FIRSTLINEPREFIX = new Option("FIRSTLINEPREFIX", InnerEnum.FIRSTLINEPREFIX, "ID161", "StringBuffer sql = new StringBuffer();");
        public static readonly Option FIRSTLINESUFFIX = new Option("FIRSTLINESUFFIX", InnerEnum.FIRSTLINESUFFIX, "ID162", "");
        /// <summary>
        /// In these literals \" is an escaped double quote: BODYLINEPREFIX holds sql.append(
        /// followed by a double quote, and BODYLINESUFFIX and LASTLINESUFFIX each hold a space, a
        /// double quote, a closing parenthesis and a semicolon.
        /// </summary>
        public static readonly Option BODYLINEPREFIX = new Option("BODYLINEPREFIX", InnerEnum.BODYLINEPREFIX, "ID163", "sql.append(\"");
        public static readonly Option BODYLINESUFFIX = new Option("BODYLINESUFFIX", InnerEnum.BODYLINESUFFIX, "ID164", " \");");
        public static readonly Option LASTLINEPREFIX = new Option("LASTLINEPREFIX", InnerEnum.LASTLINEPREFIX, "ID165", "");
        public static readonly Option LASTLINESUFFIX = new Option("LASTLINESUFFIX", InnerEnum.LASTLINESUFFIX, "ID166", " \");");
        public static readonly Option LBB_LASTLINESUFFIX = new Option("LBB_LASTLINESUFFIX", InnerEnum.LBB_LASTLINESUFFIX, "ID167", false);
        public static readonly Option DELIMITER2 = new Option("DELIMITER2", InnerEnum.DELIMITER2, "ID168", "");
        public static readonly Option DELIMITER3 = new Option("DELIMITER3", InnerEnum.DELIMITER3, "ID169", "");
        public static readonly Option NOFORMATWHOLESQL = new Option("NOFORMATWHOLESQL", InnerEnum.NOFORMATWHOLESQL, "ID170", false);
        public static readonly Option COLOR_STANDARD_RGB = new Option("COLOR_STANDARD_RGB", InnerEnum.COLOR_STANDARD_RGB, "ID171", "#000000");
        public static readonly Option LBB_WHERE_AND = new Option("LBB_WHERE_AND", InnerEnum.LBB_WHERE_AND, "ID172", true);
        public static readonly Option LBA_WHERE_AND = new Option("LBA_WHERE_AND", InnerEnum.LBA_WHERE_AND, "ID173", false);
        public static readonly Option IND_WHERE_AND = new Option("IND_WHERE_AND", InnerEnum.IND_WHERE_AND, "ID174", false);
        public static readonly Option LBB_HAVING_AND = new Option("LBB_HAVING_AND", InnerEnum.LBB_HAVING_AND, "ID175", true);
        public static readonly Option LBA_HAVING_AND = new Option("LBA_HAVING_AND", InnerEnum.LBA_HAVING_AND, "ID176", false);
        public static readonly Option IND_HAVING_AND = new Option("IND_HAVING_AND", InnerEnum.IND_HAVING_AND, "ID177", false);
        public static readonly Option LBB_JOINON_AND = new Option("LBB_JOINON_AND", InnerEnum.LBB_JOINON_AND, "ID178", true);
        public static readonly Option LBA_JOINON_AND = new Option("LBA_JOINON_AND", InnerEnum.LBA_JOINON_AND, "ID179", false);
        public static readonly Option IND_JOINON_AND = new Option("IND_JOINON_AND", InnerEnum.IND_JOINON_AND, "ID180", false);
        public static readonly Option ALI_MOVE_COMMALEFTBORDER = new Option("ALI_MOVE_COMMALEFTBORDER", InnerEnum.ALI_MOVE_COMMALEFTBORDER, "ID181", false);
        public static readonly Option LBB_FROM = new Option("LBB_FROM", InnerEnum.LBB_FROM, "ID182", true);
        public static readonly Option LBB_WHERE = new Option("LBB_WHERE", InnerEnum.LBB_WHERE, "ID183", true);
        public static readonly Option LBB_HAVING = new Option("LBB_HAVING", InnerEnum.LBB_HAVING, "ID184", true);
        public static readonly Option LBB_INTO = new Option("LBB_INTO", InnerEnum.LBB_INTO, "ID185", true);
        public static readonly Option LBB_GROUPBY = new Option("LBB_GROUPBY", InnerEnum.LBB_GROUPBY, "ID186", true);
        public static readonly Option LBB_ORDERBY = new Option("LBB_ORDERBY", InnerEnum.LBB_ORDERBY, "ID187", true);
        public static readonly Option LBB_OPENCREATEBRACKET = new Option("LBB_OPENCREATEBRACKET", InnerEnum.LBB_OPENCREATEBRACKET, "ID188", true);
        public static readonly Option LBA_OPENCREATEBRACKET = new Option("LBA_OPENCREATEBRACKET", InnerEnum.LBA_OPENCREATEBRACKET, "ID189", true);
        public static readonly Option LBB_CLOSECREATEBRACKET = new Option("LBB_CLOSECREATEBRACKET", InnerEnum.LBB_CLOSECREATEBRACKET, "ID190", true);
        public static readonly Option LBA_CLOSECREATEBRACKET = new Option("LBA_CLOSECREATEBRACKET", InnerEnum.LBA_CLOSECREATEBRACKET, "ID191", true);
        public static readonly Option IND_CREATEBRACKETINSIDE = new Option("IND_CREATEBRACKETINSIDE", InnerEnum.IND_CREATEBRACKETINSIDE, "ID192", true);
        public static readonly Option IND_CREATEBRACKETOUTSIDE = new Option("IND_CREATEBRACKETOUTSIDE", InnerEnum.IND_CREATEBRACKETOUTSIDE, "ID193", true);
        public static readonly Option MY_FUNCTIONKEYWORDLIST = new Option("MY_FUNCTIONKEYWORDLIST", InnerEnum.MY_FUNCTIONKEYWORDLIST, "ID194", "in");
        public static readonly Option MY_CREATEKEYWORDLIST = new Option("MY_CREATEKEYWORDLIST", InnerEnum.MY_CREATEKEYWORDLIST, "ID195", "");
        public static readonly Option LB_NBR_COMMASINFUNCTIONLIST_L1 = new Option("LB_NBR_COMMASINFUNCTIONLIST_L1", InnerEnum.LB_NBR_COMMASINFUNCTIONLIST_L1, "ID196", 1);
        public static readonly Option LB_NBR_COMMASINFUNCTIONLIST = new Option("LB_NBR_COMMASINFUNCTIONLIST", InnerEnum.LB_NBR_COMMASINFUNCTIONLIST, "ID197", 1);
        public static readonly Option ALI_COMMA_FUNCTIONLIST = new Option("ALI_COMMA_FUNCTIONLIST", InnerEnum.ALI_COMMA_FUNCTIONLIST, "ID198", false);
        public static readonly Option MY_FUNCTIONKEYWORDLIST2 = new Option("MY_FUNCTIONKEYWORDLIST2", InnerEnum.MY_FUNCTIONKEYWORDLIST2, "ID199", "");
        public static readonly Option LB_NBR_COMMASINFUNCTIONLIST2_L1 = new Option("LB_NBR_COMMASINFUNCTIONLIST2_L1", InnerEnum.LB_NBR_COMMASINFUNCTIONLIST2_L1, "ID200", 1);
        public static readonly Option LB_NBR_COMMASINFUNCTIONLIST2 = new Option("LB_NBR_COMMASINFUNCTIONLIST2", InnerEnum.LB_NBR_COMMASINFUNCTIONLIST2, "ID201", 1);
        public static readonly Option ALI_COMMA_FUNCTIONLIST2 = new Option("ALI_COMMA_FUNCTIONLIST2", InnerEnum.ALI_COMMA_FUNCTIONLIST2, "ID202", false);
        public static readonly Option MY_FUNCTIONKEYWORDLIST3 = new Option("MY_FUNCTIONKEYWORDLIST3", InnerEnum.MY_FUNCTIONKEYWORDLIST3, "ID203", "");
        public static readonly Option LB_NBR_COMMASINFUNCTIONLIST3_L1 = new Option("LB_NBR_COMMASINFUNCTIONLIST3_L1", InnerEnum.LB_NBR_COMMASINFUNCTIONLIST3_L1, "ID204", 1);
        public static readonly Option LB_NBR_COMMASINFUNCTIONLIST3 = new Option("LB_NBR_COMMASINFUNCTIONLIST3", InnerEnum.LB_NBR_COMMASINFUNCTIONLIST3, "ID205", 1);
        public static readonly Option ALI_COMMA_FUNCTIONLIST3 = new Option("ALI_COMMA_FUNCTIONLIST3", InnerEnum.ALI_COMMA_FUNCTIONLIST3, "ID206", false);
        public static readonly Option LBB_COMMAINSERT = new Option("LBB_COMMAINSERT", InnerEnum.LBB_COMMAINSERT, "ID207", false);
        public static readonly Option LBA_COMMAINSERT = new Option("LBA_COMMAINSERT", InnerEnum.LBA_COMMAINSERT, "ID208", true);
        public static readonly Option LBB_COMMAUPDATE = new Option("LBB_COMMAUPDATE", InnerEnum.LBB_COMMAUPDATE, "ID209", false);
        public static readonly Option LBA_COMMAUPDATE = new Option("LBA_COMMAUPDATE", InnerEnum.LBA_COMMAUPDATE, "ID210", true);
        public static readonly Option LBB_SET_UPDATE = new Option("LBB_SET_UPDATE", InnerEnum.LBB_SET_UPDATE, "ID211", true);
        public static readonly Option LBA_SET_UPDATE = new Option("LBA_SET_UPDATE", InnerEnum.LBA_SET_UPDATE, "ID212", true);
        public static readonly Option LBA_MERGE = new Option("LBA_MERGE", InnerEnum.LBA_MERGE, "ID213", true);
        public static readonly Option LBB_MERGE_USING = new Option("LBB_MERGE_USING", InnerEnum.LBB_MERGE_USING, "ID214", true);
        public static readonly Option LBA_MERGE_USING = new Option("LBA_MERGE_USING", InnerEnum.LBA_MERGE_USING, "ID215", true);
        public static readonly Option LBB_MERGE_ON = new Option("LBB_MERGE_ON", InnerEnum.LBB_MERGE_ON, "ID216", true);
        public static readonly Option LBA_MERGE_ON = new Option("LBA_MERGE_ON", InnerEnum.LBA_MERGE_ON, "ID217", false);
        public static readonly Option LBB_MERGEON_AND = new Option("LBB_MERGEON_AND", InnerEnum.LBB_MERGEON_AND, "ID218", true);
        public static readonly Option LBA_MERGEON_AND = new Option("LBA_MERGEON_AND", InnerEnum.LBA_MERGEON_AND, "ID219", false);
        public static readonly Option IND_MERGEON_AND = new Option("IND_MERGEON_AND", InnerEnum.IND_MERGEON_AND, "ID220", false);
        public static readonly Option LBB_MERGEWHEN_AND = new Option("LBB_MERGEWHEN_AND", InnerEnum.LBB_MERGEWHEN_AND, "ID221", false);
        public static readonly Option LBA_MERGEWHEN_AND = new Option("LBA_MERGEWHEN_AND", InnerEnum.LBA_MERGEWHEN_AND, "ID222", false);
        public static readonly Option IND_MERGEWHEN_AND = new Option("IND_MERGEWHEN_AND", InnerEnum.IND_MERGEWHEN_AND, "ID223", false);
        public static readonly Option LBB_MERGEWHEN_THEN = new Option("LBB_MERGEWHEN_THEN", InnerEnum.LBB_MERGEWHEN_THEN, "ID224", false);
        public static readonly Option LBB_FUNCTIONLIST1_OPENBRACKET = new Option("LBB_FUNCTIONLIST1_OPENBRACKET", InnerEnum.LBB_FUNCTIONLIST1_OPENBRACKET, "ID225", false);
        public static readonly Option LBB_FUNCTIONLIST2_OPENBRACKET = new Option("LBB_FUNCTIONLIST2_OPENBRACKET", InnerEnum.LBB_FUNCTIONLIST2_OPENBRACKET, "ID226", false);
        public static readonly Option LBB_FUNCTIONLIST3_OPENBRACKET = new Option("LBB_FUNCTIONLIST3_OPENBRACKET", InnerEnum.LBB_FUNCTIONLIST3_OPENBRACKET, "ID227", false);
        public static readonly Option LBA_FUNCTIONLIST1_OPENBRACKET = new Option("LBA_FUNCTIONLIST1_OPENBRACKET", InnerEnum.LBA_FUNCTIONLIST1_OPENBRACKET, "ID228", false);
        public static readonly Option LBA_FUNCTIONLIST2_OPENBRACKET = new Option("LBA_FUNCTIONLIST2_OPENBRACKET", InnerEnum.LBA_FUNCTIONLIST2_OPENBRACKET, "ID229", false);
        public static readonly Option LBA_FUNCTIONLIST3_OPENBRACKET = new Option("LBA_FUNCTIONLIST3_OPENBRACKET", InnerEnum.LBA_FUNCTIONLIST3_OPENBRACKET, "ID230", false);
        public static readonly Option IND_FUNCTIONLIST1 = new Option("IND_FUNCTIONLIST1", InnerEnum.IND_FUNCTIONLIST1, "ID231", false);
        public static readonly Option IND_FUNCTIONLIST2 = new Option("IND_FUNCTIONLIST2", InnerEnum.IND_FUNCTIONLIST2, "ID232", false);
        public static readonly Option IND_FUNCTIONLIST3 = new Option("IND_FUNCTIONLIST3", InnerEnum.IND_FUNCTIONLIST3, "ID233", false);
        public static readonly Option LBB_OPENANALYTICBRACKET = new Option("LBB_OPENANALYTICBRACKET", InnerEnum.LBB_OPENANALYTICBRACKET, "ID234", true);
        public static readonly Option LBA_OPENANALYTICBRACKET = new Option("LBA_OPENANALYTICBRACKET", InnerEnum.LBA_OPENANALYTICBRACKET, "ID235", true);
        public static readonly Option LBB_CLOSEANALYTICBRACKET = new Option("LBB_CLOSEANALYTICBRACKET", InnerEnum.LBB_CLOSEANALYTICBRACKET, "ID236", true);
        public static readonly Option LBA_CLOSEANALYTICBRACKET = new Option("LBA_CLOSEANALYTICBRACKET", InnerEnum.LBA_CLOSEANALYTICBRACKET, "ID237", true);
        public static readonly Option IND_ANALYTICBRACKETINSIDE = new Option("IND_ANALYTICBRACKETINSIDE", InnerEnum.IND_ANALYTICBRACKETINSIDE, "ID238", true);
        public static readonly Option IND_ANALYTICBRACKETOUTSIDE = new Option("IND_ANALYTICBRACKETOUTSIDE", InnerEnum.IND_ANALYTICBRACKETOUTSIDE, "ID239", true);
        public static readonly Option LBB_ANALYTICPARTITIONBY = new Option("LBB_ANALYTICPARTITIONBY", InnerEnum.LBB_ANALYTICPARTITIONBY, "ID240", true);
        public static readonly Option LB_STACKANALYTIC = new Option("LB_STACKANALYTIC", InnerEnum.LB_STACKANALYTIC, "ID241", true);
        public static readonly Option ALI_MOVE_COMMALEFTONE = new Option("ALI_MOVE_COMMALEFTONE", InnerEnum.ALI_MOVE_COMMALEFTONE, "ID242", false);
        public static readonly Option SP_LBB_COMMA_STATEMENT = new Option("SP_LBB_COMMA_STATEMENT", InnerEnum.SP_LBB_COMMA_STATEMENT, "ID243", false);
        public static readonly Option SP_LBA_COMMA_STATEMENT = new Option("SP_LBA_COMMA_STATEMENT", InnerEnum.SP_LBA_COMMA_STATEMENT, "ID244", true);
        public static readonly Option SP_ALI_MOVE_COMMALEFT_PARM = new Option("SP_ALI_MOVE_COMMALEFT_PARM", InnerEnum.SP_ALI_MOVE_COMMALEFT_PARM, "ID245", false);
        public static readonly Option SP_ALI_MOVE_COMMALEFTONE_PARM = new Option("SP_ALI_MOVE_COMMALEFTONE_PARM", InnerEnum.SP_ALI_MOVE_COMMALEFTONE_PARM, "ID246", false);
        public static readonly Option SP_ALI_MOVE_COMMALEFT_STMT = new Option("SP_ALI_MOVE_COMMALEFT_STMT", InnerEnum.SP_ALI_MOVE_COMMALEFT_STMT, "ID247", false);
        public static readonly Option SP_ALI_MOVE_COMMALEFTONE_STMT = new Option("SP_ALI_MOVE_COMMALEFTONE_STMT", InnerEnum.SP_ALI_MOVE_COMMALEFTONE_STMT, "ID248", false);
        public static readonly Option LBB_COMMA_DDL = new Option("LBB_COMMA_DDL", InnerEnum.LBB_COMMA_DDL, "ID249", false);
        public static readonly Option LBA_COMMA_DDL = new Option("LBA_COMMA_DDL", InnerEnum.LBA_COMMA_DDL, "ID250", true);
        public static readonly Option ALI_MOVE_COMMALEFT_DDL = new Option("ALI_MOVE_COMMALEFT_DDL", InnerEnum.ALI_MOVE_COMMALEFT_DDL, "ID251", false);
        public static readonly Option ALI_MOVE_COMMALEFTONE_DDL = new Option("ALI_MOVE_COMMALEFTONE_DDL", InnerEnum.ALI_MOVE_COMMALEFTONE_DDL, "ID252", false);
        public static readonly Option IND_NOFORMAT = new Option("IND_NOFORMAT", InnerEnum.IND_NOFORMAT, "ID253", false);
        public static readonly Option IND_CASE_ANDOR = new Option("IND_CASE_ANDOR", InnerEnum.IND_CASE_ANDOR, "ID254", true);
        /// <summary>
        /// Declared last, so its ordinal is 252. A new setting added after it would get 253, and it
        /// also needs a matching InnerEnum member and a valueList.Add at the end of the static
        /// constructor to appear in values() and the lookups.
        /// </summary>
        public static readonly Option ALI_SELECT2BRACKET = new Option("ALI_SELECT2BRACKET", InnerEnum.ALI_SELECT2BRACKET, "ID255", false);

        /// <summary>
        /// Backing store for values() and every lookup. It is declared after all the instance
        /// fields, so its initializer runs once they have been built and before the static
        /// constructor body fills it. Within this class the list is filled only there and never
        /// changed afterwards.
        /// </summary>
        private static readonly List<Option> valueList = new List<Option>();

        /// <summary>
        /// Adds every instance in declaration order, which keeps values()[i].ordinal() == i. A
        /// setting declared but not added here would still take an ordinal but be invisible to
        /// values(), getLength and every lookup, and an Add out of order would make list positions
        /// disagree with ordinals. Because this explicit static constructor exists, the runtime
        /// runs all static initialization of the type exactly once, when the type is first used.
        /// </summary>
        static Option()
        {
            // Comes first so list index 0 matches RELEASE_GUI's ordinal 0.
            valueList.Add(RELEASE_GUI);
            valueList.Add(OUTPUT_LANGUAGE);
            valueList.Add(GEN_NBR_SPACES_INDENT);
            valueList.Add(CASE_KEYWORDS);
            valueList.Add(GEN_NBR_SP_TAB);
            valueList.Add(GEN_SQL_AUTO_IND);
            valueList.Add(EDIT_DEL_SPACES);
            valueList.Add(SRCE_QUOTECHAR);
            valueList.Add(IND_DOUBLEMASTERKEYWORD);
            valueList.Add(GEN_ALWAYS_EXTRACT);
            valueList.Add(GEN_ALWAYS_GENERATE);
            valueList.Add(LB_DOUBLEUNION);
            valueList.Add(LBB_COMMA);
            valueList.Add(LBA_COMMA);
            valueList.Add(LBB_AND);
            valueList.Add(LBA_AND);
            valueList.Add(LBA_SELECTBRACKET);
            valueList.Add(LBA_CONDITIONBRACKET);
            valueList.Add(GEN_DECIMALPOINT_IS_COMMA);
            valueList.Add(EDIT_GENERATE_CODE);
            valueList.Add(SRCE_IS_ENCLOSED);
            valueList.Add(SRCE_IS_ENCLOSED_CHAR);
            valueList.Add(LB_PAGEWIDTH);
            valueList.Add(COLOR_SQL);
            valueList.Add(IND_IF_THEN);
            valueList.Add(IND_IF_ELSE);
            valueList.Add(LBB_CASE);
            valueList.Add(LB_WIDTH_SMALL_SQL);
            valueList.Add(IND_AFT_SELECTBR);
            valueList.Add(EDIT_USE_TABS_INDENT);
            valueList.Add(IND_BEGIN_END);
            valueList.Add(ALI_EQUAL);
            valueList.Add(ALI_OPERATOR);
            valueList.Add(SRCE_DB);
            valueList.Add(ALI_RIGHTKEYWORD);
            valueList.Add(EDIT_DEL_COMMENT);
            valueList.Add(WHSP_BRACKET);
            valueList.Add(LBA_IF);
            valueList.Add(LBB_IF_THEN);
            valueList.Add(LBA_IF_THEN);
            valueList.Add(WHSP_COMMA);
            valueList.Add(LBA_IF_ELSE);
            valueList.Add(LBA_CASE);
            valueList.Add(LBA_CASE_WHEN);
            valueList.Add(LBB_CASE_END);
            valueList.Add(WHSP_EQUAL);
            valueList.Add(LBA_CASE_THEN);
            valueList.Add(LBA_CASE_ELSE);
            valueList.Add(IND_CASE_WHEN);
            valueList.Add(ALI_AS);
            valueList.Add(ALI_COMMENT);
            valueList.Add(ALI_DECLARATION);
            valueList.Add(LBB_CASE_THEN);
            valueList.Add(LBB_CASE_ELSE);
            valueList.Add(MY_VARIABLENAME);
            valueList.Add(LBB_CASE_WHEN);
            valueList.Add(LBB_CASE_ANDOR);
            valueList.Add(EDIT_REPL_COMMENT);
            valueList.Add(LBB_CONCAT);
            valueList.Add(LBA_CONCAT);
            valueList.Add(ALI_CONCAT);
            valueList.Add(LBA_CASE_ANDOR);
            valueList.Add(LBB_JOIN_ON);
            valueList.Add(LBB_JOIN);
            valueList.Add(SP_LB_NBR_COMMASPERLINE);
            valueList.Add(LB_NBR_COMMASPERLINE);
            valueList.Add(ALI_COMMA);
            valueList.Add(LB_WIDTH_SMALL_CASE);
            valueList.Add(IND_JOIN);
            valueList.Add(IND_AFT_CONDITIONBR);
            valueList.Add(IND_INITIALVALUE);
            valueList.Add(SRCE_USE_ESCAPECHARACTER);
            valueList.Add(EDIT_DELETE_EMPTYLINES);
            valueList.Add(ALI_ASPOSITION);
            valueList.Add(ALI_ASPOSITIONVALUE);
            valueList.Add(WHSP_NONE_SQUARE_BRACKET);
            valueList.Add(LBB_LINECOMMENT);
            valueList.Add(LBB_BLOCKCOMMENT);
            valueList.Add(SP_LBB_COMMA);
            valueList.Add(SP_LBA_COMMA);
            // List index 80, which matches EDIT_REPL_HOSTVARIABLE's ordinal; list positions follow
            // declaration order, not ID numbers, so ID081 plays no part here.
            valueList.Add(EDIT_REPL_HOSTVARIABLE);
            valueList.Add(EDIT_REMOVEBRACKETS);
            valueList.Add(LB_ONELINESQL);
            valueList.Add(IND_AUTO_1STLINE);
            valueList.Add(IND_CASE_THEN);
            valueList.Add(IND_CASE_ELSE);
            valueList.Add(LBB_SELECTBRACKET);
            valueList.Add(LBB_CONDITIONBRACKET);
            valueList.Add(LBB_CLOSESELECTBRACKET);
            valueList.Add(LBA_CLOSESELECTBRACKET);
            valueList.Add(LBB_CLOSECONDITIONBRACKET);
            valueList.Add(LBA_CLOSECONDITIONBRACKET);
            valueList.Add(SP_LBB_OPENCONDITIONBR);
            valueList.Add(SP_LBA_OPENCONDITIONBR);
            valueList.Add(SP_IND_CONDITIONBR);
            valueList.Add(SP_LBB_CLOSECONDITIONBR);
            valueList.Add(SP_LBA_CLOSECONDITIONBR);
            valueList.Add(SP_LBB_OPENPARMBRACKET);
            valueList.Add(SP_LBA_OPENPARMBRACKET);
            valueList.Add(SP_IND_PARMBRACKET);
            valueList.Add(SP_LBB_CLOSEPARMBRACKET);
            valueList.Add(SP_LBA_CLOSEPARMBRACKET);
            valueList.Add(NOFORMATBETWEEN);
            valueList.Add(NOFORMATSTART);
            valueList.Add(NOFORMATEND);
            valueList.Add(LBB_OPENINSERTBRACKET);
            valueList.Add(LBA_OPENINSERTBRACKET);
            valueList.Add(LBB_CLOSEINSERTBRACKET);
            valueList.Add(LBA_CLOSEINSERTBRACKET);
            valueList.Add(IND_INSERTBRACKET);
            valueList.Add(CASE_KEYWORDLIST);
            valueList.Add(VARIABLETYPES);
            valueList.Add(ALI_LEFTPARACOMMENT);
            valueList.Add(IND_PARACOMMENT);
            valueList.Add(LBB_OPENCASEBRACKET);
            valueList.Add(LBA_OPENCASEBRACKET);
            valueList.Add(LBB_CLOSECASEBRACKET);
            valueList.Add(LBA_CLOSECASEBRACKET);
            valueList.Add(IND_CASEBRACKET);
            valueList.Add(ALI_MOVE_COMMALEFT);
            valueList.Add(WHSP_1AFTERCOMMA);
            valueList.Add(COLOR_MASTERKEYWORD_RGB);
            valueList.Add(COLOR_LINECOMMENT_RGB);
            valueList.Add(COLOR_BLOCKCOMMENT_RGB);
            valueList.Add(COLOR_CASE_RGB);
            valueList.Add(COLOR_LITERAL_RGB);
            valueList.Add(COLOR_RESERVEDWORD_RGB);
            valueList.Add(COLOR_STRUCTUREKEYWORD_RGB);
            valueList.Add(IND_JOINON);
            valueList.Add(COMMENTHOSTVARIABLE);
            valueList.Add(COLOR_WHITESPACES);
            valueList.Add(COLOR_IF_RGB);
            valueList.Add(LB_STACKLISTGROUPBY);
            valueList.Add(LB_STACKLISTORDERBY);
            valueList.Add(ALI_ASSOCIATIONOPERATOR);
            valueList.Add(SP_LBB_HEADER);
            valueList.Add(SP_ALI_EQUAL);
            valueList.Add(SP_ALI_ASSIGNMENT);
            valueList.Add(EDIT_REPL_SINGLEQUOTE);
            valueList.Add(LBA_WHERE);
            valueList.Add(LBA_FROM);
            valueList.Add(LBA_ORDERBY);
            valueList.Add(LBA_GROUPBY);
            valueList.Add(LBA_JOIN);
            valueList.Add(LBA_JOIN_ON);
            valueList.Add(LBA_SELECT);
            valueList.Add(LB_NBR_COMMASINSERTPERLINE);
            valueList.Add(LBA_UPDATE);
            valueList.Add(LBA_DELETE);
            valueList.Add(LBB_SEMIKOLON);
            valueList.Add(LBA_HAVING);
            valueList.Add(EDIT_REPL_PARACOMMENT);
            valueList.Add(LBA_SEMIKOLON_DOUBLE);
            valueList.Add(ALI_JOINON_AND_TO_ON);
            valueList.Add(CASE_STATEMENT);
            valueList.Add(CASE_NONKEYWORDS);
            valueList.Add(LBA_INTO);
            valueList.Add(DELIMITER1);
            valueList.Add(FIRSTLINEPREFIX);
            valueList.Add(FIRSTLINESUFFIX);
            valueList.Add(BODYLINEPREFIX);
            valueList.Add(BODYLINESUFFIX);
            valueList.Add(LASTLINEPREFIX);
            valueList.Add(LASTLINESUFFIX);
            valueList.Add(LBB_LASTLINESUFFIX);
            valueList.Add(DELIMITER2);
            valueList.Add(DELIMITER3);
            valueList.Add(NOFORMATWHOLESQL);
            valueList.Add(COLOR_STANDARD_RGB);
            valueList.Add(LBB_WHERE_AND);
            valueList.Add(LBA_WHERE_AND);
            valueList.Add(IND_WHERE_AND);
            valueList.Add(LBB_HAVING_AND);
            valueList.Add(LBA_HAVING_AND);
            valueList.Add(IND_HAVING_AND);
            valueList.Add(LBB_JOINON_AND);
            valueList.Add(LBA_JOINON_AND);
            valueList.Add(IND_JOINON_AND);
            valueList.Add(ALI_MOVE_COMMALEFTBORDER);
            valueList.Add(LBB_FROM);
            valueList.Add(LBB_WHERE);
            valueList.Add(LBB_HAVING);
            valueList.Add(LBB_INTO);
            valueList.Add(LBB_GROUPBY);
            valueList.Add(LBB_ORDERBY);
            valueList.Add(LBB_OPENCREATEBRACKET);
            valueList.Add(LBA_OPENCREATEBRACKET);
            valueList.Add(LBB_CLOSECREATEBRACKET);
            valueList.Add(LBA_CLOSECREATEBRACKET);
            valueList.Add(IND_CREATEBRACKETINSIDE);
            valueList.Add(IND_CREATEBRACKETOUTSIDE);
            valueList.Add(MY_FUNCTIONKEYWORDLIST);
            valueList.Add(MY_CREATEKEYWORDLIST);
            valueList.Add(LB_NBR_COMMASINFUNCTIONLIST_L1);
            valueList.Add(LB_NBR_COMMASINFUNCTIONLIST);
            valueList.Add(ALI_COMMA_FUNCTIONLIST);
            valueList.Add(MY_FUNCTIONKEYWORDLIST2);
            valueList.Add(LB_NBR_COMMASINFUNCTIONLIST2_L1);
            valueList.Add(LB_NBR_COMMASINFUNCTIONLIST2);
            valueList.Add(ALI_COMMA_FUNCTIONLIST2);
            valueList.Add(MY_FUNCTIONKEYWORDLIST3);
            valueList.Add(LB_NBR_COMMASINFUNCTIONLIST3_L1);
            valueList.Add(LB_NBR_COMMASINFUNCTIONLIST3);
            valueList.Add(ALI_COMMA_FUNCTIONLIST3);
            valueList.Add(LBB_COMMAINSERT);
            valueList.Add(LBA_COMMAINSERT);
            valueList.Add(LBB_COMMAUPDATE);
            valueList.Add(LBA_COMMAUPDATE);
            valueList.Add(LBB_SET_UPDATE);
            valueList.Add(LBA_SET_UPDATE);
            valueList.Add(LBA_MERGE);
            valueList.Add(LBB_MERGE_USING);
            valueList.Add(LBA_MERGE_USING);
            valueList.Add(LBB_MERGE_ON);
            valueList.Add(LBA_MERGE_ON);
            valueList.Add(LBB_MERGEON_AND);
            valueList.Add(LBA_MERGEON_AND);
            valueList.Add(IND_MERGEON_AND);
            valueList.Add(LBB_MERGEWHEN_AND);
            valueList.Add(LBA_MERGEWHEN_AND);
            valueList.Add(IND_MERGEWHEN_AND);
            valueList.Add(LBB_MERGEWHEN_THEN);
            valueList.Add(LBB_FUNCTIONLIST1_OPENBRACKET);
            valueList.Add(LBB_FUNCTIONLIST2_OPENBRACKET);
            valueList.Add(LBB_FUNCTIONLIST3_OPENBRACKET);
            valueList.Add(LBA_FUNCTIONLIST1_OPENBRACKET);
            valueList.Add(LBA_FUNCTIONLIST2_OPENBRACKET);
            valueList.Add(LBA_FUNCTIONLIST3_OPENBRACKET);
            valueList.Add(IND_FUNCTIONLIST1);
            valueList.Add(IND_FUNCTIONLIST2);
            valueList.Add(IND_FUNCTIONLIST3);
            valueList.Add(LBB_OPENANALYTICBRACKET);
            valueList.Add(LBA_OPENANALYTICBRACKET);
            valueList.Add(LBB_CLOSEANALYTICBRACKET);
            valueList.Add(LBA_CLOSEANALYTICBRACKET);
            valueList.Add(IND_ANALYTICBRACKETINSIDE);
            valueList.Add(IND_ANALYTICBRACKETOUTSIDE);
            valueList.Add(LBB_ANALYTICPARTITIONBY);
            valueList.Add(LB_STACKANALYTIC);
            valueList.Add(ALI_MOVE_COMMALEFTONE);
            valueList.Add(SP_LBB_COMMA_STATEMENT);
            valueList.Add(SP_LBA_COMMA_STATEMENT);
            valueList.Add(SP_ALI_MOVE_COMMALEFT_PARM);
            valueList.Add(SP_ALI_MOVE_COMMALEFTONE_PARM);
            valueList.Add(SP_ALI_MOVE_COMMALEFT_STMT);
            valueList.Add(SP_ALI_MOVE_COMMALEFTONE_STMT);
            valueList.Add(LBB_COMMA_DDL);
            valueList.Add(LBA_COMMA_DDL);
            valueList.Add(ALI_MOVE_COMMALEFT_DDL);
            valueList.Add(ALI_MOVE_COMMALEFTONE_DDL);
            valueList.Add(IND_NOFORMAT);
            valueList.Add(IND_CASE_ANDOR);
            // Final entry, at list index 252, which matches the ordinal of the last declared
            // setting.
            valueList.Add(ALI_SELECT2BRACKET);
        }

        /// <summary>
        /// Companion C# enum with a member per setting name, exposed through innerEnumValue so
        /// callers can switch on a setting. Its numeric values are assigned by the enum itself and
        /// do not track ordinal(): from EDIT_REPL_HOSTVARIABLE on, the member's value is one higher
        /// than the setting's ordinal (81 against 80), so never cast between the two.
        /// </summary>
        public enum InnerEnum
        {
            /// <summary>
            /// Each setting declaration passes the member whose name equals its own field name, so
            /// when adding a setting keep the member name identical to the field name.
            /// </summary>
            RELEASE_GUI,
            OUTPUT_LANGUAGE,
            GEN_NBR_SPACES_INDENT,
            CASE_KEYWORDS,
            GEN_NBR_SP_TAB,
            GEN_SQL_AUTO_IND,
            EDIT_DEL_SPACES,
            SRCE_QUOTECHAR,
            IND_DOUBLEMASTERKEYWORD,
            GEN_ALWAYS_EXTRACT,
            GEN_ALWAYS_GENERATE,
            LB_DOUBLEUNION,
            LBB_COMMA,
            LBA_COMMA,
            LBB_AND,
            LBA_AND,
            LBA_SELECTBRACKET,
            LBA_CONDITIONBRACKET,
            GEN_DECIMALPOINT_IS_COMMA,
            EDIT_GENERATE_CODE,
            SRCE_IS_ENCLOSED,
            SRCE_IS_ENCLOSED_CHAR,
            LB_PAGEWIDTH,
            COLOR_SQL,
            IND_IF_THEN,
            IND_IF_ELSE,
            LBB_CASE,
            LB_WIDTH_SMALL_SQL,
            IND_AFT_SELECTBR,
            EDIT_USE_TABS_INDENT,
            IND_BEGIN_END,
            ALI_EQUAL,
            ALI_OPERATOR,
            SRCE_DB,
            ALI_RIGHTKEYWORD,
            EDIT_DEL_COMMENT,
            WHSP_BRACKET,
            LBA_IF,
            LBB_IF_THEN,
            LBA_IF_THEN,
            WHSP_COMMA,
            LBA_IF_ELSE,
            LBA_CASE,
            LBA_CASE_WHEN,
            LBB_CASE_END,
            WHSP_EQUAL,
            LBA_CASE_THEN,
            LBA_CASE_ELSE,
            IND_CASE_WHEN,
            ALI_AS,
            ALI_COMMENT,
            ALI_DECLARATION,
            LBB_CASE_THEN,
            LBB_CASE_ELSE,
            MY_VARIABLENAME,
            LBB_CASE_WHEN,
            LBB_CASE_ANDOR,
            EDIT_REPL_COMMENT,
            LBB_CONCAT,
            LBA_CONCAT,
            ALI_CONCAT,
            LBA_CASE_ANDOR,
            LBB_JOIN_ON,
            LBB_JOIN,
            SP_LB_NBR_COMMASPERLINE,
            LB_NBR_COMMASPERLINE,
            ALI_COMMA,
            LB_WIDTH_SMALL_CASE,
            IND_JOIN,
            IND_AFT_CONDITIONBR,
            IND_INITIALVALUE,
            SRCE_USE_ESCAPECHARACTER,
            EDIT_DELETE_EMPTYLINES,
            ALI_ASPOSITION,
            ALI_ASPOSITIONVALUE,
            WHSP_NONE_SQUARE_BRACKET,
            LBB_LINECOMMENT,
            LBB_BLOCKCOMMENT,
            SP_LBB_COMMA,
            SP_LBA_COMMA,
            LB_NBR_COMMASINLIST,
            EDIT_REPL_HOSTVARIABLE,
            EDIT_REMOVEBRACKETS,
            LB_ONELINESQL,
            IND_AUTO_1STLINE,
            IND_CASE_THEN,
            IND_CASE_ELSE,
            LBB_SELECTBRACKET,
            LBB_CONDITIONBRACKET,
            LBB_CLOSESELECTBRACKET,
            LBA_CLOSESELECTBRACKET,
            LBB_CLOSECONDITIONBRACKET,
            LBA_CLOSECONDITIONBRACKET,
            SP_LBB_OPENCONDITIONBR,
            SP_LBA_OPENCONDITIONBR,
            SP_IND_CONDITIONBR,
            SP_LBB_CLOSECONDITIONBR,
            SP_LBA_CLOSECONDITIONBR,
            SP_LBB_OPENPARMBRACKET,
            SP_LBA_OPENPARMBRACKET,
            SP_IND_PARMBRACKET,
            SP_LBB_CLOSEPARMBRACKET,
            SP_LBA_CLOSEPARMBRACKET,
            NOFORMATBETWEEN,
            NOFORMATSTART,
            NOFORMATEND,
            LBB_OPENINSERTBRACKET,
            LBA_OPENINSERTBRACKET,
            LBB_CLOSEINSERTBRACKET,
            LBA_CLOSEINSERTBRACKET,
            IND_INSERTBRACKET,
            CASE_KEYWORDLIST,
            VARIABLETYPES,
            ALI_LEFTPARACOMMENT,
            IND_PARACOMMENT,
            LBB_OPENCASEBRACKET,
            LBA_OPENCASEBRACKET,
            LBB_CLOSECASEBRACKET,
            LBA_CLOSECASEBRACKET,
            IND_CASEBRACKET,
            ALI_MOVE_COMMALEFT,
            WHSP_1AFTERCOMMA,
            COLOR_MASTERKEYWORD_RGB,
            COLOR_LINECOMMENT_RGB,
            COLOR_BLOCKCOMMENT_RGB,
            COLOR_CASE_RGB,
            COLOR_LITERAL_RGB,
            COLOR_RESERVEDWORD_RGB,
            COLOR_STRUCTUREKEYWORD_RGB,
            IND_JOINON,
            COMMENTHOSTVARIABLE,
            COLOR_WHITESPACES,
            COLOR_IF_RGB,
            LB_STACKLISTGROUPBY,
            LB_STACKLISTORDERBY,
            ALI_ASSOCIATIONOPERATOR,
            SP_LBB_HEADER,
            SP_ALI_EQUAL,
            SP_ALI_ASSIGNMENT,
            EDIT_REPL_SINGLEQUOTE,
            LBA_WHERE,
            LBA_FROM,
            LBA_ORDERBY,
            LBA_GROUPBY,
            LBA_JOIN,
            LBA_JOIN_ON,
            LBA_SELECT,
            LB_NBR_COMMASINSERTPERLINE,
            LBA_UPDATE,
            LBA_DELETE,
            LBB_SEMIKOLON,
            LBA_HAVING,
            EDIT_REPL_PARACOMMENT,
            LBA_SEMIKOLON_DOUBLE,
            ALI_JOINON_AND_TO_ON,
            CASE_STATEMENT,
            CASE_NONKEYWORDS,
            LBA_INTO,
            DELIMITER1,
            FIRSTLINEPREFIX,
            FIRSTLINESUFFIX,
            BODYLINEPREFIX,
            BODYLINESUFFIX,
            LASTLINEPREFIX,
            LASTLINESUFFIX,
            LBB_LASTLINESUFFIX,
            DELIMITER2,
            DELIMITER3,
            NOFORMATWHOLESQL,
            COLOR_STANDARD_RGB,
            LBB_WHERE_AND,
            LBA_WHERE_AND,
            IND_WHERE_AND,
            LBB_HAVING_AND,
            LBA_HAVING_AND,
            IND_HAVING_AND,
            LBB_JOINON_AND,
            LBA_JOINON_AND,
            IND_JOINON_AND,
            ALI_MOVE_COMMALEFTBORDER,
            LBB_FROM,
            LBB_WHERE,
            LBB_HAVING,
            LBB_INTO,
            LBB_GROUPBY,
            LBB_ORDERBY,
            LBB_OPENCREATEBRACKET,
            LBA_OPENCREATEBRACKET,
            LBB_CLOSECREATEBRACKET,
            LBA_CLOSECREATEBRACKET,
            IND_CREATEBRACKETINSIDE,
            IND_CREATEBRACKETOUTSIDE,
            MY_FUNCTIONKEYWORDLIST,
            MY_CREATEKEYWORDLIST,
            LB_NBR_COMMASINFUNCTIONLIST_L1,
            LB_NBR_COMMASINFUNCTIONLIST,
            ALI_COMMA_FUNCTIONLIST,
            MY_FUNCTIONKEYWORDLIST2,
            LB_NBR_COMMASINFUNCTIONLIST2_L1,
            LB_NBR_COMMASINFUNCTIONLIST2,
            ALI_COMMA_FUNCTIONLIST2,
            MY_FUNCTIONKEYWORDLIST3,
            LB_NBR_COMMASINFUNCTIONLIST3_L1,
            LB_NBR_COMMASINFUNCTIONLIST3,
            ALI_COMMA_FUNCTIONLIST3,
            LBB_COMMAINSERT,
            LBA_COMMAINSERT,
            LBB_COMMAUPDATE,
            LBA_COMMAUPDATE,
            LBB_SET_UPDATE,
            LBA_SET_UPDATE,
            LBA_MERGE,
            LBB_MERGE_USING,
            LBA_MERGE_USING,
            LBB_MERGE_ON,
            LBA_MERGE_ON,
            LBB_MERGEON_AND,
            LBA_MERGEON_AND,
            IND_MERGEON_AND,
            LBB_MERGEWHEN_AND,
            LBA_MERGEWHEN_AND,
            IND_MERGEWHEN_AND,
            LBB_MERGEWHEN_THEN,
            LBB_FUNCTIONLIST1_OPENBRACKET,
            LBB_FUNCTIONLIST2_OPENBRACKET,
            LBB_FUNCTIONLIST3_OPENBRACKET,
            LBA_FUNCTIONLIST1_OPENBRACKET,
            LBA_FUNCTIONLIST2_OPENBRACKET,
            LBA_FUNCTIONLIST3_OPENBRACKET,
            IND_FUNCTIONLIST1,
            IND_FUNCTIONLIST2,
            IND_FUNCTIONLIST3,
            LBB_OPENANALYTICBRACKET,
            LBA_OPENANALYTICBRACKET,
            LBB_CLOSEANALYTICBRACKET,
            LBA_CLOSEANALYTICBRACKET,
            IND_ANALYTICBRACKETINSIDE,
            IND_ANALYTICBRACKETOUTSIDE,
            LBB_ANALYTICPARTITIONBY,
            LB_STACKANALYTIC,
            ALI_MOVE_COMMALEFTONE,
            SP_LBB_COMMA_STATEMENT,
            SP_LBA_COMMA_STATEMENT,
            SP_ALI_MOVE_COMMALEFT_PARM,
            SP_ALI_MOVE_COMMALEFTONE_PARM,
            SP_ALI_MOVE_COMMALEFT_STMT,
            SP_ALI_MOVE_COMMALEFTONE_STMT,
            LBB_COMMA_DDL,
            LBA_COMMA_DDL,
            ALI_MOVE_COMMALEFT_DDL,
            ALI_MOVE_COMMALEFTONE_DDL,
            IND_NOFORMAT,
            IND_CASE_ANDOR,
            ALI_SELECT2BRACKET
        }

        /// <summary>
        /// Public so callers can switch on or compare the companion enum value directly. It is
        /// fixed at construction and gives a setting a third identity besides the object reference
        /// and the name.
        /// </summary>
        public readonly InnerEnum innerEnumValue;
        /// <summary>
        /// Each declaration passes its own field name here, so ToString, getFromString,
        /// getOrdinalFromString and valueOf all work with the field names, for example "LBB_COMMA".
        /// </summary>
        private readonly string nameValue;
        /// <summary>
        /// Zero-based position fixed at construction from the shared counter; it also equals the
        /// setting's index in valueList.
        /// </summary>
        private readonly int ordinalValue;
        /// <summary>
        /// Shared counter that each constructor reads and advances. Static field initializers run
        /// in textual order, so every instance declared above is built before this field's own
        /// initializer runs; they read the counter's default of zero and number themselves 0, 1, 2
        /// and so on in declaration order.
        /// </summary>
        private static int nextOrdinal = 0;

        /// <summary>
        /// Key of the form "ID" plus three digits in the declarations above; it is separate from
        /// the ordinal and is resolved only through getNameFromID.
        /// </summary>
        private readonly string id;

        /// <summary>
        /// The default kept as text, whatever the value type; the bool and int constructors show
        /// how non-text values are rendered.
        /// </summary>
        private readonly string defaultValue;

        /// <summary>
        /// The value type that says how defaultValue is to be read: bool, int, string or one of the
        /// enum-like types.
        /// </summary>
        private readonly Type optionClass;

        /// <summary>
        /// Returns a new array copy on each call, so callers may change or reorder it without
        /// affecting the list. The static lookups call it as well and therefore allocate an array
        /// and scan up to 253 entries for each lookup; cache the result when looking up settings in
        /// a loop.
        /// </summary>
        public static Option[] values()
        {
            return valueList.ToArray();
        }

        /// <summary>
        /// The zero-based position shared by declaration order, valueList order and getPos.
        /// </summary>
        public int ordinal()
        {
            return ordinalValue;
        }

        /// <summary>
        /// Gives the field name rather than the ID or the default, so concatenation and logging
        /// show, for example, "SRCE_DB"; getFromString and getOrdinalFromString match against this
        /// text.
        /// </summary>
        public override string ToString()
        {
            return nameValue;
        }

        /// <summary>
        /// Exact, case-sensitive name lookup using string ==, walking the list directly without
        /// copying it. Unlike getFromString it throws ArgumentException, with the requested name as
        /// the message, when nothing matches, so "lbb_comma" throws here while getFromString
        /// returns LBB_COMMA. A null name also throws, since no stored name equals null.
        /// </summary>
        public static Option valueOf(string name)
        {
            foreach (Option enumInstance in Option.valueList)
            {
                if (enumInstance.nameValue == name)
                {
                    return enumInstance;
                }
            }
            throw new System.ArgumentException(name);
        }
    }

}
