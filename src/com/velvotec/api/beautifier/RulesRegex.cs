namespace com.velvotec.api.beautifier;

using com.velvotec.api.enums;
using com.velvotec.api.parser.keyword;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;

/// <summary>
/// Applies the line breaks and indents a keyword got from its regex (MatchAction) to the token.
/// </summary>
public class RulesRegex
{
	private RulesRegex()
	{
	}

	/// <summary>
	/// defaults of the keyword groups for values their regex leaves open </summary>
	public static void applyRegexActionsDefault(Token token)
	{
		if (token.isAlso(KG.SQL_MASTER))
		{
			SQLMaster.applyRegexActionsDefault(token);
		}
		if (token.isAlso(KG.DDL_MASTER))
		{
			DDLMaster.applyRegexActionsDefault(token);
		}
		if (token.isAlso(KG.SP_HEADER))
		{
			SPHeader.applyRegexActionsDefault(token);
		}
		if (token.isAlso(KG.SP_STMT_STARTER))
		{
			SPStatement.getParser().applyRegexActionsDefault(token);
		}
		if (token.isAlso(KG.SP_HEADER_STRUCTURE))
		{
			SPHeaderStructure.getParser().applyRegexActionsDefault(token);
		}
	}

	/// <summary>
	/// line breaks and indent levels before/after given by the regexes of the token </summary>
	public static void applyRegexAction(Token token)
	{
		foreach (MatchedKeyword mk in token.key.getMatchedKeywords())
		{
			MatchAction ma = mk.getMatchActions();
			if (ma == null)
			{
				continue;
			}
			token.lbr.setNbrOfLinebreaks(ma.getLbB(), ma.getLbA());
			token.ind.setIndent(ma.getIndB(), ma.getIndA());
		}
	}

	/// <summary>
	/// after the options: PRIMARY_INDENT_NULL puts the token back to column 0 </summary>
	public static void applyRegexActionReferBack(Token token)
	{
		foreach (MatchedKeyword mk in token.key.getMatchedKeywords())
		{
			MatchAction ma = mk.getMatchActions();
			if (ma != null && ma.getActions().Contains(RegexAction.PRIMARY_INDENT_NULL))
			{
				token.ind.alignAndLock(token.getTokenlist().getZero().t0);
			}
		}
	}
}
