using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;
using com.velvotec.api.options;
using com.velvotec.api.tokens;

namespace com.velvotec.api.parser.anchor
{
    /// <summary>
    /// Parser for categories of bracket.
    /// Working-modus: <para>
    /// Search in tokenlist for open-brackets and check tokens before open-brackets;
    /// or
    /// Search in tokenlist for specific strings (eg. OBJECT).
    /// </para><para>
    /// The attributes of brackets are needed by methods in other layers such as mark indents etc..
    /// </para>
    /// </summary>
    public class BracketCategory
	{
		/// <summary>  current tokenlist </summary>
		protected internal static TokenList tokenlist;

        private static BracketCategory parser;
        private static OptionsApi gui;

        /// <summary>
        /// Initialising this class.
        /// </summary>
        /// <param name="tl"> current tokenlist</param>
        public static void init(TokenList tl)
        {
            tokenlist = tl;
            gui = tl.getGui();
            switch (gui.getDb().innerEnumValue)
            {
                case DB.InnerEnum.MYSQL:
                case DB.InnerEnum.MARIADB:
                case DB.InnerEnum.AURORA:
                    parser = new MySQL();
                    break;
                case DB.InnerEnum.ORACLE:
                case DB.InnerEnum.SAPHANA:
                    parser = new Oracle();
                    break;
                default:
                    parser= new BracketCategory();
                    break;
            }
        }
        /// <summary>
        /// Categorise brackets, which surrounds SQL.Parser for surrounds brackets in SQL.
        /// </summary>
        /// <param name="values">tokens to skip eg. COMMENT</param>
		public static void parseBrSurroundsSQL(params Skip[] values)
		{
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				Token t = tokenlist.getNextAfterHasMore(values);
				Bracket bracket = t.getBracket();
				if (bracket.getIndex() == 0)
				{
					continue;
				}

				if (t.isAlso(KG.SQL_MASTER) || t.isAlso(KN.WITH_CTE))
				{
					if (t.getLastNoComment().eq("("))
					{
						bracket.setSurroundsSQL(true);
						bracket.setSurroundsCommaList(true);
						bracket.setPrimaryIndentToCursor(gui.ist(Option.ALI_SELECT2BRACKET));
						bracket.setPrimaryIndentIncreaseAfter(gui.ist(Option.IND_AFT_SELECTBR));
						t.key.setSurroundedByBracket(true);
					}
				}
			}
		}

