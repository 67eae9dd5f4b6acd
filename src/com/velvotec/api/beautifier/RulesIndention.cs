/*
 * Computes each token's final primary indent once the layout rules have run. init must run first
 * to set the static token list and options. applyFinal tries the rules in a fixed order and stops
 * at the first one that returns true. The order is: a locked alignment is kept; a token after the
 * end of a SQL Server procedure statement reuses that statement's indent; a token after the end of
 * a DDL or SQL statement is locked to its start; a token may be placed at the cursor column of the
 * previous text. Failing all of these, the indent is derived from the previous token's indent and
 * the level changes.
 */
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using System;

namespace com.velvotec.api.beautifier
{
	/*
	 * @since 6.13.5
	 */
	public class RulesIndention
	{
		/// <summary>
		/// Shared by all static methods and replaced on each init call.
		/// </summary>
		private static TokenList tokenlist;
		private static OptionsApi gui;

		private RulesIndention()
		{
		}

		public static void init(TokenList tl)
		{
			tokenlist = tl;
			gui = tokenlist.getGui();
		}

		/// <summary>
		/// A token whose indent is aligned and locked is never changed here.
		/// </summary>
		public static void applyFinal(Token token)
		{
			if (token.ind.isAlignedAndLockedIndent())
			{
				return;
			}
			if (alignTokenAfterEndSP(token))
			{
				return;
			}

			if (alignTokenAfterEndSQLDDL(token))
			{
				return;
			}
			if (indentToken2Cursor(token))
			{
				return;
			}
			applyCalculatedIndents(token);
		}


		private static void applyCalculatedIndents(Token token)
		{
			//since 6.14.1
			Token preT = tokenlist.getLastNonFrozenZone(token);
			// The base indent comes from the nearest earlier token outside a frozen zone.
			token.ind.setPrimaryIndent(preT.ind.getPrimaryIndent());
			int indentLevelsAfter = preT.ind.getIndentLevelsAfterT();
			int indentLevelsBefore = token.ind.getIndentLevelsBeforeT();
			int indentLevels;
			// Same-sign levels take the maximum, and opposite signs are summed. For example, 1
			// after plus 1 before gives 1, not 2, while 1 and -1 give 0. The result is then
			// multiplied by the statement's auto-indent width.
			if (indentLevelsAfter < 0 == indentLevelsBefore < 0)
			{
				indentLevels = Math.Max(indentLevelsAfter, indentLevelsBefore);
			}
			else
			{
				indentLevels = (indentLevelsAfter) + (indentLevelsBefore);
			}

			token.ind.addPrimaryIndent(indentLevels * token.getSQL().getAutoIndent(token));
		}

		// The Indent-2-Cursor need specially handling
		// #cursor#
		protected internal static bool indentToken2Cursor(Token token)
		{
			Token pre = token.getLastNonEmpty();
			Bracket preBracket;

			// On SQL Server, a token that directly follows a SET, EXECUTE or DECLARE which starts
			// the procedure statement goes one column past the end of the previous text. The
			// statement token is also marked so alignTokenAfterEndSP can reuse its indent.
			if (gui.getDb() == DB.SQLSERVER)
			{
				Token preLogical = token.getLastLogical();
				if (preLogical.roleStmt.isStartSP())
				{
					if (preLogical.eq(KN.SET_IN_SP) || preLogical.eq(KN.EXECUTE) || preLogical.eq(KN.DECLARE))
					{
						if (preLogical.Equals(token.getSPS()))
						{
							token.ind.setPrimaryIndent(pre.now.getLineLength() + 1);
							token.ind.setIndent2CursorPerformed();
							//v19.15.3 since v19.16.4 IND2C
							token.getSPS().ind.setIndent2CursorPerformed();
							return true;
						}
					}
				}
			}
			// An inline CASE goes to the cursor only when no break-before-CASE option is set and
			// it does not follow a structural keyword or AND/OR.
			if (token.eq(KN.CASE) && gui.istnot(Option.LBB_CASE) && token.hasNoLinebreak() && !pre.isAlso(KG.SQL_STRUCTURE) && !pre.isAlso(KN.AND_OR_STRUCT))
			{
				token.ind.setPrimaryIndent(pre.now.getLineLength() + 1);
				token.ind.setIndent2CursorPerformed();
				return true;
			}
			// ( select  * from dual group by dummy)
			if (token.eq("(") && token.getBracket().isPrimaryIndentToCursor()) // v19.1.6 due #156  had a bug "( select  * from dual group by dummy)"
			{
				// The base is one column past the previous text. For a same-line bracket with no
				// input blanks and a one-around or one-outside spacing option, a line length of 10
				// gives 12.
				int v = pre.now.getLineLength() + 1;
				//v21.2
				if (token.hasNoLinebreak())
				{
					if (token.inp.getNbrOfBlanks() == 0)
					{
						if (gui.ist(SpacesBracket.ONEAROUND) || gui.ist(SpacesBracket.ONEOUTSIDE))
						{
							v++;
						}
					}
					if (token.inp.getNbrOfBlanks() > 0 && gui.ist(SpacesBracket.NONE))
					{
						v++;
					}
				}
				token.ind.setPrimaryIndent(v);
				token.ind.setIndent2CursorPerformed();
				return true;
			}
			// functions
			if (pre.eq("("))
			{
				// For the first token inside such a bracket, the indent is the column right after
				// "(" plus the token's own blanks when it stays on the same line.
				Bracket b = token.getBracket();
				if (b.isPrimaryIndentToCursor() && !b.isPrimaryIndentIncreaseAfter())
				{
					int v = pre.now.getLineLength();
					if (token.hasNoLinebreak())
					{
						v += token.spa.getTotalNbrOfBlanks();
					}
					token.ind.setPrimaryIndent(v);
					token.ind.setIndent2CursorPerformed();
					return true;
				}
			}

			// v19.16.8
			if (pre.isAlso(KN.END_CASE))
			{
				//v20.9.5
				Token preCase = pre.key.getAlignToken();
				Token preBeforeCase = preCase.getLastNonEmpty();
				// When a CASE started on the same line right after a comma, the token after its
				// END takes that comma's indent.
				if (preCase.lbr.getNbrOfLinebreaksBeforeT() == 0 && preBeforeCase.eq(","))
				{
					token.ind.setPrimaryIndent(preBeforeCase.ind.getPrimaryIndent());
					return true;
				}
			}
			preBracket = pre.getBracket();
			// A token after a closing cursor-indented bracket takes the indent of the first token
			// before that bracket.
			if (pre.eqLcInFormatZone(")") && preBracket.isPrimaryIndentToCursor())
			{
				Token preFirst = tokenlist.getFirstBeforeBracket(pre);
				token.ind.setPrimaryIndent(preFirst.ind.getPrimaryIndent());
				token.ind.setIndent2CursorPerformed();
				return true;
			}
			return false;
		}


