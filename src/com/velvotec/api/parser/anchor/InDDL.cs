using com.velvotec.api.enums;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.anchor
{
	/// <summary>
	/// Sets anchors in the DDL statements which will later be used for alignment.
	/// </summary>

	public class InDDL
	{

		private static tokens.token.TokenList tokenlist;

		public static void init(tokens.token.TokenList tl) {
			tokenlist = tl;
		}

		public static void parseStartDDL(params Skip[] skipValues)
		{
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				parseStartDDL(tokenlist.getNextAfterHasMore(skipValues));
			}
		}

		/// <summary>
		/// Marks the token that starts a DDL statement.
		/// </summary>
		/// <param name="token"> </param>
		private static void parseStartDDL(Token token) {
		    if (    token.isAlso(KG.DDL_MASTER) ) {
				    token.roleStmt.setStartDDL();
				    return;
			    }
		}


	    private static void parseinDDL() {
		    tokenlist.resetLoopIndex();
		    while (tokenlist.hasMoreTokens()) {
			    parseinDDL(tokenlist.getNextAfterHasMore());
		    }
	    }

		/// <summary>
		/// Preliminary marking of all tokens inDDL
		/// </summary>
		/// <param name="token"> </param>
		private static void parseinDDL(Token token) {

			if ( token.roleStmt.isStartDDL() ) { // skip this line and go to the next
				return;
			}
			else if ( token.getLastNonEmpty().roleStmt.isEndDDL() ) {
				return;
			}
			else if ( token.roleStmt.isEndDDL() ) {  // skip this line and go to the next
				return;
			}
			else if ( token.getLastNonEmpty().roleStmt.isInDDL() ) {
				token.roleStmt.setInDDL();
			}
		}


		private static bool startFound = false;
		/// <summary>
		/// Marks the tokens that end the DDL statements.
		/// </summary>
		/// <param name="values"> </param>
		public static void parseEndDDL(params Skip[] values) {
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				Token token = tokenlist.getNextAfterHasMore(values);
				if (token.roleStmt.isStartDDL()) {
					startFound = true;
					continue;
				}
				if (startFound) {
					parseEndDDL(token);
				}
				if ( token.roleStmt.isEndDDL() ) {
					startFound = false;
				}
			}
		}

		private static void parseEndDDL(Token token) {
		    if (    token.roleToken.isEndTokenGroup()
				 && token.group.getFirstToken().roleStmt.isStartDDL() 
				 && token.group.contains(RegexAction.COMPLETE_STATEMENT) ) {
				token.roleStmt.setEndDDL();
				return;
			} else if ( token.roleToken.isDelimiter() ) {  //; delimiter, has higher priority
				token.roleStmt.setEndDDL();
				return;
			} else if ( token.isLastToken() ) {   // last token before EOF
				token.roleStmt.setEndDDL();
				return;
			}
		}

		public static void parseInDDL() {
			parseinDDL();
			assignTokens();
		}

		private static void assignTokens() {
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens()) {
				assignToken2DDL(tokenlist.getNextAfterHasMore());
			}
		}

		private static void assignToken2DDL(Token token) {
		    if (    token.roleStmt.isStartDDL() ) {
				    token.setDDL(token);
				    return;
			    }
		    if (    token.getLastNonEmpty().roleStmt.isEndDDL() ) {
				    return;
			    }
			token.setDDL(token.getLastNonEmpty().getDDL());
		}


	}
}
