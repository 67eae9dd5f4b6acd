/*
 * Recognises the opening words of DDL statements in a token list, such as DROP, CREATE, ALTER,
 * TRUNCATE, GRANT and REVOKE, using a regex rule set chosen for the database dialect. initParser
 * must run first. It stores the token list, builds one dialect instance whose constructor chain
 * fills the shared static rule list with base rules and then dialect rules, and sorts that list.
 * parse then walks the token list and hands each token outside brackets to the rule list for
 * matching. All state is static, so one rule set is active at a time, and it is rebuilt only when
 * gui.ist(saveCurrentDB) returns false. applyRegexActionsDefault separately gives a default break
 * setting to tokens whose DDL_MASTER match action lacks one.
 */
using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;
using System;

namespace com.velvotec.api.parser.keyword
{
	/// <summary>
	/// Data Definition Language (DDL)
	/// </summary>
	public class DDLMaster
	{
		/// <summary>
		/// Shared rule list, replaced with a fresh MatchRulesRegex on each constructor call, so
		/// building a new dialect parser discards all rules from the previous one.
		/// </summary>
		protected internal static MatchRulesRegex rexList;

		/// <summary>
		/// Set by initParser and walked by parse; parse dereferences it, so calling parse before
		/// initParser fails with a NullReferenceException.
		/// </summary>
		protected internal static TokenList tokenlist;
		/// <summary>
		/// Dialect instance picked in initParser; it serves only to reach the private per-token
		/// parse, which the subclasses do not override.
		/// </summary>
		private static DDLMaster parser;
		protected internal const KG KWG = KG.DDL_MASTER;

		/// <summary>
		/// Database the current rule list was built for; it is null until the first initParser
		/// call.
		/// </summary>
		private static DB saveCurrentDB;

