/*
 * Recognises tokens that begin stored-procedure statements for the database chosen in the options,
 * and reclassifies SET after UPDATE where a dialect allows it. initParser must run first. It
 * stores the token list and, when the database changes, rebuilds the shared string rules and
 * constructs one dialect subclass. That subclass's constructor fills the shared regex rules; both
 * rule sets are then sorted or finished. parse walks the tokens at bracket level 0, trying regex
 * rules first and string rules only on a miss. parse2ndPass_SETisSQL runs afterwards and tracks
 * the latest SQL-starting token so overriding dialects can turn the first SET after an UPDATE into
 * an SQL keyword. The rule lists, token list and active parser are all static, so only one dialect
 * is active at a time.
 */
using System.Collections.Generic;
using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.keyword;

/// <summary>
/// Base class and fallback parser: the default branch of initParser instantiates it directly, so
/// unlisted databases get only the open/close regex rules, no string words, and hooks that do
/// nothing or return false.
/// </summary>
public class SPStatement
{
    /// <summary>
    /// Keyword group whose match actions applyRegexActionsDefault reads; both rule lists are also
    /// created for this group.
    /// </summary>
    protected internal const KG KWG = KG.SP_STMT_STARTER;

    /// <summary>
    /// Plain-word rules, recreated by initParser before the dialect is constructed, because the
    /// PostgreSQL and Oracle constructors append words to this list.
    /// </summary>
    protected internal static MatchRulesString stringList;
    /// <summary>
    /// Regex rules, recreated by the base constructor, so each new dialect instance starts from the
    /// open/close rules plus its own additions and drops the previous dialect's patterns.
    /// </summary>
    protected internal static MatchRulesRegex  rexList;

    /// <summary>
    /// Token list used by both passes; replaced on every initParser call, even when the rules are
    /// kept.
    /// </summary>
    protected internal static TokenList tokenlist;

    /// <summary>
    /// Runs before every subclass constructor body, so constructing any SPStatement resets the
    /// shared regex rules.
    /// </summary>
    public SPStatement()
    {
        rexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
        // Open and close followed by a captured name are recognised for every dialect, including
        // the default.
        rexList.add("open +(\\S+)");
        rexList.add("close +(\\S+)");
    }

    /// <summary>
    /// Dialect instance that both passes dispatch to; null until initParser builds one, so calling
    /// parse earlier throws NullReferenceException once a token is read.
    /// </summary>
    private static SPStatement parser           = null;
    /// <summary>
    /// Database the current rules were built for; handed to api.ist on the next initParser call.
    /// </summary>
    private static DB          saveCurrentDB;

    /// <summary>
    /// Must be called before parse or parse2ndPass_SETisSQL.
    /// </summary>
    public static void initParser(TokenList tl)
    {
        tokenlist = tl;
        OptionsApi api = tokenlist.getGui();
        // When ist holds for the saved database, the earlier rules and parser are kept and only
        // the token list above changes.
        if (api.ist(saveCurrentDB))
        {
            return;
        }
        else
        {
            // Recorded before rebuilding so the next call can compare against it.
            saveCurrentDB = api.getDb();
        }

        // Created before the switch because the PostgreSQL and Oracle constructors add words to
        // it; creating it after the switch would drop those words.
        stringList = new MatchRulesString(KG.SP_STMT_STARTER);
        // Several databases share one rule set: for example Aurora, BigQuery and MariaDB get the
        // MySQL rules, Azure and Sybase the SQL Server rules.
        switch (saveCurrentDB.innerEnumValue)
        {
            case DB.InnerEnum.DB2:
                parser = new DB2();
                break;
            case DB.InnerEnum.HSQLDB:
                parser = new HyperSQL();
                break;
            case DB.InnerEnum.INFORMIX:
                parser = new Informix();
                break;
            case DB.InnerEnum.AURORA:
            case DB.InnerEnum.BIGQUERY:
            case DB.InnerEnum.MARIADB:
            case DB.InnerEnum.MYSQL:
                parser = new MySQL();
                break;
            case DB.InnerEnum.GREENPLUM:
            case DB.InnerEnum.POSTGRESQL:
            case DB.InnerEnum.REDSHIFT:
            case DB.InnerEnum.VERTICA:
            case DB.InnerEnum.YELLOWBRICK:
                parser = new PostgreSQL();
                break;
            case DB.InnerEnum.ORACLE:
            case DB.InnerEnum.SAPHANA:
                parser = new Oracle();
                break;
            case DB.InnerEnum.SNOWFLAKE:
                parser = new Snowflake();
                break;
            case DB.InnerEnum.AZURE:
            case DB.InnerEnum.SQLSERVER:
            case DB.InnerEnum.SYBASE:
                parser = new SQLServer();
                break;
            case DB.InnerEnum.TERADATA:
                parser = new Teradata();
                break;
            default:
                parser = new SPStatement();
                break;
        }
        // Sorting has to follow construction so that every pattern the dialect added is included.
        rexList.getRegexList().Sort();
        // Finished only after the dialect constructor has added its words.
        stringList.finish();
    }

