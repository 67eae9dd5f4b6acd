/*
 * Recognises headers that create, alter or drop procedures, functions, types, packages, triggers
 * and macros in a token list, using one regex rule set per database dialect. initParser stores the
 * token list and, unless the saved database passes the options check, builds a fresh
 * MatchRulesRegex. It then constructs the dialect subclass, whose constructor fills the shared
 * static rexList, and sorts the rules. parse walks the list from its start and hands each token
 * outside brackets to rexList.match. applyRegexActionsDefault sets line breaks and indentation for
 * a header token unless its keyword actions say otherwise. initParser must run first, because
 * every other member reads the static fields it sets.
 */
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.tokens.token;
using com.velvotec.api.parser.regex;

namespace com.velvotec.api.parser.keyword
{
    public class SPHeader
    {
        /// <summary>
        /// Keyword group for this parser; initParser and applyRegexActionsDefault pass KG.SP_HEADER
        /// directly rather than reading this constant.
        /// </summary>
        protected internal const KG KWG = KG.SP_HEADER;

        /// <summary>
        /// Shared by every dialect subclass: each subclass constructor adds its patterns here, so
        /// the list must exist before that constructor runs.
        /// </summary>
        protected internal static MatchRulesRegex rexList;
        /// <summary>
        /// Replaced on every initParser call; parse, the private parse and applyRegexActionsDefault
        /// all read it.
        /// </summary>
        protected internal static TokenList tokenlist;
        /// <summary>
        /// Dialect instance built by initParser; building it is what registers that dialect's
        /// patterns into rexList.
        /// </summary>
        private static SPHeader parser;
        /// <summary>
        /// Database the current rexList was built for; it is passed to the options check that
        /// decides whether initParser rebuilds the rules.
        /// </summary>
        private static DB saveCurrentDB;

        public static void initParser(TokenList tl)
        {
            // Assigned before the early return, so a new token list is used even when the existing
            // rules are kept.
            tokenlist = tl;
            OptionsApi gui = tokenlist.getGui();
            // When ist returns true for the saved database, the rule list, the parser and the
            // saved database all stay as they were.
            if (gui.ist(saveCurrentDB)) return;

            saveCurrentDB = gui.getDb();
            // A new MatchRulesRegex replaces the old one, so patterns registered for an earlier
            // dialect are not kept.
            rexList = new MatchRulesRegex(KG.SP_HEADER);

            // Several databases share one rule set: BigQuery, MySQL, MariaDB and Aurora use the
            // MySQL rules; Oracle and SAP HANA use the Oracle rules; five databases use
            // PostgreSQL; Azure uses SQL Server.
            switch (saveCurrentDB.innerEnumValue)
            {
                case DB.InnerEnum.DB2: parser = new DB2(); break;
                case DB.InnerEnum.INFORMIX: parser = new Informix(); break;
                case DB.InnerEnum.HSQLDB: parser = new HyperSQL(); break;
                case DB.InnerEnum.BIGQUERY:
                case DB.InnerEnum.MYSQL:
                case DB.InnerEnum.MARIADB:
                case DB.InnerEnum.AURORA: parser = new MySQL(); break;
                case DB.InnerEnum.ORACLE:
                case DB.InnerEnum.SAPHANA: parser = new Oracle(); break;
                case DB.InnerEnum.POSTGRESQL:
                case DB.InnerEnum.REDSHIFT:
                case DB.InnerEnum.VERTICA:
                case DB.InnerEnum.YELLOWBRICK:
                case DB.InnerEnum.GREENPLUM: parser = new PostgreSQL(); break;
                case DB.InnerEnum.AZURE:
                case DB.InnerEnum.SQLSERVER: parser = new SQLServer(); break;
                case DB.InnerEnum.SNOWFLAKE: parser = new Snowflake(); break;
                case DB.InnerEnum.SYBASE: parser = new Sybase(); break;
                case DB.InnerEnum.TERADATA: parser = new Teradata(); break;
                // The base SPHeader constructor adds no patterns, so for an unlisted database only
                // what MatchRulesRegex holds by itself is matched.
                default: parser = new SPHeader(); break;
            }
            // Sorting runs once, after the dialect constructor has added all of its patterns, so
            // the order of the add calls need not be the order used later.
            rexList.getRegexList().Sort();
        }

        public static void applyRegexActionsDefault(Token token)
        {
            // The null-conditional calls mean a missing action set and an action set without
            // getLbB both lead to the defaults below.
            MatchAction keywordActions = token.key.getKeywordMatchActions(KG.SP_HEADER);
            if (keywordActions?.getLbB() == null)
                token.lbr.setBeforeAfter((token.getTokenlist().getGui().ist(Option.SP_LBB_HEADER)
                    ? 2 : 1), null);
            // Runs whatever the keyword actions contain; the header is aligned to t0 of the list's
            // zero token, with both offsets set to 0.
            token.ind.alignAndLock(tokenlist.getZero().t0, 0, 0);
            // Sets an after-indent of 1 only when the keyword actions give no getIndA value; the
            // before value is passed as null.
            if (keywordActions?.getIndA() == null)
                token.ind.setIndent(null, 1);
        }

