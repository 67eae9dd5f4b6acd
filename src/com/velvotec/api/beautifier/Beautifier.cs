/*
 * Drives the formatting pass over a shared token list. init stores the list and its options in
 * static fields, creates the SQL, DDL and stored-procedure beautifiers and initialises the rule
 * classes, so it must run before any other method here. beautifyLineBreaksAndIndention walks every
 * token: frozen-zone tokens keep their input line breaks, non-first tokens of a group only take
 * over actions and get the length check, and all other tokens run the regex rules, the beautifier
 * for their statement kind, then the final line-break, space and indent rules in a fixed order.
 * beautifyConcat and beautifyCase return whether they handled the token.
 */
namespace com.velvotec.api.beautifier;

using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.api.tokens.token;

public class Beautifier
{
	/// <summary>
	/// These statics are shared by every method and are set only by init, so any call before init
	/// finds them null.
	/// </summary>
	protected internal static OptionsApi gui;
	protected internal static TokenList tokenlist;
	private static BeautifierSQL beautifierSQL;
	private static BeautifierSP beautifierSP;
	private static BeautifierDDL beautifierDDL;

	public static void init(TokenList tl)
	{
		tokenlist = tl;
		gui = tokenlist.getGui();
		beautifierSQL = BeautifierSQL.init(tokenlist);
		beautifierDDL = BeautifierDDL.init(tokenlist);
		beautifierSP = BeautifierSP.init(tokenlist);
		tokenlist.activateLinebreakIndent();
		RulesLinebreak.init(tokenlist);
		RulesIndention.init(tokenlist);
		RulesSpaces.init(tokenlist);
		RulesCase.init(tokenlist);
		RulesColor.init(tokenlist);
	}

	public static void applyEscapeCharRules()
	{
		tokenlist.resetLoopIndex();
		while (tokenlist.hasMoreTokens())
		{
			RulesCase.applyEscapeCharRules(tokenlist.getNextAfterHasMore());
		}
	}

	public static void beautifyLineBreaksAndIndention()
	{
		tokenlist.resetLoopIndex();
		while (tokenlist.hasMoreTokens())
		{
			Token token = tokenlist.getNextAfterHasMore();
			beautifyLineBreaksAndIndention(token);
		}
	}

	public static void beautifyLineBreaksAndIndention(Token token)
	{
		// Frozen-zone tokens get the input's breaks before them and none after, and skip every
		// other rule, the line-length check included.
		if (token.roleToken.isInFrozenZone())
		{
			token.lbr.setNbrOfLinebreaks(token.inp.getNbrOfLinebreaks(), 0);
			return;
		}
		replaceHardcodedLinebreaks(token);

		// A token that continues a token group takes over the pending actions of the group's last
		// token and gets only indent fixes and the length check, so the full rules below run once
		// per group.
		if (token.roleToken.isInTokenGroupNotFirst())
		{
			token.moveActionsFromLastForTokenInGroup();
			if (token.roleStmt.isEndSP())
			{
				token.ind.setPrimaryIndent(token.getSPS().ind.getPrimaryIndent());
			}
			if (token.getLastNonEmpty().eq(KN.WITH_CTE))
			{
				token.ind.alignAndLock(token.getLastNonEmpty(), 0, 5);
			}
			RulesLinebreak.checkMaxLineLength(token);
			return;
		}
		if (token.isKeyword())
		{
			RulesRegex.applyRegexActionsDefault(token);
			RulesRegex.applyRegexAction(token);
		}

		if (token.roleStmt.isSQL())
		{
			beautifierSQL.applyGui(token);
		}
		if (token.roleStmt.isSP())
		{
			beautifierSP.applyGui(token);
		}
		// A semicolon inside DDL also goes to the DDL beautifier; isInDDLAndNotInSQL alone would
		// skip it when it also counts as SQL.
		if (token.roleStmt.isInDDLAndNotInSQL() || (token.eq(KN.SEMICOLON) && token.roleStmt.isInDDL()))
		{
			beautifierDDL.applyGui(token);
		}
		if (token.isKeyword())
		{
			RulesRegex.applyRegexActionReferBack(token);
		}
		// The order is line breaks, option-driven spaces, indentation, final spaces, then the
		// length check, so it measures the finished line.
		RulesLinebreak.applyFinal(token);

		RulesSpaces.applyGuiSpacesRules(token);
		RulesIndention.applyFinal(token);
		RulesSpaces.applyFinal(token);
		RulesLinebreak.checkMaxLineLength(token);
	}