    /// <summary>
    /// Default line-break handling for a matched statement starter. Unless the token is a
    /// THEN_EXCEPTION or DO_BLOCK, it gets one line break when this group has no match action or
    /// the action's getLbB has no value. When getLbB has a value, the token's line breaks are left
    /// alone here.
    /// </summary>
    public virtual void applyRegexActionsDefault(Token token)
    {
        // Match actions stored on the token for the SP_STMT_STARTER group; may be null.
        MatchAction ma = token.key.getKeywordMatchActions(KWG);

        if (!token.eq(KN.THEN_EXCEPTION, KN.DO_BLOCK))
        {
            if (ma == null || !ma.getLbB().HasValue)
            {
                token.lbr.setNbrOfLinebreaks(1, null);
            }
        }
    }

    /// <summary>
    /// First pass: feeds each token not excluded by skipValues to the active dialect parser.
    /// </summary>
    public static void parse(params Skip[] skipValues)
    {
        // Resetting is needed because the second pass walks the same list again.
        tokenlist.resetLoopIndex();
        while (tokenlist.hasMoreTokens())
        {
            Token token = tokenlist.getNextAfterHasMore(skipValues);
            parser.parse(token);
        }
    }

    /// <summary>
    /// Classifies one token. Regex rules win. String rules and parseContext run only when no regex
    /// rule matched, and parseContext runs whether or not a string rule matched.
    /// </summary>
    private void parse(Token token)
    {
        // Tokens inside any bracket are ignored, so only top-level words can start a procedure
        // statement.
        if (token.getBracketLevel() > 0)
        {
            return;
        }

        if (!rexList.match(token))
        {
            stringList.match(token);
            parser.parseContext(token);
        }
    }