        public static void parse(params Skip[] skipValues)
        {
            // Resets the list's loop index before the loop, so each call starts its walk from the
            // loop's reset position.
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            { parse(tokenlist.getNextAfterHasMore(skipValues)); }
        }

        private static void parse(Token token)
        {
            // Only tokens at bracket level zero are matched, so words inside parentheses, such as
            // parameter lists, never start a header.
            if (token.getBracketLevel() > 0) return;
            rexList.match(token);
        }

        /// <summary>
        /// PostgreSQL rules; the procedure and type patterns use the longer add overload with extra
        /// numeric arguments, while the function patterns use the short one.
        /// </summary>
        protected internal class PostgreSQL : SPHeader
        {
            protected internal PostgreSQL()
            {
                rexList.add("create +procedure +(\\S+)", KN.CREATE_PROCEDURE, 
                    1, 1, null, 1, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +procedure +(\\S+)", KN.CREATE_PROCEDURE,
                    1, 1, null, 1, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +type +(\\S+)", KN.CREATE_TYPE, 1, 1, null, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
            }
        }

        /// <summary>
        /// Like the PostgreSQL rules but with null where PostgreSQL passes 1 as the second numeric
        /// argument of the procedure patterns, and with no create type rule.
        /// </summary>
        protected internal class Snowflake : SPHeader
        {
            protected internal Snowflake()
            {
                rexList.add("create +procedure +(\\S+)", KN.CREATE_PROCEDURE, 
                    1, null, null, 1, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +procedure +(\\S+)", KN.CREATE_PROCEDURE,
                    1, null, null, 1, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
            }
        }

