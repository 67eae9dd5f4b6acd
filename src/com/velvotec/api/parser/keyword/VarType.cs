/*
 * Tags tokens in a TokenList as data types and column attributes for the database chosen in the
 * options. initParser rebuilds static rule lists only when the DB changes: it fills the string
 * list with a common set of names itself, then builds one dialect instance whose constructor
 * appends that dialect's names, and last it sorts and finishes the lists. parse must follow
 * initParser and sends each token through the chosen instance, regex rules first and names second.
 * All state is static, so every caller shares one set of rules until the next DB change.
 */
using System.Collections.Generic;

using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.keyword
{

	/// <summary>
	/// The base class declares no constructor. A plain VarType, which is used for DB values the
	/// switch does not list, adds nothing beyond the common names that initParser appends itself.
	/// </summary>
	public class VarType
	{

		/// <summary>
		/// Group constant; initParser passes the same value, KG.VAR_TYPE, to both rule lists.
		/// </summary>
		internal protected const KG KWG = KG.VAR_TYPE;

		/// <summary>
		/// Regex rules matched before stringList. They are created anew on each rebuild and sorted
		/// at the end of it.
		/// </summary>
		internal protected static MatchRulesRegex rexList;
		/// <summary>
		/// Name rules. The common blocks in initParser and the subclass constructors append to its
		/// raw list, so it must exist before either of them runs.
		/// </summary>
		internal protected static MatchRulesString stringList;

		/// <summary>
		/// Set on every initParser call, including calls that return early, so parse always scans
		/// the most recent TokenList.
		/// </summary>
		internal protected static TokenList tokenlist;
		/// <summary>
		/// Dialect instance used by static parse; it is kept across calls with the same DB.
		/// </summary>
		private static VarType parser;
		/// <summary>
		/// DB the current lists belong to, compared through options.ist to decide whether a rebuild
		/// is needed.
		/// </summary>
		private static DB saveCurrentDB;

		// this method is used for VelvoTec methods
		public static void initParser(TokenList tl)
		{ //500

			// Replaced first, so a later call with a new TokenList but the same DB keeps the old
			// rules and scans the new tokens.
			tokenlist = tl;

			OptionsApi options = tokenlist.getGui();
			// The early return keeps the lists and parser exactly as they are. Without it, each
			// call would create new lists and append every name again.
			if (options.ist(saveCurrentDB))
			{
				return;
			}
			// Stored before the rebuild, so only a change of DB causes the next rebuild.
			saveCurrentDB = options.getDb();

			// New lists discard the previous DB's names. The common blocks after this and the
			// subclass constructor only append to stringList, never remove from it.
			rexList = new MatchRulesRegex(KG.VAR_TYPE);
			stringList = new MatchRulesString(KG.VAR_TYPE);

			// from here: https://www.w3schools.com/sql/sql_datatypes.asp
			stringList.getStringList().AddRange(new List<string>()
				{
					"smallint",
					"integer",
					"int",
					"bigint",
					"decimal",
					"dec",
					"numeric",
					"real",
					"double",
					"float",
					"boolean",
					"bool", // additional database types
					// https://www.w3schools.com/sql/ref_access_data_types.asp
					"bit",
					"tinyint",
					"mediumint",
					"byteint",
					"int8", // esecially for PostgreSQL
					"int16",
					"int32",
					"int64",
					"int128",
					"int256",
					"uint8",
					"uint16",
					"uint32",
					"uint64",
					"uint128",
					"uint256",
					"serial", // these are INT features
					"smallserial",
					"bigserial",
					"serial8",
					"autonumber",
					"number",
					"money",
					"smallmoney",
					"currency",
					"binary_float",
					"binary_double",     // again: don't know how to differentiate between index-by binary_float and type
					"smallfloat",
					"float4",
					"float8",
					"decfloat",
					"long",

					"char",
					"character",
					"nchar",
					"nvarchar",
					"nvarchar2",
					"varchar",
					"varchar2",
					"string",
					"text",
					"tinytext",
					"mediumtext",
					"longtext",
					"clob",
					"nclob",
					"dbclob",
					"lvarchar",
					"longvarchar",
					"unitext",

					"binary",
					"varbinary",
					"varbinary(max)",
					"varbyte",
					"longvarbinary",
					"raw",
					"blob",
					"tinyblob",
					"mediumblob",
					"longblob",
					"image",
					"byte",

					"date",
					"datetime",
					"datetime2",
					"smalldatetime",
					"time",
					"bigtime",
					"timestamp",
					"timestamptz",
					"timestamp_ntz",
					"timestamp_ltz",
					"timestamp_tz",
					"bigdatetime",
					"times",
					"interval",

					"rowid",
					"urowid",
					"uniqueidentifier",
					"oid",
					"pg_lsn",

					"json",
					"jsonb",
					"xml",
					"xmltype",
					"variant",
					"object",
					"array",
					"super",

					"geometry",
					"geography",
					"st_geometry",
					"point",
					"line",
					"lseg",
					"box",
					"path",
					"polygon",
					"circle",
					"multipoint",
					"multilinestring",
					"multipolygon",
					"geometrycollection",
					"geographycollection",
					"inet",
					"cidr",
					"macaddr",
					"macaddr8",
					"ipv4",
					"ipv6",

					"tsvector",
					"tsquery",
					"regclass",
					"regcollation",
					"regconfig",
					"regdictionary",
					"regnamespace",
					"regoper",
					"regoperator",
					"regproc",
					"regprocedure",
					"regrole",
					"regtype",
					"sql_variant",
					"rowversion",
					"hierarchyid",
					"unichar",
					"univarchar",
					"bfile",
					"datalink",
					"other",
					"uuid",
					"guid",
					"replicationid",
					"hyperlink",
					"aggregatefunction",
					"simpleaggregatefunction",
					"nullable",
					"lowcardinality",
					"nothing",
					"tuple",
					"map",

					"%rowtype", // few keywords until I can handle Proc parameters
					"%type"
				}
			);

			// from here: https://www.w3schools.com/sql/ref_sqlserver_constraints.asp
			// MySQL: https://dev.mysql.com/doc/refman/8.0/en/create-table.html
			// MariaDB: https://mariadb.com/kb/en/create-table/
			stringList.getStringList().AddRange(new List<string>()
				{
					"constant",
					"autoincrement",
					"auto_increment",
					"unsigned",
					"zerofill",
					"sparse",
					"collate",
					"logged",
					"nologged",
					"null",
					"notnull",
				}
			);

			////https://docs.oracle.com/database/122/LNPLS/TYPE-declarations-and-attribute-declarations.htm#LNPLS-GUID-7B8062DD-69AD-4E0F-B3DB-DE2D1D803BAD
			stringList.getStringList().AddRange(new List<string>()
				{
					"pls_integer",
					"simple_integer",
					"binary_float",
					"binary_double",
					// https://docs.oracle.com/database/122/LNPLS/plsql-collections-and-records.htm#LNPLS-GUID-36F72163-F48F-4449-90DD-74259CA129A5
					"varray",
					"%rowtype",
					"%type",
					"constant"
				}
			);

			// Runs after the common blocks, so every dialect gets those names plus its own. The
			// common blocks already hold "%rowtype", "%type", "constant" and "binary_float" more
			// than once, and most subclasses append "%rowtype" and "%type" again, so the raw list
			// has repeats before finish.
			switch(saveCurrentDB.innerEnumValue)
			{
			case DB.InnerEnum.CLICKHOUSE:
				parser = new ClickHouse();
				break;
			case DB.InnerEnum.DB2:
				parser = new DB2();
				break;
			case DB.InnerEnum.HSQLDB:
				parser = new HyperSQL();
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
			// Both DB values here share one subclass, so they get the same extra names.
			case DB.InnerEnum.ORACLE:
			case DB.InnerEnum.SAPHANA:
				parser = new Oracle();
				break;
			case DB.InnerEnum.POSTGRESQL:
				parser = new PostgreSQL();
				break;
			// These four DB values share the PostgreSQL subclass with POSTGRESQL, so all five end
			// up with the same name list.
			case DB.InnerEnum.REDSHIFT:
			case DB.InnerEnum.VERTICA:
			case DB.InnerEnum.YELLOWBRICK:
			case DB.InnerEnum.GREENPLUM:
				parser = new PostgreSQL();
				break;
			case DB.InnerEnum.SNOWFLAKE:
				parser = new Snowflake();
				break;
			// Both values use one subclass; SQLFunction's switch, by contrast, lists only
			// SQLSERVER.
			case DB.InnerEnum.AZURE:
			case DB.InnerEnum.SQLSERVER:
				parser = new SQLServer();
				break;
			case DB.InnerEnum.SYBASE:
				parser = new Sybase();
				break;
			// Both DB values share the Teradata subclass and its name list.
			case DB.InnerEnum.TERADATA:
			case DB.InnerEnum.DUCKDB:
				parser = new Teradata();
				break;
			case DB.InnerEnum.ATHENA:
			case DB.InnerEnum.PRESTO:
			case DB.InnerEnum.TRINO:
				parser = new Trino();
				break;
			// Any other DB gets a plain VarType, so only the common names apply to it.
			default:
				parser = new VarType();
				break;
			}

			// Important: after all preparation phase/all init methods - the regex list is ready to be used in lookup phase
			rexList.getRegexList().Sort();
			// Sorting and finishing wait until the instance is built, because its constructor is
			// the last step that appends names.
			stringList.finish();
		}

		/// <summary>
		/// Requires initParser first. values goes to getNextAfterHasMore for each token. Unlike the
		/// function parser, there is no step for configured lists, only the rule match.
		/// </summary>
		public static void parse(params Skip[] values) //1080
		{ // performance interesting, therefore a method per Combination

			// Restarts at the first token, so every call scans the full list.
			tokenlist.resetLoopIndex();

			while(tokenlist.hasMoreTokens())
			{

				Token token = tokenlist.getNextAfterHasMore(values);

				// The dispatch is not virtual here, because no subclass overrides parse. The
				// dialects differ only in the names their constructors add.
				parser.parse(token);
			}
		}

		/// <summary>
		/// Returns nothing. A regex hit skips the name lookup for that token, and the name list is
		/// consulted only when no regex matched.
		/// </summary>
		private void parse(Token token)
		{

			// Loop the Sorted list to catch the KEYWORD ASAP
			if(!rexList.match(token))
			{
				stringList.match(token);
			}
		}

		/// <summary>
		/// Shared by both DB values in its switch case. Its first block appends "%rowtype" and
		/// "%type", and its second block appends them once more.
		/// </summary>
		protected internal class Oracle : VarType
		{
			/// <summary>
			/// The implicit, empty VarType constructor runs first, so this body only appends to the
			/// list that initParser created.
			/// </summary>
			internal protected Oracle()
			{

				// from here: https://docs.oracle.com/database/121/SQLRF/sql_elements001.htm#SQLRF30020
				// and https://docs.oracle.com/en/database/oracle/oracle-database/21/lnpls/PL_SQL-concepts.html#GUID-707DB484-C429-48B6-BE69-B6D20F31D569
				// and https://docs.oracle.com/cd/E16655_01/timesten.1122/e21638/sql_dt.htm#TTSQL218

				stringList.getStringList().AddRange(new List<string>()
					{
						// extra PL/SQL attributes
						"%rowtype",
						"%type"
					}
				);

				// Apart from the multi-word entries "long raw", "timestamp with time zone",
				// "timestamp with local time zone", "interval year to month" and "interval day to
				// second", every name in this block is already in the common blocks.
				stringList.getStringList().AddRange(new List<string>()
					{
						// from here: https://oracle-base.com/articles/misc/useful-queries-for-dba#data_types
						// and https://docs.oracle.com/en/database/oracle/oracle-database/21/sqlrf/Data-Types.html#GUID-75209DA7-88D8-4401-8B2E-411E18BA5A61
						// and https://docs.oracle.com/database/121/LNPLS/plsql-collections-and-records.htm#LNPLS-GUID-16A0R0XN-J262
						// and https://docs.oracle.com/database/121/LNPLS/composite_type_definition.htm#LNPLS-GUID-9EFD7DA7-AF28-425F-B2F4-059A7672ABEF
						// and https://docs.oracle.com/en/database/oracle/oracle-database/21/tdddg/all-sqldk-data-types.html#GUID-5A8358EC-AC5B-4565-913A-7C1060A199AB
						"%rowtype",
						"%type",
						"number",
						"numeric",
						"decimal",
						"dec",
						"integer",
						"int",
						"smallint",
						"binary_float",
						"binary_double",
						"pls_integer",
						"simple_integer",
						"char",
						"character",
						"varchar2",
						"nchar",
						"nvarchar2",
						"clob",
						"nclob",
						"raw",
						"long",
						"long raw",
						"blob",
						"bfile",
						// time
						"date",
						"timestamp",
						"timestamp with time zone",
						"timestamp with local time zone",
						"interval year to month",
						"interval day to second",
						"rowid",
						"urowid",
						"xmltype",
						"json",
						"object",
						"varray",
					}
				);
			}
		}

		/// <summary>
		/// Used only for DB2. Apart from the "%rowtype" and "%type" pair, it adds a list that
		/// mostly repeats common names.
		/// </summary>
		protected internal class DB2 : VarType
		{
			internal protected DB2()
			{

				// from here: https://docs.oracle.com/database/121/LNPLS/typeof.htm#GUID-A28AD8D4-FF4A-4207-9BFD-DDF3CAF0B021
				// and https://www.ibm.com/support/knowledgecenter/SSEPEK_10.0.0/sqlref/src/tpc/db2z_typeof.html
				// and https://www.ibm.com/support/knowledgecenter/SSGU8G_12.1.0/com.ibm.esqlc.doc/ids_esqlc_406.htm
				// and https://www.ibm.com/support/knowledgecenter/ja/ssw_ibm_i_71/db2/rbafzdistypes.htm

				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// The only names here that are not in the common blocks are "graphic",
				// "vargraphic" and the multi-word entries "char for bit data", "varchar for bit
				// data", "timestamp with time zone", "long varchar" and "long vargraphic".
				stringList.getStringList().AddRange(new List<string>()
					{
						"boolean",
						"smallint",
						"integer",
						"int",
						"bigint",
						"decimal",
						"dec",
						"numeric",
						"real",
						"double",
						"float",
						"decfloat",
						"char",
						"character",
						"varchar",
						"clob",
						"graphic",
						"vargraphic",
						"dbclob",
						"binary",
						"varbinary",
						"blob",
						"char for bit data",
						"varchar for bit data",
						"date",
						"time",
						"timestamp",
						"timestamp with time zone",
						"xml",
						"rowid",
						"long varchar",
						"long vargraphic",
						"datalink"
					}
				);
			}
		}

		/// <summary>
		/// Shared by the AZURE and SQLSERVER values, which get identical lists.
		/// </summary>
		protected internal class SQLServer : VarType
		{
			internal protected SQLServer()
			{


				// from here: https://docs.microsoft.com/de-de/sql/t-sql/data-types/data-types-transact-sql
				// and https://www.w3schools.com/sql/sql_datatypes.asp
				stringList.getStringList().AddRange(new List<string>()
					{
						// extra SQL-Server parameters
						"%rowtype",
						"%type",
					}
				);

				// Only "ntext" and "datetimeoffset" are absent from the common blocks; every other
				// entry here is a repeat.
				stringList.getStringList().AddRange(new List<string>()
					{
						"bit",
						"tinyint",
						"smallint",
						"int",
						"bigint",
						"decimal",
						"dec",
						"numeric",
						"money",
						"smallmoney",
						"float",
						"real",
						"char",
						"varchar",
						"text",
						"nchar",
						"nvarchar",
						"ntext",
						"binary",
						"varbinary",
						"varbinary(max)",
						"image",
						"date",
						"datetime",
						"datetime2",
						"smalldatetime",
						"time",
						"datetimeoffset",
						"rowversion",
						"timestamp",
						"uniqueidentifier",
						"sql_variant",
						"xml",
						"hierarchyid",
						"geometry",
						"geography",
						"json"
					}
				);
			}
		}

		/// <summary>
		/// Appends the "%rowtype" and "%type" pair and then a mostly repeated list.
		/// </summary>
		protected internal class Snowflake : VarType
		{
			internal protected Snowflake()
			{

				// from here: https://docs.snowflake.com/en/sql-reference/data-types-numeric.html#label-data-types-numeric-number and https://docs.snowflake.com/en/sql-reference/data-types-text
				stringList.getStringList().AddRange(new List<string>()
					{
						// extra PL/SQL attributes
						"%rowtype",
						"%type",
					}
				);

				// Of these entries, only "double precision" is missing from the common blocks.
				stringList.getStringList().AddRange(new List<string>()
					{
						"boolean",
						"bool",
						"number",
						"numeric",
						"decimal",
						"dec",
						"int",
						"integer",
						"bigint",
						"smallint",
						"tinyint",
						"byteint",
						"float",
						"float4",
						"float8",
						"double",
						"double precision",
						"real",
						"varchar",
						"string",
						"text",
						"char",
						"character",
						"binary",
						"varbinary",
						"date",
						"time",
						"timestamp",
						"timestamp_tz",
						"timestamp_ltz",
						"timestamp_ntz",
						"variant",
						"object",
						"array",
						"geography",
						"geometry"
					}
				);
			}
		}

		/// <summary>
		/// Used only for the CLICKHOUSE value.
		/// </summary>
		protected internal class ClickHouse : VarType
		{
			internal protected ClickHouse()
			{

				// from here: https://clickhouse.com/docs/en/sql-reference/data-types/decimal
				// and https://clickhouse.com/docs/en/sql-reference/data-types/datetime
				// and https://clickhouse.com/docs/en/sql-reference/data-types/datetime64
				// and https://clickhouse.com/docs/en/sql-reference/data-types/aggregatefunction and https:// clickhouse.com/docs/en/sql-reference/data-types/simpleaggregatefunction
				// and https://clickhouse.com/docs/en/sql-reference/data-types/int-uint and and https://clickhouse.com/docs/en/sql-reference/data-types/boolean
				// and https://clickhouse.com/docs/en/sql-reference/data-types/float
				// and https://clickhouse.com/docs/en/sql-reference/data-types/domains/ipv4
				// and https://clickhouse.com/docs/en/sql-reference/data-types/domains/ipv6
				// and https://clickhouse.com/docs/en/sql-reference/data-types/uuid
				// and https://clickhouse.com/docs/en/sql-reference/data-types/date32
				// and https://clickhouse.com/docs/en/sql-reference/data-types/enum
				// and https://clickhouse.com/docs/en/sql-reference/data-types/geo
				// and https://clickhouse.com/docs/en/sql-reference/data-types/lowcardinality
				// and https://clickhouse.com/docs/en/sql-reference/data-types/array
				// and https://clickhouse.com/docs/en/sql-reference/data-types/tuple
				// and https://clickhouse.com/docs/en/sql-reference/data-types/nullable
				// and https://clickhouse.com/docs/en/sql-reference/data-types/map
				// and https://clickhouse.com/docs/en/sql-reference/data-types/nothing
				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// New compared with the common blocks are "float32", "float64", "decimal32" to
				// "decimal256", "fixedstring", "date32", "datetime64", "enum8", "enum16" and
				// "ring"; every other entry is already common.
				stringList.getStringList().AddRange(new List<string>()
					{
						"bool",
						"int8",
						"int16",
						"int32",
						"int64",
						"int128",
						"int256",
						"uint8",
						"uint16",
						"uint32",
						"uint64",
						"uint128",
						"uint256",
						"float32",
						"float64",
						"decimal",
						"decimal32",
						"decimal64",
						"decimal128",
						"decimal256",
						"string",
						"fixedstring",
						"uuid",
						"ipv4",
						"ipv6",
						"date",
						"date32",
						"datetime",
						"datetime64",
						"enum8",
						"enum16",
						"point",
						"ring",
						"polygon",
						"multipolygon",
						"nullable",
						"lowcardinality",
						"array",
						"tuple",
						"map",
						"aggregatefunction",
						"simpleaggregatefunction",
						"nothing",
					}
				);
			}
		}

		/// <summary>
		/// Used only for the INFORMIX value.
		/// </summary>
		protected internal class Informix : VarType
		{
			internal protected Informix()
			{

				// from here: https://www.ibm.com/docs/en/informix-servers/14.10?topic=where-formats-display-data-types
				// and https://www.ibm.com/docs/en/informix-servers/14.10?topic=characters-character-string-data-types
				// and https://www.ibm.com/docs/en/informix-servers/14.10?topic=queries-object-data-types
				// and https://www.ibm.com/docs/en/informix-servers/14.10?topic=overview-binary-large-object-data-types
				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// Every name in this block is also in the common blocks, so for this DB the names
				// that can match are the same as for a plain VarType. The block only adds repeat
				// entries to the raw list.
				stringList.getStringList().AddRange(new List<string>()
					{
						"boolean",
						"smallint",
						"integer",
						"int",
						"bigint",
						"int8",
						"serial",
						"serial8",
						"bigserial",
						"decimal",
						"dec",
						"numeric",
						"money",
						"smallfloat",
						"float",
						"char",
						"character",
						"varchar",
						"lvarchar",
						"nchar",
						"nvarchar",
						"text",
						"byte",
						"blob",
						"clob",
						"date",
						"datetime",
						"interval",
						"rowid"
					}
				);
			}
		}

		/// <summary>
		/// Used for the HSQLDB value.
		/// </summary>
		protected internal class HyperSQL : VarType
		{
			internal protected HyperSQL()
			{

				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// Beyond the common names, it adds "double precision", "character varying", the
				// three "national" forms, six single-field "interval" entries and the two
				// "interval ... to ..." ranges.
				stringList.getStringList().AddRange(new List<string>()
					{
						"boolean",
						"tinyint",
						"smallint",
						"integer",
						"int",
						"bigint",
						"decimal",
						"dec",
						"numeric",
						"real",
						"double",
						"double precision",
						"float",
						"char",
						"character",
						"varchar",
						"character varying",
						"longvarchar",
						"nchar",
						"national char",
						"national character",
						"nvarchar",
						"national character varying",
						"clob",
						"nclob",
						"binary",
						"varbinary",
						"longvarbinary",
						"blob",
						"date",
						"time",
						"timestamp",
						"interval year",
						"interval month",
						"interval day",
						"interval hour",
						"interval minute",
						"interval second",
						"interval year to month",
						"interval day to second",
						"uuid",
					}
				);
			}
		}

		/// <summary>
		/// Used for the MSACCESS value.
		/// </summary>
		protected internal class MSAccess : VarType
		{
			internal protected MSAccess()
			{

				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// New compared with the common blocks are "short", "single", "counter", "yesno",
				// "memo", "oleobject" and "attachment"; the rest are repeats.
				stringList.getStringList().AddRange(new List<string>()
					{
						// from here: https://support.office.com/en-gb/article/access-sql-basic-concepts-vocabulary-and-syntax-444d0303-cde1-424e-9a74-e8dc3e460671#ID0EAABAAA=1.%20Data%20types
						"byte",
						"short",
						"integer",
						"long",
						"single",
						"double",
						"currency",
						"decimal",
						"counter",
						"autonumber",
						"yesno",
						"boolean",
						"text",
						"longtext",
						"memo",
						"datetime",
						"oleobject",
						"attachment",
						"binary",
						"guid",
						"replicationid",
						"hyperlink"
					}
				);
			}
		}

		/// <summary>
		/// Used for the NETEZZASQL value.
		/// </summary>
		protected internal class Netezza : VarType
		{
			internal protected Netezza()
			{

				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// Only "double precision" and "character varying" are new here; every other entry
				// is already in the common blocks.
				stringList.getStringList().AddRange(new List<string>()
					{
						// from here: https://www.ibm.com/docs/en/netezza?topic=sql-data-types
						"boolean",
						"byteint",
						"smallint",
						"integer",
						"int",
						"bigint",
						"numeric",
						"decimal",
						"real",
						"double precision",
						"float8",
						"char",
						"character",
						"varchar",
						"character varying",
						"nchar",
						"nvarchar",
						"date",
						"time",
						"timestamp"
					}
				);
			}
		}

		/// <summary>
		/// Shared by five DB values. Unlike most subclasses it does not append "%rowtype" and
		/// "%type"; for these DBs those names still come from the common blocks.
		/// </summary>
		protected internal class PostgreSQL : VarType
		{
			internal protected PostgreSQL()
			{

				// None of these entries is in the common blocks, so every one of them widens the
				// name set for the DB values mapped here.
				stringList.getStringList().AddRange(new List<string>()
					{
						// extra PostgreSQL types - https://www.postgresql.org/docs/15/datatype.html
						"int2",
						"int4",
						"character varying",
						"bytea",
						"bit varying",
						"varbit",
						"time without time zone",
						"time with time zone",
						"timestamp without time zone",
						"timestamp with time zone",
						"timetz",
						"int4range",
						"int8range",
						"numrange",
						"tsrange",
						"tstzrange",
						"daterange",
						"void",
						"record",
						"trigger",
						"name"
						}
				);
			}
		}

		/// <summary>
		/// Used for the SYBASE value.
		/// </summary>
		protected internal class Sybase : VarType
		{
			internal protected Sybase()
			{

				// The "%rowtype" and "%type" pair appended here is already in the common blocks
				// more than once.
				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// from here: https://www.inetsoft.com/help/en_US/design/reportElements/report_data_types.htm
				// and https://infocenter.sybase.com/help/index.jsp?topic=/com.sybase.help.sqlanywhere.12.0.1/iqapgen/un-57605.html
				// and https://infocenter.sybase.com/help/topic/com.sybase.help.ase_15.0.sqlug/html/sqlug/sqlug146.htm
				// and https://help.sap.com/doc/5edac83942d641e2a43e2b16af10ac92/16.0.4.3/en-US/iqrefde-9.1.0.pdf
				// and https://www.sqldbpros.com/wordpress/wp-content/uploads/2016/07/iqapgen_en.pdf
				stringList.getStringList().AddRange(new List<string>()
					{
						"bit",
						"tinyint",
						"smallint",
						"int",
						"integer",
						"bigint",
						"decimal",
						"dec",
						"numeric",
						"money",
						"smallmoney",
						"float",
						"real",
						"char",
						"varchar",
						"text",
						"nchar",
						"nvarchar",
						"unichar",
						"univarchar",
						"unitext",
						"binary",
						"varbinary",
						"image",
						"date",
						"time",
						"smalldatetime",
						"datetime",
						"bigtime",
						"bigdatetime",
						"timestamp"
					}
				);
			}
		}

		/// <summary>
		/// Used for the MYSQL, MARIADB and AURORA values.
		/// </summary>
		protected internal class MySQL : VarType
		{
			internal protected MySQL()
			{

				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// from here: https://dev.mysql.com/doc/refman/8.0/en/data-types.html
				stringList.getStringList().AddRange(new List<string>()
					{
						"bit",
						"bool",
						"boolean",
						"tinyint",
						"smallint",
						"mediumint",
						"int",
						"integer",
						"bigint",
						"decimal",
						"dec",
						"numeric",
						"fixed",
						"float",
						"double",
						"real",
						"serial",
						"char",
						"character",
						"nchar",
						"varchar",
						"nvarchar",
						"tinytext",
						"text",
						"mediumtext",
						"longtext",
						"enum",
						"binary",
						"varbinary",
						"tinyblob",
						"blob",
						"mediumblob",
						"longblob",
						"date",
						"datetime",
						"timestamp",
						"time",
						"year",
						"json",
						"geometry",
						"point",
						"linestring",
						"polygon",
						"multipoint",
						"multilinestring",
						"multipolygon",
						"geometrycollection",
					}
				);
			}
		}

		/// <summary>
		/// Shared by the TERADATA and DUCKDB values.
		/// </summary>
		protected internal class Teradata : VarType
		{
			internal protected Teradata()
			{

				// from here: https://docs.teradata.com/r/Teradata-Vantage-SQL-Functions-Expressions-and-Predicates/March-2019/Platform-Attributes-and-Type-Casting/FORMAT-Phrase/FORMAT-Phrase-Default-Formats
				// and https://docs.teradata.com/r/Teradata-VantageTM-Data-Types-and-Literals/June-2017/Numeric-Data-Types
				// and https://docs.teradata.com/r/Teradata-VantageTM-Data-Types-and-Literals/June-2017/Character-and-CLOB-Data-Types
				stringList.getStringList().AddRange(new List<string>()
					{
						// extra parameters
						"%rowtype",
						"%type",
					}
				);

				// New here are "period" and the multi-word entries "double precision", "character
				// varying", "time with time zone", "timestamp with time zone", "interval year to
				// month" and "interval day to second".
				stringList.getStringList().AddRange(new List<string>()
					{
						"boolean",
						"byteint",
						"smallint",
						"integer",
						"int",
						"bigint",
						"decimal",
						"dec",
						"numeric",
						"number",
						"float",
						"real",
						"double precision",
						"char",
						"character",
						"varchar",
						"character varying",
						"clob",
						"byte",
						"varbyte",
						"blob",
						"date",
						"time",
						"timestamp",
						"time with time zone",
						"timestamp with time zone",
						"interval year to month",
						"interval day to second",
						"json",
						"xml",
						"period",
						"st_geometry"
					}
				);
			}
		}

		/// <summary>
		/// Used for three DB values. Like the PostgreSQL subclass, it does not append the
		/// "%rowtype" and "%type" pair itself.
		/// </summary>
		protected internal class Trino : VarType
		{
			internal protected Trino()
			{

				// from here: https://trino.io/docs/current/language/types.html
				// portal: https://trino.io/docs/current/language.html
				stringList.getStringList().AddRange(new List<string>()
					{
						// boolean
						"boolean",
						// integer
						"tinyint",
						"smallint",
						"integer",
						"int",
						"bigint",
						// floating-point
						"decimal",
						"numeric",
						"real",
						"double",
						"float",
						// character
						"char",
						"character",
						"varchar",
						// binary
						"varbinary",
						// date and time
						"date",
						"time",
						"timestamp",
						"time with time zone",
						"timestamp with time zone",
						"interval year to month",
						"interval day to second",
						// ip
						"ipaddress",
						"uuid",
						// JSON
						"json",
						// complex
						"array",
						"map",
						"row",
						"hyperloglog",
						"hll",
						"p4hyperloglog",
						"qdigest",
						"tdigest",
						"sphericalgeography"
					}
				);
			}
		}
	}
}
