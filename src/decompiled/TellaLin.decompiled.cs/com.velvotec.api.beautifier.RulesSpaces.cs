using System;
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.beautifier;

public class RulesSpaces
{
	private static OptionsApi gui;

	private static TokenList tokenlist;

	private RulesSpaces()
	{
	}

	public static void init(TokenList tl)
	{
		tokenlist = tl;
		gui = tokenlist.getGui();
	}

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

	private static void rightJustifyKeywordSQL(Token token)
	{
		bool flag = token.roleStmt.isInSQL();
		if (!flag)
		{
			return;
		}
		flag = token.roleStmt.isInSmallSQL();
		if (flag)
		{
			return;
		}
		flag = token.roleToken.isNotInFormatZone();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() == 0;
		if (flag)
		{
			return;
		}
		if (gui.ist(Option.ALI_RIGHTKEYWORD) && token.isAlso(KG.SQL_MASTER, KG.SQL_STRUCTURE))
		{
			int num2;
			if (token.roleToken.isStartTokenGroup() && gui.get(Option.GEN_SQL_AUTO_IND).Equals("BIG"))
			{
				int num = token.group.getGroupLength();
				num2 = num;
			}
			else
			{
				num2 = token.getText().Length;
			}
			int num3 = num2;
			flag = token.isAlso(KN.SELECT) && !gui.ist(Option.LBA_SELECTBRACKET) && token.key.isSurroundedByBracket();
			if (flag)
			{
				num3++;
				token.spa.setNbrOfBlanks(0);
			}
			int autoIndent = token.getSQL().getAutoIndent(token);
			flag = num3 >= autoIndent;
			if (flag)
			{
				return;
			}
			token.ind.setNbrOfExtraIndent(autoIndent - num3 - 1);
		}
		else
		{
			if (!gui.ist(Option.ALI_RIGHTKEYWORD) || !token.isAlso(KN.AND_OR_STRUCT))
			{
				return;
			}
			flag = (token.isAlso(KN.AND_OR_WHERE) && gui.istnot(Option.IND_WHERE_AND))
				|| (token.isAlso(KN.AND_OR_HAVING) && gui.istnot(Option.IND_HAVING_AND))
				|| (token.isAlso(KN.JOIN_ON_ANDOR) && gui.istnot(Option.IND_JOINON_AND) && gui.istnot(Option.ALI_JOINON_AND_TO_ON))
				|| (token.isAlso(KN.MERGE_WHEN_ANDOR) && gui.istnot(Option.IND_MERGEON_AND))
				|| (token.isAlso(KN.MERGE_ON_ANDOR) && gui.istnot(Option.IND_MERGEON_AND));
			if (flag)
			{
				int num4 = token.getSQL().getAutoIndent(token);
				int val = num4 - token.getText().Length - 1;
				token.ind.setNbrOfExtraIndent(val);
			}
		}
	}

	private static void shiftANDORCASELeftSQL(Token token)
	{
		bool flag = token.roleStmt.isInSQL();
		if (!flag)
		{
			return;
		}
		flag = token.roleToken.isNotInFormatZone();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() == 0;
		if (!flag)
		{
			flag = token.isAlso(KN.AND_OR_CASE) && token.getBracketLevel() == token.key.getAlignToken().getBracketLevel() && gui.istnot(Option.IND_CASE_ANDOR) && gui.ist(Option.LBB_CASE_ANDOR);
			if (flag)
			{
				int num = token.getSQL().getAutoIndent(token);
				flag = gui.ist(Option.ALI_RIGHTKEYWORD);
				if (flag)
				{
					num = Math.Max(num - 4 + token.getLengthWithoutBlanks(), 0);
					token.ind.reduceNbrOfExtraIndent(num);
				}
				else
				{
					token.ind.reduceNbrOfExtraIndent(num);
				}
			}
		}
	}

