/*
 * Tags tokens in a TokenList as SQL function names for the database chosen in the options.
 * initParser builds static regex and string rule lists, then creates one dialect instance whose
 * constructor chain appends that dialect's names, and only after that sorts and finishes the
 * lists. parse must come after initParser: it walks every token through the chosen instance, first
 * the rule match and then the function lists configured in the options. The lists, token list,
 * chosen instance and cached DB are static, so every caller and every subclass instance shares
 * this one state until the DB changes.
 */
using System.Collections.Generic;

using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.keyword
{

	/// <summary>
	/// Base dialect whose constructor appends the common names to the static stringList. A nested
	/// subclass's constructor body runs after this one, so a subclass instance leaves the common
	/// names plus its own in the list.
	/// </summary>
	public class SQLFunction
	{

		/// <summary>
		/// Keyword group of this parser; initParser passes the same value, KG.SQL_FUNCTION, to both
		/// rule lists it creates.
		/// </summary>
		internal protected const KG KWG = KG.SQL_FUNCTION;//#1845


		/// <summary>
		/// Regex rules tried before stringList for each token. They are recreated by initParser on
		/// each DB change and sorted once all rules are in.
		/// </summary>
		internal protected static MatchRulesRegex rexList;
		/// <summary>
		/// Plain-name rules. Constructors append to its raw list, so it must already exist when any
		/// SQLFunction is constructed, and finish is called only after the last append.
		/// </summary>
		internal protected static MatchRulesString stringList;

		/// <summary>
		/// Set on every initParser call, even when the rules are reused. parse walks it, and
		/// parseMySQLFunction reads the options through it.
		/// </summary>
		internal protected static TokenList tokenlist;
		/// <summary>
		/// The single dialect instance picked by initParser. Static parse calls through it, so the
		/// dialect's parseMySQLFunction override is the one that runs.
		/// </summary>
		private static SQLFunction parser;
		/// <summary>
		/// DB that the current lists and parser were built for; initParser asks the options whether
		/// it still applies before rebuilding.
		/// </summary>
		private static DB saveCurrentDB;

		/// <summary>
		/// Some subclasses list a name that is already here, such as "coalesce" or "year", so
		/// before finish the raw list can hold two copies of one name.
		/// </summary>
		public SQLFunction()
		{

			// from here: https://www.w3schools.com/sql/sql_ref_sqlserver.asp
			stringList.getStringList().AddRange(new List<string>()
				{
					"abs",
					"avg",
					"between",
					"cast",
					"char",
					"char_convert",
					"character",
					"chr",
					// decode goes to Oracle
					"coalesce",
					"convert",
					"count",
					"datetime",
					"day",
					"dec",
					"default",
					"distinct",
					"double",
					"left",
					"length",
					"like",
					"match",
					"max",
					"min",
					"month",
					"named",
					"natural",
					"nclob",
					"new",
					"next",
					"numeric",
					"real",
					"round",
					"rtrim",
					"sign",
					"smallint",
					"substr",
					"sum",
					"synchronize",
					"synonym",
					"time",
					"timestamp",
					"timestmp",
					"tinyint",
					"to_char",
					"tran",
					"translate",
					"unique",
					"upper",
					"validate",
					"varbinary",
					"variable",
					"varying",
					"year",
				}
			);

		}

		// this method is used for VelvoTec methods
		public static void initParser(TokenList tl) //3500
		{

			// Assigned before the cache check, so a new TokenList is used even when the rules from
			// the last call are kept.
			tokenlist = tl;

			OptionsApi options = tokenlist.getGui();
			// For the same DB as the last build, the lists and parser stay untouched. Without this
			// return, every call would rebuild and re-append every name.
			if (options.ist(saveCurrentDB))
			{
				return;
			}

			// Cached before the rebuild, so the next call with this DB takes the early return.
			saveCurrentDB = options.getDb();

			// New lists drop the previous DB's names. Both lists must exist before the constructor
			// below runs, because it appends to stringList.
			rexList = new MatchRulesRegex(KG.SQL_FUNCTION);
			stringList = new MatchRulesString(KG.SQL_FUNCTION);

			// Building the instance runs the base constructor and then the subclass one, both
			// appending names. Several DB values share one subclass, and a DB not listed gets a
			// plain SQLFunction with only the common names.
			switch(saveCurrentDB.innerEnumValue)
			{
			case DB.InnerEnum.BIGQUERY:
				parser = new BigQuery();
				break;
			case DB.InnerEnum.MYSQL:
			case DB.InnerEnum.MARIADB:
			case DB.InnerEnum.AURORA:
				parser = new MySQL();
				break;
			case DB.InnerEnum.MSACCESS:
				parser = new MSAccess();
				break;
			case DB.InnerEnum.POSTGRESQL:
				parser = new PostgreSQL();
				break;
			case DB.InnerEnum.ORACLE:
			case DB.InnerEnum.SAPHANA:
				parser = new Oracle();
				break;
			case DB.InnerEnum.SQLSERVER:
				parser = new SQLServer();
				break;
			case DB.InnerEnum.ATHENA:
			case DB.InnerEnum.PRESTO:
			case DB.InnerEnum.TRINO:
				parser = new Trino();
				break;
			default:
				parser = new SQLFunction();
				break;
			}

			// Important: after all preparation phase/all init methods - the regex list is ready to be used in lookup phase
			rexList.getRegexList().Sort();
			// Sorting and finishing happen after the constructor chain, because that chain is what
			// adds the names. The dialect names are therefore already in place when the lists are
			// prepared for lookup.
			stringList.finish();
		}

		/// <summary>
		/// Requires initParser first; otherwise tokenlist and parser are null. values is passed
		/// unchanged to getNextAfterHasMore for every token.
		/// </summary>
		public static void parse(params Skip[] values) //1020
		{

			// Restarts at the first token, so each call scans the whole list again.
			tokenlist.resetLoopIndex();

			while(tokenlist.hasMoreTokens())
			{

				Token token = tokenlist.getNextAfterHasMore(values);

				// Both checks run on every token. The second runs whatever the first returned, so
				// a token can be tagged by the rules and by a configured list.
				parser.parse(token);
				//Catching functions like current_date, current_timestamp, decode
				parser.parseMySQLFunction(token);
			}
		}

		/// <summary>
		/// Tests the token against three option lists in fixed order, and the first list that holds
		/// it sets the KN; later lists are skipped after a hit. The options are read again for each
		/// token, and each list is lowercased before it is compared with getTextLower.
		/// </summary>
		internal protected virtual bool parseMySQLFunction(Token token)
		{

			OptionsApi options = tokenlist.getGui();
			string keywordList = options.get(Option.MY_FUNCTIONKEYWORDLIST).ToLower();

			if(checkIsSQLFunction(keywordList, token, KN.MY_SQLFUNCTION_GROUP1))
			{
				return true;
			}

			keywordList = options.get(Option.MY_FUNCTIONKEYWORDLIST2).ToLower();
			if(checkIsSQLFunction(keywordList, token, KN.MY_SQLFUNCTION_GROUP2))
			{
				return true;
			}

			keywordList = options.get(Option.MY_FUNCTIONKEYWORDLIST3).ToLower();
			if(checkIsSQLFunction(keywordList, token, KN.MY_SQLFUNCTION_GROUP3))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Whole-entry test on a '#'-separated list, where wrapping both sides in '#' prevents
		/// partial hits. Example: the list "nvl#decode" becomes "#nvl#decode#"; token "nvl"
		/// searches for "#nvl#" and matches, while token "nv" searches for "#nv#" and does not.
		/// </summary>
		private bool checkIsSQLFunction(string keywordList, Token token, KN kn)
		{

			// An empty option means this group is off. Without this check the list would become
			// "##", which an empty token text would match.
			if(keywordList.Equals(""))
			{
				return false;
			}

			if(("#" + keywordList + "#").Contains("#" + token.getTextLower() + "#"))
			{
				// Records the group KG.MY_SQL_FUNCTION with the caller's KN, not this class's KWG.
				token.key.addMatchedKeyword(KG.MY_SQL_FUNCTION, kn);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Regex rules decide first, and the names are consulted only if no regex matched. It
		/// returns whether either one matched; static parse does not use that value.
		/// </summary>
		private bool parse(Token token)
		{

			// Loop the Sorted list to catch the KEYWORD ASAP
			bool ret = rexList.match(token);
			if(!ret)
			{
				ret = stringList.match(token);
			}

			return ret;
		}

		/// <summary>
		/// Adds names and treats "decode" as a fixed function after the configured lists.
		/// </summary>
		protected internal class Oracle : SQLFunction
		{
			internal protected Oracle()
			{

				// from here: https://www.techonthenet.com/oracle/functions/index.php
				stringList.getStringList().AddRange(new List<string>()
					{
						"rollup",
						"cube",
						"nvl",
						"nvl2",
						"listagg",
						"regexp_like",
						"regexp_replace",
						"sys_guid",
						"trunc",
					}
				);

			}

			internal protected override bool parseMySQLFunction(Token token)
			{

				// Configured lists take priority. If "decode" is listed there, it gets that
				// group's KN and the DECODE tag below is not reached.
				if(base.parseMySQLFunction(token))
				{
					return true;
				}

				if(token.getTextLower().Equals("decode"))
				{
					token.key.addMatchedKeyword(KG.MY_SQL_FUNCTION, KN.MY_SQLFUNCTION_DECODE);
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Same decode handling as Oracle, on top of a larger name list.
		/// </summary>
		protected internal class PostgreSQL : SQLFunction
		{
			internal protected PostgreSQL()
			{

				// from here: https://www.w3resource.com/PostgreSQL/postgresql-functions.php
				stringList.getStringList().AddRange(new List<string>()
					{
						"date_part",
						"date_trunc",
						"date",
						"extract",
						"now",
						"current_timestamp",
						"current_date",
						"current_time",
						"to_date",
						"to_timestamp",
						"to_number",
						"age",
						"interval",
						"initcap",
						"regexp_matches",
						"regexp_replace",
						"regexp_split_to_table",
						"split_part",
						"string_agg",
						"substring",
						"trim",
						"ltrim",
						"lpad",
						"rpad",
						"format",
						"array_agg",
						"array_length",
						"array_append",
						"unnest",
						"json_agg",
						"jsonb_agg",
						"json_build_object",
						"jsonb_build_object",
						"json_extract_path",
						"trunc",
						"ceil",
						"floor",
						"random",
						"generate_series",
						"coalesce",
						"nullif",
						"greatest",
						"least",
						"pg_typeof",
						"sys_guid",
					}
				);

			}

			internal protected override bool parseMySQLFunction(Token token)
			{

				// A hit in any configured list returns at once, before the fixed "decode" check.
				if(base.parseMySQLFunction(token))
				{
					return true;
				}

				if(token.getTextLower().Equals("decode"))
				{
					token.key.addMatchedKeyword(KG.MY_SQL_FUNCTION, KN.MY_SQLFUNCTION_DECODE);
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Adds three names and the same two-step decode check.
		/// </summary>
		protected internal class BigQuery : SQLFunction
		{
			internal protected BigQuery()
			{

				stringList.getStringList().AddRange(new List<string>()
					{
						"current_date",
						"current_timestamp",
						"substring",
					}
				);

			}

			internal protected override bool parseMySQLFunction(Token token)
			{

				if(base.parseMySQLFunction(token))
				{
					return true;
				}

				if(token.getTextLower().Equals("decode"))
				{
					token.key.addMatchedKeyword(KG.MY_SQL_FUNCTION, KN.MY_SQLFUNCTION_DECODE);
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Adds no names, so its string rules are the common ones only. Its fixed extra function is
		/// "iif" instead of "decode".
		/// </summary>
		protected internal class MSAccess : SQLFunction
		{
			internal protected MSAccess()
			{
			}

			internal protected override bool parseMySQLFunction(Token token)
			{

				if(base.parseMySQLFunction(token))
				{
					return true;
				}

				// Checked only when none of the three configured lists holds the token.
				if(token.getTextLower().Equals("iif"))
				{
					token.key.addMatchedKeyword(KG.MY_SQL_FUNCTION, KN.MY_SQLFUNCTION_IIF);
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Its list repeats many common names, such as "year", "month" and "day". After the
		/// configured lists, "iif" is tagged as a fixed function.
		/// </summary>
		protected internal class SQLServer : SQLFunction
		{
			internal protected SQLServer()
			{

				// from here: https://www.w3schools.com/sql/sql_ref_sqlserver.asp
				stringList.getStringList().AddRange(new List<string>()
					{
						"dateadd",
						"datediff",
						"datename",
						"datepart",
						"getdate",
						"getutcdate",
						"sysdatetime",
						"sysdatetimeoffset",
						"eomonth",
						"datefromparts",
						"datetimefromparts",
						"year",
						"month",
						"day",
						"len",
						"datalength",
						"ltrim",
						"rtrim",
						"trim",
						"left",
						"right",
						"substring",
						"charindex",
						"patindex",
						"replace",
						"replicate",
						"reverse",
						"stuff",
						"upper",
						"lower",
						"format",
						"concat",
						"concat_ws",
						"string_agg",
						"str",
						"char",
						"ascii",
						"unicode",
						"nchar",
						"isnull",
						"nullif",
						"coalesce",
						"cast",
						"convert",
						"parse",
						"try_cast",
						"try_convert",
						"try_parse",
						"row_number",
						"rank",
						"dense_rank",
						"ntile",
						"lag",
						"lead",
						"first_value",
						"last_value",
						"sum",
						"avg",
						"min",
						"max",
						"count",
						"count_big",
						"abs",
						"ceiling",
						"floor",
						"round",
						"power",
						"sqrt",
						"sign",
						"choose",
						"newid",
						"newsequentialid",
						"scope_identity",
						"ident_current",
						"@@identity",
					}
				);

			}

			internal protected override bool parseMySQLFunction(Token token)
			{

				if(base.parseMySQLFunction(token))
				{
					return true;
				}

				if(token.getTextLower().Equals("iif"))
				{
					token.key.addMatchedKeyword(KG.MY_SQL_FUNCTION, KN.MY_SQLFUNCTION_IIF);
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Adds names only. With no override, tokens go through the three configured lists and
		/// nothing else.
		/// </summary>
		protected internal class Trino : SQLFunction
		{
			internal protected Trino()
			{

				// from here: https://trino.io/docs/current/functions.html
				// and https://trino.io/docs/current/functions/datetime.html
				// and https://trino.io/docs/current/functions/string.html
				// and https://trino.io/docs/current/functions/json.html
				// and https://trino.io/docs/current/functions/conditional.html
				// and https://trino.io/docs/current/functions/window.html
				// and https://trino.io/docs/current/functions/tdigest.html
				// and https://trino.io/docs/current/functions/geospatial.html
				// and https://trino.io/docs/current/functions/aggregate.html
				// and https://trino.io/docs/current/functions/binary.html
				// and https://trino.io/docs/current/functions/bitwise.html
				// and https://trino.io/docs/current/functions/array.html
				// and https://trino.io/docs/current/functions/map.html
				// and https://trino.io/docs/current/functions/math.html
				// and https://trino.io/docs/current/functions/conversion.html
				stringList.getStringList().AddRange(new List<string>()
					{
						"date_add",
						"date_diff",
						"date_trunc",
						"from_unixtime",
						"to_unixtime",
						"now",
						"current_date",
						"current_time",
						"current_timestamp",
						"date_format",
						"date_parse",
						"extract",
						"at_timezone",
						"with_timezone",
						"concat",
						"concat_ws",
						"format",
						"length",
						"lower",
						"upper",
						"lpad",
						"rpad",
						"ltrim",
						"rtrim",
						"trim",
						"replace",
						"reverse",
						"split",
						"split_part",
						"strpos",
						"substring",
						"substr",
						"regexp_extract",
						"regexp_like",
						"regexp_replace",
						"regexp_split",
						"try_cast",
						"try",
						"typeof",
						"row_number",
						"rank",
						"dense_rank",
						"ntile",
						"lag",
						"lead",
						"first_value",
						"last_value",
						"count_if",
						"sum_if",
						"approx_distinct",
						"approx_percentile",
						"array_agg",
						"map_agg",
						"multimap_agg",
						"histogram",
						"cardinality",
						"contains",
						"element_at",
						"slice",
						"flatten",
						"zip",
						"zip_with",
						"transform",
						"filter",
						"reduce",
						"sequence",
						"unnest",
						"map_keys",
						"map_values",
						"map_entries",
						"map_filter",
						"transform_keys",
						"transform_values",
						"json_extract",
						"json_extract_scalar",
						"json_format",
						"json_parse",
						"json_size",
						"ceil",
						"ceiling",
						"floor",
						"power",
						"sqrt",
						"greatest",
						"least",
						"mod",
						"random",
						"nullif",
						"if",
						"uuid",
					}
				);

			}
		}

		/// <summary>
		/// Adds three names and has no override, so decode and iif get no fixed tag for this
		/// dialect.
		/// </summary>
		protected internal class MySQL : SQLFunction
		{
			internal protected MySQL()
			{

				// from here: https://dev.mysql.com/doc/refman/8.0/en/date-and-time-functions.html
				// from here: https://dev.mysql.com/doc/refman/8.0/en/string-functions.html
				// from here: https://dev.mysql.com/doc/refman/8.0/en/numeric-functions.html
				stringList.getStringList().AddRange(new List<string>()
					{
						"current_date",
						"current_time",
						"current_timestamp",
					}
				);

			}
		}
	}

}
