/*
 * Marks SQL tokens as reserved words for the selected database dialect. It works in three stages:
 * multi-word regex rules, then a fixed word list, then the user-configured keyword and
 * variable-type lists from the options. initParser must run first. It builds the static rexList
 * and stringList, adds dialect rules by constructing one nested subclass whose constructor appends
 * to those same static lists, then sorts and finalizes them. The static parse and parseInBrackets
 * then walk the token list and hand each token to that instance; only the two user-word checks are
 * virtual. The built state persists between calls, and rebuilding is skipped while options.ist
 * reports the cached database.
 */
using System;
using System.Collections.Generic;

using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.keyword
{

  /// <summary>
  /// The rule lists are static, so every instance, including the dialect subclasses, reads and
  /// appends to the same lists; the instance stored in parser contributes only its virtual
  /// overrides.
  /// </summary>
  public class ReservedWord
  {


    /// <summary>
    /// Keyword group attached by the plain addMatchedKeyword calls, both for user-listed words and
    /// for the DB2 concat override.
    /// </summary>
    protected internal const KG KWG = com.velvotec.api.enums.KG.RESERVED_WORD;



    /// <summary>
    /// Multi-word and anchored patterns. They are recreated in setGeneralMatchRules on each
    /// rebuild, extended by the dialect constructor, then sorted.
    /// </summary>
    protected internal static MatchRulesRegex rexList;
    /// <summary>
    /// Single-word list. The popular strings and any dialect words are appended to it before
    /// finish() is called.
    /// </summary>
    protected internal static MatchRulesString stringList;

    /// <summary>
    /// Must be set through initParser before parse or parseInBrackets runs; both the loops and the
    /// option lookups read it.
    /// </summary>
    protected internal static TokenList tokenlist;

    /// <summary>
    /// Dialect instance whose private parse and virtual user-word checks handle every token.
    /// </summary>
    private static ReservedWord parser;

    /// <summary>
    /// Database for which the current lists were built; initParser compares against it to decide
    /// whether to rebuild.
    /// </summary>
    private static DB saveCurrentDB;




    /// <summary>
    /// Always replaces tokenlist, even when it returns early, so the cached rules are applied to
    /// the newly given list.
    /// </summary>
    public static void initParser(TokenList tl)
    {
      tokenlist = tl;
      OptionsApi options = tokenlist.getGui();
      // When the options still name the cached database, the lists, their sort order and the
      // parser instance from the previous build are reused unchanged.
      if (options.ist(saveCurrentDB))
      {
        return; // already done for this db, don't have to execute anything more - only for performance
      }
      // Recorded before building so the next call has something to compare against.
      saveCurrentDB = options.getDb();


      // Must run before setPopularStrings, which appends to the stringList created here, and
      // before the dialect constructor, which appends to both lists.
      setGeneralMatchRules();

      setPopularStrings();

      // Constructing the subclass is what adds its rules, because each constructor appends to the
      // static rexList and stringList. Several databases share one class; for example, MARIADB and
      // AURORA get the MySQL rules. SYBASE and any unlisted value get the base class with only the
      // general rules.
      switch (saveCurrentDB.innerEnumValue)
      {
        case DB.InnerEnum.CLICKHOUSE:
          parser = new ClickHouse();
          break;
        case DB.InnerEnum.DB2:
          parser = new DB2();
          break;
        case DB.InnerEnum.INFORMIX:
          parser = new Informix();
          break;
        case DB.InnerEnum.MSACCESS:
          parser = new MSAccess();
          break;
        case DB.InnerEnum.MYSQL:
        case DB.InnerEnum.MARIADB:
        case DB.InnerEnum.AURORA:
          parser = new MySQL();
          break;
        case DB.InnerEnum.NETEZZASQL:
          parser = new Netezza();
          break;
        case DB.InnerEnum.ORACLE:
        case DB.InnerEnum.SAPHANA:
          parser = new Oracle();
          break;
        case DB.InnerEnum.POSTGRESQL:
        case DB.InnerEnum.REDSHIFT:
        case DB.InnerEnum.VERTICA:
        case DB.InnerEnum.YELLOWBRICK:
        case DB.InnerEnum.GREENPLUM:
          parser = new PostgreSQL();
          break;
        case DB.InnerEnum.AZURE:
        case DB.InnerEnum.SNOWFLAKE:
        case DB.InnerEnum.SQLSERVER:
          parser = new SQLServer();
          break;
        case DB.InnerEnum.SYBASE:
          parser = new ReservedWord();
          break;
        case DB.InnerEnum.TERADATA:
        case DB.InnerEnum.DUCKDB:
          parser = new Teradata();
          break;
        case DB.InnerEnum.ATHENA:
        case DB.InnerEnum.PRESTO:
        case DB.InnerEnum.TRINO:
          parser = new Trino();
          break;
        default:
          parser = new ReservedWord();
          break;
      }
      // Sorting happens only after the dialect constructor has run, so the dialect rules take part
      // in the ordering as well.
      rexList.getRegexList().Sort(); // execute in the end all regex not started with #

      // Called last, once no more words will be appended for this build.
      stringList.finish();
    }


    /// <summary>
    /// Shared word list for every dialect. Subclasses with their own lists append after it, so
    /// these words stay in the list for them too.
    /// </summary>
    private static void setPopularStrings()
    {
      stringList.getStringList().AddRange(new List<string> { "abs", "add", "after", "alias", "all", "alter", "any", "asc", "atomic", "avg", "begin", "between", "binary", "bit", "blob", "boolean", "break", "by", "byteint", "call", "cascade", "cast", "char", "char_convert", "character", "check", "checkpoint", "chr", "clob", "close", "coalesce", "comment", "commit", "connect", "constraint", "continue", "convert", "count", "create", "cross", "current", "current_date", "current_time", "current_timestamp", "cursor", "date", "dateadd", "datediff", "datename", "datepart", "datetime", "day", "dba", "dbspace", "deallocate", "dec", "decimal", "declare", "decode", "default", "delete", "desc", "distinct", "do", "double", "drop", "each", "encrypted", "end", "endif", "escape", "exception", "exec", "execute", "exists", "exit", "fetch", "first", "float", "for", "foreign", "from", "full", "function", "getdate", "getutcdate", "go", "goto", "grant", "group", "holdlock", "identified", "if", "in", "index", "initial", "inner", "inout", "insert", "instead", "int", "integer", "into", "isolation", "isnull", "key", "lag", "lead", "left", "len", "length", "like", "lock", "long", "loop", "match", "max", "membership", "message", "min", "mode", "modify", "month", "money", "named", "natural", "nclob", "new", "next", "noholdlock", "nolock", "ntext", "null", "nullif", "number", "numeric", "varchar", "nvl", "of", "off", "old", "on", "open", "option", "options", "order", "others", "out", "outer", "package", "passthrough", "pctincrease", "precision", "prepare", "primary", "print", "privileges", "proc", "procedure", "raiserror", "readtext", "real", "reference", "references", "referencing", "release", "remote", "rename", "replace", "replicate", "resource", "restrict", "return", "revoke", "right", "rollback", "round", "rtrim", "save", "savepoint", "schedule", "select", "set", "share", "sign", "simple_integer", "smallint", "snapshot", "some", "sql", "sqlcode", "sqlid", "sqlstate", "start", "statement", "stop", "storage", "substr", "subtrans", "subtransaction", "sum", "synchronize", "synonym", "syntax_error", "sys", "sysdate", "table", "tablespace", "temporary", "then", "time", "timestamp", "timestmp", "tinyint", "to", "to_char", "tran", "translate", "trigger", "trunc", "truncate", "tsequal", "union", "unique", "unknown", "update", "upper", "use", "user", "using", "validate", "values", "varbinary", "varchar2", "varchar", "variable", "varying", "view", "when", "where", "while", "with", "work", "writetext", "year" });
    }

    /// <summary>
    /// Creates fresh rule containers, which drops the rules of any earlier database, then adds the
    /// patterns common to all dialects. Some rules pass a KN kind; for example, and and or both
    /// pass KN.AND_OR.
    /// </summary>
    private static void setGeneralMatchRules()
    {
      rexList = new MatchRulesRegex(KG.RESERVED_WORD);
      stringList = new MatchRulesString(KG.RESERVED_WORD);



      // A space followed by + between words lets any number of spaces separate them, so connect
      // followed by three spaces and by still matches.
      rexList.add("connect +by");
      rexList.add("for +fetch +only");
      rexList.add("not +like");
      rexList.add("start +with");
      rexList.add("is +not$");
      rexList.add("is +null$");
      rexList.add("is +not +null");
      // The star and the parentheses are escaped, and the space followed by * allows optional
      // spaces, so both count(*) and count (*) match.
      rexList.add("count *\\(\\*\\)");
      rexList.add("as$", KN.AS);
      rexList.add("is$", KN.IS);
      rexList.add("start +with$", KN.UNDEF);
      rexList.add("and$", KN.AND_OR);
      rexList.add("not$", KN.NOT);
      rexList.add("or$", KN.AND_OR);
      rexList.add("case$", KN.CASE);
      // The pipe characters are escaped for the pattern, and the rule additionally receives the
      // literal || through setFirstStringToTest.
      rexList.add("\\|\\|$", KN.CONCAT).setFirstStringToTest("||");
      rexList.add("concat$", KN.CONCAT);
      rexList.add(";$", KN.SEMICOLON);
      rexList.add("over$", KN.OVER);
      rexList.add("exclude$", KN.EXCLUDE);

      // Window-clause phrases, each passed with its own KN kind.
      rexList.add("partition +by$", KN.PARTITION_BY);
      rexList.add("order +by$", KN.ORDER_BY);
      rexList.add("rows +between$", KN.ROWS_BETWEEN);
      rexList.add("range +between$", KN.RANGE_BETWEEN);
      rexList.add("groups +between$", KN.GROUPS_BETWEEN);
    }


    /// <summary>
    /// Checks the token against the CASE_KEYWORDLIST and VARIABLETYPES options. Both the token and
    /// the list are wrapped in #, so only whole #-delimited entries match. For example, token int
    /// against list bigint#int searches #int# in #bigint#int#, which is a hit, while token big
    /// searches #big#, which is not found. Subclasses call this first and then add dialect checks.
    /// </summary>
    public virtual bool parseSQLUserReservedWord(Token token)
    {
      OptionsApi options = tokenlist.getGui();
      // Both sides are lowercased because the Contains in isInStringLowerCase compares
      // case-sensitively.
      if (isInStringLowerCase("#" + token.getTextLower() + "#", "#" + options.get(Option.CASE_KEYWORDLIST).ToLower() + "#"))
      {
        return true;
      }
      if (isInStringLowerCase("#" + token.getTextLower() + "#", "#" + options.get(Option.VARIABLETYPES).ToLower() + "#"))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Stored-procedure counterpart that tests the same two option lists in one short-circuit
    /// condition. Because of the ?. operator, a null option value turns into just ## for that list.
    /// </summary>
    public virtual bool parseSPUserReservedWord(Token token)
    {
      OptionsApi options = tokenlist.getGui();
      if (isInStringLowerCase("#" + token.getTextLower() + "#", "#" + options.get(Option.CASE_KEYWORDLIST)?.ToLower() + "#") ||
          isInStringLowerCase("#" + token.getTextLower() + "#", "#" + options.get(Option.VARIABLETYPES)?.ToLower() + "#"))
      {
        return true;
      }
      return false;
    }



    /// <summary>
    /// Plain ordinal substring test. Callers supply the lowercasing and the # delimiters, so this
    /// method folds no case itself.
    /// </summary>
    private bool isInStringLowerCase(string token, string stringsWhereToSearch)
    {
      return stringsWhereToSearch.Contains(token);
    }




    /// <summary>
    /// Requires initParser first. Restarts the token list cursor and passes each token returned for
    /// the given Skip values to the selected instance. The private parse it calls is not virtual,
    /// so a dialect changes behaviour only through its rules and the two user-word overrides.
    /// </summary>
    public static void parse(params Skip[] values)
    {
      tokenlist.resetLoopIndex();
      while (tokenlist.hasMoreTokens())
      {
        Token token = tokenlist.getNextAfterHasMore(values);
        parser.parse(token);
      }
    }


    /// <summary>
    /// Same walk as parse, but uses the bracket handler, which acts only inside brackets flagged
    /// isForXML.
    /// </summary>
    public static void parseInBrackets(params Skip[] values)
    {
      tokenlist.resetLoopIndex();
      while (tokenlist.hasMoreTokens())
      {
        Token token = tokenlist.getNextAfterHasMore(values);
        parser.parseInBrackets(token);
      }
    }

    /// <summary>
    /// Inside an XML bracket, columns and passing get a reserved-word match with KN.UNDEF. Every
    /// other token, and every token in other brackets, is left untouched.
    /// </summary>
    private void parseInBrackets(Token token)
    {
      if (token.getBracket().isForXML())
      {
        if (token.eqLc("columns"))
        {
          token.key.addMatchedKeyword(KWG, KN.UNDEF, 1, null, null, null);
        }
        if (token.eqLc("passing"))
        {
          token.key.addMatchedKeyword(KWG, KN.UNDEF, 1, null, null, null);
        }
      }
    }

    /// <summary>
    /// Stops at the first stage that claims the token, in this order: regex rules, the word list,
    /// then the option lists chosen by statement role. A token claimed earlier never reaches a
    /// later stage.
    /// </summary>
    private void parse(Token token)
    {
      // Regex treated first because they destroy maybe
      // a text-based approach because of blank characters. This adjusts tokens
      // with more than 1 word, synonyms and matches against also more than on word
      if (rexList.match(token))
      {
        // A regex hit ends handling of this token; neither the word list nor the option lists are
        // consulted.
        return;
      }
      // clear winner over pure third party parsing
      // there may be H E L L O so upper case is not specified as requisite
      if (stringList.match(token))
      {
        // for might be wrongly marked in pivot context, so we have to correct this here
        if (token.eqLc("for") && token.getBracket().getStartToken().getLastNoBracketNoComment().eq(KN.PIVOT))
        {
          // reset color
          token.key.replace(KG.RESERVED_WORD, KN.UNDEF, KG.RESERVED_WORD, KN.FOR);
          // set ok
          token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.FOR, 1, null, null, null);
        }

        // Returns after any list hit, including the corrected pivot case, so the user option lists
        // are not checked for it.
        return;
      }

      // our strings may not contain database specific reserved words
      // (which contains not only keywords but also functions)
      // so filter out first the keywords, then the rest of the words

      if (token.roleStmt.isInSQL() || token.roleStmt.isInDDL())
      {
        // SQL and DDL tokens go to the virtual SQL check, so dialect overrides such as DB2 concat
        // or MySQL if apply here.
        if (parser.parseSQLUserReservedWord(token))
        {
          // Runs whenever the check returns true, even after an override has added its own match.
          // For example, DB2 concat receives KN.CONCAT there and this plain KWG match here.
          token.key.addMatchedKeyword(KWG);
          return;
        }
      }

      // A token that failed the SQL check above still gets the SP check if isInSP is also true for
      // it.
      if (token.roleStmt.isInSP() && parser.parseSPUserReservedWord(token))
      {
        token.key.addMatchedKeyword(KWG);
        return;
      }
    }


    /// <summary>
    /// Oracle dialect, also chosen for SAPHANA. It adds check-option and rollup/cube phrases and
    /// recognizes %type and %rowtype declarations in procedure code.
    /// </summary>
    protected internal class Oracle : ReservedWord
    {
      protected internal Oracle()
      {
        rexList.add("start +with");
        rexList.add("with +check +option");
        // The non-capturing group covers both with rollup and with cube in one rule.
        rexList.add("with +(?:rollup|cube)");
      }

      // we only check to the start of the %rowtype string, not the end,
      // because there can be schema ("SCOTT"."EMP"%rowtype) or catalog entries
      // in front of it (SUCK_DB.SCOTT"."EMP"%rowtype)
      public override bool parseSPUserReservedWord(Token token)
      {
        if (base.parseSPUserReservedWord(token)) // tests organizational options (for very long typelist organizational option)
        {
          return true;
        }
        // Both suffixes are needed because emp%rowtype ends in wtype, not %type, so the second
        // test alone would miss it. A hit is tagged VAR_TYPE, and because this returns true, parse
        // also adds a KWG match.
        if (token.getTextLower().EndsWith("%rowtype", StringComparison.Ordinal) || token.getTextLower().EndsWith("%type", StringComparison.Ordinal))
        {
          token.key.addMatchedKeyword(KG.VAR_TYPE);
          return true;
        }
        return false;
      }
    }


    /// <summary>
    /// DB2 dialect. It adds exception-join and distinct-from phrases and a rule for result sets
    /// followed by a word, which has a capture group and extra arguments to add.
    /// </summary>
    protected internal class DB2 : ReservedWord
    {
      protected internal DB2()
      {
        rexList.add("exception +join");
        rexList.add("on +exception");
        // The optional group lets one rule cover both is distinct from and is not distinct from.
        rexList.add("is +(?:not +)?distinct +from");
        rexList.add("result +sets +(\\S+)", 1, null, null, null);
        rexList.add("autonomous$", 1, null, null, null);
      }

      public override bool parseSQLUserReservedWord(Token token)
      {
        if (base.parseSQLUserReservedWord(token))
        {
          return true;
        }
        // concat as a plain word is tagged KN.CONCAT here, but only in SQL or DDL and only when
        // neither the regex rules nor the word list claimed it first.
        if (token.eqLc("concat"))
        {
          token.key.addMatchedKeyword(KWG, KN.CONCAT);
          return true;
        }
        return false;
      }
    }


    /// <summary>
    /// Used for AZURE, SNOWFLAKE and SQLSERVER. Its list is appended after the popular strings, so
    /// words it omits, such as from, stay in the list. Compared with the popular strings, it adds
    /// not and or.
    /// </summary>
    protected internal class SQLServer : ReservedWord
    {
      protected internal SQLServer()
      {
        stringList.getStringList().AddRange(new List<string> { "abs", "add", "after", "alias", "all", "alter", "any", "asc", "atomic", "avg", "begin", "between", "binary", "bit", "blob", "boolean", "break", "by", "byteint", "call", "cascade", "cast", "char_convert", "character", "check", "checkpoint", "chr", "clob", "close", "coalesce", "comment", "commit", "connect", "constraint", "continue", "convert", "count", "create", "cross", "current", "current_date", "current_time", "current_timestamp", "cursor", "date", "dateadd", "datediff", "datename", "datepart", "datetime", "day", "dba", "dbspace", "deallocate", "dec", "decimal", "declare", "decode", "default", "delete", "desc", "distinct", "do", "double", "drop", "each", "encrypted", "end", "endif", "escape", "exception", "exec", "execute", "exists", "exit", "fetch", "first", "float", "for", "foreign", "full", "function", "getdate", "getutcdate", "go", "goto", "grant", "group", "holdlock", "identified", "if", "in", "index", "initial", "inner", "inout", "insert", "instead", "into", "isolation", "isnull", "key", "lag", "lead", "left", "len", "length", "like", "lock", "long", "loop", "match", "max", "membership", "message", "min", "mode", "modify", "month", "money", "named", "natural", "nclob", "new", "next", "noholdlock", "nolock", "not", "ntext", "null", "nullif", "number", "numeric", "varchar", "nvl", "of", "off", "old", "on", "open", "option", "options", "or", "order", "others", "out", "outer", "package", "passthrough", "pctincrease", "precision", "prepare", "primary", "print", "privileges", "proc", "procedure", "raiserror", "readtext", "real", "reference", "references", "referencing", "release", "remote", "rename", "replace", "replicate", "resource", "restrict", "return", "revoke", "right", "rollback", "round", "rtrim", "save", "savepoint", "schedule", "select", "set", "share", "sign", "simple_integer", "smallint", "snapshot", "some", "sql", "sqlcode", "sqlid", "sqlstate", "start", "statement", "stop", "storage", "substr", "subtrans", "subtransaction", "sum", "synchronize", "synonym", "syntax_error", "sys", "sysdate", "table", "tablespace", "temporary", "then", "time", "timestamp", "timestmp", "tinyint", "to", "to_char", "tran", "translate", "trigger", "trunc", "truncate", "tsequal", "union", "unique", "unknown", "update", "upper", "use", "user", "using", "validate", "values", "varbinary", "variable", "varying", "view", "when", "where", "with", "work", "writetext", "year" });

        rexList.add("as$", KN.AS);
        rexList.add("is$", KN.IS);

        rexList.add("connect +by");
        rexList.add("for +fetch +only");
        rexList.add("for +each +row");
        // One unanchored rule covers both is null and is not null, on top of the anchored general
        // rules.
        rexList.add("is +(?:not +)?null");
        rexList.add("not +like");
        rexList.add("start +with");
        rexList.add("cross +apply");
        rexList.add("distribute +on");
        rexList.add("outer +apply");
        // Table hints allow spaces inside the parentheses, so with ( nolock ) matches as well as
        // with (nolock).
        rexList.add("with +\\( *nolock *\\)");
        rexList.add("with +\\( *rowlock *\\)");
        rexList.add("with +\\( *tablock *\\)");
      }
    }


    /// <summary>
    /// ClickHouse dialect. It adds the same words and phrase rules as the SQLServer class, without
    /// that class's extra as$ and is$ rules.
    /// </summary>
    protected internal class ClickHouse : ReservedWord
    {
      protected internal ClickHouse()
      {
        stringList.getStringList().AddRange(new List<string> { "abs", "add", "after", "alias", "all", "alter", "any", "asc", "atomic", "avg", "begin", "between", "binary", "bit", "blob", "boolean", "break", "by", "byteint", "call", "cascade", "cast", "char_convert", "character", "check", "checkpoint", "chr", "clob", "close", "coalesce", "comment", "commit", "connect", "constraint", "continue", "convert", "count", "create", "cross", "current", "current_date", "current_time", "current_timestamp", "cursor", "date", "dateadd", "datediff", "datename", "datepart", "datetime", "day", "dba", "dbspace", "deallocate", "dec", "decimal", "declare", "decode", "default", "delete", "desc", "distinct", "do", "double", "drop", "each", "encrypted", "end", "endif", "escape", "exception", "exec", "execute", "exists", "exit", "fetch", "first", "float", "for", "foreign", "full", "function", "getdate", "getutcdate", "go", "goto", "grant", "group", "holdlock", "identified", "if", "in", "index", "initial", "inner", "inout", "insert", "instead", "into", "isolation", "isnull", "key", "lag", "lead", "left", "len", "length", "like", "lock", "long", "loop", "match", "max", "membership", "message", "min", "mode", "modify", "month", "money", "named", "natural", "nclob", "new", "next", "noholdlock", "nolock", "not", "ntext", "null", "nullif", "number", "numeric", "varchar", "nvl", "of", "off", "old", "on", "open", "option", "options", "or", "order", "others", "out", "outer", "package", "passthrough", "pctincrease", "precision", "prepare", "primary", "print", "privileges", "proc", "procedure", "raiserror", "readtext", "real", "reference", "references", "referencing", "release", "remote", "rename", "replace", "replicate", "resource", "restrict", "return", "revoke", "right", "rollback", "round", "rtrim", "save", "savepoint", "schedule", "select", "set", "share", "sign", "simple_integer", "smallint", "snapshot", "some", "sql", "sqlcode", "sqlid", "sqlstate", "start", "statement", "stop", "storage", "substr", "subtrans", "subtransaction", "sum", "synchronize", "synonym", "syntax_error", "sys", "sysdate", "table", "tablespace", "temporary", "then", "time", "timestamp", "timestmp", "tinyint", "to", "to_char", "tran", "translate", "trigger", "trunc", "truncate", "tsequal", "union", "unique", "unknown", "update", "upper", "use", "user", "using", "validate", "values", "varbinary", "variable", "varying", "view", "when", "where", "with", "work", "writetext", "year" });
        rexList.add("connect +by");
        rexList.add("for +fetch +only");
        rexList.add("for +each +row");
        rexList.add("is +(?:not +)?null");
        rexList.add("not +like");
        rexList.add("start +with");
        rexList.add("cross +apply");
        rexList.add("distribute +on");
        rexList.add("outer +apply");
        rexList.add("with +\\( *nolock *\\)");
        rexList.add("with +\\( *rowlock *\\)");
        rexList.add("with +\\( *tablock *\\)");
      }
    }


    /// <summary>
    /// Informix dialect. It adds exception joins, including the left and right forms, and raise
    /// exception; its word list also covers not and or.
    /// </summary>
    protected internal class Informix : ReservedWord
    {
      protected internal Informix()
      {
        stringList.getStringList().AddRange(new List<string> { "abs", "add", "after", "alias", "all", "alter", "any", "asc", "atomic", "avg", "begin", "between", "binary", "bit", "blob", "boolean", "break", "by", "byteint", "call", "cascade", "cast", "char", "char_convert", "character", "check", "checkpoint", "chr", "clob", "close", "coalesce", "comment", "commit", "connect", "constraint", "continue", "convert", "count", "create", "cross", "current", "current_date", "current_time", "current_timestamp", "cursor", "date", "dateadd", "datediff", "datename", "datepart", "datetime", "day", "dba", "dbspace", "deallocate", "dec", "decimal", "declare", "decode", "default", "delete", "desc", "distinct", "do", "double", "drop", "each", "encrypted", "end", "endif", "escape", "exception", "exec", "execute", "exists", "exit", "fetch", "first", "float", "for", "from", "foreign", "full", "function", "getdate", "getutcdate", "go", "goto", "grant", "group", "holdlock", "identified", "if", "in", "index", "initial", "inner", "inout", "insert", "instead", "int", "integer", "into", "isolation", "isnull", "key", "lag", "lead", "left", "len", "length", "like", "lock", "long", "loop", "match", "max", "membership", "message", "min", "mode", "modify", "month", "money", "named", "natural", "nclob", "new", "next", "noholdlock", "nolock", "not", "ntext", "null", "nullif", "number", "numeric", "varchar", "nvl", "of", "off", "old", "on", "open", "option", "options", "or", "order", "others", "out", "outer", "package", "passthrough", "pctincrease", "precision", "prepare", "primary", "print", "privileges", "proc", "procedure", "raiserror", "readtext", "real", "reference", "references", "referencing", "release", "remote", "rename", "replace", "replicate", "resource", "restrict", "return", "revoke", "right", "rollback", "round", "rtrim", "save", "savepoint", "schedule", "select", "set", "share", "sign", "simple_integer", "smallint", "snapshot", "some", "sql", "sqlcode", "sqlid", "sqlstate", "start", "statement", "stop", "storage", "substr", "subtrans", "subtransaction", "sum", "synchronize", "synonym", "syntax_error", "sys", "sysdate", "table", "tablespace", "temporary", "then", "time", "timestamp", "timestmp", "tinyint", "to", "to_char", "tran", "translate", "trigger", "trunc", "truncate", "tsequal", "union", "unique", "unknown", "update", "upper", "use", "user", "using", "validate", "values", "varbinary", "varchar2", "varchar", "variable", "varying", "view", "when", "where", "while", "with", "work", "writetext", "year" });
        rexList.add("exception +join");
        rexList.add("on +exception");
        rexList.add("raise +exception");
        rexList.add("right +exception +join");
        rexList.add("left +exception +join");
        rexList.add("is +distinct +from");
        rexList.add("connect +by");
        rexList.add("for +fetch +only");
        rexList.add("for +each +row");
        rexList.add("is +(?:not +)?null");
        rexList.add("not +like");
        rexList.add("start +with");
      }
    }


    /// <summary>
    /// Recognizes date literals enclosed in # marks. The dots in the pattern are unescaped, so any
    /// character separates the three digit groups: #12/31/2020# matches as well as #1.2.2020#.
    /// </summary>
    protected internal class MSAccess : ReservedWord
    {
      protected internal MSAccess()
      {
        string dateLiteral = "#[0-9]+.[0-9]+.[0-9]+#";
        // Built as a Regex object rather than a pattern string so that it can carry a token count
        // of 5, # as the first string to test, and the ENDSWITH first-string action.
        Regex rx = new Regex(KG.RESERVED_WORD, KN.UNDEF, dateLiteral).setNbrofTokensForMatching(5).setFirstStringToTest("#").setActionFirstString(RegexFirstStringAction.ENDSWITH);
        rexList.add(rx);
      }
    }


    /// <summary>
    /// Netezza dialect. It adds the distribute on and organize on table clauses.
    /// </summary>
    protected internal class Netezza : ReservedWord
    {
      protected internal Netezza()
      {
        rexList.add("distribute +on");
        rexList.add("organize +on");
      }
    }


    /// <summary>
    /// Shared by POSTGRESQL, REDSHIFT, VERTICA, YELLOWBRICK and GREENPLUM; it adds only the
    /// grant-execute-on-function phrase.
    /// </summary>
    protected internal class PostgreSQL : ReservedWord
    {
      protected internal PostgreSQL()
      {
        rexList.add("grant +execute +on +function");
      }
    }


    /// <summary>
    /// MySQL dialect, also used for MARIADB and AURORA. It adds no rules, only a SQL-side handling
    /// of if and of the bracket that follows it.
    /// </summary>
    protected internal class MySQL : ReservedWord
    {
      public override bool parseSQLUserReservedWord(Token token)
      {
        if (base.parseSQLUserReservedWord(token))
        {
          return true;
        }

        // Previous token, skipping brackets and comments; only the ( branch uses it.
        Token last = token.getLastNoBracketNoComment(); // could have many tokens in between
        if (token.eqLc("if"))
        // if (1=1) begin delete from emp where deptno = 10 end select * from dept
        {
          // if is tagged as an SQL function of kind IF, which is what the ( branch checks on the
          // preceding token.
          token.key.addMatchedKeyword(KG.SQL_FUNCTION, KN.IF);
          return true;
        }
        // if previous is some kind of a function, don't set indent and make it take
        // more space, could be a big if with subselects
        if (token.eq("("))
        {
          Bracket b = token.getBracket();
          // Only a bracket directly after if is laid out as a condition: comma-list layout off, an
          // indent increase after it, and setLB called with true, true.
          if (last.isAlso(KN.IF))
          {
            // writes one to one, don't condense
            b.setSurroundsCondition(true);
            b.setSurroundsCommaList(false);
            b.setPrimaryIndentIncreaseAfter(true);
            b.setLB(true, true);
          }

          // Returns true for every ( token, whether or not it follows if, so parse also adds a KWG
          // match to it.
          return true;
        }
        // Any other token falls through as unmatched, so parse goes on to the SP check if the
        // token's role allows it.
        return false;
      }

    }


    /// <summary>
    /// Teradata dialect, also chosen for DUCKDB. It appends its own large word list after the
    /// popular strings, and that list includes and, or and not.
    /// </summary>
    protected internal class Teradata : ReservedWord
    {
      protected internal Teradata()
      {
        stringList.getStringList().AddRange(new List<string> { "abort", "abortsession", "abs", "access_lock", "account", "acos", "acosh", "add", "add_months", "admin", "after", "aggregate", "all", "alter", "amp", "and", "ansidate", "any", "arglparen", "asc", "asin", "asinh", "at", "atan", "atan2", "atanh", "atomic", "authorization", "ave", "average", "avg", "before", "begin", "between", "bigint", "binary", "blob", "both", "bt", "but", "by", "byte", "byteint", "bytes", "call", "casespecific", "case_n", "cast", "cd", "char", "char2hexint", "character", "characters", "character_length", "chars", "char_length", "check", "checkpoint", "class", "clob", "close", "cluster", "cm", "coalesce", "collation", "collect", "column", "comment", "commit", "compress", "constraint", "constructor", "consume", "contains", "continue", "convert_table_header", "corr", "cos", "cosh", "count", "covar_pop", "covar_samp", "create", "cross", "cs", "csum", "ct", "cube", "current", "current_date", "current_time", "current_timestamp", "cursor", "cv", "cycle", "database", "datablocksize", "date", "dateform", "day", "deallocate", "dec", "decimal", "declare", "default", "deferred", "degrees", "del", "delete", "desc", "deterministic", "diagnostic", "disabled", "distinct", "do", "domain", "double", "drop", "dual", "dump", "dynamic", "each", "echo", "else", "elseif", "enabled", "end", "eq", "equals", "error", "errorfiles", "errortables", "escape", "et", "except", "exec", "execute", "exists", "exit", "exp", "explain", "external", "extract", "fallback", "fastexport", "fetch", "first", "float", "for", "foreign", "format", "found", "freespace", "from", "full", "function", "ge", "generated", "give", "grant", "graphic", "group", "grouping", "gt", "handler", "hash", "hashamp", "hashbakamp", "hashbucket", "hashrow", "having", "help", "hour", "identity", "if", "immediate", "in", "inconsistent", "index", "initiate", "inner", "inout", "input", "ins", "insert", "instance", "instead", "int", "integer", "integerdate", "intersect", "interval", "into", "iterate", "jar", "join", "journal", "key", "kurtosis", "language", "large", "le", "leading", "leave", "left", "like", "limit", "ln", "loading", "local", "locator", "lock", "locking", "log", "logging", "logon", "long", "loop", "lower", "lt", "macro", "map", "mavg", "max", "maximum", "mcharacters", "mdiff", "merge", "method", "min", "mindex", "minimum", "minus", "minute", "mlinreg", "mload", "mod", "mode", "modifies", "modify", "monitor", "monresource", "monsession", "month", "msubstr", "msum", "multiset", "named", "natural", "ne", "new", "new_table", "next", "no", "none", "not", "nowait", "null", "nullif", "nullifzero", "numeric", "object", "objects", "octet_length", "of", "off", "old", "old_table", "on", "only", "open", "option", "or", "order", "ordering", "out", "outer", "over", "overlaps", "override", "parameter", "password", "percent", "percent_rank", "perm", "permanent", "position", "precision", "prepare", "preserve", "primary", "privileges", "procedure", "profile", "protection", "public", "qualified", "qualify", "quantile", "queue", "radians", "random", "range_n", "rank", "reads", "real", "recursive", "references", "referencing", "regr_avgx", "regr_avgy", "regr_count", "regr_intercept", "regr_r2", "regr_slope", "regr_sxx", "regr_sxy", "regr_syy", "relative", "release", "rename", "repeat", "replace", "replcontrol", "replication", "request", "restart", "restore", "result", "resume", "ret", "retrieve", "return", "returns", "revalidate", "revoke", "right", "rights", "role", "rollback", "rollforward", "rollup", "row", "rowid", "rows", "row_number", "sample", "sampleid", "scroll", "second", "sel", "select", "session", "set", "setresrate", "sets", "setsessrate", "show", "sin", "sinh", "skew", "smallint", "some", "soundex", "specific", "spool", "sql", "sqlexception", "sqltext", "sqlwarning", "sqrt", "ss", "start", "startup", "statement", "statistics", "stddev_pop", "stddev_samp", "stepinfo", "string_cs", "subscriber", "substr", "substring", "sum", "summary", "suspend", "table", "tan", "tanh", "tbl_cs", "temporary", "terminate", "then", "threshold", "time", "timestamp", "timezone_hour", "timezone_minute", "title", "to", "top", "trace", "trailing", "transaction", "transform", "translate", "translate_chk", "trigger", "trim", "type", "uc", "udtcastas", "udtcastlparen", "udtmethod", "udttype", "udtusage", "uescape", "undefined", "undo", "union", "unique", "until", "upd", "update", "upper", "uppercase", "user", "using", "value", "values", "varbyte", "varchar", "vargraphic", "varying", "var_pop", "var_samp", "view", "volatile", "when", "where", "while", "width_bucket", "with", "without", "work", "year", "zeroifnull", "zone" });
        rexList.add("connect +by");
        rexList.add("for +fetch +only");
        rexList.add("for +each +row");
        rexList.add("is +(?:not +)?null");
        rexList.add("not +like");
        rexList.add("start +with");
      }
    }

    /// <summary>
    /// Used for ATHENA, PRESTO and TRINO. It adds type and statement words plus unnest,
    /// tablesample, fetch and offset phrases.
    /// </summary>
    protected internal class Trino : ReservedWord
    {
      protected internal Trino()
      {
        // These words are appended to the popular strings, so both sets are matched for these
        // databases.
        stringList.getStringList().AddRange(new List<string> { "ipaddress", "uuid", "hyperloglog", "catalog", "catalogs", "columns", "describe", "explain", "format", "lateral", "limit", "only", "range", "recursive", "schema", "schemas", "show", "tablesample", "tables", "unnest" });

        rexList.add("is +distinct +from");
        rexList.add("is +not +distinct +from");
        rexList.add("cross +join +unnest", KN.UNDEF);
        rexList.add("left +join +unnest", KN.UNDEF);
        rexList.add("tablesample +bernoulli", KN.UNDEF);
        rexList.add("tablesample +system", KN.UNDEF);
        rexList.add("fetch +first$", KN.UNDEF, 1, 0, null, null);
        rexList.add("fetch +next$", KN.UNDEF, 1, 0, null, null);
        // Matches offset followed by digits and then rows; for example, offset 10 rows matches,
        // while offset rows without a number does not.
        rexList.add("offset +\\d+ +rows$", KN.UNDEF, 1, 0, null, null);
        rexList.add("rows +only$");
        rexList.add("with +ordinality");
        // Space-separated phrase, so at time zone matches even when several spaces separate the
        // words.
        rexList.add("at +time +zone");
      }
    }
  }
}
