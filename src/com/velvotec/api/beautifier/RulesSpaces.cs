/*
 * Adjusts, token by token, the blanks before a token and its extra indentation while SQL, DDL and
 * SP code is beautified, driven by the user's options. The options object and token list are
 * static state shared by every rule, so init must run first. applyGuiSpacesRules sets blanks
 * around delimiters, brackets, commas and operators from the spacing choices. applyFinal then runs
 * a fixed sequence of alignment rules on one token. Each rule filters on statement kind, comment
 * or format zone, and whether the token or its predecessor starts a line. add1LineSQLSpace only
 * enforces minimum and maximum gaps.
 */
using System;
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.beautifier;

public class RulesSpaces
{
	/// <summary>
	/// Read by every rule; set only in init, so any rule called before init throws on this null
	/// static field.
	/// </summary>
	private static OptionsApi gui;

	/// <summary>
	/// Kept only so init can fetch the options from it.
	/// </summary>
	private static TokenList tokenlist;

	private RulesSpaces()
	{
	}

	/// <summary>
	/// A second call replaces both static fields for all later calls, since the state is shared
	/// class-wide.
	/// </summary>
	public static void init(TokenList tl)
	{
		tokenlist = tl;
		gui = tokenlist.getGui();
	}

	/// <summary>
	/// The comma and AND/OR shifts reduce extra indent after rightJustifyKeywordSQL has set it.
	/// Rules later in the sequence can write blanks on a token an earlier rule already handled.
	/// </summary>
	public static void applyFinal(Token token)
	{
		rightJustifyKeywordSQL(token);
		shiftCommaLeftSQL(token);
		shiftCommaLeftDDL(token);
		shiftCommaLeftSP(token);
		shiftANDORCASELeftSQL(token);
		shiftTokenAfterSQLMasterOrStructureKeyword(token);
		shiftTokenAfterBracketForSQL(token);
		shift2ndTokenOfLineForSQL(token);
		shift2ndTokenOfLineForDDL(token);
		shift2ndTokenOfLineForSP(token);
		countCommasInBracketAndShift2ndTokenOfLineForParms(token);
	}

