/*
 * Assigns a color group to tokens for syntax-colored output, using static state shared by all
 * callers. init must run first to store the token list and its options. applyColorRules() then
 * walks the list, skipping frozen-zone tokens. The per-token overload overrides a default for
 * comments, literals, grouped tokens and names, otherwise dispatches by statement kind and finally
 * colors brackets by nesting depth.
 */
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.tokens.token;
using Option = com.velvotec.api.options.Option;

namespace com.velvotec.api.beautifier {
  public class RulesColor {
    /// <summary>
    /// Bracket colors cycle through groups 0 to 7, chosen by bracket level modulo this count.
    /// </summary>
    private static sbyte    nbrBracketColors = 8;
    private static OptionsApi gui;
    private static TokenList  tokenlist;

    /// <summary>
    /// Until this runs, the static fields are null and applyColorRules() throws.
    /// </summary>
    public static void init(TokenList tl) {
      tokenlist = tl;
      gui       = tl.getGui();
    }

    public static void applyColorRules() {
      // Does nothing when SQL coloring is off or the whole statement is excluded from formatting.
      if (!gui.ist(Option.COLOR_SQL) || gui.ist(Option.NOFORMATWHOLESQL)) {return;}
      // Rewinds the list so each call starts at the first token.
      tokenlist.resetLoopIndex();
      while (tokenlist.hasMoreTokens()) {
        applyColorRules(tokenlist.getNextAfterHasMore(Skip.IS_IN_FROZEN_ZONE));
      }
    }

    private RulesColor() { }

    public static void applyColorRules(Token token) {
      // The default is set first so a token that matches no later rule still has a group.
      token.color.setColorGroup(TokenColorGroup.DEFAULT_04);

      if (token.roleToken.isInLineComment()) {
        token.color.setColorGroup(TokenColorGroup.LINECOMMENT_03);
        return;
      }
      if (token.roleToken.isInParaComment()) {
        token.color.setColorGroup(TokenColorGroup.BLOCKCOMMENT_05);
        return;
      }
      if (token.roleToken.isInLiteral()) {
        token.color.setColorGroup(TokenColorGroup.GROUPLITERAL_07);
        return;
      }
      // Copies the first token's current group so the whole group shares one color, so that token
      // should already be colored. Names are excluded here and handled next.
      if (token.roleToken.isInTokenGroupNotFirst() && !token.roleToken.isName()) {
        token.color.setColorGroup(token.group.getFirstToken().color.getColorGroup());
        return;
      } // endif
      if (token.roleToken.isName()) {
        token.color.setColorGroup(TokenColorGroup.GROUPLITERAL_07);
        return;
      }
      if (token.roleToken.isNotInFormatZone()) {return;}
      // These checks are not exclusive: a later match overwrites an earlier one.
      if (token.roleStmt.isInSP())  {applyColorSPToken(token);  }
      if (token.roleStmt.isInDDL()) {applyColorDDLToken(token); }
      if (token.roleStmt.isInSQL()) {applyColorSqlToken(token); }
      // Brackets override any keyword color: level 10 gives 10 % 8 = 2.
      if (token.eq("(")) {token.color.setColorGroup((sbyte)(token.getBracketLevel() % nbrBracketColors));}
      if (token.eq(")")) {token.color.setColorGroup((sbyte)(token.getBracketLevel() % nbrBracketColors));}
    } // end method

    private static void applyColorSPToken(Token token) {
      if (token.isAlso(KG.SP_HEADER)) {
        token.color.setColorGroup(TokenColorGroup.MASTERKEYWORD_06);
      } else if (token.isAlso(KG.SP_STMT_STARTER)) {
        token.color.setColorGroup(TokenColorGroup.RESERVEDWORD_02);
      } else if (token.isKeyword()) {
        token.color.setColorGroup(TokenColorGroup.RESERVEDWORD_02);
      }
    }

    private static void applyColorDDLToken(Token token) {
      if (token.isAlso(KG.DDL_MASTER)) {
        token.color.setColorGroup(TokenColorGroup.MASTERKEYWORD_06);
      } else if (token.isAlso(KG.DDL_STRUCTURE)) {
        token.color.setColorGroup(TokenColorGroup.STRUCTUREKEYWORD_08);
      } else if (token.isKeyword()) {
        token.color.setColorGroup(TokenColorGroup.RESERVEDWORD_02);
      }
    }

    private static void applyColorSqlToken(Token token) {
      // JOIN is colored like the master keywords.
      if (token.isAlso(KG.SQL_MASTER) || token.isAlso(KN.JOIN)) {
        token.color.setColorGroup(TokenColorGroup.MASTERKEYWORD_06);
      }
      else if (token.eq(KG.SQL_STRUCTURE)) {
        token.color.setColorGroup(TokenColorGroup.STRUCTUREKEYWORD_08);
      }
      else if (token.eq(new []{KG.SQL_FUNCTION, KG.MY_SQL_FUNCTION})) {
        token.color.setColorGroup(TokenColorGroup.RESERVEDWORD_02);
      }
      else if (token.isAlso(new []{KN.CASE, KN.WHEN_CASE, KN.THEN_CASE, KN.ELSE_CASE, KN.END_CASE})) {
        token.color.setColorGroup(TokenColorGroup.CASE_11);
      }
      else if (token.isKeyword()) {
        token.color.setColorGroup(TokenColorGroup.RESERVEDWORD_02);
      }
    }
  } // end class
} // end package
