using com.velvotec.api.enums;
using com.velvotec.api.tokens.token;
using com.velvotec.api.tokens;

namespace com.velvotec.api.parser.anchor
{
	/// <summary>
	/// Parser for stored procedure statements.<para>
	/// Working modus:
	/// First the start of each SP statement is marked (SP header, SP statement starter or token after a delimiter).
	/// Next the end of each SP statement is detected:
	/// <code>
	/// - delimiter which is not the end of an SQL or DDL statement
	/// - last token which is not the end of an SQL or DDL statement
	/// - token followed by the start of an SQL, SP or DDL statement
	/// </code>
	/// Finally all other tokens are marked as inside the SP statement and assigned to their SP statement.
	/// </para>
	/// </summary>
	public class InSP
	{
	    
	    private static TokenList tokenlist;

	    private static bool startFound = false;

        /// <summary>
        /// Initialising this class.
        /// </summary>
        /// <param name="tl"> current tokenlist</param>
	    public static void init(TokenList tl)
	    {
		    tokenlist = tl;
	    }
        /// <summary>
        /// Parse for end of SP.
        /// </summary>
        /// <param name="values">tokens to skip eg. comments</param>
	    public static void parseEndSP(params Skip[] values)
	    {
		    tokenlist.resetLoopIndex();
		    while (tokenlist.hasMoreTokens())
		    {
			    Token t = tokenlist.getNextAfterHasMore(values);
			    if (t.roleStmt.isStartSP())
			    {
				    startFound = true;
			    }
			    else
			    {
				    if (startFound)
				    {
					    parseEndSP(t);
				    }
				    if (t.roleStmt.isEndSP())
				    {
					    startFound = false;
				    }
			    }
		    }
	    }
        /// <summary>
        /// Parse for start of SP
        /// </summary>
        /// <param name="values">tokens to skip eg. comments</param>
	    public static void parseStartSP(params Skip[] values)
	    {
		    tokenlist.resetLoopIndex();
		    while (tokenlist.hasMoreTokens())
		    {
			    parseStartSP(tokenlist.getNextAfterHasMore(values));

		    }
	    }

	    private static void parseStartSP(Token token)
	    {
		    if (token.isAlso(KG.SP_HEADER, KG.SP_STMT_STARTER))
		    {
			    token.roleStmt.setStartSP();
			    return;
		    }
		    if (token.getLastNonEmpty().roleToken.isDelimiter())
		    {
			    token.roleStmt.setStartSP();
			    return;
		    }
	    }

        /// <summary>
        /// Parse tokens for roles.
        /// 
        /// inSp  = True
        /// </summary>
        /// <param name="skipValues">tokens to skip eg. comments</param>
	    public static void parseinSP(params Skip[] skipValues)
	    {
		    tokenlist.resetLoopIndex();
		    while (tokenlist.hasMoreTokens())
		    {
			    parseinSP(tokenlist.getNextAfterHasMore(skipValues));
		    }
	    }

	    private static void parseinSP(Token token)
	    {
		    if (token.roleStmt.isStartSP())
		    {
			    return;
		    }
		    if (token.roleStmt.isEndSP())
		    {
			    return;
		    }
		    token.roleStmt.setInSP();
	    }


	    /// <summary>
	    ///	Search for Body end token. 
	    /// </summary>
	    /// <param name="token"> token to check </param>
	    public static void parseEndSP(Token token)
	    {
			if (token.getLastNonEmpty().roleStmt.isEndSP())
			{
				return;
			}
			if (token.roleToken.isDelimiter() && !token.roleStmt.isEndSQL() && !token.roleStmt.isEndDDL())
			{
				token.roleStmt.setEndSP();
				return;
			}
		    if (token.isLastToken() && !token.roleStmt.isEndSQL() && !token.roleStmt.isEndDDL())
		    {
				token.roleStmt.setEndSP();
				return;
		    }
		    Token tNext = tokenlist.getNextNoComment(token);
			if (tNext.roleStmt.isStartSQL())
			{
				token.roleStmt.setEndSP();
				return;
			}
			if (tNext.roleStmt.isStartSP())
			{
				token.roleStmt.setEndSP();
				return;
			}
			if (tNext.roleStmt.isStartDDL())
			{
				token.roleStmt.setEndSP();
				return;
			}
	    }

	    public static void parseInSPAndAssignTokens(params Skip[] skipValues)
	    {
		    parseinSP(skipValues);
		    assignTokens(skipValues);
	    }

	    private static void assignTokens(params Skip[] skipValues)
	    {
		    tokenlist.resetLoopIndex();
		    while (tokenlist.hasMoreTokens())
		    {
			    assignToken2SPStatement(tokenlist.getNextAfterHasMore(skipValues));
		    }
	    }

	    private static void assignToken2SPStatement(Token token)
	    {
		    if (token.roleStmt.isStartSP())
		    {
			    token.setSPS(token);
			    return;
		    }
		    if (token.getLastNoComment().roleStmt.isEndSP())
		    {
			    return;
		    }
		    if (token.roleToken.isDelimiter() && token.getLastNoComment().isCloseSQLBracket())
		    {
			    token.roleStmt.setEndSP();
			    token.setSPS(token.searchLastTokenWithKwg(KG.SP_STMT_STARTER));
			    return;
		    }
		    token.setSPS(token.isCloseSQLBracket() ? token.getBracket().getStartToken().getSPS() : token.getLastNonEmpty().getSPS());
	    }
    }
}