    // BEGIN_UPDATE_IN_POSTGRESQL_AND_SNOWFLAKE_AND_DB2_AND_SQLSERVER_AND_MYSQL__SET_IS_OPTIONAL
    public static void parse2ndPass_SETisSQL(params Skip[] values)
    {
        // SQL-starting tokens seen since the last delimiter or failed SET check; only its last
        // entry is ever inspected.
        IList<Token> sqlStack = new List<Token>();
        tokenlist.resetLoopIndex();
        while (tokenlist.hasMoreTokens())
        {
            Token token = tokenlist.getNextAfterHasMore(values);
            // A new SQL start is pushed even when the stack is non-empty, so a later SET is
            // checked against the nearest preceding statement.
            if (token.roleStmt.isStartSQL())
            {
                sqlStack.Add(token);
            }
            else if (sqlStack.Count > 0)
            {
                if (token.roleToken.isDelimiter())
                {
                    // A delimiter ends the statement, so a SET after it is never linked to an
                    // earlier UPDATE.
                    sqlStack.Clear();
                }
                else if (token.eq(KG.SP_STMT_STARTER))
                {
                    // The base hook returns false, so for PostgreSQL, Oracle, Informix and the
                    // default parser any statement starter after an SQL start just clears the
                    // stack. Example: in UPDATE t SET a = 1 the stack becomes [UPDATE]. SET,
                    // tagged by a set$ rule, reaches an overriding hook and is retagged. The hook
                    // returns true, so the stack is kept.
                    if (!parser.parse2ndPassSETisSQL(sqlStack, token))
                    {
                        sqlStack.Clear();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hook for the second pass; returning false makes the caller clear its stack.
    /// </summary>
    protected internal virtual bool parse2ndPassSETisSQL(IList<Token> sqlStack, Token token)
    {
        return false;
    }

    /// <summary>
    /// Shared body of the dialect overrides. sqlStack is never empty here because the caller only
    /// calls it when Count &gt; 0.
    /// </summary>
    protected internal static bool parseSETisSQL(IList<Token> sqlStack, Token token)
    {
        Token preStmt = sqlStack[sqlStack.Count - 1];
        // Only an UPDATE directly on top of the stack followed by a token also named SET_IN_SP
        // qualifies; anything else returns false.
        if (preStmt.isAlso(KN.UPDATE) && token.isAlso(KN.SET_IN_SP))
        {
            // The counter lives on the UPDATE token, so it counts SETs per UPDATE. The first SET
            // brings it to 1 and is retagged. A second brings it to 2 and returns false, so the
            // caller clears the stack.
            preStmt.now.increaseNbrOfSetAfterUpdate();
            if (preStmt.now.getNbrOfSetAfterUpdate() < 2)
            {
                // Replaces token.key with a new TokenKeyword and adds one matched keyword naming
                // the token SET_IN_UPDATE in the SQL_STRUCTURE group.
                token.key = new TokenKeyword(token);
                MatchedKeyword wm = new MatchedKeyword(token);
                wm.setMatchActions(1, null, null, 1);
                wm.setGroup(KG.SQL_STRUCTURE);
                wm.setKName(KN.SET_IN_UPDATE);
                token.key.addMatchedKeyword(wm);
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    // END_UPDATE_IN_POSTGRESQL_AND_SNOWFLAKE_AND_DB2_AND_SQLSERVER_AND_MYSQL__SET_IS_OPTIONAL

    protected internal virtual void parseContext(Token token)
    {
    }

    /// <summary>
    /// Returns the active dialect parser; null before initParser has built one.
    /// </summary>
    public static SPStatement getParser()
    {
        return parser;
    }

    #region STMT_POSTGRESQL
    protected internal class PostgreSQL : SPStatement
    {
        /// <summary>
        /// Adds commit, exit and rollback as plain words and anchored regex rules. It keeps the
        /// base hook, so the second pass never retags SET for this dialect.
        /// </summary>
        protected internal PostgreSQL()
        {
            stringList.getStringList().AddRange( new List<string>() {
                "commit" ,"exit" ,"rollback"
            });

            // A trailing $ anchors each pattern at the end of the tested text, so the text must
            // end at with, by or when to match.
            rexList.add("start +with$");
            rexList.add("connect +by$");
            rexList.add("exit +when$");

            /* POSTGRESQL_15_only
                    procedure  procedure_name   ( [ [ argmode ] [ argname ] argtype [ { DEFAULT | = } default_expr ] [, ...] ] )
                     [ ( [ [ argmode ] [ argname ] argtype [, ...] ] )
                    function  function_name   ( [ [ argmode ] [ argname ] argtype [ { DEFAULT | = } default_expr ] [, ...] ] )
             */
            rexList.add("drop +procedure +(\\S+)");
            rexList.add("drop +function +(\\S+)");

            /* POSTGRESQL_14_only
                    FOR variable IN [ REVERSE ] expression .. expression [ BY expression ] LOOP
                        statements
                    END LOOP [ label ];
             */
            rexList.add("for +(\\S+) +in$", KN.FOR_IN);
        }
    }
    #endregion STMT_POSTGRESQL

    #region STMT_SNOWFLAKE
    // https://docs.snowflake.com/en/sql-reference/snowflake-scripting/index
    protected internal class Snowflake : SPStatement
    {
        protected internal Snowflake()
        {
            // Every entry ends in $. set$ passes KN.SET_IN_SP, the name parseSETisSQL checks with
            // isAlso.
            rexList.add("let$");
            rexList.add("set$", KN.SET_IN_SP);
            rexList.add("return$");
            rexList.add("break$");
            rexList.add("continue$");
            rexList.add("raise$");
            rexList.add("call$");
            rexList.add("execute +immediate$");
            rexList.add("begin +transaction$");
            rexList.add("begin +work$");
            rexList.add("commit$");
            rexList.add("rollback$");
            rexList.add("signal$");
            rexList.add("await$");
            rexList.add("cancel$");
            rexList.add("get +diagnostics$");

            /*
                    procedure  procedure_name   ( [ [ argmode ] [ argname ] argtype [ { DEFAULT | = } default_expr ] [, ...] ] )
                     [ ( [ [ argmode ] [ argname ] argtype [, ...] ] )
                    function  function_name   ( [ [ argmode ] [ argname ] argtype [ { DEFAULT | = } default_expr ] [, ...] ] )
             */
            rexList.add("drop +procedure +(\\S+)");
            rexList.add("drop +function +(\\S+)");

            /* SNOWFLAKE_14_only
                    FOR variable IN [ REVERSE ] expression .. expression BY expression DO
                        statements
             */
            rexList.add("for +(\\S+) +in$", KN.FOR);
        }

        /// <summary>
        /// Enables the SET-after-UPDATE retagging for this dialect.
        /// </summary>
        protected internal override bool parse2ndPassSETisSQL(IList<Token> sqlStack, Token token)
        {
            return SPStatement.parseSETisSQL(sqlStack, token);
        }

    }
    #endregion STMT_SNOWFLAKE

    #region STMT_DB2
    // https://www.ibm.com/docs/en/db2/11.5?topic=procedures-correlation-names
    protected internal class DB2 : SPStatement
    {
        protected internal DB2()
        {
            // set$ carries KN.SET_IN_SP for the second pass. Only plain declare$ carries
            // KN.DECLARE; the handler declarations are separate, longer phrases.
            rexList.add("set$", KN.SET_IN_SP);
            rexList.add("declare$", KN.DECLARE);
            rexList.add("declare +continue +handler$");
            rexList.add("declare +exit +handler$");
            rexList.add("declare +undo +handler$");
            rexList.add("return$");
            rexList.add("leave$");
            rexList.add("iterate$");
            rexList.add("call$");
            rexList.add("goto$");
            rexList.add("execute +immediate$");
            rexList.add("prepare$");
            rexList.add("signal$");
            rexList.add("resignal$");
            rexList.add("get +diagnostics$");
            rexList.add("commit$");
            // Both the bare and the WORK forms of COMMIT and ROLLBACK are registered.
            rexList.add("commit +work$");
            rexList.add("rollback$");
            rexList.add("rollback +work$");
            rexList.add("savepoint$");
            rexList.add("release +savepoint$");

            /* DB2_15_only
                    DROP PROCEDURE  procedure-name
                    DROP ROUTINE  routine-name
                    DROP SPECIFIC PROCEDURE  procedure-name
             */
            rexList.add("drop +procedure +(\\S+)");
            rexList.add("drop +function +(\\S+)");
        }

        protected internal override bool parse2ndPassSETisSQL(IList<Token> sqlStack, Token token)
        {
            return SPStatement.parseSETisSQL(sqlStack, token);
        }
    }
    #endregion STMT_DB2

    #region STMT_ORACLE
    protected internal class Oracle : SPStatement
    {
        /// <summary>
        /// Fills the string rules with lowercase SQL*Plus command words.
        /// </summary>
        protected internal Oracle()
        {
            /* https://docs.oracle.com/en/database/oracle/oracle-database/19/sqpug/sql-plus-reference.html#GUID-60727ACD-F557-4861-80FA-284FCF40AD0C
                    ACCEPT
                    APPEND
                    ARCHIVE
                    ATTRIBUTE
                    BREAK
                    BTITLE
                    CHANGE
                    CLEAR
                    COMMIT
                    COLUMN
                    COMPUTE
                    CONNECT
                    COPY
                    DEFINE
                    DEL
                    DESCRIBE
                    DISCONNECT
                    EDIT
                    EXECUTE
                    EXIT
                    GET
                    HELP
                    HOST
                    INPUT
                    LIST
                    PASSWORD
                    PAUSE
                    PRINT
                    PROMPT
                    QUIT
                    RECOVER
                    REMARK
                    REPFOOTER
                    REPHEADER
                    ROLLBACK
                    RUN
                    SAVE
                    SET
                    SHOW
                    SHUTDOWN
                    SPOOL
                    START
                    STARTUP
                    STORE
                    TIMING
                    TTITLE
                    UNDEFINE
                    VARIABLE
                    WHENEVER
             */
            stringList.getStringList().AddRange( new List<string>() {
                "accept", "append", "archive", "attribute", "break", "btitle", "change", "clear", "commit", "column", "compute", "connect", "copy", "define", "del", "describe", "disconnect", "edit", "execute", "exit", "get", "help", "host", "input", "list", "password", "pause", "print", "prompt", "quit", "recover", "remark", "repfooter", "repheader", "rollback", "run", "save", "show", "shutdown", "spool", "start", "startup", "store", "timing", "ttitle", "undefine", "variable", "whenever"
            });

            // Unlike the PostgreSQL versions, these three patterns have no trailing $ anchor.
            rexList.add("start +with");
            rexList.add("connect +by");
            rexList.add("exit +when");

            // The non-capturing alternation accepts both the short and the full keyword, and the
            // object name is captured.
            rexList.add("drop +(?:proc|procedure) +(\\S+)");
            rexList.add("drop +(?:func|function) +(\\S+)");

            /* ORACLE_11_only
                    <<label>>
                    FOR index IN [REVERSE] start..end LOOP
                      sequence_of_statements
                    END LOOP;
             */
            rexList.add("for +(\\S+) +in$", KN.FOR_IN);
        }
    }
    #endregion STMT_ORACLE

    #region STMT_SQLSERVER
    protected internal class SQLServer : SPStatement
    {
        /// <summary>
        /// Besides the shared rules, many server-level commands are registered with
        /// RegexAction.PRIMARY_INDENT_NULL, and set$ carries KN.SET_IN_SP for the second pass.
        /// </summary>
        protected internal SQLServer()
        {
            rexList.add("continue$");
            rexList.add("break");

            rexList.add("set$", KN.SET_IN_SP);

            rexList.add("goto +(\\S+)", null, 1, null, null);

            rexList.add("throw$");
            rexList.add("waitfor$");

            // IF EXISTS and IF NOT EXISTS share the KN.IF_EXISTS name.
            rexList.add("if +exists$", KN.IF_EXISTS);
            rexList.add("if +not +exists$", KN.IF_EXISTS);

            rexList.add("print +\\S");
            rexList.add("raiserror$");

            rexList.add("readtext$");
            rexList.add("writetext$");
            rexList.add("updatetext$");

            rexList.add("checkpoint$", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("kill$", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("kill +query +notification +subscription +(\\S+)", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("kill +stats +job +(\\S+)", RegexAction.PRIMARY_INDENT_NULL);
            // The optional groups let one rule cover the bare command and its WITH OVERRIDE form;
            // the shutdown rule does the same for WITH NOWAIT.
            rexList.add("reconfigure(?: +with +override)?", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("shutdown(?: +with +nowait)?", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("use +(\\S+)", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("backup", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("restore", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("alter +(\\S+)", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("drop +(?:proc|procedure) +(\\S+)");
            rexList.add("create +(\\S+)", RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("grant +\\S", RegexAction.PRIMARY_INDENT_NULL);
            // dbcc uses NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST instead of the PRIMARY_INDENT_NULL
            // action used by the rules above it.
            rexList.add("dbcc +(\\S+)", RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST);

            rexList.add("declare$", KN.DECLARE);
            rexList.add("deny$");
            rexList.add("exception?", null, 1, null, null);
            rexList.add("go$", 1, 1, null, null, RegexAction.PRIMARY_INDENT_NULL);
            rexList.add("revert$");
            rexList.add("revoke$");
            rexList.add("return$");
            // tran(?:saction)? covers both SAVE TRAN and SAVE TRANSACTION.
            rexList.add("save +tran(?:saction)?");
            rexList.add("setuser$");
            rexList.add("truncate$");
            // [^\s\(]+ takes the word after WITH up to a space or an opening parenthesis, so the
            // name in WITH cte( still matches.
            rexList.add("with +[^\\s\\(]+", RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
            rexList.add("with +xmlnamespaces", RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
            // EXEC and EXECUTE followed by a name both map to KN.EXECUTE.
            rexList.add("exec +(\\S+)", KN.EXECUTE);
            rexList.add("execute +(\\S+)", KN.EXECUTE);
            rexList.add("open +global +(\\S+)");
            rexList.add("close +global +(\\S+)");
            rexList.add("deallocate +global +(\\S+)");
            rexList.add("deallocate +(\\S+)");

        }

        /// <summary>
        /// Enables the SET-after-UPDATE retagging for this dialect.
        /// </summary>
        protected internal override bool parse2ndPassSETisSQL(IList<Token> sqlStack, Token token)
        {
            return SPStatement.parseSETisSQL(sqlStack, token);
        }

    }
    #endregion STMT_SQLSERVER

    #region STMT_INFORMIX
    protected internal class Informix : SPStatement
    {
        /// <summary>
        /// No pattern here ends in $. The forms of continue and exit that name a loop keyword are
        /// added with extra arguments next to the bare words.
        /// </summary>
        protected internal Informix()
        {
            rexList.add("call");
            rexList.add("continue +(?:foreach|if|loop|while)", 1, 1, null, null);
            rexList.add("continue");

            rexList.add("define");

            /* INFORMIX_14_only
                    exit (CONTINUE|EXIT): Exit a loop
             */
            rexList.add("exit (?:foreach|if|loop|while)", 1, 1, null, null);
            rexList.add("exit");

            /* INFORMIX_14_only
                    exception(es: RESIGNAL & SIGNAL): Raise an exception (that is outside the range of described status values)
             */
            rexList.add("exception", 1, 1, -1, 1);

            rexList.add("execute");

            rexList.add("let");

            /* INFORMIX_14_only
                    object(s: LIST, TABLE): Define an object for the duration of the procedure or function
             */
            rexList.add("object", 1, null, null, 1);
            rexList.add("on exception");
            rexList.add("raise exception");
            rexList.add("record", 1, null, null, 1);
            // return(?:s)? matches both RETURN and RETURNS.
            rexList.add("return(?:s)?");
            rexList.add("system");
            rexList.add("trace");
            rexList.add("free +(\\S+)");
        }
    }
    #endregion STMT_INFORMIX

    #region STMT_MYSQL
    protected internal class MySQL : SPStatement
    {
        /// <summary>
        /// set$ carries KN.SET_IN_SP so the override below can retag a SET that follows an UPDATE.
        /// </summary>
        protected internal MySQL()
        {
            rexList.add("return$");
            rexList.add("set$", KN.SET_IN_SP);
            rexList.add("leave$");
            rexList.add("iterate$");
            rexList.add("declare$", KN.DECLARE);
            rexList.add("call$");

            rexList.add("signal$");
            rexList.add("resignal$");

            rexList.add("start +transaction$");
            rexList.add("commit$");
            rexList.add("rollback$");
            rexList.add("savepoint$");
        }

        /// <summary>
        /// Enables the SET-after-UPDATE retagging for this dialect.
        /// </summary>
        protected internal override bool parse2ndPassSETisSQL(IList<Token> sqlStack, Token token)
        {
            return SPStatement.parseSETisSQL(sqlStack, token);
        }

    }
    #endregion STMT_MYSQL

    #region STMT_TERADATA
    protected internal class Teradata : SPStatement
    {
        /// <summary>
        /// Follows the DB2 list closely and also registers print$. set$ again carries KN.SET_IN_SP
        /// for the second pass.
        /// </summary>
        protected internal Teradata()
        {
            rexList.add("set$", KN.SET_IN_SP);
            rexList.add("declare$", KN.DECLARE);
            rexList.add("declare +continue +handler$");
            rexList.add("declare +exit +handler$");

            rexList.add("return$");
            rexList.add("leave$");
            rexList.add("iterate$");
            rexList.add("call$");
            rexList.add("execute +immediate$");
            rexList.add("prepare$");
            rexList.add("signal$");
            rexList.add("resignal$");
            rexList.add("commit$");
            rexList.add("commit +work$");
            rexList.add("rollback$");
            rexList.add("rollback +work$");
            rexList.add("get +diagnostics$");

            rexList.add("print$");
        }

        /// <summary>
        /// Enables the SET-after-UPDATE retagging for this dialect.
        /// </summary>
        protected internal override bool parse2ndPassSETisSQL(IList<Token> sqlStack, Token token)
        {
            return SPStatement.parseSETisSQL(sqlStack, token);
        }
    }
    #endregion STMT_TERADATA

    #region STMT_STMT_HSQLDB
    // http://hsqldb.org/doc/2.0/guide/sqlroutines-chapt.html#src_jrt_parts_of_sql_routines
    #endregion STMT_STMT_HSQLDB

    protected internal class HyperSQL : SPStatement
    {
        /// <summary>
        /// Transaction rules include both START TRANSACTION and SET TRANSACTION. Only the bare set$
        /// carries KN.SET_IN_SP.
        /// </summary>
        protected internal HyperSQL()
        {
            rexList.add("drop$");
            rexList.add("declare$", KN.DECLARE);
            rexList.add("truncate$");
            rexList.add("iterate$");
            rexList.add("leave$");
            rexList.add("return(?:s)?$");
            rexList.add("resignal$");
            rexList.add("call$");
            rexList.add("set$", KN.SET_IN_SP);
            rexList.add("signal$");
            rexList.add("start +transaction$");
            rexList.add("set +transaction$");
            rexList.add("commit$");
            rexList.add("rollback$");
            rexList.add("savepoint$");
            rexList.add("release +savepoint$");
            rexList.add("lock$");
            rexList.add("connect$");
            rexList.add("disconnect$");
            rexList.add("return$");
        }

        /// <summary>
        /// Enables the SET-after-UPDATE retagging for this dialect.
        /// </summary>
        protected internal override bool parse2ndPassSETisSQL(IList<Token> sqlStack, Token token)
        {
            return SPStatement.parseSETisSQL(sqlStack, token);
        }
    }
}