	/// <summary>
	/// Works only on line-leading tokens in non-small SQL inside a format zone. It pads a master or
	/// structure keyword so its right edge sits one column before the auto indent. Example: auto
	/// indent 7, "FROM" (4) gives extra indent 7 - 4 - 1 = 2.
	/// </summary>
	private static void rightJustifyKeywordSQL(Token token)
	{
		if (!token.roleStmt.isInSQL())
		{
			return;
		}
		if (token.roleStmt.isInSmallSQL())
		{
			return;
		}
		if (token.roleToken.isNotInFormatZone())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() == 0)
		{
			return;
		}
		if (gui.ist(Option.ALI_RIGHTKEYWORD) && token.isAlso(KG.SQL_MASTER, KG.SQL_STRUCTURE))
		{
			// With "BIG" auto indent, a token starting a group measures the whole group's length;
			// otherwise only its own text counts.
			int keywordLength = token.roleToken.isStartTokenGroup() && gui.get(Option.GEN_SQL_AUTO_IND).Equals("BIG") ? token.group.getGroupLength() : token.getText().Length;
			// A SELECT inside a bracket with no break after the bracket counts one column more for
			// the bracket, and loses its own leading blank.
			if (token.isAlso(KN.SELECT) && !gui.ist(Option.LBA_SELECTBRACKET) && token.key.isSurroundedByBracket())
			{
				keywordLength++;
				token.spa.setNbrOfBlanks(0);
			}
			int autoIndent = token.getSQL().getAutoIndent(token);
			// Keywords at least as long as the auto indent keep their position; the subtraction
			// would give zero or less.
			if (keywordLength >= autoIndent)
			{
				return;
			}
			token.ind.setNbrOfExtraIndent(autoIndent - keywordLength - 1);
		}
		else
		{
			// Structural AND/OR is right-justified the same way, only when the indent option for
			// its clause is off. Example: auto indent 7 and "AND" give 7 - 3 - 1 = 3.
			if (!gui.ist(Option.ALI_RIGHTKEYWORD) || !token.isAlso(KN.AND_OR_STRUCT))
			{
				return;
			}
			if ((token.isAlso(KN.AND_OR_WHERE) && gui.istnot(Option.IND_WHERE_AND))
				|| (token.isAlso(KN.AND_OR_HAVING) && gui.istnot(Option.IND_HAVING_AND))
				|| (token.isAlso(KN.JOIN_ON_ANDOR) && gui.istnot(Option.IND_JOINON_AND) && gui.istnot(Option.ALI_JOINON_AND_TO_ON))
				|| (token.isAlso(KN.MERGE_WHEN_ANDOR) && gui.istnot(Option.IND_MERGEON_AND))
				|| (token.isAlso(KN.MERGE_ON_ANDOR) && gui.istnot(Option.IND_MERGEON_AND)))
			{
				token.ind.setNbrOfExtraIndent(token.getSQL().getAutoIndent(token) - token.getText().Length - 1);
			}
		}
	}

	/// <summary>
	/// Pulls a line-leading AND/OR inside CASE back left when it is at its align token's bracket
	/// level, breaks before, and is not indented.
	/// </summary>
	private static void shiftANDORCASELeftSQL(Token token)
	{
		if (!token.roleStmt.isInSQL())
		{
			return;
		}
		if (token.roleToken.isNotInFormatZone())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() != 0)
		{
			if (token.isAlso(KN.AND_OR_CASE) && token.getBracketLevel() == token.key.getAlignToken().getBracketLevel() && gui.istnot(Option.IND_CASE_ANDOR) && gui.ist(Option.LBB_CASE_ANDOR))
			{
				int shift = token.getSQL().getAutoIndent(token);
				if (gui.ist(Option.ALI_RIGHTKEYWORD))
				{
					// With right-aligned keywords the reduction is auto indent - 4 + token length,
					// never below 0. Example: indent 7 and "OR" give 5, "AND" gives 6.
					shift = Math.Max(shift - 4 + token.getLengthWithoutBlanks(), 0);
					token.ind.reduceNbrOfExtraIndent(shift);
				}
				else
				{
					token.ind.reduceNbrOfExtraIndent(shift);
				}
			}
		}
	}

	/// <summary>
	/// A line-leading comma moves left by 2, by 1, or by 3 when both options are on, since both
	/// reductions apply.
	/// </summary>
	private static void shiftCommaLeftSQL(Token token)
	{
		if (!token.roleStmt.isInSQL())
		{
			return;
		}
		if (token.roleToken.isNotInFormatZone())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() != 0)
		{
			// A structural comma with ALI_MOVE_COMMALEFTBORDER set is left alone here.
			if (!(token.isAlso(KN.COMMA_STRUCT) && gui.ist(Option.ALI_MOVE_COMMALEFTBORDER)))
			{
				if (!token.eq(","))
				{
					return;
				}
				if (gui.ist(Option.ALI_MOVE_COMMALEFT))
				{
					token.ind.reduceNbrOfExtraIndent(2);
				}
				if (gui.ist(Option.ALI_MOVE_COMMALEFTONE))
				{
					token.ind.reduceNbrOfExtraIndent(1);
				}
			}
		}
	}

	/// <summary>
	/// DDL version of the comma shift, with its own two options and no structural exception.
	/// </summary>
	private static void shiftCommaLeftDDL(Token token)
	{
		if (!token.roleStmt.isInDDL())
		{
			return;
		}
		if (token.roleToken.isNotInFormatZone())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() != 0)
		{
			if (token.eq(","))
			{
				if (gui.ist(Option.ALI_MOVE_COMMALEFT_DDL))
				{
					token.ind.reduceNbrOfExtraIndent(2);
				}
				if (gui.ist(Option.ALI_MOVE_COMMALEFTONE_DDL))
				{
					token.ind.reduceNbrOfExtraIndent(1);
				}
			}
		}
	}

	/// <summary>
	/// A comma that is both at an SP statement start and in a parameter bracket receives both sets
	/// of reductions.
	/// </summary>
	private static void shiftCommaLeftSP(Token token)
	{
		if (!token.roleStmt.isInSP())
		{
			return;
		}
		if (token.roleToken.isNotInFormatZone())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() != 0)
		{
			if (token.eq(","))
			{
				if (token.getSPS().roleStmt.isStartSP())
				{
					if (gui.ist(Option.SP_ALI_MOVE_COMMALEFT_STMT))
					{
						token.ind.reduceNbrOfExtraIndent(2);
					}
					if (gui.ist(Option.SP_ALI_MOVE_COMMALEFTONE_STMT))
					{
						token.ind.reduceNbrOfExtraIndent(1);
					}
				}
				if (token.getBracket().isSurroundsSPParms())
				{
					if (gui.ist(Option.SP_ALI_MOVE_COMMALEFT_PARM))
					{
						token.ind.reduceNbrOfExtraIndent(2);
					}
					if (gui.ist(Option.SP_ALI_MOVE_COMMALEFTONE_PARM))
					{
						token.ind.reduceNbrOfExtraIndent(1);
					}
				}
			}
		}
	}

	/// <summary>
	/// Blank counts belong to the space before a token, so each spacing choice writes this token's
	/// count and the next non-empty token's count.
	/// </summary>
	public static void applyGuiSpacesRules(Token token)
	{
		bool lineBreak = token.lbr.getNbrOfLinebreaksBeforeT() > 0;
		// A line-leading token gets no blanks before it, except inside a para comment when
		// left-aligning those is off.
		if ((!token.roleToken.isInParaComment() || gui.ist(Option.ALI_LEFTPARACOMMENT)) && lineBreak)
		{
			token.spa.setNbrOfBlanks(0);
		}
		// Runs of blanks collapse to one, also on the first token of a non-format zone, before the
		// zone check below returns.
		if (gui.ist(Option.EDIT_DEL_SPACES) && token.spa.getTotalNbrOfBlanks() > 1)
		{
			if (token.roleToken.isInFormatZone() || token.roleToken.isStartNonFormatZone())
			{
				token.spa.setNbrOfBlanks(1);
			}
		}
		if (token.roleToken.isNotInFormatZone())
		{
			return;
		}
		if (token.roleToken.isDelimiter())
		{
			// Delimiters are pulled tight to the preceding token except for MySQL.
			if (gui.istnot(DB.MYSQL))
			{
				token.spa.setNbrOfBlanks(0);
			}
		}
		else if (token.eq("("))
		{
			Token nextNonEmpty = token.getNextNonEmpty();
			if (gui.ist(SpacesBracket.NOAROUND))
			{
				nextNonEmpty.spa.setNbrOfBlanks(0);
				token.spa.setNbrOfBlanks(0);
			}
			if (gui.ist(SpacesBracket.ONEINSIDE))
			{
				nextNonEmpty.spa.setNbrOfBlanks(1);
				token.spa.setNbrOfBlanks(0);
			}
			if (gui.ist(SpacesBracket.ONEOUTSIDE))
			{
				nextNonEmpty.spa.setNbrOfBlanks(0);
				// The blank before the bracket is not set on a line-leading token, so the zero
				// from line start is kept.
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
			if (gui.ist(SpacesBracket.ONEAROUND))
			{
				nextNonEmpty.spa.setNbrOfBlanks(1);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
			// "IF (" keeps at most one blank whatever choice was made.
			if (token.getLastNonEmpty().isAlso(KN.IF))
			{
				token.spa.setNbrOfBlanksMax(1);
			}
		}
		else if (token.eq(")"))
		{
			Token nextNonEmpty = token.getNextNonEmpty();
			if (gui.ist(SpacesBracket.NOAROUND))
			{
				nextNonEmpty.spa.setNbrOfBlanks(0);
				token.spa.setNbrOfBlanks(0);
			}
			if (gui.ist(SpacesBracket.ONEINSIDE))
			{
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
			if (gui.ist(SpacesBracket.ONEOUTSIDE))
			{
				token.spa.setNbrOfBlanks(0);
				nextNonEmpty.spa.setNbrOfBlanks(1);
			}
			if (gui.ist(SpacesBracket.ONEAROUND))
			{
				nextNonEmpty.spa.setNbrOfBlanks(1);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
		}
		else if (token.eq(","))
		{
			Token nextNonEmpty = token.getNextNonEmpty();
			if (gui.ist(SpacesComma.NOAROUND))
			{
				nextNonEmpty.spa.setNbrOfBlanks(0);
				token.spa.setNbrOfBlanks(0);
			}
			if (gui.ist(SpacesComma.ONEAFTER))
			{
				nextNonEmpty.spa.setNbrOfBlanks(1);
				token.spa.setNbrOfBlanks(0);
			}
			if (gui.ist(SpacesComma.ONEBEFORE))
			{
				nextNonEmpty.spa.setNbrOfBlanks(0);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
			if (gui.ist(SpacesComma.ONEAROUND))
			{
				nextNonEmpty.spa.setNbrOfBlanks(1);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
		}
		else
		{
			// Returns unless the token is an operator whose predecessor is not SELECT, so an
			// operator right after SELECT keeps its spacing.
			if (!(token.getLastNonEmpty().notAlso(KN.SELECT) && token.roleToken.Oper))
			{
				return;
			}
			if (gui.ist(SpacesEqual.NOAROUND))
			{
				token.getNextNonEmpty().spa.setNbrOfBlanks(0);
				token.spa.setNbrOfBlanks(0);
			}
			if (gui.ist(SpacesEqual.ONEAROUND))
			{
				token.getNextNonEmpty().spa.setNbrOfBlanks(1);
				token.spa.setNbrOfBlanks(1);
			}
		}
	}

	/// <summary>
	/// Gives a token on the same line as a preceding "(" enough blanks to reach the next level.
	/// Example: 4 spaces per level and "(" of length 1 give missingBlanks 3. The first matching
	/// bracket kind decides.
	/// </summary>
	private static void shiftTokenAfterBracketForSQL(Token token)
	{
		if (!token.roleStmt.isInSQL())
		{
			return;
		}
		if (token.roleStmt.isInSmallSQL())
		{
			return;
		}
		if (token.roleToken.isInComment())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
		{
			return;
		}
		Token lastLogical = token.getLastLogical();
		int missingBlanks = gui.getSpacesPerLvl() - lastLogical.getText().Length;
		if (lastLogical.eq("("))
		{
			if (token.isAlso(KN.CASE) && gui.ist(Option.LBB_OPENCASEBRACKET) && !gui.ist(Option.LBB_CASE) && !gui.ist(Option.LBA_OPENCASEBRACKET) && gui.ist(Option.IND_CASEBRACKET))
			{
				token.spa.setNbrOfBlanks(missingBlanks);
			}
			else
			{
				if (token.isAlso(KN.SELECT) && !gui.ist(Option.LBA_SELECTBRACKET) && gui.ist(Option.IND_AFT_SELECTBR))
				{
					token.spa.setNbrOfBlanks(missingBlanks);
				}
				else
				{
					Bracket bracket = lastLogical.getBracket();
					if (bracket.isSurroundsCondition() && gui.ist(Option.IND_AFT_CONDITIONBR) && !gui.ist(Option.LBA_CONDITIONBRACKET))
					{
						token.spa.setNbrOfBlanks(missingBlanks);
					}
					else
					{
						if (bracket.isSurroundsInsertValues() && gui.ist(Option.IND_INSERTBRACKET) && !gui.ist(Option.LBA_OPENINSERTBRACKET))
						{
							token.spa.setNbrOfBlanks(missingBlanks);
						}
						else
						{
							if (bracket.isSurroundsAnalytic() && gui.ist(Option.IND_ANALYTICBRACKETINSIDE) && !gui.ist(Option.LBA_OPENANALYTICBRACKET))
							{
								token.spa.setNbrOfBlanks(missingBlanks);
							}
							else
							{
								// Function-list brackets use a full level of blanks, or one less
								// when hasLbb is true, and nothing when hasLba is true.
								if (bracket.isSurroundsFunctionList() && bracket.isPrimaryIndentIncreaseAfter())
								{
									if (!bracket.hasLba())
									{
										if (bracket.hasLbb())
										{
											token.spa.setNbrOfBlanks(gui.getSpacesPerLvl() - 1);
										}
										else
										{
											token.spa.setNbrOfBlanks(gui.getSpacesPerLvl());
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Places the second token of a line whose first token starts it. The result is true when a
	/// rule matched, but applyFinal ignores it.
	/// </summary>
	private static bool shift2ndTokenOfLineForSQL(Token token)
	{
		if (!token.roleStmt.isInSQL())
		{
			return false;
		}
		if (token.roleStmt.isInSmallSQL())
		{
			return false;
		}
		if (token.roleToken.isInComment())
		{
			return false;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
		{
			return false;
		}
		Token lastLogical = token.getLastLogical();
		if (lastLogical.lbr.getNbrOfLinebreaksBeforeT() == 0)
		{
			return false;
		}
		// Example: auto indent 7 with a leading "," gives gap 6.
		int gap = token.getSQL().getAutoIndent(token) - lastLogical.getText().Length;
		if (lastLogical.isAlso(KN.CONCAT) && gui.ist(Option.LBA_CONCAT))
		{
			token.spa.setNbrOfBlanks(gui.getSpacesPerLvl());
		}
		else
		{
			if (!gui.ist(Option.ALI_RIGHTKEYWORD) && lastLogical.isAlso(KN.AND_OR_STRUCT))
			{
				// Without right-aligned keywords, the token after a structural AND/OR aligns to
				// its own primary indent.
				calc2ndTokenGap(token, lastLogical);
			}
			else
			{
				if (lastLogical.isAlso(KN.AND_OR_CASE) && gui.istnot(Option.IND_CASE_ANDOR) && gui.istnot(Option.LBA_CASE_ANDOR) && gui.ist(Option.LBB_CASE_ANDOR))
				{
					calc2ndTokenGap(token, lastLogical);
				}
				else
				{
					if (lastLogical.eq(","))
					{
						if (lastLogical.isAlso(KN.COMMA_STRUCT))
						{
							if (token.ind.isIndent2Cursor())
							{
								// Cursor-indented tokens also move their primary indent. Example:
								// gap 6 adds 5 to the indent and sets 6 blanks.
								token.ind.addPrimaryIndent(gap - 1);
								token.spa.setNbrOfBlanks(gap);
							}
							else
							{
								calc2ndTokenGap(token, lastLogical);
							}
							return true;
						}
						if (gui.ist(Option.ALI_MOVE_COMMALEFTONE) || gui.ist(SpacesComma.ONEBEFORE) || gui.ist(SpacesComma.NOAROUND))
						{
							// Tight comma styles put the token right after the comma and pull a
							// cursor indent back by one.
							token.spa.setNbrOfBlanks(0);
							if (token.ind.isIndent2Cursor())
							{
								token.ind.addPrimaryIndent(-1);
							}
							return true;
						}
						if (gui.ist(Option.ALI_MOVE_COMMALEFT) || gui.ist(SpacesComma.ONEAFTER) || gui.ist(SpacesComma.ONEAROUND))
						{
							token.spa.setNbrOfBlanks(1);
							return true;
						}
					}
					// Tokens after a line-leading WHEN, THEN or ELSE move only if that keyword
					// breaks before; otherwise they get at least one blank.
					if (!((lastLogical.isAlso(KN.WHEN_CASE) && gui.ist(Option.LBB_CASE_WHEN))
						|| (lastLogical.isAlso(KN.THEN_CASE) && gui.ist(Option.LBB_CASE_THEN))
						|| (lastLogical.isAlso(KN.ELSE_CASE) && gui.ist(Option.LBB_CASE_ELSE))))
					{
						return false;
					}
					token.spa.setNbrOfBlanks(Math.Max(1, gap));
				}
			}
		}
		return true;
	}

	/// <summary>
	/// DDL version: only the token after a line-leading comma is touched, with tight styles checked
	/// before spaced ones.
	/// </summary>
	private static void shift2ndTokenOfLineForDDL(Token token)
	{
		if (!token.roleStmt.isInDDL())
		{
			return;
		}
		if (token.roleToken.isInComment())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
		{
			return;
		}
		Token lastLogical = token.getLastLogical();
		if (lastLogical.eq(",") && lastLogical.lbr.getNbrOfLinebreaksBeforeT() > 0)
		{
			if (gui.ist(Option.ALI_MOVE_COMMALEFTONE_DDL) || gui.ist(SpacesComma.ONEBEFORE) || gui.ist(SpacesComma.NOAROUND))
			{
				token.spa.setNbrOfBlanks(0);
				return;
			}
			if (gui.ist(Option.ALI_MOVE_COMMALEFT_DDL) || gui.ist(SpacesComma.ONEAFTER) || gui.ist(SpacesComma.ONEAROUND))
			{
				token.spa.setNbrOfBlanks(1);
			}
		}
	}

	/// <summary>
	/// SP version: parameter brackets use the parameter options, anything else uses the statement
	/// options.
	/// </summary>
	private static void shift2ndTokenOfLineForSP(Token token)
	{
		if (!token.roleStmt.isInSP())
		{
			return;
		}
		if (token.roleToken.isInComment())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
		{
			return;
		}
		Token lastLogical = token.getLastLogical();
		if (lastLogical.lbr.getNbrOfLinebreaksBeforeT() == 0)
		{
			return;
		}
		if (!lastLogical.eq(","))
		{
			return;
		}
		if (token.getBracket().isSurroundsSPParms())
		{
			if (gui.ist(Option.SP_ALI_MOVE_COMMALEFTONE_PARM) || gui.ist(SpacesComma.ONEBEFORE) || gui.ist(SpacesComma.NOAROUND))
			{
				token.spa.setNbrOfBlanks(0);
				return;
			}
			if (gui.ist(Option.SP_ALI_MOVE_COMMALEFT_PARM) || gui.ist(SpacesComma.ONEAFTER) || gui.ist(SpacesComma.ONEAROUND))
			{
				token.spa.setNbrOfBlanks(1);
			}
			return;
		}
		if (gui.ist(Option.SP_ALI_MOVE_COMMALEFTONE_STMT) || gui.ist(SpacesComma.ONEBEFORE) || gui.ist(SpacesComma.NOAROUND))
		{
			token.spa.setNbrOfBlanks(0);
			return;
		}
		if (gui.ist(Option.SP_ALI_MOVE_COMMALEFT_STMT) || gui.ist(SpacesComma.ONEAFTER) || gui.ist(SpacesComma.ONEAROUND))
		{
			token.spa.setNbrOfBlanks(1);
		}
	}

	/// <summary>
	/// Sets blanks so the token starts at its primary indent, measured from the previous token's
	/// indent, length and blanks. Example: primary 10, indent 4, length 3 and blanks 0 give 3. The
	/// result is never below 1.
	/// </summary>
	private static void calc2ndTokenGap(Token token, Token tokenLast)
	{
		int gap = token.ind.getPrimaryIndent() - tokenLast.ind.getIndentTotal() - tokenLast.getLengthWithBlanks() - tokenLast.spa.getTotalNbrOfBlanks();
		token.spa.setNbrOfBlanks(Math.Max(gap, 1));
	}

	/// <summary>
	/// Aligns the token following a master or structure keyword on the same line. It is skipped
	/// with right-aligned keywords, at SQL end, or when the keyword's break-before option is off.
	/// </summary>
	private static void shiftTokenAfterSQLMasterOrStructureKeyword(Token token)
	{
		if (!token.roleStmt.isInSQL())
		{
			return;
		}
		if (token.roleStmt.isInSmallSQL())
		{
			return;
		}
		if (token.roleToken.isInComment())
		{
			return;
		}
		if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
		{
			return;
		}
		Token lastLogical = token.getLastLogical();
		if (!lastLogical.isAlso(KG.SQL_MASTER, KG.SQL_STRUCTURE))
		{
			return;
		}
		if (gui.ist(Option.ALI_RIGHTKEYWORD))
		{
			return;
		}
		if (lastLogical.roleStmt.isEndSQL())
		{
			return;
		}
		if (lastLogical.eq(KN.FROM) && gui.istnot(Option.LBB_FROM))
		{
			return;
		}
		if (lastLogical.eq(KN.WHERE) && gui.istnot(Option.LBB_WHERE))
		{
			return;
		}
		if (lastLogical.eq(KN.SET_IN_UPDATE) && gui.istnot(Option.LBB_SET_UPDATE))
		{
			return;
		}
		if (lastLogical.eq(KN.HAVING) && gui.istnot(Option.LBB_HAVING))
		{
			return;
		}
		if (lastLogical.eq(KN.INTO_SQLSTRUCT) && gui.istnot(Option.LBB_INTO))
		{
			return;
		}
		if (lastLogical.eq(KN.GROUP_BY) && gui.istnot(Option.LBB_GROUPBY))
		{
			return;
		}
		if (lastLogical.eq(KN.ORDER_BY) && gui.istnot(Option.LBB_ORDERBY))
		{
			return;
		}
		if (lastLogical.eq(KN.JOIN) && gui.istnot(Option.LBB_JOIN))
		{
			return;
		}
		if (lastLogical.eq(KN.JOIN_ON, KN.JOIN_USING) && gui.istnot(Option.LBB_JOIN_ON))
		{
			return;
		}
		if (lastLogical.eq(KN.MERGE_USING_ON) && gui.istnot(Option.LBB_MERGE_ON))
		{
			return;
		}
		if (lastLogical.eq(KN.MERGE_USING) && gui.istnot(Option.LBB_MERGE_USING))
		{
			return;
		}
		int keywordLength = lastLogical.roleToken.isStartTokenGroup() ? lastLogical.group.getGroupLength() : lastLogical.getLengthWithoutBlanks();
		int primaryIndent = lastLogical.ind.getPrimaryIndent();
		// A SELECT sharing a line with its "(" is measured from the bracket's start token, adding
		// SELECT's blanks plus one for the bracket.
		if (lastLogical.eq(KN.SELECT) && lastLogical.key.isSurroundedByBracket() && !gui.ist(Option.LBA_SELECTBRACKET) && gui.ist(Option.LBB_SELECTBRACKET))
		{
			primaryIndent = lastLogical.getBracket().getStartToken()
				.ind.getPrimaryIndent();
			keywordLength += lastLogical.spa.getTotalNbrOfBlanks() + 1;
		}
		// Example: token primary 7, keyword primary 0 and "FROM" give 3 blanks. A result below 1
		// becomes 1.
		int gap = token.ind.getPrimaryIndent() - primaryIndent - keywordLength;
		if (gap < 1)
		{
			token.spa.setNbrOfBlanks(1);
			return;
		}
		token.spa.setNbrOfBlanks(gap);
	}

	/// <summary>
	/// Applies only in SP parameter brackets with commas, to tokens following a line-leading token.
	/// "(" resets the running comma count, a comma raises it, and other tokens get extra blanks.
	/// </summary>
	private static void countCommasInBracketAndShift2ndTokenOfLineForParms(Token token)
	{
		Bracket bracket = token.getBracket();
		if (bracket.isSurroundsSPParms())
		{
			if (bracket.getNbrCommas() != 0)
			{
				if (!token.roleToken.isInComment())
				{
					if (token.lbr.getNbrOfLinebreaksBeforeT() <= 0)
					{
						if (token.getLastNonEmpty().lbr.getNbrOfLinebreaksBeforeT() != 0)
						{
							if (token.eq("("))
							{
								bracket.setNowNbrCommas(0);
							}
							else
							{
								if (token.eq(","))
								{
									bracket.increaseNowNbrCommas();
								}
								else
								{
									token.spa.addNbrOfBlanks(extraSpaces2ndTokenParms(token));
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only right after "(" with the indent option on. The result is level minus current blanks
	/// minus one, e.g. 4 - 0 - 1 = 3, and is negative once blanks exceed level - 1.
	/// </summary>
	private static int extraSpaces2ndTokenParms(Token token)
	{
		if (token.getLastNoComment().eq("("))
		{
			if (gui.ist(Option.SP_IND_PARMBRACKET))
			{
				return gui.getSpacesPerLvl() - token.spa.getTotalNbrOfBlanks() - 1;
			}
			return 0;
		}
		return 0;
	}

	/// <summary>
	/// Keeps at least one blank before the next token, and exactly one after "from"
	/// (case-insensitive).
	/// </summary>
	public static void add1LineSQLSpace(Token token)
	{
		token.getNextNonEmpty().spa.setNbrOfBlanksMin(1);
		if (token.eqLc("from"))
		{
			token.getNextNonEmpty().spa.setNbrOfBlanksMax(1);
		}
	}
}