	private static void shiftCommaLeftSQL(Token token)
	{
		bool flag = token.roleStmt.isInSQL();
		if (!flag)
		{
			return;
		}
		flag = token.roleToken.isNotInFormatZone();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() == 0;
		if (!flag)
		{
			flag = token.isAlso(KN.COMMA_STRUCT) && gui.ist(Option.ALI_MOVE_COMMALEFTBORDER);
			if (!flag)
			{
				flag = token.eq(",");
				if (!flag)
				{
					return;
				}
				flag = gui.ist(Option.ALI_MOVE_COMMALEFT);
				if (flag)
				{
					token.ind.reduceNbrOfExtraIndent(2);
				}
				flag = gui.ist(Option.ALI_MOVE_COMMALEFTONE);
				if (flag)
				{
					token.ind.reduceNbrOfExtraIndent(1);
				}
			}
		}
	}

	private static void shiftCommaLeftDDL(Token token)
	{
		bool flag = token.roleStmt.isInDDL();
		if (!flag)
		{
			return;
		}
		flag = token.roleToken.isNotInFormatZone();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() == 0;
		if (!flag)
		{
			flag = token.eq(",");
			if (flag)
			{
				flag = gui.ist(Option.ALI_MOVE_COMMALEFT_DDL);
				if (flag)
				{
					token.ind.reduceNbrOfExtraIndent(2);
				}
				flag = gui.ist(Option.ALI_MOVE_COMMALEFTONE_DDL);
				if (flag)
				{
					token.ind.reduceNbrOfExtraIndent(1);
				}
			}
		}
	}

	private static void shiftCommaLeftSP(Token token)
	{
		bool flag = token.roleStmt.isInSP();
		if (!flag)
		{
			return;
		}
		flag = token.roleToken.isNotInFormatZone();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() == 0;
		if (!flag)
		{
			flag = token.eq(",");
			if (flag)
			{
				flag = token.getSPS().roleStmt.isStartSP();
				if (flag)
				{
					flag = gui.ist(Option.SP_ALI_MOVE_COMMALEFT_STMT);
					if (flag)
					{
						token.ind.reduceNbrOfExtraIndent(2);
					}
					flag = gui.ist(Option.SP_ALI_MOVE_COMMALEFTONE_STMT);
					if (flag)
					{
						token.ind.reduceNbrOfExtraIndent(1);
					}
				}
				flag = token.getBracket().isSurroundsSPParms();
				if (flag)
				{
					flag = gui.ist(Option.SP_ALI_MOVE_COMMALEFT_PARM);
					if (flag)
					{
						token.ind.reduceNbrOfExtraIndent(2);
					}
					flag = gui.ist(Option.SP_ALI_MOVE_COMMALEFTONE_PARM);
					if (flag)
					{
						token.ind.reduceNbrOfExtraIndent(1);
					}
				}
			}
		}
	}