		/// <summary>
		/// Protected, so instances come only from initParser and the nested dialect classes. Each
		/// subclass constructor runs this one first, so the base rules are added before the dialect
		/// additions, ahead of sorting.
		/// </summary>
		protected DDLMaster()
		{
			// Uses the same KG value that applyRegexActionsDefault reads match actions from.
			rexList = new MatchRulesRegex(KG.DDL_MASTER);

			// Each drop pattern comes in a pair, with and without a trailing " *;", so a statement
			// ending in a semicolon has its own rule. Group 1 captures the object name; for
			// example, "drop view  v_sales ;" gives "v_sales".
			rexList.add("drop +(?:table|view|procedure|function|trigger|schema|type|sequence|synonym|database) +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("drop +(?:table|view|procedure|function|trigger|schema|type|sequence|synonym|database) +(\\S+) *;", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			// IF EXISTS forms are separate rules because the plain pattern expects the name right
			// after the object word; on "drop table if exists t1", the plain rule's group 1 would
			// be "if", while this rule's group 1 is "t1".
			rexList.add("drop +(?:table|view|procedure|function|trigger|schema|type|sequence|synonym|database) +if +exists +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("drop +(?:table|view|procedure|function|trigger|schema|type|sequence|synonym|database) +if +exists +(\\S+) *;", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);

			// TRUNCATE TABLE uses the same semicolon pairing and completes the statement, like the
			// drop rules.
			rexList.add("truncate +table +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("truncate +table +(\\S+) *;", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);

			// The index creation variants share KN.CREATE_INDEX and the same numeric arguments,
			// and differ only in the modifier word before INDEX.
			rexList.add("create +index +(\\S+)", KN.CREATE_INDEX, 1, 1, null, null);
			rexList.add("create +or +replace +index +(\\S+)", KN.CREATE_INDEX, 1, 1, null, null);
			rexList.add("create +unique +index +(\\S+)", KN.CREATE_INDEX, 1, 1, null, null);
			rexList.add("create +clustered +index +(\\S+)", KN.CREATE_INDEX, 1, 1, null, null);
			rexList.add("create +nonclustered +index +(\\S+)", KN.CREATE_INDEX, 1, 1, null, null);
			// Passes only the pattern and kind, leaving the remaining settings to the add
			// overload.
			rexList.add("alter +index +(\\S+)", KN.ALTER_INDEX);

			rexList.add("drop +index +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("drop +index +(\\S+) *;", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("drop +index +if +exists +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("drop +index +if +exists +(\\S+) *;", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);

			// ALTER TRIGGER is recognised but given KN.UNDEF, while create, replace and the
			// or-alter and or-replace forms get KN.CREATE_TRIGGER.
			rexList.add("alter +trigger +(\\S+)", KN.UNDEF);
			rexList.add("replace +trigger +(\\S+)", KN.CREATE_TRIGGER);
			rexList.add("create +trigger +(\\S+)", KN.CREATE_TRIGGER);
			rexList.add("create +or +alter +trigger +(\\S+)", KN.CREATE_TRIGGER);
			rexList.add("create +or +replace +trigger +(\\S+)", KN.CREATE_TRIGGER);

			// View rules carry NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST, the same action used below for
			// materialized views and declared tables.
			rexList.add("create +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			rexList.add("create +or +replace +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			rexList.add("create +or +replace +temp(?:orary)? +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			rexList.add("create +or +alter +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			rexList.add("alter +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);

			rexList.add("jane +roe", KN.CREATE_TABLE);
			// The temp(?:orary)? group accepts both "temp" and "temporary", so "create temp table
			// t" and "create temporary table t" both capture "t".
			rexList.add("create +temp(?:orary)? +table +(\\S+)", KN.CREATE_TABLE);
			rexList.add("create +global +temp(?:orary)? +table +(\\S+)", KN.CREATE_TABLE);
			rexList.add("create +table +(\\S+)", KN.CREATE_TABLE);
			rexList.add("create +or +replace +table +(\\S+)", KN.CREATE_TABLE);
			rexList.add("create +or +replace +temp(?:orary)? +table +(\\S+)", KN.CREATE_TABLE);
			rexList.add("create +temp(?:orary)? +table +if +not +exists +(\\S+)", KN.CREATE_TABLE);
			rexList.add("create +table +if +not +exists +(\\S+)", KN.CREATE_TABLE);
			// Of the table rules, only alter table passes extra numeric arguments.
			rexList.add("alter +table +(\\S+)", KN.ALTER_TABLE, 1, 1, null, 1);

			// Sequence, synonym and schema creation are matched with KN.UNDEF and no action.
			rexList.add("create +sequence +(\\S+)", KN.UNDEF);
			rexList.add("create +or +replace +sequence +(\\S+)", KN.UNDEF);
			rexList.add("create +sequence +if +not +exists +(\\S+)", KN.UNDEF);
			rexList.add("alter +sequence +(\\S+)", KN.UNDEF);

			rexList.add("create +materialized +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			rexList.add("create +or +replace +materialized +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			rexList.add("drop +materialized +view +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("drop +materialized +view +if +exists +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);

			rexList.add("create +synonym +(\\S+)", KN.UNDEF);
			rexList.add("create +or +replace +synonym +(\\S+)", KN.UNDEF);
			rexList.add("create +public +synonym +(\\S+)", KN.UNDEF);
			rexList.add("create +or +replace +public +synonym +(\\S+)", KN.UNDEF);

			rexList.add("create +schema +(\\S+)", KN.UNDEF);
			rexList.add("create +schema +if +not +exists +(\\S+)", KN.UNDEF);

			// COMMENT ON, GRANT and REVOKE complete the statement; grant and revoke need only one
			// non-space character after the keyword and capture nothing.
			rexList.add("comment +on +(?:table|column|view|schema) +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("grant +\\S", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			rexList.add("revoke +\\S", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
		}

		/// <summary>
		/// Must be called before parse. The token list is stored on every call, even when the early
		/// return keeps the previous parser and rules.
		/// </summary>
		public static void initParser(TokenList tl)
		{
			tokenlist = tl;
			OptionsApi gui = tokenlist.getGui();
			// When gui.ist reports true for the saved database, the rule list from the last build
			// is reused unchanged, and both the rebuild and the sort are skipped.
			if (gui.ist(saveCurrentDB))
			{
				return;
			}
			// Saved before construction so that the next call can compare against it.
			saveCurrentDB = gui.getDb();
			// Several databases share one dialect class: MariaDB and Aurora get the MySQL rules,
			// and Redshift or DuckDB get the PostgreSQL rules. Constructing the instance is what
			// fills rexList.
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
			case DB.InnerEnum.HSQLDB:
				parser = new HyperSQL();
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
				parser = new Oracle();
				break;
			case DB.InnerEnum.SAPHANA:
				parser = new SAPHana();
				break;
			case DB.InnerEnum.POSTGRESQL:
			case DB.InnerEnum.REDSHIFT:
			case DB.InnerEnum.VERTICA:
			case DB.InnerEnum.YELLOWBRICK:
			case DB.InnerEnum.GREENPLUM:
			case DB.InnerEnum.DUCKDB:
				parser = new PostgreSQL();
				break;
			case DB.InnerEnum.SNOWFLAKE:
				parser = new Snowflake();
				break;
			case DB.InnerEnum.AZURE:
			case DB.InnerEnum.SQLSERVER:
				parser = new SQLServer();
				break;
			case DB.InnerEnum.SYBASE:
				parser = new Sybase();
				break;
			case DB.InnerEnum.TERADATA:
				parser = new Teradata();
				break;
			case DB.InnerEnum.SQLITE:
				parser = new SQLite();
				break;
			case DB.InnerEnum.ATHENA:
			case DB.InnerEnum.PRESTO:
			case DB.InnerEnum.TRINO:
				parser = new Trino();
				break;
			// Databases not listed get only the base rules.
			default:
				parser = new DDLMaster();
				break;
			}

			// Because sorting happens after all add calls, the order in which rules were added
			// (base first, then dialect) does not set their final order; the element comparison
			// does.
			rexList.getRegexList().Sort();
		}

		/// <summary>
		/// Some keywords have no default indent settings or line breaking commands.<br>
		/// These can be redefined here.
		/// </summary>
		public static void applyRegexActionsDefault(Token token)
		{
			// Match actions for this token's keyword in the DDL_MASTER group, which may be null.
			MatchAction ma = token.key.getKeywordMatchActions(KG.DDL_MASTER);
			// When no DDL_MASTER action exists, or it has no getLbB value, the default below
			// applies; a value that is already set is left as it is.
			if ((ma == null || !ma.getLbB().HasValue)) // skip DB specific keyword rexList changes
			{
				// For example, a DDL keyword with no configured action ends up with
				// setBeforeAfter(1, null) on its lbr.
				token.lbr.setBeforeAfter(1, null);
			}
		}

		/// <summary>
		/// Static entry point; skipValues are passed unchanged to getNextAfterHasMore on every
		/// step, after the loop index is reset.
		/// </summary>
		public static void parse(params Skip[] skipValues)
		{ // static
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				Token token = tokenlist.getNextAfterHasMore(skipValues);

				// Delegates to the instance method, which exists only as a private non-static
				// member.
				parser.parse(token);
			}
		}

		private void parse(Token token)
		{
			// Only tokens at bracket level 0 are matched, so a word like CREATE inside parentheses
			// is ignored.
			if (token.getBracketLevel() > 0)
			{ // skip keywords in brackets
				return;
			}
			// rexList.match applies the sorted rules to the token.
			rexList.match(token);
		}

		// -----------------------------------------------------------------------------
		// -----------------------------------------------------------------------------

		protected internal class Oracle : DDLMaster
		{
			/// <summary>
			/// Adds DROP TABLE ... PURGE, database link rules and a cursor rule on top of the base
			/// set.
			/// </summary>
			protected internal Oracle()
			{
				DDLMaster.rexList.add("drop +table +(\\S+) +purge", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +table +(\\S+) +purge *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				// The $ anchor lets "cursor" match only at the end of the text the rule is tested
				// against.
				DDLMaster.rexList.add("cursor$", KN.CURSOR, 1, null, null, 1);
				DDLMaster.rexList.add("create +database +link +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("create +public +database +link +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("drop +database +link +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +public +database +link +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			}
		}

		protected internal class SAPHana : DDLMaster
		{
			/// <summary>
			/// Adds calculation views to the view rules, with the same kind and action.
			/// </summary>
			protected internal SAPHana()
			{
				DDLMaster.rexList.add("create +or +replace +temp(?:orary)? +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
				DDLMaster.rexList.add("create +or +replace +calculation +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			}
		}

		protected internal class DB2 : DDLMaster
		{
			protected internal DB2()
			{
				// DB2's declared global temporary table gets KN.DECLARE_TABLE and the same
				// next-bracket action as views.
				string pattern = "declare +global +temporary +table +(\\S+)";
				DDLMaster.rexList.add(pattern, KN.DECLARE_TABLE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			}
		}


		protected internal class HyperSQL : DDLMaster
		{
			protected internal HyperSQL()
			{
				// The HyperSQL form uses LOCAL where DB2 uses GLOBAL.
				DDLMaster.rexList.add("declare +local +temporary +table +(\\S+)", KN.DECLARE_TABLE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
			}
		}

		protected internal class SQLServer : DDLMaster
		{
			// https://msdn.microsoft.com/en-us/library/ms187752.aspx?f=255&MSPPError=-2147217396

			protected internal SQLServer()
			{
				// "proc" is matched separately from the base "procedure" alternation, so both
				// spellings are covered.
				DDLMaster.rexList.add("drop +proc +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +proc +(\\S+) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +proc +if +exists +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +proc +if +exists +(\\S+) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);

				// Two capture groups: for "drop index ix1 on t1", group 1 is "ix1" and group 2 is
				// "t1".
				DDLMaster.rexList.add("drop +index +(\\S+) +on +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +index +(\\S+) +on +(\\S+) *;", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +index +if +exists +(\\S+) +on +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +index +if +exists +(\\S+) +on +(\\S+) *;", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);

				// Group 1 is the variable before TABLE; for example, "declare @t table" captures
				// "@t".
				DDLMaster.rexList.add("declare +(\\S+) +table", KN.DECLARE_TABLE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
				DDLMaster.rexList.add("declare +(\\S+) +as +table", KN.DECLARE_TABLE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);

				// Cursor declarations get KN.DECLARE_CURSOR; the second rule, for forms with extra
				// words before CURSOR, also sets PRIMARY_INDENT_NULL.
				DDLMaster.rexList.add("declare +(\\S+) +cursor +for", KN.DECLARE_CURSOR);
				DDLMaster.rexList.add("declare +(\\S+)(?: +insensitive)?(?: +scroll) +cursor +for", KN.DECLARE_CURSOR, RegexAction.PRIMARY_INDENT_NULL);
				// CREATE TYPE gets its own kind only in the SQL Server and Snowflake rule sets.
				DDLMaster.rexList.add("create +type +(\\S+)", KN.CREATE_TYPE);
				DDLMaster.rexList.add("create +statistics +(\\S+)", KN.UNDEF); // CREATE STATISTICS stockstats ON Stock (date, volume)
				DDLMaster.rexList.add("update +statistics +(\\S+)", KN.UNDEF); // UPDATE STATISTICS Stock (HISTOGRAM (stockstats))
			}
		}

		protected internal class Snowflake : DDLMaster
		{

			protected internal Snowflake()
			{
				// Snowflake reuses the SQL Server declare and type rules, without the AS TABLE
				// form.
				DDLMaster.rexList.add("declare +(\\S+) +table", KN.DECLARE_TABLE, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);

				DDLMaster.rexList.add("declare +(\\S+) +cursor +for", KN.DECLARE_CURSOR);
				DDLMaster.rexList.add("declare +(\\S+)(?: +insensitive)?(?: +scroll) +cursor +for", KN.DECLARE_CURSOR, RegexAction.PRIMARY_INDENT_NULL);

				DDLMaster.rexList.add("create +type +(\\S+)", KN.CREATE_TYPE);
				DDLMaster.rexList.add("create +or +replace +type +(\\S+)", KN.CREATE_TYPE);
				// The optional (?:or +replace +)? group folds the plain and OR REPLACE forms into
				// one pattern each.
				DDLMaster.rexList.add("create +(?:or +replace +)?stage +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("create +(?:or +replace +)?file +format +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("create +(?:or +replace +)?pipe +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("create +(?:or +replace +)?stream +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("create +(?:or +replace +)?task +(\\S+)", KN.UNDEF);
			}
		}

		protected internal class Informix : DDLMaster
		{
			protected internal Informix()
			{
				// Neither of these two rules has a capture group.
				DDLMaster.rexList.add("create +distinct +index", KN.CREATE_INDEX);
				DDLMaster.rexList.add("create +cluster +index", KN.CREATE_INDEX);
			}
		}

		protected internal class ClickHouse : DDLMaster
		{
			protected internal ClickHouse()
			{
				// Adds two separate patterns, where MSAccess, Sybase and Netezza use one pattern
				// with an optional (?:express +)? group; both approaches match the same two
				// phrasings.
				DDLMaster.rexList.add("generate +statistics +on");
				DDLMaster.rexList.add("generate +express +statistics +on");
			}
		}

		protected internal class MSAccess : DDLMaster
		{
			protected internal MSAccess()
			{
				DDLMaster.rexList.add("generate +(?:express +)?statistics +on");
			}
		}

		protected internal class Sybase : DDLMaster
		{
			// http://infocenter.sybase.com/help/index.jsp?topic=/com.sybase.dc32300_1251/html/sqlug/CHDBBBJD.htm
			protected internal Sybase()
			{
				// Sybase gets the PROC drop forms without IF EXISTS.
				DDLMaster.rexList.add("drop +proc +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +proc +(\\S+) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("generate +(?:express +)?statistics +on");
			}
		}

		protected internal class Netezza : DDLMaster
		{
			// http://www.ibm.com/support/knowledgecenter/SSULQD_7.2.1/com.ibm.nz.adm.doc/c_sysadm_update_statistics.html
			protected internal Netezza()
			{
				DDLMaster.rexList.add("generate +(?:express +)?statistics +on");
			}
		}

		protected internal class SQLite : DDLMaster
		{
			// http://www.sqlite.org/lang_createtrigger.html

			protected internal SQLite()
			{
				// Adds IF NOT EXISTS for triggers; the name after it is group 1.
				DDLMaster.rexList.add("create +trigger +if +not +exists +(\\S+)", KN.CREATE_TRIGGER);
			}
		}

		protected internal class PostgreSQL : DDLMaster
		{
			protected internal PostgreSQL()
			{
				// Forms with CASCADE or RESTRICT after the name get their own rules; the name
				// stays in group 1.
				DDLMaster.rexList.add("drop +(?:table|view|schema|type|sequence|function) +(\\S+) +(?:cascade|restrict)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +(?:table|view|schema|type|sequence|function) +(\\S+) +(?:cascade|restrict) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +(?:table|view|schema|type|sequence|function) +if +exists +(\\S+) +(?:cascade|restrict)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +(?:table|view|schema|type|sequence|function) +if +exists +(\\S+) +(?:cascade|restrict) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);

				DDLMaster.rexList.add("create +(?:global|local) +(?:temporary|temp|unlogged) +table (\\S+)", KN.CREATE_TABLE);
				DDLMaster.rexList.add("create +(?:temporary|temp|unlogged) +table (\\S+)", KN.CREATE_TABLE);
				DDLMaster.rexList.add("create +(?:global|local) +table (\\S+)", KN.CREATE_TABLE);
			}
		}

		protected internal class MySQL : DDLMaster
		{
			protected internal MySQL()
			{
				// These drop rules capture nothing and complete the statement.
				DDLMaster.rexList.add("drop +temporary +(?:database|schema|table|view|trigger|server) +if +exists", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +temporary +(?:database|schema|table|view|trigger|server)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +temporary +(?:procedure|function) +if +exists", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +temporary +(?:procedure|function) +if +exists", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +temporary +(?:procedure|function)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +temporary +(?:procedure|function)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				// " += +" needs at least one space on each side of the equals sign; for example,
				// "create algorithm = merge view v" captures "v".
				DDLMaster.rexList.add("create +algorithm += +(?:merge|temptable|undefined) +view +(\\S+)", KN.UNDEF, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
				DDLMaster.rexList.add("create +or +replace +algorithm += +(?:merge|temptable|undefined) +view +(\\S+)", KN.UNDEF, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);

				// Events follow the same create, alter and drop split as the base rules, with drop
				// completing the statement.
				DDLMaster.rexList.add("create +event +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("create +event +if +not +exists +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("alter +event +(\\S+)", KN.UNDEF);
				DDLMaster.rexList.add("drop +event +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +event +if +exists +(\\S+)", KN.UNDEF, 1, null, null, null, RegexAction.COMPLETE_STATEMENT);
			}
		}

		protected internal class Teradata : DDLMaster
		{
			protected internal Teradata()
			{
				// SET, MULTISET and VOLATILE are matched as modifiers before TABLE, and all these
				// forms get KN.CREATE_TABLE.
				DDLMaster.rexList.add("create +(?:set|multiset) +volatile +table +(\\S+)", KN.CREATE_TABLE);
				DDLMaster.rexList.add("create +volatile +table +(\\S+)", KN.CREATE_TABLE);
				DDLMaster.rexList.add("create +(?:set|multiset) +table +(\\S+)", KN.CREATE_TABLE);
				// Both COLLECT STATS forms share KN.COLLECT_STATS and the same arguments; the
				// shorter pattern also matches wherever the longer one does.
				DDLMaster.rexList.add("collect +(?:stats|statistics) +on", KN.COLLECT_STATS, 1, 1, null, 1);
				DDLMaster.rexList.add("collect +(?:stats|statistics)", KN.COLLECT_STATS, 1, 1, null, 1);
				// Pattern only, like the generate statistics rules.
				DDLMaster.rexList.add("locking +table");
				DDLMaster.rexList.add("create +recursive +view", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
				// REPLACE VIEW without CREATE is handled like the base view rules.
				DDLMaster.rexList.add("replace +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
				DDLMaster.rexList.add("replace +recursive +view +(\\S+)", KN.CREATE_ALTER_VIEW, RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
				DDLMaster.rexList.add("rename +table +(\\S+)", KN.UNDEF);
			}
		}

		protected internal class Trino : DDLMaster
		{
			protected internal Trino()
			{
				// The SHOW, DESCRIBE, USE and ANALYZE rules each complete the statement.
				DDLMaster.rexList.add("show +catalogs", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("show +schemas", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("show +tables", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("show +columns +from +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("show +functions", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("show +create +table +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("show +create +view +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("show +stats +for +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("describe +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				// The explain rules set only the first numeric argument and no action; $ limits
				// them to where EXPLAIN or EXPLAIN ANALYZE ends the tested text.
				DDLMaster.rexList.add("explain$", KN.UNDEF, 1, null, null, null);
				DDLMaster.rexList.add("explain +analyze$", KN.UNDEF, 1, null, null, null);
				DDLMaster.rexList.add("use +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);

				// The table, view and schema CASCADE or RESTRICT forms are listed as separate
				// rules rather than as one alternation.
				DDLMaster.rexList.add("drop +table +(\\S+) +(?:cascade|restrict)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +table +(\\S+) +(?:cascade|restrict) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +table +if +exists +(\\S+) +(?:cascade|restrict)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +table +if +exists +(\\S+) +(?:cascade|restrict) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +view +(\\S+) +(?:cascade|restrict)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +view +(\\S+) +(?:cascade|restrict) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +view +if +exists +(\\S+) +(?:cascade|restrict)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +view +if +exists +(\\S+) +(?:cascade|restrict) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +schema +(\\S+) +(?:cascade|restrict)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +schema +(\\S+) +(?:cascade|restrict) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +schema +if +exists +(\\S+) +(?:cascade|restrict)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				DDLMaster.rexList.add("drop +schema +if +exists +(\\S+) +(?:cascade|restrict) *;", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
				// ANALYZE captures the object name in group 1 and completes the statement.
				DDLMaster.rexList.add("analyze +(\\S+)", KN.UNDEF, RegexAction.COMPLETE_STATEMENT);
			}
		}
	}
}