	/// <summary>
	/// Adds one indent level to the lines of a single command that follows IF, ELSE IF or WHILE
	/// without BEGIN. Only tokens that start a line outside frozen zones are examined; prev holds
	/// the last command start or BEGIN/END. Any line directly after such a prev is indented, and
	/// the command start there keeps later lines indented until a line follows a semicolon or a new
	/// command starts after a non-IF prev.
	/// </summary>
	public static void tempIndFor1CmdAfterIfWhile()
	{
		tokenlist.resetLoopIndex();
		Token prev = tokenlist.getToken(0);
		bool inCmdAfterIfWhile = false;
		while (tokenlist.hasMoreTokens())
		{
			Token token = tokenlist.getNextAfterHasMore();
			if (token.lbr.getNbrOfLinebreaksBeforeT() > 0 && !token.roleToken.isInFrozenZone())
			{
				//if begin/end or next cmd after if/while
				if (token.eq(KN.BEGIN, KN.END_BEGIN))
				{
					prev = token;
					inCmdAfterIfWhile = false;
					continue;
				}
				// A command start counts only at the same bracket depth as prev, so a subquery
				// inside brackets does not begin a new command.
				bool cmdStart = token.eq(KG.SP_STMT_STARTER, KG.SQL_MASTER) && token.getBracketLevel() == prev.getBracketLevel();
				bool afterIfWhile = prev.eq(KN.IF, KN.ELSE_IF, KN.WHILE);
				if (cmdStart)
				{
					inCmdAfterIfWhile = afterIfWhile;
				}
				else if (token.getLastNoComment().eq(";"))
				{
					inCmdAfterIfWhile = false;
				}
				if (inCmdAfterIfWhile || afterIfWhile)
				{
					token.ind.addPrimaryIndent(gui.getSpacesPerLvl());
				}
				if (cmdStart)
				{
					prev = token;
				}
			}
		}
	}

	protected internal static bool beautifyConcat(Token token)
	{
		// Non-concatenation tokens return false so other rules can try them; a concatenation
		// returns true even when both options are off.
		if (token.isAlso(KN.CONCAT) == false)
		{
			return false;
		}
		if (gui.ist(Option.LBA_CONCAT))
		{
			token.lbr.setNbrOfLinebreaks(null, 1);
		}
		if (gui.ist(Option.LBB_CONCAT))
		{
			token.lbr.setNbrOfLinebreaks(1, null);
		}
		return true;
	}