	public static void applyGuiSpacesRules(Token token)
	{
		bool lineBreak = token.lbr.getNbrOfLinebreaksBeforeT() > 0;
		bool flag = !token.roleToken.isInParaComment() || (token.roleToken.isInParaComment() && gui.ist(Option.ALI_LEFTPARACOMMENT));
		if (flag && lineBreak)
		{
			token.spa.setNbrOfBlanks(0);
		}
		flag = gui.ist(Option.EDIT_DEL_SPACES) && token.spa.getTotalNbrOfBlanks() > 1;
		if (flag)
		{
			flag = token.roleToken.isInFormatZone();
			if (!flag)
			{
				flag = token.roleToken.isStartNonFormatZone();
			}
			if (flag)
			{
				token.spa.setNbrOfBlanks(1);
			}
		}
		flag = token.roleToken.isNotInFormatZone();
		if (flag)
		{
			return;
		}
		flag = token.roleToken.isDelimiter();
		if (flag)
		{
			flag = gui.istnot(DB.MYSQL);
			if (flag)
			{
				token.spa.setNbrOfBlanks(0);
			}
		}
		else if (token.eq("("))
		{
			Token nextNonEmpty = token.getNextNonEmpty();
			flag = gui.ist(SpacesBracket.NOAROUND);
			if (flag)
			{
				nextNonEmpty.spa.setNbrOfBlanks(0);
				token.spa.setNbrOfBlanks(0);
			}
			flag = gui.ist(SpacesBracket.ONEINSIDE);
			if (flag)
			{
				nextNonEmpty.spa.setNbrOfBlanks(1);
				token.spa.setNbrOfBlanks(0);
			}
			flag = gui.ist(SpacesBracket.ONEOUTSIDE);
			if (flag)
			{
				nextNonEmpty.spa.setNbrOfBlanks(0);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
			flag = gui.ist(SpacesBracket.ONEAROUND);
			if (flag)
			{
				nextNonEmpty.spa.setNbrOfBlanks(1);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
			flag = token.getLastNonEmpty().isAlso(KN.IF);
			if (flag)
			{
				token.spa.setNbrOfBlanksMax(1);
			}
		}
		else if (token.eq(")"))
		{
			Token nextNonEmpty2 = token.getNextNonEmpty();
			flag = gui.ist(SpacesBracket.NOAROUND);
			if (flag)
			{
				nextNonEmpty2.spa.setNbrOfBlanks(0);
				token.spa.setNbrOfBlanks(0);
			}
			flag = gui.ist(SpacesBracket.ONEINSIDE);
			if (flag)
			{
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
			flag = gui.ist(SpacesBracket.ONEOUTSIDE);
			if (flag)
			{
				token.spa.setNbrOfBlanks(0);
				nextNonEmpty2.spa.setNbrOfBlanks(1);
			}
			flag = gui.ist(SpacesBracket.ONEAROUND);
			if (flag)
			{
				nextNonEmpty2.spa.setNbrOfBlanks(1);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
		}
		else if (token.eq(","))
		{
			Token nextNonEmpty3 = token.getNextNonEmpty();
			flag = gui.ist(SpacesComma.NOAROUND);
			if (flag)
			{
				nextNonEmpty3.spa.setNbrOfBlanks(0);
				token.spa.setNbrOfBlanks(0);
			}
			flag = gui.ist(SpacesComma.ONEAFTER);
			if (flag)
			{
				nextNonEmpty3.spa.setNbrOfBlanks(1);
				token.spa.setNbrOfBlanks(0);
			}
			flag = gui.ist(SpacesComma.ONEBEFORE);
			if (flag)
			{
				nextNonEmpty3.spa.setNbrOfBlanks(0);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
			flag = gui.ist(SpacesComma.ONEAROUND);
			if (flag)
			{
				nextNonEmpty3.spa.setNbrOfBlanks(1);
				if (!lineBreak)
				{
					token.spa.setNbrOfBlanks(1);
				}
			}
		}
		else
		{
			flag = token.getLastNonEmpty().notAlso(KN.SELECT) && token.roleToken.Oper;
			if (!flag)
			{
				return;
			}
			flag = gui.ist(SpacesEqual.NOAROUND);
			if (flag)
			{
				token.getNextNonEmpty().spa.setNbrOfBlanks(0);
				token.spa.setNbrOfBlanks(0);
			}
			flag = gui.ist(SpacesEqual.ONEAROUND);
			if (flag)
			{
				token.getNextNonEmpty().spa.setNbrOfBlanks(1);
				token.spa.setNbrOfBlanks(1);
			}
		}
	}

	private static void shiftTokenAfterBracketForSQL(Token token)
	{
		bool flag = token.roleStmt.isInSQL();
		if (!flag)
		{
			return;
		}
		flag = token.roleStmt.isInSmallSQL();
		if (flag)
		{
			return;
		}
		flag = token.roleToken.isInComment();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() > 0;
		if (flag)
		{
			return;
		}
		Token lastLogical = token.getLastLogical();
		int val = gui.getSpacesPerLvl() - lastLogical.getText().Length;
		flag = lastLogical.eq("(");
		if (flag)
		{
			flag = token.isAlso(KN.CASE) && gui.ist(Option.LBB_OPENCASEBRACKET) && !gui.ist(Option.LBB_CASE) && !gui.ist(Option.LBA_OPENCASEBRACKET) && gui.ist(Option.IND_CASEBRACKET);
			if (flag)
			{
				token.spa.setNbrOfBlanks(val);
			}
			else
			{
				flag = token.isAlso(KN.SELECT) && !gui.ist(Option.LBA_SELECTBRACKET) && gui.ist(Option.IND_AFT_SELECTBR);
				if (flag)
				{
					token.spa.setNbrOfBlanks(val);
				}
				else
				{
					Bracket bracket = lastLogical.getBracket();
					flag = bracket.isSurroundsCondition() && gui.ist(Option.IND_AFT_CONDITIONBR) && !gui.ist(Option.LBA_CONDITIONBRACKET);
					if (flag)
					{
						token.spa.setNbrOfBlanks(val);
					}
					else
					{
						flag = bracket.isSurroundsInsertValues() && gui.ist(Option.IND_INSERTBRACKET) && !gui.ist(Option.LBA_OPENINSERTBRACKET);
						if (flag)
						{
							token.spa.setNbrOfBlanks(val);
						}
						else
						{
							flag = bracket.isSurroundsAnalytic() && gui.ist(Option.IND_ANALYTICBRACKETINSIDE) && !gui.ist(Option.LBA_OPENANALYTICBRACKET);
							if (flag)
							{
								token.spa.setNbrOfBlanks(val);
							}
							else
							{
								flag = bracket.isSurroundsFunctionList() && bracket.isPrimaryIndentIncreaseAfter();
								if (flag)
								{
									flag = !bracket.hasLba();
									if (flag)
									{
										flag = bracket.hasLbb();
										if (flag)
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

	private static bool shift2ndTokenOfLineForSQL(Token token)
	{
		bool flag = token.roleStmt.isInSQL();
		if (!flag)
		{
			return false;
		}
		flag = token.roleStmt.isInSmallSQL();
		if (flag)
		{
			return false;
		}
		flag = token.roleToken.isInComment();
		if (flag)
		{
			return false;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() > 0;
		if (flag)
		{
			return false;
		}
		Token lastLogical = token.getLastLogical();
		flag = lastLogical.lbr.getNbrOfLinebreaksBeforeT() == 0;
		if (flag)
		{
			return false;
		}
		int num = token.getSQL().getAutoIndent(token) - lastLogical.getText().Length;
		flag = lastLogical.isAlso(KN.CONCAT) && gui.ist(Option.LBA_CONCAT);
		if (flag)
		{
			token.spa.setNbrOfBlanks(gui.getSpacesPerLvl());
		}
		else
		{
			flag = !gui.ist(Option.ALI_RIGHTKEYWORD) && lastLogical.isAlso(KN.AND_OR_STRUCT);
			if (flag)
			{
				calc2ndTokenGap(token, lastLogical);
			}
			else
			{
				flag = lastLogical.isAlso(KN.AND_OR_CASE) && gui.istnot(Option.IND_CASE_ANDOR) && gui.istnot(Option.LBA_CASE_ANDOR) && gui.ist(Option.LBB_CASE_ANDOR);
				if (flag)
				{
					calc2ndTokenGap(token, lastLogical);
				}
				else
				{
					flag = lastLogical.eq(",");
					if (flag)
					{
						flag = lastLogical.isAlso(KN.COMMA_STRUCT);
						if (flag)
						{
							flag = token.ind.isIndent2Cursor();
							if (flag)
							{
								token.ind.addPrimaryIndent(num - 1);
								token.spa.setNbrOfBlanks(num);
							}
							else
							{
								calc2ndTokenGap(token, lastLogical);
							}
							return true;
						}
						flag = gui.ist(Option.ALI_MOVE_COMMALEFTONE) || gui.ist(SpacesComma.ONEBEFORE) || gui.ist(SpacesComma.NOAROUND);
						if (flag)
						{
							token.spa.setNbrOfBlanks(0);
							flag = token.ind.isIndent2Cursor();
							if (flag)
							{
								token.ind.addPrimaryIndent(-1);
							}
							return true;
						}
						flag = gui.ist(Option.ALI_MOVE_COMMALEFT) || gui.ist(SpacesComma.ONEAFTER) || gui.ist(SpacesComma.ONEAROUND);
						if (flag)
						{
							token.spa.setNbrOfBlanks(1);
							return true;
						}
					}
					flag = (lastLogical.isAlso(KN.WHEN_CASE) && gui.ist(Option.LBB_CASE_WHEN))
						|| (lastLogical.isAlso(KN.THEN_CASE) && gui.ist(Option.LBB_CASE_THEN))
						|| (lastLogical.isAlso(KN.ELSE_CASE) && gui.ist(Option.LBB_CASE_ELSE));
					if (!flag)
					{
						return false;
					}
					token.spa.setNbrOfBlanks(Math.Max(1, num));
				}
			}
		}
		return true;
	}

	private static void shift2ndTokenOfLineForDDL(Token token)
	{
		bool flag = token.roleStmt.isInDDL();
		if (!flag)
		{
			return;
		}
		flag = token.roleToken.isInComment();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() > 0;
		if (flag)
		{
			return;
		}
		Token lastLogical = token.getLastLogical();
		flag = lastLogical.eq(",") && lastLogical.lbr.getNbrOfLinebreaksBeforeT() > 0;
		if (flag)
		{
			flag = gui.ist(Option.ALI_MOVE_COMMALEFTONE_DDL) || gui.ist(SpacesComma.ONEBEFORE) || gui.ist(SpacesComma.NOAROUND);
			if (flag)
			{
				token.spa.setNbrOfBlanks(0);
				return;
			}
			flag = gui.ist(Option.ALI_MOVE_COMMALEFT_DDL) || gui.ist(SpacesComma.ONEAFTER) || gui.ist(SpacesComma.ONEAROUND);
			if (flag)
			{
				token.spa.setNbrOfBlanks(1);
			}
		}
	}

	private static void shift2ndTokenOfLineForSP(Token token)
	{
		bool flag = token.roleStmt.isInSP();
		if (!flag)
		{
			return;
		}
		flag = token.roleToken.isInComment();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() > 0;
		if (flag)
		{
			return;
		}
		Token lastLogical = token.getLastLogical();
		flag = lastLogical.lbr.getNbrOfLinebreaksBeforeT() == 0;
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(",");
		if (!flag)
		{
			return;
		}
		flag = token.getBracket().isSurroundsSPParms();
		if (flag)
		{
			flag = gui.ist(Option.SP_ALI_MOVE_COMMALEFTONE_PARM) || gui.ist(SpacesComma.ONEBEFORE) || gui.ist(SpacesComma.NOAROUND);
			if (flag)
			{
				token.spa.setNbrOfBlanks(0);
				return;
			}
			flag = gui.ist(Option.SP_ALI_MOVE_COMMALEFT_PARM) || gui.ist(SpacesComma.ONEAFTER) || gui.ist(SpacesComma.ONEAROUND);
			if (flag)
			{
				token.spa.setNbrOfBlanks(1);
			}
			return;
		}
		flag = gui.ist(Option.SP_ALI_MOVE_COMMALEFTONE_STMT) || gui.ist(SpacesComma.ONEBEFORE) || gui.ist(SpacesComma.NOAROUND);
		if (flag)
		{
			token.spa.setNbrOfBlanks(0);
			return;
		}
		flag = gui.ist(Option.SP_ALI_MOVE_COMMALEFT_STMT) || gui.ist(SpacesComma.ONEAFTER) || gui.ist(SpacesComma.ONEAROUND);
		if (flag)
		{
			token.spa.setNbrOfBlanks(1);
		}
	}

	private static void calc2ndTokenGap(Token token, Token tokenLast)
	{
		int val = token.ind.getPrimaryIndent() - tokenLast.ind.getIndentTotal() - tokenLast.getLengthWithBlanks() - tokenLast.spa.getTotalNbrOfBlanks();
		token.spa.setNbrOfBlanks(Math.Max(val, 1));
	}

	private static void shiftTokenAfterSQLMasterOrStructureKeyword(Token token)
	{
		bool flag = token.roleStmt.isInSQL();
		if (!flag)
		{
			return;
		}
		flag = token.roleStmt.isInSmallSQL();
		if (flag)
		{
			return;
		}
		flag = token.roleToken.isInComment();
		if (flag)
		{
			return;
		}
		flag = token.lbr.getNbrOfLinebreaksBeforeT() > 0;
		if (flag)
		{
			return;
		}
		Token lastLogical = token.getLastLogical();
		flag = lastLogical.isAlso(KG.SQL_MASTER, KG.SQL_STRUCTURE);
		if (!flag)
		{
			return;
		}
		flag = gui.ist(Option.ALI_RIGHTKEYWORD);
		if (flag)
		{
			return;
		}
		flag = lastLogical.roleStmt.isEndSQL();
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.FROM) && gui.istnot(Option.LBB_FROM);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.WHERE) && gui.istnot(Option.LBB_WHERE);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.SET_IN_UPDATE) && gui.istnot(Option.LBB_SET_UPDATE);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.HAVING) && gui.istnot(Option.LBB_HAVING);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.INTO_SQLSTRUCT) && gui.istnot(Option.LBB_INTO);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.GROUP_BY) && gui.istnot(Option.LBB_GROUPBY);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.ORDER_BY) && gui.istnot(Option.LBB_ORDERBY);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.JOIN) && gui.istnot(Option.LBB_JOIN);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.JOIN_ON, KN.JOIN_USING) && gui.istnot(Option.LBB_JOIN_ON);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.MERGE_USING_ON) && gui.istnot(Option.LBB_MERGE_ON);
		if (flag)
		{
			return;
		}
		flag = lastLogical.eq(KN.MERGE_USING) && gui.istnot(Option.LBB_MERGE_USING);
		if (flag)
		{
			return;
		}
		int num;
		if (lastLogical.roleToken.isStartTokenGroup())
		{
			int num2 = lastLogical.group.getGroupLength();
			num = num2;
		}
		else
		{
			num = lastLogical.getLengthWithoutBlanks();
		}
		int num3 = num;
		int primaryIndent = lastLogical.ind.getPrimaryIndent();
		flag = lastLogical.eq(KN.SELECT) && lastLogical.key.isSurroundedByBracket() && !gui.ist(Option.LBA_SELECTBRACKET) && gui.ist(Option.LBB_SELECTBRACKET);
		if (flag)
		{
			primaryIndent = lastLogical.getBracket().getStartToken()
				.ind.getPrimaryIndent();
			num3 += lastLogical.spa.getTotalNbrOfBlanks() + 1;
		}
		int num4 = token.ind.getPrimaryIndent() - primaryIndent - num3;
		flag = num4 < 1;
		if (flag)
		{
			token.spa.setNbrOfBlanks(1);
			return;
		}
		token.spa.setNbrOfBlanks(num4);
	}

	private static void countCommasInBracketAndShift2ndTokenOfLineForParms(Token token)
	{
		Bracket bracket = token.getBracket();
		bool flag = bracket.isSurroundsSPParms();
		if (flag)
		{
			flag = bracket.getNbrCommas() == 0;
			if (!flag)
			{
				flag = token.roleToken.isInComment();
				if (!flag)
				{
					flag = token.lbr.getNbrOfLinebreaksBeforeT() > 0;
					if (!flag)
					{
						flag = token.getLastNonEmpty().lbr.getNbrOfLinebreaksBeforeT() == 0;
						if (!flag)
						{
							flag = token.eq("(");
							if (flag)
							{
								bracket.setNowNbrCommas(0);
							}
							else
							{
								flag = token.eq(",");
								if (flag)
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

	private static int extraSpaces2ndTokenParms(Token token)
	{
		bool flag = token.getLastNoComment().eq("(");
		if (flag)
		{
			flag = gui.ist(Option.SP_IND_PARMBRACKET);
			if (flag)
			{
				return gui.getSpacesPerLvl() - token.spa.getTotalNbrOfBlanks() - 1;
			}
			return 0;
		}
		return 0;
	}

	public static void add1LineSQLSpace(Token token)
	{
		token.getNextNonEmpty().spa.setNbrOfBlanksMin(1);
		bool flag = token.eqLc("from");
		if (flag)
		{
			token.getNextNonEmpty().spa.setNbrOfBlanksMax(1);
		}
	}
}
