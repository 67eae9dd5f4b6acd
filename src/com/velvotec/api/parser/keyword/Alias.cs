using com.velvotec.api.enums;
using com.velvotec.utilities.java;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.keyword
{
	/// <summary>
	/// Parser for columns, subqueries, tables and tables without keyword.
	/// Find aliases in parser to format aliases.
	/// Working-modus: Search in tokenlist for tokens in SELECT and FROM structures.
	/// </summary>
	public class Alias
	{
		protected internal static TokenList tokenlist;

        private static RegexUtil rex = new RegexUtil(".*[a-zA-Z].*");

        public static void init(TokenList tl)
        {
            tokenlist = tl;
        }

        public static void parse(params Skip[] values)
		{
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				Token t = tokenlist.getNextAfterHasMore(values);
				// only cols in SELECT, subqueries in FROM, tables in FROM
				if (!t.roleStruct.isInStructOnSameLvlAsMasterKeyword(KN.SELECT) && !t.roleStruct.isInStructOnSameLvlAsMasterKeyword(KN.FROM))
				{
					continue;
				}
				if (t.roleStruct.isStartStructure(KN.SELECT) || t.roleStruct.isStartStructure(KN.FROM))
				{
					continue;
				}
				rex.match(t.getText());
				if (!rex.matchFound())
				{
					continue;
				}
				Token tPrevNoComment = t.getLastNoComment();
				if (tPrevNoComment.roleStruct.isStartStructure(KN.SELECT) || tPrevNoComment.roleStruct.isStartStructure(KN.FROM))
				{
					continue;
				}
				
				if (tPrevNoComment.roleToken.isInTokenGroupNotFirst() && tPrevNoComment.group.getFirstToken().roleStruct.isStartStructure(KN.SELECT)) {
				    continue;
				}
				
				if (tPrevNoComment.eq(","))
				{
				    continue;
				}
				// e.g. '... avc from dual' -> avc is Alias compared to '... from (select avc from dual)' -> avc no Alias!
			    Token tNext = tokenlist.getNextNoComment(t);
			    if (tNext.eq(",") || t.roleStruct.isEndStructure(KN.SELECT) || t.roleStruct.isEndStructure(KN.FROM) || tPrevNoComment.eqLc("as"))
			    {
			       t.roleToken.setAlias();
                }
			}
		}
    }
}
