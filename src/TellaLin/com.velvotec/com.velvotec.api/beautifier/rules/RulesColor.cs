/*
 * Assigns each token a color group from its role and the keyword category it matches.
 * applyColorRules starts from a default and lets later checks overwrite earlier ones, so the last
 * matching rule decides. Tokens in SP and SQL/DDL statements go to the two private helpers, and
 * brackets are colored by nesting depth after all other rules. init stores the token list and its
 * options in static fields.
 */
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api.beautifier.rules
{
    public class RulesColor
    {

        /// <summary>
        /// Size of the bracket color cycle: nesting level N uses group N % 8, so levels 1 and 9
        /// share a color.
        /// </summary>
        private static sbyte nbrBracketColors = 8;
        private static OptionsApi gui;
        private static TokenList tokenlist;

        public static void init(TokenList tl)
        {
            tokenlist = tl;
            gui = tl.getGui();
        }

        private RulesColor()
        {
        }

        public static void applyColorRules(Token token)
        {
            // Reset first, so a token that no rule below matches ends with the default group.
            token.color.setColorGroup(TokenColorGroup.DEFAULT_04);

            // Every token after the first in a token group copies the first token's group, so the
            // whole group shows one color. Name tokens skip this and are colored on their own.
            if (token.roleToken.isInTokenGroupNotFirst() && !token.roleToken.isName())
            {
                token.color.setColorGroup(token.group.getFirstToken().color.getColorGroup());
            }
            else
            {

                // These three checks do not exclude one another, and a later match overwrites an
                // earlier one, so literal beats para comment, which beats line comment.
                if (token.roleToken.isInLineComment())
                {
                    token.color.setColorGroup(TokenColorGroup.LINECOMMENT_03);
                }
                if (token.roleToken.isInParaComment())
                {
                    token.color.setColorGroup(TokenColorGroup.BLOCKCOMMENT_05);
                }
                if (token.roleToken.isInLiteral())
                {
                    token.color.setColorGroup(TokenColorGroup.GROUPLITERAL_07);
                }

                // Outside the format zone, the comment, literal or default color set above is
                // final.
                if (token.roleToken.isNotInFormatZone())
                {
                    return;
                }

                // If a token reports both SP and SQL/DDL, the SQL helper runs second and its group
                // stands.
                if (token.roleStmt.isInSP())
                {
                    applyColorSPToken(token);
                }
                if (token.roleStmt.isInSQLorDDL())
                {
                    applyColorSqlToken(token);
                }

                if (token.eq("("))
                {
                    // Brackets are colored after the keyword rules, so they always get the depth
                    // color. E.g. bracket level 10 gives group 10 % 8 = 2.
                    token.color.setColorGroup((sbyte)(token.getBracketLevel() % nbrBracketColors));
                }
                if (token.eq(")"))
                {
                    token.color.setColorGroup((sbyte)(token.getBracketLevel() % nbrBracketColors));
                }
            }
        }

        private static void applyColorSPToken(Token token)
        {
            // Tokens matching KG.SP_STMT_STARTER or KG.SP_HEADER get the master color and other
            // keywords the reserved-word color. A nonkeyword keeps the color already set.
            if (token.isAlso(KG.SP_STMT_STARTER, KG.SP_HEADER))
            {
                token.color.setColorGroup(TokenColorGroup.MASTERKEYWORD_06);
            }
            else if (token.isKeyword())
            {
                token.color.setColorGroup(TokenColorGroup.RESERVEDWORD_02);
            }
        }

        private static void applyColorSqlToken(Token token)
        {
            // Checked in priority order, and the first match wins. The order is master/header
            // words and KN.JOIN, then structure words, then functions, then the CASE parts, then
            // any other keyword. A nonkeyword matching none keeps its earlier color.
            if (token.isAlso(KG.SQL_MASTER, KG.DDL_HEADER) || token.isAlso(KN.JOIN))
            {

                token.color.setColorGroup(TokenColorGroup.MASTERKEYWORD_06);
            }
            else if (token.eq(KG.SQL_STRUCTURE))
            {
                token.color.setColorGroup(TokenColorGroup.STRUCTUREKEYWORD_08);
            }
            else if (token.eq(KG.SQL_FUNCTION))
            {
                token.color.setColorGroup(TokenColorGroup.RESERVEDWORD_02);
            }
            else if (token.isAlso(KN.CASE, KN.CASE_WHEN, KN.CASE_THEN, KN.CASE_ELSE, KN.CASE_END))
            {
                token.color.setColorGroup(TokenColorGroup.CASE_11);
            }
            else
            {
                if (token.isKeyword())
                {
                    token.color.setColorGroup(TokenColorGroup.RESERVEDWORD_02);
                }
            }

        }

    }
}