        /// <summary>
        /// Also used for SAP HANA; the patterns accept both proc and procedure, and func and
        /// function for alter.
        /// </summary>
        protected internal class Oracle : SPHeader
        {
            protected internal Oracle()
            {
                // The $ anchor and KG.RESERVED_WORD with KN.UNDEF place member procedure or member
                // function in the reserved-word group rather than giving them a header kind.
                rexList.add("member +procedure$", KG.RESERVED_WORD, KN.UNDEF, 1, null, null, null);
                rexList.add("member +function$", KG.RESERVED_WORD, KN.UNDEF, 1, null, null, null);
                rexList.add("create +(?:proc|procedure) +(\\S+)", KN.CREATE_PROCEDURE, 
                    1, 1, null, 1, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +(?:proc|procedure) +(\\S+)", KN.CREATE_PROCEDURE,
                    1, 1, null, 1, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("alter +(?:proc|procedure) +(\\S+)", KN.ALTER_PROCEDURE,
                    1, 1, null, 1, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("alter +(?:func|function) +(\\S+)", KN.ALTER_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +type +(\\S+)", KN.CREATE_TYPE, 1, 1, null, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +type +(\\S+)", KN.CREATE_TYPE, 1, 1, null, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +package +(\\S+)", KN.CREATE_PACKAGE, 1, 0, -1, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                // Package patterns pass 0 and -1 as numeric arguments, where the procedure
                // patterns pass 1 and 1.
                rexList.add("create +package +body +(\\S+)", KN.CREATE_PACKAGE, 1, 0, -1, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +package +(\\S+)", KN.CREATE_PACKAGE, 1, 0, -1, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                // The optional body group captures, so the package name is in the second capture
                // group here.
                rexList.add("create +or +replace +package +(body +)?(\\S+)", KN.CREATE_PACKAGE, 1, 0, -1, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                // The proc or procedure alternative is a capturing group, so the name is the
                // second group; the pattern also covers headers written without create.
                rexList.add("(proc|procedure) +(\\S+)", KN.PROCEDURE_HEADER, 1, 1, null, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("function +(\\S+)", KN.FUNCTION_HEADER, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                // Overlaps the package patterns above; it uses the short overload with the same
                // action.
                rexList.add("create +(or +replace +)?package +(\\S+)", KN.CREATE_PACKAGE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
            }
        }

        protected internal class DB2 : SPHeader
        {
            /// <summary>
            /// DB2 rules; the alter and drop patterns pass no RegexAction, so only create and
            /// record-type headers carry the parameter-list action.
            /// </summary>
            protected internal DB2()
            {
                rexList.add("alter +procedure +(\\S+)", KN.ALTER_PROCEDURE);
                rexList.add("alter +(?:func|function) +(\\S+)", KN.ALTER_FUNCTION);
                rexList.add("create +procedure +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +procedure +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +type +(\\S+)", KN.CREATE_TYPE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +type +(\\S+)", KN.CREATE_TYPE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +package +(\\S+)", KN.CREATE_PACKAGE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +package +(\\S+)", KN.CREATE_PACKAGE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                // Drop statements are registered with KN.UNDEF and no action.
                rexList.add("drop +procedure +(\\S+)", KN.UNDEF);
                rexList.add("drop +(?:func|function) +(\\S+)", KN.UNDEF);
                // Matches a type declared as is record and gives it KN.TYPE.
                rexList.add("type +(\\S+) +is +record", KN.TYPE, 1, 1, null, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
            }
        }

        protected internal class HyperSQL : SPHeader
        {
            protected internal HyperSQL()
            {
                rexList.add("create +procedure +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
            }
        }

        protected internal class SQLServer : SPHeader
        {
            /// <summary>
            /// SQL Server and Azure rules, including create or alter; only the alter procedure rule
            /// uses the longer overload, with null as its first numeric argument.
            /// </summary>
            protected internal SQLServer()
            {
                rexList.add("create +(?:proc|procedure) +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +alter +(?:proc|procedure) +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("alter +(?:proc|procedure) +(\\S+)", KN.ALTER_PROCEDURE, null, 1, null, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +(?:func|function) +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +alter +(?:func|function) +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("alter +(?:func|function) +(\\S+)", KN.ALTER_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("drop +(?:func|function) +(\\S+)", KN.UNDEF);
            }
        }

        protected internal class Informix : SPHeader
        {
            /// <summary>
            /// Informix patterns use optional or replace, dba and if not exists groups; in the
            /// procedure pattern the name is the fourth capture group.
            /// </summary>
            protected internal Informix()
            {
                rexList.add("alter +procedure +(\\S+)", KN.ALTER_PROCEDURE);
                // func|function is a capturing group here, so the function name is the second
                // group.
                rexList.add("alter +(func|function) +(\\S+)", KN.ALTER_FUNCTION);
                rexList.add("create +(or +replace +)?(dba +)?procedure +(if +not +exists +)?(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                // A type header matches only when as object follows the name.
                rexList.add("create +(or +replace +)?type +(\\S+) +as +object", KN.CREATE_TYPE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +(or +replace +)?function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +(or +replace +)?package +(\\S+)", KN.CREATE_PACKAGE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("drop +procedure +(\\S+)", KN.UNDEF);
                rexList.add("drop +(func|function) +(\\S+)", KN.UNDEF);
                rexList.add("type +(\\S+) +is +record", KN.TYPE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
            }
        }

        protected internal class Sybase : SPHeader
        {
            /// <summary>
            /// Sybase rules, including triggers, which carry no RegexAction.
            /// </summary>
            protected internal Sybase()
            {
                rexList.add("create +(?:proc|procedure) +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +(?:proc|procedure) +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("alter +(?:proc|procedure) +(\\S+)", KN.ALTER_PROCEDURE, null, 1, null, null, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("drop +(?:proc|procedure) +(\\S+)", KN.UNDEF);
                rexList.add("create +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("drop +function +(\\S+)", KN.UNDEF);
                rexList.add("create +trigger +(\\S+)", KN.CREATE_TRIGGER);
                rexList.add("create +or +replace +trigger +(\\S+)", KN.CREATE_TRIGGER);
            }
        }

        protected internal class Teradata : SPHeader
        {
            /// <summary>
            /// Teradata rules accept replace without create; macros are given KN.CREATE_PROCEDURE.
            /// </summary>
            protected internal Teradata()
            {
                rexList.add("create +procedure +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("replace +procedure +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("replace +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +macro +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("replace +macro +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("drop +procedure +(\\S+)", KN.UNDEF);
                rexList.add("drop +function +(\\S+)", KN.UNDEF);
                rexList.add("drop +macro +(\\S+)", KN.UNDEF);
            }
        }

        protected internal class MySQL : SPHeader
        {
            /// <summary>
            /// MySQL rules, also used for MariaDB, Aurora and BigQuery; the package and trigger
            /// patterns carry no RegexAction.
            /// </summary>
            protected internal MySQL()
            {
                rexList.add("alter +procedure +(\\S+)", KN.ALTER_PROCEDURE);
                rexList.add("alter +function +(\\S+)", KN.ALTER_FUNCTION);
                rexList.add("create +procedure +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +procedure +(\\S+)", KN.CREATE_PROCEDURE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                // The body group captures, so the package name is the second capture group.
                rexList.add("create +package +(body +)?(\\S+)", KN.CREATE_PACKAGE);
                rexList.add("create +or +replace +package +(body +)?(\\S+)", KN.CREATE_PACKAGE);
                rexList.add("create +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +or +replace +function +(\\S+)", KN.CREATE_FUNCTION, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);
                rexList.add("create +trigger +(\\S+)", KN.CREATE_TRIGGER);
                rexList.add("create +or +replace +trigger +(\\S+)", KN.CREATE_TRIGGER);
                // Allows a definer clause before trigger; spaces around the equals sign are
                // optional because of the * quantifiers.
                rexList.add("create +definer *= *\\S+ +trigger +(\\S+)", KN.CREATE_TRIGGER);
                rexList.add("create +or +replace +definer *= *\\S+ +trigger +(\\S+)", KN.CREATE_TRIGGER);
                rexList.add("drop +procedure +(\\S+)", KN.UNDEF);
                rexList.add("drop +function +(\\S+)", KN.UNDEF);
                rexList.add("drop +trigger +(\\S+)", KN.UNDEF);
            }
        }
    }
}