        /// <summary>
        /// Categorise brackets for SQL always used categories.
        /// </summary>
        /// <param name="skipValues">tokens to skip eg. COMMENT</param>
		public static void parseBracketCategorySQL(params Skip[] skipValues)
		{
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				Token t = tokenlist.getNextAfterHasMore(skipValues);
				if (t.eq("("))
				{
					parser.parseOpenBracketInSQL(t);
				}
				else
				{
					parser.parseTokenInBracket(t);
				}
			}
		}

        /// <summary>
        /// check token for token-specific brackets (e.g. LogParms).
        /// </summary>
        /// <param name="token">token to check</param>
		protected internal virtual void parseTokenInBracket(Token token)
		{

        }

        /// <summary>
        /// Categorise brackets for stored procedures always used categories.
        /// </summary>
        /// <param name="skipValues">tokens to skip eg. COMMENT</param>
        public static void parseBracketCategorySP(params Skip[] skipValues)
		{
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				Token t = tokenlist.getNextAfterHasMore(skipValues);
				parser.parseBracketCategorySP(t);
			}
		}

        /// <summary>
        /// Categorise brackets for DDL always used categories.
        /// </summary>
        /// <param name="skipValues">tokens to skip eg. COMMENT</param>
        public static void parseBracketCategoryDDL(params Skip[] skipValues)
		{
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				Token t = tokenlist.getNextAfterHasMore(skipValues);
				parser.parseBracketCategoryDDL(t);
			}
		}

		public static void parseBracketCategoryFromRegexAction(params Skip[] skipValues)
		{
			tokenlist.resetLoopIndex();
			while (tokenlist.hasMoreTokens())
			{
				Token t = tokenlist.getNextAfterHasMore(skipValues);
				MatchAction matchAction = t.key.getMatchedKeywordActions();
				if (matchAction == null)
				{
					continue;
				}
				if (matchAction.getActions().Contains(RegexAction.NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST))
				{
					Bracket bracket = tokenlist.getNextBracketInSameStmt(t);
					if (bracket.getIndex() == 0 || bracket.getStartToken().getLastNoComment().isAlso(KG.VAR_TYPE))
					{
						continue;
					}
                    bracket.setSurroundsSPParms(true);
                    bracket.setSurroundsCommaList(true);
                    bracket.setPrimaryIndentIncreaseBefore(true);
                    bracket.setPrimaryIndentIncreaseAfter(true);
                    if (bracket.getNbrCommas() > 0)
                    {
                        bracket.setLB(true, true);
                    }
                }
				if (matchAction.getActions().Contains(RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST))
				{
					Bracket bracket = tokenlist.getNextBracketInSameStmt(t);
					if (bracket.getIndex() == 0 || bracket.getStartToken().getLastNoComment().isAlso(KG.VAR_TYPE))
					{
						continue;
					}
                    bracket.setSurroundsCommaList(true);
                    bracket.setPrimaryIndentIncreaseBefore(true);
                    bracket.setPrimaryIndentIncreaseAfter(true);
                    if (bracket.getNbrCommas() > 0)
                    {
                        bracket.setLB(true, true);
                    }
                }
			}
		}

        /// <summary>
        /// Assign bracket-categories to open-brackets in SQL.
        /// </summary>
        /// <param name="tOpenBr">token to check</param>
		protected internal virtual void parseOpenBracketInSQL(Token tOpenBr)
		{
			Bracket cBr = tOpenBr.getBracket();
			if (cBr.isSurroundsSQL())
			{
				return;
			}

			Token tLastNoBrNoComment = tOpenBr.getLastNoBracketNoComment();
			Token masterKeywordSQL = tOpenBr.getMasterKeywordSQL();
			Bracket masterBracketSQL = masterKeywordSQL.getBracket();

			if (masterKeywordSQL.isAlso(KN.WITH_CTE) && masterBracketSQL.getLevel() == cBr.getLevel() - 1)
			{
				cBr.setSurroundsCTECols(true);
				cBr.setSurroundsCommaList(true);
                cBr.setPrimaryIndentIncreaseAfter(true);
                cBr.setLB(true, true);

            }

            if (tLastNoBrNoComment.isAlso(KG.MY_SQL_FUNCTION, KN.MY_SQLFUNCTION_GROUP1))
            {
                cBr.setSurroundsFunctionList(true);
                cBr.setSurroundsCommaList(true);
                cBr.setPrimaryIndentToCursor(true);
                cBr.setLB(gui.ist(Option.LBB_FUNCTIONLIST1_OPENBRACKET), gui.ist(Option.LBA_FUNCTIONLIST1_OPENBRACKET));
                cBr.setPrimaryIndentIncreaseAfter(gui.ist(Option.IND_FUNCTIONLIST1));
                return;
            }
            if (tLastNoBrNoComment.isAlso(KG.MY_SQL_FUNCTION, KN.MY_SQLFUNCTION_GROUP2))
            {
                cBr.setSurroundsFunctionList(true);
                cBr.setSurroundsCommaList(true);
                cBr.setPrimaryIndentToCursor(true);
                cBr.setLB(gui.ist(Option.LBB_FUNCTIONLIST2_OPENBRACKET), gui.ist(Option.LBA_FUNCTIONLIST2_OPENBRACKET));
                cBr.setPrimaryIndentIncreaseAfter(gui.ist(Option.IND_FUNCTIONLIST2));
                return;
            }
            if (tLastNoBrNoComment.isAlso(KG.MY_SQL_FUNCTION, KN.MY_SQLFUNCTION_GROUP3))
            {
                cBr.setSurroundsFunctionList(true);
                cBr.setSurroundsCommaList(true);
                cBr.setPrimaryIndentToCursor(true);
                cBr.setLB(gui.ist(Option.LBB_FUNCTIONLIST3_OPENBRACKET), gui.ist(Option.LBA_FUNCTIONLIST3_OPENBRACKET));
                cBr.setPrimaryIndentIncreaseAfter(gui.ist(Option.IND_FUNCTIONLIST3));
                return;
            }
            if (tLastNoBrNoComment.isAlso(KG.MY_SQL_FUNCTION))
            {
                cBr.setSurroundsFunctionList(true);
                cBr.setSurroundsCommaList(true);
                cBr.setPrimaryIndentToCursor(true);
                cBr.setLB(false, false);
                return;
            }

            // using-parms in merge;

            if (tLastNoBrNoComment.isAlso(KN.MERGE_USING) && tOpenBr.getNextNoBracketNoComment().isAlso(KN.MERGE_VALUES)) {

				cBr.setSurroundsCommaList(true);
                cBr.setPrimaryIndentIncreaseAfter(true);
                cBr.setLB(true, false);

				return;
			}

			// join-parms in join
			if (tLastNoBrNoComment.getCurrentOrLastLogical().isAlso(KN.JOIN) && tOpenBr.getNextNoBracketNoComment().isAlso(KN.JOIN_VALUES))
			{
				cBr.setSurroundsCommaList(true);
                cBr.setPrimaryIndentIncreaseAfter(true);
                cBr.setLB(true, true);

				return;
			}

			// from-parms in from-subqueries
			if (tLastNoBrNoComment.isAlso(KN.FROM) && tOpenBr.getNextNoBracketNoComment().isAlso(KN.FROM_VALUES))
			{
				cBr.setSurroundsCommaList(true);
                cBr.setPrimaryIndentIncreaseAfter(true);
                cBr.setLB(true, true);
				
				return;
			}

			// only the first bracket-level of insert-values creates new indentlvl (multiple times); same as lbafterbr and lbberfore
			if (masterKeywordSQL.isAlso(KN.INSERT) && masterKeywordSQL.getBracketLevel() == tOpenBr.getBracketLevel() - 1) {
				
				cBr.setSurroundsInsertValues(true);
				cBr.setSurroundsCommaList(true);
                cBr.setLB(true, true);
                
				return;
			}

			if (tLastNoBrNoComment.isAlso(KN.WHERE, KN.CASE, KN.HAVING, KN.AND_OR, KN.JOIN_ON, KN.MERGE_USING_ON, KN.NOT))
			{
				cBr.setSurroundsCondition(true);
				cBr.setSurroundsCommaList(false);
				
				return;
			}
			if (tOpenBr.getNextNoBracketNoComment().isAlso(KN.CASE))
			{
				cBr.setSurroundsCase(true);
                cBr.setPrimaryIndentIncreaseAfter(true);
                cBr.setLB(true, true);
                
				return;
			}
			if (tLastNoBrNoComment.isAlso(KN.OVER))
			{
				cBr.setSurroundsAnalytic(true);
                if (gui.ist(Option.LB_STACKANALYTIC) && gui.ist(Option.LBB_ANALYTICPARTITIONBY))
                {
                    cBr.setSurroundsCommaList(true);
                }
            }
		}
        /// <summary>
		/// Assign bracket-categories to open-brackets in stored procedure.
		/// </summary>
		/// <param name="token"> token to check</param>
		protected internal virtual void parseBracketCategorySP(Token token)
		{

        }
        /// <summary>
        /// Assign bracket-categories to open-brackets in DDL.
        /// </summary>
        /// <param name="token">token to check</param>
        protected internal virtual void parseBracketCategoryDDL(Token token)
		{
			Bracket cBr = token.getBracket();
			if (!token.eq("("))
			{
				return;
			}
			Token masterKeywordDDL = token.getDDL();

			// create table tablename (rowlist) or // table with ddcl_create_parms
			if (masterKeywordDDL.isAlso(KN.CREATE_TABLE, KN.CREATE_INDEX) && masterKeywordDDL.getBracketLevel() == token.getBracketLevel() - 1)
			{
				cBr.setSurroundsCommaList(true);
				cBr.setSurroundsDDLCreateParms(true);
				
				return;
			}
		}

        /// <summary>
        /// Bracket categories for MySQL, MariaDB and Aurora.
        /// </summary>
        public class MySQL : BracketCategory
        {
            /// <summary>
            /// Assign bracket-categories to open-brackets of object/record in stored procedure.
            /// </summary>
            /// <param name="token">token to check</param>
            protected internal override void parseBracketCategorySP(Token token)
            {
                if (!token.eq("("))
                {
                    return;
                }
                Token tLastNoBrNoComment = token.getLastNoBracketNoComment();
                Bracket cBr = token.getBracket();
                if (tLastNoBrNoComment.eqLc(new string[] { "object", "record" }))
                {
                    cBr.setSurroundsCommaList(true);
                }
            }
        }

        /// <summary>
        /// Bracket categories for Oracle and SAP HANA.
        /// </summary>
        public class Oracle : BracketCategory
        {
            /// <summary>
            /// Assign bracket-categories to open-brackets in SQL, also for XML functions.
            /// </summary>
            /// <param name="token">token to check</param>
            protected internal override void parseOpenBracketInSQL(Token token)
            {
                base.parseOpenBracketInSQL(token);
                Bracket cBr = token.getBracket();
                if (token.getLastNoBracketNoComment().eqLc(new string[] { "xmltable", "xmlexists" }))
                {
                    cBr.setForXML(true);
                    cBr.setSurroundsCommaList(true);
                    return;
                }
            }

            /// <summary>
            /// Brackets with named parameters ('=>') get a comma list with line breaks.
            /// </summary>
            /// <param name="token">token to check</param>
            protected internal override void parseTokenInBracket(Token token)
            {
                if (token.eq("=>"))
                {
                    Bracket cBr = token.getBracket();
                    cBr.setSurroundsCommaList(true);
                    cBr.setPrimaryIndentIncreaseAfter(true);
                    cBr.setLB(true, true);
                    cBr.setPrimaryIndentToCursor(true);
                }
            }

            /// <summary>
            /// Assign bracket-categories to named parameters and object/record brackets in stored procedure.
            /// </summary>
            /// <param name="token">token to check</param>
            protected internal override void parseBracketCategorySP(Token token)
            {
                Bracket cBr = token.getBracket();
                if (token.eq("=>"))
                {
                    cBr.setSurroundsSPParms(true);
                    cBr.setSurroundsCommaList(true);
                    cBr.setPrimaryIndentToCursor(true);
                    return;
                }
                if (!token.eq("("))
                {
                    return;
                }
                if (token.getLastNoBracketNoComment().eqLc(new string[] { "object", "record" }))
                {
                    cBr.setSurroundsSPParms(true);
                    cBr.setSurroundsCommaList(true);
                    cBr.setPrimaryIndentIncreaseAfter(true);
                    return;
                }
            }
        }
    }
}
