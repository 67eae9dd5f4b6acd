using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using System.Collections.Generic;

namespace com.velvotec.api.parser.anchor
{
	/// <summary>
	/// The InSQL package contains classes that handle the 'inSQL' pass of the VelvoTec algorithm.
	/// </summary>
	public class InSQL {

		protected internal static TokenList tokenlist;
		public static InSQL parser;
		protected internal static IList<Token> sqlStack;

		/// <summary>
		/// Initialises the InSQL package. Called from VelvoTec to start the inSQL pass. 
		/// </summary>
		/// <param name="tl"> </param>
		public static void init(TokenList tl) {
			tokenlist = tl;
			switch (tl.getGui().getDb().innerEnumValue) {
			case DB.InnerEnum.ORACLE:
			case DB.InnerEnum.SAPHANA:
				parser = new Oracle();
				break;
			default:
				parser = new InSQL();
				break;
			}
		}

		/// <summary>
		/// Main class of inSQL. Used to start the inSQL pass of the VelvoTec algorithm. 
		/// This will determine which tokens are deemed to be part of an SQL.
		/// </summary>
		public static void parseInSQL() {
			parser.parseInSQLStmt(); // assigns sqlRole inSQL to tokens
			buildListAndAssignTokens(); // create the sqllist and assigns every token to its sql
			calcLengthSQL();
			determineSmallSQL();
			calcLengthCASE();
			determineSmallCASE();
		}

		/// <summary>
		/// Builds the sqllist and assigns every token to its sql. 
		/// The sqllist contains the nesting structure of sql's are sub-sql's 
		/// </summary>
		private static void buildListAndAssignTokens() {
			SQLList sqlList = tokenlist.getSqllist();
			tokenlist.resetLoopIndex();
			sqlStack = new List<Token>();
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore();
				if (!token.roleStmt.isInSQL()) {
					token.setSQL(tokenlist.getZero().sql0);
					if (sqlStack.Count > 0) { // exit function any active SQL 
						sqlStack.Clear();
					}
				} else {
					if (token.roleStmt.isStartSQL()) {
						sqlStack.Add(token);
						SQL sql = sqlList.addSql(token, token.roleStmt.isStartRootSQL());
						token.setSQL(sql);
					}
					if (sqlStack.Count == 0) {
						token.logIllegalStateException("sqlstack istEmpty. Illegal situation");

					} else {
						token.setSQL(sqlStack[sqlStack.Count - 1].getSQL());
						if (token.roleStmt.isEndSQL()) {
							sqlStack.RemoveAt(sqlStack.Count - 1);
						}
					}
				}
			}
			tokenlist.getSqllist().finaliseSQLList();
		}

		/// <summary>
		/// Test if tokens is end of a sql.
		/// When it is the end: assign roleStmt END_SQL
		/// </summary>
		/// <param name="token"> </param>
		protected internal virtual void parseEndSQL(Token token) {
			if (token.roleToken.isDelimiter()) {
				token.roleStmt.setEndSQL();
				return;
			}
			if (token.isLastToken()) {
				token.roleStmt.setEndSQL();
				return;
			}
			parseEndSQLTokenNext(token);
		}

		private void parseEndSQLTokenNext(Token token) {
			Token nextToken = tokenlist.getNextNonEmptyNonComment(token);
			if (nextToken.eq(")") && nextToken.getBracket().isSurroundsSQL()) {
				token.roleStmt.setEndSQL();
				return;
			}
			if (nextToken.eq(KG.SP_HEADER_STRUCTURE)) {
				token.roleStmt.setEndSQL();
			}
			if (nextToken.eq(KG.SP_STMT_STARTER)) {
				token.roleStmt.setEndSQL();
				return;
			}
			if (sqlStack[sqlStack.Count - 1].isAlso(KN.MERGE)) {
				return;
			}
			if (nextToken.roleStmt.isStartSQL() && !token.eq("(")) {
				token.roleStmt.setEndSQL();
				return;
			}
			if (nextToken.roleStmt.isStartDDL()) {
				token.roleStmt.setEndSQL();
				return;
			}
			if (nextToken.isAlso(KN.MERGE_WHEN, KN.MERGE_OUTPUT) && sqlStack[0].isAlso(KN.MERGE)) {
				token.roleStmt.setEndSQL();
				return;
			}
		}