	/// <summary>
	/// Tests the CASE parts in turn and returns true at the first match. WHEN, THEN, ELSE and END
	/// align to key.getAlignToken; THEN and ELSE add their own option's level to the WHEN level,
	/// e.g. IND_CASE_WHEN and IND_CASE_THEN both on give THEN an offset of 2.
	/// </summary>
	protected internal static bool beautifyCase(Token token)
	{
		//CASE
		if (token.eq(KN.CASE))
		{
			// CASE directly after an opening bracket never gets a break before it, whatever
			// LBB_CASE says.
			if (token.getLastNonEmpty().eq("("))
			{
				token.lbr.setNbrOfLinebreaks(0, null);
			}
			else
			{
				token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_CASE) ? 1 : 0, null);
			}
			token.lbr.setNbrOfLinebreaks(null, gui.ist(Option.LBA_CASE) ? 1 : -1);
			token.ind.setIndent(null, 1);
			return true;
		}

		//WHEN
		if (token.isAlso(KN.WHEN_CASE))
		{
			token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_CASE_WHEN) ? 1 : 0, gui.ist(Option.LBA_CASE_WHEN) ? 1 : -1);
			token.ind.alignAndLock(token.key.getAlignToken(), gui.ist(Option.IND_CASE_WHEN) ? 1 : 0, 0);
			token.ind.setIndentLevelsAfterT(1);
			return true;
		}
		//THEN
		if (token.isAlso(KN.THEN_CASE))
		{
			token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_CASE_THEN) ? 1 : 0, gui.ist(Option.LBA_CASE_THEN) ? 1 : -1);
			int ind = gui.ist(Option.IND_CASE_WHEN) ? 1 : 0;
			ind += gui.ist(Option.IND_CASE_THEN) ? 1 : 0;
			token.ind.alignAndLock(token.key.getAlignToken(), ind, 0);
			token.ind.setIndentLevelsAfterT(1);
			return true;
		}
		//ELSE
		if (token.isAlso(KN.ELSE_CASE))
		{
			token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_CASE_ELSE) ? 1 : 0, gui.ist(Option.LBA_CASE_ELSE) ? 1 : -1);
			int ind = gui.ist(Option.IND_CASE_WHEN) ? 1 : 0;
			ind += gui.ist(Option.IND_CASE_ELSE) ? 1 : 0;
			token.ind.alignAndLock(token.key.getAlignToken(), ind, 0);
			token.ind.setIndentLevelsAfterT(1);
			return true;
		}
		//AND&OR
		if (token.isAlso(KN.AND_OR_CASE))
		{
			//between 2 and 3
			if (token.eqLc("and") && tokenlist.getLastKeywordToken(token).eqLc("between"))
			{
				return false;
			}
			token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_CASE_ANDOR) ? 1 : 0, gui.ist(Option.LBA_CASE_ANDOR) ? 1 : -1);
			return true;
		}
		//END
		if (token.isAlso(KN.END_CASE))
		{
			token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_CASE_END) ? 1 : 0, null);
			token.ind.alignAndLock(token.key.getAlignToken(), 0, 0);
			return true;

		}
		return false;
	}

	/// <summary>
	/// n is the current comma count in the bracket. Commas below maxL1 are left alone; the maxL1-th
	/// comma and every maxLn-th after it get the comma options. Example maxL1 3, maxLn 2: commas 3,
	/// 5 and 7 break; with maxLn 0 every comma from the third on breaks, and the zero check keeps
	/// the modulo from dividing by zero.
	/// </summary>
	protected internal static void setCommaLinebreakFuncList(Token token, int maxL1, int maxLn)
	{
		int n = token.getBracket().getNowNbrCommas();
		int diffL1 = maxL1 - n;

		if (diffL1 > 0)
		{
			return;
		}
		if (diffL1 == 0)
		{
			token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_COMMA) ? 1 : 0, gui.ist(Option.LBA_COMMA) ? 1 : 0);
			return;
		}
		else if (maxLn == 0 || (n - maxL1) % maxLn == 0)
		{
			token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_COMMA) ? 1 : 0, gui.ist(Option.LBA_COMMA) ? 1 : 0);
			return;
		}
	}

	protected internal static void beautifyLinebreakCaseBracket(Token token)
	{
		if (gui.ist(Option.LBA_COMMA) == false && token.getLastNoComment().eq(","))
		{
			token.lbr.setNbrOfLinebreaks(0, null);
		}
		token.lbr.setNbrOfLinebreaks(null, gui.ist(Option.LBA_OPENCASEBRACKET) ? 1 : 0);
		// After a SQL structure keyword only the comma fix and the break after apply. Otherwise
		// LBB_OPENCASEBRACKET forces a break before, and without it the break before is removed
		// unless a comma precedes and LBA_COMMA is on.
		if (token.getLastNonEmpty().isAlso(KG.SQL_STRUCTURE))
		{
			return;
		}
		if (gui.ist(Option.LBB_OPENCASEBRACKET))
		{
			token.lbr.setNbrOfLinebreaks(1, null);
		}
		//CASE XXX WHEN
		else if (token.getLastNoComment().eq(",") == false)
		{
			token.lbr.setNbrOfLinebreaks(0, null);
		}
		else if (token.getLastNoComment().eq(",") && gui.ist(Option.LBA_COMMA) == false)
		{
			token.lbr.setNbrOfLinebreaks(0, null);
		}
	}

	/// <summary>
	/// Only tokens that had a break in the input are touched: line comments, tokens within block
	/// comments and literals starting inside a FOR XML bracket get a break before them.
	/// </summary>
	private static void replaceHardcodedLinebreaks(Token token)
	{
		if (token.inp.getNbrOfLinebreaks() == 0)
		{
			return;
		}
		if (token.roleToken.isStartLineComment())
		{
			token.lbr.setNbrOfLinebreaks(1, null);
		}
		if (token.roleToken.isInParaComment())
		{
			token.lbr.setNbrOfLinebreaks(1, null);
		}

		if (token.roleToken.isStartLiteral() && token.getBracket().isForXML())
		{
			token.lbr.setNbrOfLinebreaks(1, null);
			return;
		}

	}
}