		protected internal static bool alignTokenAfterEndSP(Token token)
		{
			// Only the first token of a comment or literal takes part, because the inner tokens
			// must keep their place.
			if (token.roleToken.isInComment() && !token.roleToken.isStartComment())
			{
				return false;
			}
			if (token.roleToken.isInLiteral() && !token.roleToken.isStartLiteral())
			{
				return false;
			}
			if (gui.getDb() == DB.SQLSERVER)
			{
				Token pre = token.getLastNonEmpty();
				Token preSPS = token.getLastNonEmpty().getSPS();
				// After the end of a procedure statement whose start used indent-to-cursor, the
				// next token reuses that start's indent.
				if (pre.roleStmt.isEndSP() && preSPS.ind.isIndent2Cursor())
				{
					token.ind.setPrimaryIndent(preSPS.ind.getPrimaryIndent());
					return true;
				}
				if (token.roleStmt.isEndSP() && token.isOpenSQLBracket() && preSPS.ind.isIndent2Cursor())
				{
					token.ind.setPrimaryIndent(preSPS.ind.getPrimaryIndent());
					return true;
				}
				return false;
			}
			return false;
		}

		protected internal static bool alignTokenAfterEndSQLDDL(Token token)
		{
			if (token.roleToken.isInComment() && !token.roleToken.isStartComment())
			{
				return false;
			}
			if (token.roleToken.isInLiteral() && !token.roleToken.isStartLiteral())
			{
				return false;
			}
			Token pre = token.getLastNonEmpty();
			// After a DDL end the token is locked to the DDL start. After a root SQL end it is
			// locked to that root's master keyword.
			if (pre.roleStmt.isEndDDL())
			{
				token.ind.alignAndLock(pre.getDDL(), 0, 0);
				return true;
			}

			if (pre.roleStmt.isEndRootSQL()) 
			{
				token.ind.alignAndLock(pre.getItsRootSql().getMasterKeyword(), 0, 0);
				return true;
			}

			if (pre.roleStmt.isEndSQL())
			{
				// 21.4 study io/example/sql/formatted/end-sql.sql
				if (pre.eqLcInFormatZone(")"))
				{
					// After a closing subquery bracket, a new SQL statement aligns to the master
					// keyword of the statement holding the token before the bracket. Any other
					// token aligns to that token itself.
					if (pre.getBracket().isSurroundsSQL())
					{
						Token stf = tokenlist.getFirstBeforeBracket(pre);
						if (token.roleStmt.isStartSQL())
						{
							token.ind.alignAndLock(stf.getSQL().getMasterKeyword(), 0, 0);
						}
						else
						{
							token.ind.alignAndLock(stf, 0, 0);
						}
					}
					else
					{
						token.ind.alignAndLock(pre.getSQL().getMasterKeyword(), 0, 0);
					}
				}
				else
				{
					token.ind.alignAndLock(pre.getSQL().getMasterKeyword(), 0, 0);
				}
				return true;
			}
			return false;
		}
	}
}
