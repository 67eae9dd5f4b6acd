/*
 * Recognizes statement-opening SQL keywords and WITH common table expressions in a token list,
 * using a rule set chosen from the database set in the token list's options. All state is static:
 * initParser picks and constructs one dialect parser, whose constructor rebuilds the shared regex
 * lists, and parse then walks every token and hands each one to that instance. A per-statement
 * flag decides how a later WITH is treated; a master keyword sets it and a semicolon clears it.
 * initParser must run before parse, because parse uses the stored token list and parser.
 */
using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.keyword
{
	/// <summary>
	/// Sets the master keywords of the SQL statements for later parsing.
	/// </summary>

	public class SQLMaster
	{

        protected internal const KG KWG = KG.SQL_MASTER;
        /// <summary>
        /// Master keyword rules shared by every instance. Each constructor call replaces the list,
        /// so only the rules of the most recently constructed dialect are live.
        /// </summary>
        protected internal static MatchRulesRegex rexList;
        protected internal static TokenList tokenlist;
		/// <summary>
		/// Dialect instance chosen by initParser; parse sends every token to it.
		/// </summary>
		private static SQLMaster parser;
		/// <summary>
		/// Database of the last dialect selection, checked on each initParser call so an unchanged
		/// database skips the rebuild.
		/// </summary>
		private static com.velvotec.api.enums.DB saveCurrentDB;
        /// <summary>
        /// WITH rules; each one captures the CTE name in group 1.
        /// </summary>
        protected internal static MatchRulesRegex rexListWITH;
		/// <summary>
		/// True from a matched master keyword until the next semicolon; initParser resets it.
		/// </summary>
		private static bool inSQL;

		/// <summary>
		/// Builds fresh base rule lists. Subclass constructors run this first and then append their
		/// dialect rules to the same static list.
		/// </summary>
		public SQLMaster()
		{
            rexList = new MatchRulesRegex(KG.SQL_MASTER);
            rexList.add("select$", KN.SELECT);
            rexList.add("select +(?:distinct|all)$", KN.SELECT);
            rexList.add("insert$", KN.INSERT, RegexAction.GUI);
            rexList.add("insert +into$", KN.INSERT, RegexAction.GUI);
            rexList.add("update$", KN.UPDATE);
            rexList.add("delete$", KN.DELETE);
            rexList.add("merge$", KN.MERGE);
            rexList.add("merge +into$", KN.MERGE);
            rexList.add("fetch$", KN.FETCH);
            // All three set operators are classed as UNION; except is handled separately in parse.
            rexList.add("intersect$", KN.UNION);
            rexList.add("minus$", KN.UNION);
            rexList.add("union$", KN.UNION);
            rexList.add("union +all$", KN.UNION);

            rexListWITH = new MatchRulesRegex(KG.SQL_MASTER);
            // Example: "with cte (" matches this rule with "cte" captured, while "with cte as ("
            // fails here and matches the next rule. The lookahead requires an opening parenthesis
            // but does not consume it.
            rexListWITH.add("with +(\\S+)(?= +\\()", KN.WITH_CTE, null, null, null, 0);
            rexListWITH.add("with +(\\S+) +as +(?=\\()", KN.WITH_CTE, null, null, null, 0);
            rexListWITH.add("with +recursive +(\\S+)(?= +\\()", KN.WITH_CTE, null, null, null, 0);
            rexListWITH.add("with +recursive +(\\S+) +as +(?=\\()", KN.WITH_CTE, null, null, null, 0);
        }

		public static void initParser(TokenList tl)
		{
            inSQL = false;
            tokenlist = tl;

			OptionsApi gui = tokenlist.getGui();
		    // When the database is unchanged, the earlier parser and its already sorted lists are
		    // kept.
		    if (    gui.ist(saveCurrentDB) ) {
				return;
			}
			saveCurrentDB = gui.getDb();
			switch (saveCurrentDB.innerEnumValue)
			{
				case DB.InnerEnum.DB2:
				case DB.InnerEnum.INFORMIX:
					parser = new DB2();
					break;
				case DB.InnerEnum.ORACLE:
				case DB.InnerEnum.SAPHANA:
					parser = new Oracle();
					break;
				case DB.InnerEnum.POSTGRESQL:
					parser = new PostgreSQL();
					break;
				case DB.InnerEnum.AZURE:
				case DB.InnerEnum.SNOWFLAKE:
				case DB.InnerEnum.SQLSERVER:
					parser = new SQLServer();
					break;
				case DB.InnerEnum.TERADATA:
				case DB.InnerEnum.DUCKDB:
					parser = new Teradata();
					break;
				default:
					parser = new SQLMaster();
					break;

			}

            // Sorting happens after the dialect constructor has added its rules, so base and
            // dialect rules are ordered together.
            rexList.getRegexList().Sort();
            rexListWITH.getRegexList().Sort();
		}

        /// <summary>
        /// Unless the token's SQL_MASTER match action supplies its own values, the token gets
        /// setBeforeAfter(1, null) and an indent of 1. The two checks are independent, so one
        /// default can apply without the other.
        /// </summary>
        public static void applyRegexActionsDefault(Token token)
        {
            MatchAction ma = token.key.getKeywordMatchActions(KG.SQL_MASTER);
            if (ma == null || ma.getLbB() == null)
            {
                token.lbr.setBeforeAfter(1, null);
            }
            if (ma == null || ma.getIndA() == null)
            {
                token.ind.setIndent(null, 1);
            }
        }

		public static void parse(params Skip[] skipValues)
		{
			// Restarts iteration so each call processes the whole list.
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
			    Token token = tokenlist.getNextAfterHasMore(skipValues);
				parser.parse(token);
			}
		}

		/// <summary>
		/// Checks run in order and the first hit wins, so a token that matches a master rule is not
		/// also treated as except or with.
		/// </summary>
		private void parse(Token token)
		{
		    if (    token.eq(";") ) {
				inSQL = false; // statement stop
				return;
			}
		    else if (    rexList.match(token) ) {
				    inSQL = true;
				    return;
			    }
		    else if (    token.eqLc("except") 
				      && !token.getLastNoComment().eq("*") ) { // except is also an oracle DDL and we will catch this in master
                token.key = new TokenKeyword(token);
                MatchedKeyword mk = new MatchedKeyword(token);
                mk.setGroup(KG.SQL_MASTER);
                mk.setKName(KN.UNION);
                token.key.addMatchedKeyword(mk);
			}
		    else if (    token.eqLc("with") ) {
                // The return value is not used here.
                parser.parseWITH_CTE(token);
			}
		}

        /// <summary>
        /// Returns true only when a WITH rule matches. "start with" is rejected. Inside a statement
        /// only "from ( with" gets through, so "insert into t with (...)" fails because the token
        /// before with is t, not "(".
        /// </summary>
        protected internal virtual bool parseWITH_CTE(Token token)
		{
			Token last = token.getLastNoComment();
			if (last.eqLc("start")) {
				return false; // start with
			}
			Token last2 = last.getLastNoComment();
			if ( inSQL ) {
				if ( last.notEqLc("(") || last2.notEqLc("from") ) {
					return false; // ruling out an insert...with(...)
				}
			}

			return rexListWITH.match(token);
		}

		public static SQLMaster getParser()
		{
			return parser;
		}

		protected internal class Oracle : SQLMaster
		{

			protected internal Oracle()
			{
                // Unlike the base insert rules, these carry no $ anchor.
                rexList.add("insert +first", KN.INSERT_FIRST);
                rexList.add("insert +all", KN.INSERT_ALL);
			}
		}

		protected internal class PostgreSQL : SQLMaster
		{
			protected internal PostgreSQL()
			{
			}
		}

		protected internal class DB2 : SQLMaster
		{
			protected internal DB2()
			{
                // Filed in the SQL_STRUCTURE group instead of SQL_MASTER.
                rexList.add("fetch +first", KG.SQL_STRUCTURE, KN.FETCH_FIRST, 1, null, null, null);
			}
		}

		protected internal class SQLServer : SQLMaster
		{
			protected internal SQLServer()
			{
                // Example: "select top (10) percent" and "select distinct top 5 with ties" both
                // match; group 1 captures 10 and 5.
                rexList.add("select +(?:distinct +)?top *(?:\\( *)?([^)\\s]+) *(?:\\) *)?(?:percent *)?(?:with ties)?", KN.SELECT);

                rexList.add("bulk +insert +(\\S+)", KN.INSERT);
                // Join forms with a loop, hash, merge or remote hint, filed under SQL_STRUCTURE as
                // JOIN.
                rexList.add("left +(?:loop|hash|merge|remote) +join", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("left +outer +(?:loop|hash|merge|remote) +join", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("right +(?:loop|hash|merge|remote) +join", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("right +outer +(?:loop|hash|merge|remote) +join", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("full +(?:loop|hash|merge|remote) +join", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("full +(?:inner|outer) +(?:loop|hash|merge|remote) +join", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("inner +(?:loop|hash|merge|remote) +join$", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("outer +(?:loop|hash|merge|remote) +join$", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("cross +(?:loop|hash|merge|remote) +join$", KG.SQL_STRUCTURE, KN.JOIN, 1, 0, 0, 1);
                rexList.add("fetch +(?:next|prior|first|last|absolute|relative)$", KN.FETCH);
			}
		}

		protected internal class Teradata : SQLMaster
		{
			protected internal Teradata()
			{
                // Abbreviations map to the same keyword names as the full words.
                rexList.add("ins(?: +into)?$", KN.INSERT, RegexAction.GUI); // 3 chars are enough
                rexList.add("upd$", KN.UPDATE);                             // 3 chars are enough
                rexList.add("sel$", KN.SELECT);                             // 3 chars are enough
                rexList.add("del$", KN.DELETE);                             // 3 chars are enough
			}
		}
	}
}
