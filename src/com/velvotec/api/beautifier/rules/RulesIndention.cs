using com.velvotec.api.enums;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using System;
using System.Linq;

namespace com.velvotec.api.beautifier.rules
{
    /// <summary>
    /// Contains all rules for indenting tokens </summary>
    /// <seealso cref= com.velvotec.api.beautifier.rules.RulesAlignment </seealso>
    public class RulesIndention
    {
        static OptionsApi gui = null;
        static TokenList tokenlist;

        RulesIndention()
        {
        }

        /// <summary>
        /// initializes indentation, tokenlist is now available for indention
        /// </summary>
        public static void init(TokenList tl)
        {
            tokenlist = tl;
            gui = tokenlist.getGui();
        }

        /// <summary>
        /// Applies indentation of one single Token -- neighbours in line still not set
        /// </summary>
        /// <param name="token"> the Token to check </param>
        public static void applyFinal(Token token)
        {
            if (token.ind.isLockedIndent())
            {
                return;
            }

            alignTokenAfterEndSQL(token);
            if (token.ind.isLockedIndent())
            {
                return;
            }

            Token tokenLast = tokenlist.getLast(token);

            //Possible with MicroSoftSQLServer
            //
            //  create procedure sp12(@param1 int, @param2 int) as
            //  begin
            //  END   --> end is not locked
            //
            //  insert @table
            //  select tonr, mail from tt where tonr => @param1 and tonr <= @param2;
            //
            //  solution: take the next
            //  PrimaryIndentation of the next one is only by the trigger (TRIGGERACTION = END) locked
            //  END
            //  (TOKENLAST) <- PrimaryIndentation of begin
            //  insert (TOKEN)
            token.ind.setPrimaryIndent(tokenLast.ind.getPrimaryIndent());

            indentBr2Cursor(token);
            applyCalculatedIndents(tokenLast, token);
        }

        public static int getAutoIndent(Token token)
        {
            if (token.roleStmt.isInSQL())
            {
                if (!token.isAlso(KG.LOCAL))
                {
                    if (token.getSQL().getMasterKeyword().ind.getPrimaryIndent() == token.ind.getPrimaryIndent())
                    {
                        com.velvotec.api.enums.gui.SQLAutoIndent dummy = com.velvotec.api.enums.gui.SQLAutoIndent.getFromString(gui.get(Option.GEN_SQL_AUTO_IND));
                        switch (dummy.innerEnumValue)
                        {
                            case com.velvotec.api.enums.gui.SQLAutoIndent.InnerEnum.NONE:
                                return gui.getSpacesPerLvl();

                            case com.velvotec.api.enums.gui.SQLAutoIndent.InnerEnum.BIG:
                                return token.getSQL().getStructureLengthLong() + 1;

                            case com.velvotec.api.enums.gui.SQLAutoIndent.InnerEnum.SMALL:
                                return token.getSQL().getStructureLengthSmall() + 1;

                            default:
                                return gui.getSpacesPerLvl();
                        }
                    }
                }
            }
            return gui.getSpacesPerLvl();
        }

        private static void applyCalculatedIndents(Token tokenLast, Token token)
        {
            //collect the indentations
            int dummy2 = tokenLast.ind.getIndentLevelsAfterT();
            int dummy1 = token.ind.getIndentLevelsBeforeT();

            int indentLvl;

            //do we have both indentations after(+) and before(-)
            if ((dummy2 < 0) == (dummy1 < 0))
            {
                indentLvl = Math.Max(dummy2, dummy1);
            }
            else
            {
                indentLvl = dummy2 + dummy1;
            }

            token.ind.addPrimaryIndent(indentLvl * getAutoIndent(token));
        }

        /// <summary>
        /// indents primary column to cursor of a BR Token Special: cursor is in line of BR token, not in line of BR-close token </summary>
        /// <param name="token"> </param>
        protected internal static bool indentBr2Cursor(Token token)
        {
            if (token.eq("("))
            {
                com.velvotec.api.tokens.Bracket b = token.getBracket();
                if (b.isPrimaryIndentToCursor())
                {
                    int x = tokenlist.getLast(token).now.getLineLength() + 1;
                    token.ind.setPrimaryIndent(x);
                    return true;
                }
            }

            Token t = tokenlist.getLast(token);
            com.velvotec.api.tokens.Bracket b2 = t.getBracket();
            if ((t.eqInFormatZoneIgnoreCase(")")) && b2.isPrimaryIndentToCursor())
            {
                Token tBr = tokenlist.getFirstBeforeBracket(t);
                token.ind.setPrimaryIndent(tBr.ind.getPrimaryIndent());
                return true;
            }

            return false;
        }

        /// <summary>
        /// In applyFinal():
        /// 1) after ) there is a ';' or ','. It can be locked in primary indentation
        /// 2) after 'end' in Oracle/PLSQL/FxScript there is a following ';' . This can be set. But must be locked before 1)
        /// 3) when tLast is a ';'or a ',' and the current Token is not a comment, the indentation can be calculated regular
        /// 4) when tLast.roleStmt().isEND_ROOT_SQL_NOCOMMENT_NOSEMICOLON() then align exact with setBegin-Token and don't add indentation </summary>
        /// <param name="token"> </param>
        protected internal static void alignTokenAfterEndSQL(Token token)
        {
            if (token.roleToken.isInComment() && !token.roleToken.isStartComment())
            {
                return;
            }

            if (token.roleToken.isInLiteral() && !token.roleToken.isStartLiteral())
            {
                return;
            }

            Token tLast = tokenlist.getLast(token);
            if (tLast.roleStmt.isEndRootSQLorDDL())
            {
                token.ind.alignAndLock(tLast.getItsRootSql().getMasterKeyword(), 0);
            }
            else if (tLast.roleStmt.isEndSQL())
            {
                if (tLast.eqInFormatZoneIgnoreCase(")"))
                {
                    com.velvotec.api.tokens.Bracket b = tLast.getBracket();
                    if (b.isSurroundsSQL())
                    {
                        Token tBegin = tokenlist.getFirstBeforeBracket(tLast);
                        if (token.roleStmt.isStartSQLorDDL())
                        {
                            token.ind.alignAndLock(tBegin.getSQL().getMasterKeyword(), 0);
                        }
                        else
                        {
                            token.ind.alignAndLock(tBegin, 0);
                        }
                    }
                    else
                    {
                        token.ind.alignAndLock(tLast.getSQL().getMasterKeyword(), 0);
                    }
                }
                else
                {
                    token.ind.alignAndLock(tLast.getSQL().getMasterKeyword(), 0);
                }
            }
        }
    }
}