		/// <summary>
		/// Determines which sql is a small. 
		/// </summary>
		private static void determineSmallSQL() {
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore(Skip.IS_NOT_IN_SQL);
				SQL sql = token.getSQL();
				if (!sql.getMasterKeyword().isAlso(KN.UNION) && sql.getLength() < tokenlist.getGui().getInt(Option.LB_WIDTH_SMALL_SQL) && token.roleStmt.isInSQL()) {
					token.roleStmt.setInSmallSQL();
				}
			}
		}

		/// <summary>
		/// Determines which CASE is a small. 
		/// </summary>
		private static void determineSmallCASE() {
			tokenlist.resetLoopIndex();
			bool caseActive = false;
			bool smallCase = false;
			Token caseToken;
			Token endToken = null;
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore(Skip.IS_NOT_IN_SQL);
				if (!caseActive && token.eq(KN.CASE)) {
					caseActive = true;
					caseToken = token;
					endToken = caseToken.key.getEndToken();
					if (caseToken.key.getLengthKeyStatement() > 0 && caseToken.key.getLengthKeyStatement() <= tokenlist.getGui().getInt(Option.LB_WIDTH_SMALL_CASE)) {
						smallCase = true;
					}
				}
				if (caseActive) {
					if (smallCase) {
						token.roleStmt.setInSmallCASE();
					}
					if (token == endToken) {
						caseActive = false;
						smallCase = false;
					}
				}
			}
		}

		/// <summary>
		/// Calcs sql.length
		/// </summary>
		private static void calcLengthSQL() {
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore(Skip.IS_NOT_IN_SQL);
				SQL sql = token.getSQL();
				if (token.roleStmt.isStartSQL()) {
					sql.setLength(0);
				}
				sql.increaseLength(token.getLengthWithoutBlanks() + 1);
				if (token.roleStmt.isEndSQL() && sql.isNotRootSQL()) {
					token.getItsRootSql().increaseLength(sql.getLength());
				}
			}
		}

		/// <summary>
		/// calcs the case.length
		/// </summary>
		private static void calcLengthCASE() {
			tokenlist.resetLoopIndex();
			bool caseActive = false;
			int lengthCaseKeyStt = 0;
			Token caseToken = null;
			Token endToken = null;
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore(Skip.IS_NOT_IN_SQL);

				if (!caseActive && token.eq(KN.CASE)) {
					caseActive = true;
					caseToken = token;
					endToken = caseToken.key.getEndToken();
					lengthCaseKeyStt = 0;
				}
				if (caseActive) {
					lengthCaseKeyStt += token.getLengthWithoutBlanks() + 1;
				}
				if (caseActive && token == endToken) {
					caseActive = false;
					caseToken.key.setLengthKeyStatement(lengthCaseKeyStt);
				}
			}
		}


		/// <summary>
		/// ParseEndSQL is only needed for a few elements.
		/// </summary>
		/// <param name="values"> conditions for parser which tokens are skipped </param>
		public static void parseEndSQL(params Skip[] values) {
			sqlStack = new List<Token>();
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore(values);
				if (token.roleStmt.isStartSQL()) {
					sqlStack.Add(token);
				}
				if (sqlStack.Count > 0) {
					parser.parseEndSQL(token);
					if (token.roleStmt.isEndSQL()) {
						sqlStack.RemoveAt(sqlStack.Count - 1);
					}
				}
			}
		}

		/// <summary>
		/// parseInSQLSemicolon is only needed for a few elements.
		/// </summary>
		public static void parseInSQLSemicolon(params Skip[] values) {
			bool defaultInSQLSemicolon = false;
			int inSQLSemicolonLevel = 0;
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore(values);
				if (token.roleStmt.isStartSQL()) {
					if (!defaultInSQLSemicolon) {
						inSQLSemicolonLevel = token.getBracketLevel();
					}
					defaultInSQLSemicolon = true;
				}
				if (defaultInSQLSemicolon) {
					token.roleStmt.setInSQLSemicolon();
					if (token.roleToken.isDelimiter() || token.isLastToken()) {
						defaultInSQLSemicolon = false;
					}
					if (token.eq(")") && token.getBracketLevel() <= inSQLSemicolonLevel) {
						defaultInSQLSemicolon = false;
					}
				}
			}
		}

		/// <summary>
		/// Determines which tokens are part of an SQL
		/// </summary>
		private void parseInSQLStmt() {
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore();
				if (token.roleStmt.isStartSQL() || token.roleStmt.isEndSQL()) {
					continue;
				}
				Token lastNonEmpty = token.getLastNonEmpty();
				if ((lastNonEmpty.roleStmt.isEndRootSQL()) || !lastNonEmpty.roleStmt.isInSQL()) {
					continue;
				}
				token.roleStmt.setInSQL();
			}
		}

		/// <summary>
		/// Determines root sql
		/// </summary>
		public static void parseStartEndRootSQL(params Skip[] values) {
			sqlStack = new List<Token>();
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore(values);
				if (token.roleStmt.isStartSQL()) {
					parseStartRootSQL(token, sqlStack);
				}
				if (token.roleStmt.isEndSQL()) {
					parser.parseEndRootSQL(token);
				}
			}
		}

		/// <summary>
		/// ParseStartSQL is only needed for a few elements.
		/// </summary>
		/// <param name="skipValues"> conditions for parser which tokens are skipped </param>
		public static void parseStartSQL(params Skip[] skipValues) {
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens()) {
				Token token = tokenlist.getNextAfterHasMore(skipValues);
				if (token.isAlso(KG.SQL_MASTER)) {
					token.roleStmt.setStartSQL();
				}
			}
		}

		/// <summary>
		/// Finds the token within the total stmt which has the endstmt-role in extended-text
		/// </summary>
		protected internal virtual void parseEndRootSQL(Token token) {
			if (sqlStack.Count > 0) {
				sqlStack.RemoveAt(sqlStack.Count - 1);
			}
			if (sqlStack.Count == 0) {
				token.roleStmt.setEndRootSQL(sqlStack);
				return;
			}
			if (token.isLastToken()) {
				token.roleStmt.setEndRootSQL(sqlStack);
				sqlStack.Clear();
				return;
			}
			if (token.roleToken.isDelimiter()) {
				token.roleStmt.setEndRootSQL(sqlStack);
				sqlStack.Clear();
				return;
			}
		}

		private static void parseStartRootSQL(Token token, IList<Token> sqlStack) {
			sqlStack.Add(token);
			if (sqlStack.Count == 1) {
				token.roleStmt.setStartRootSQL();
			}
		}

		public class Oracle : InSQL {

			protected internal override void parseEndRootSQL(Token token) {
				base.parseEndRootSQL(token);
				if (token.roleStmt.isEndRootSQL()) {
					return;
				}
				Token nextToken = tokenlist.getNextNoComment(token);
				if (nextToken.eqLc("run", "/") && nextToken.getBracket() == tokenlist.getZero().b0 && nextToken.inp.getNbrOfLinebreaks() > 0) {
					token.getSQL().setEndToken(token);
					token.roleStmt.setEndRootSQL(sqlStack);
					sqlStack.Clear(); // to ensure: only one run is allowed
				}
			}
		}
	}
}
