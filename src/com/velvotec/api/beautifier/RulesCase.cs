using System;
using System.Text.RegularExpressions;
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;
using Option = com.velvotec.api.options.Option;

namespace com.velvotec.api.beautifier {
  public class RulesCase {
    private static OptionsApi              gui;
    private static TokenList               tokenlist;

    public static void init(TokenList tl) {
      tokenlist = tl;
      gui       = tl.getGui();
    }

    /// <summary>
    /// This method handles the case conversion (upper lower camel ...) between tokens
    /// which are not protected by single quotes
    /// </summary>
    public static void applyGuiLowerUpperCase(Token token) {
      if (!token.roleToken.isInFormatZone()) {return;}
      if (gui.ist(CaseStatement.UPPER)) {
        token.setTextUpperCase();
        return;
      }

      if (gui.ist(CaseStatement.LOWER)) {
        token.setTextLowerCase();
        return;
      }
      if (token.isKeyword()) {
        if (gui.ist(CaseKeyword.UPPER)) {  token.setTextUpperCase();}
        if (gui.ist(CaseKeyword.LOWER)) {  token.setTextLowerCase();}
      }
      else {
        if (gui.ist(CaseNonKeyword.UPPER)) {  token.setTextUpperCase();}
        if (gui.ist(CaseNonKeyword.LOWER)) {  token.setTextLowerCase();}
        if (gui.ist(CaseNonKeyword.CAMEL)) {
          var st  = new StringTokenizerUtil(token.getText(), @""" . _", true);
          var str = "";
          while (st.hasMoreTokens()) {
            var s = st.nextToken();
            if (s.Length > 0) {
              str += s.Substring(0, 1).ToUpperInvariant() + s.Substring(1).ToLowerInvariant();
            }
          }
          token.setText(str);
        }
      } // endif
    } // end method

    /// <summary>
    /// This method handles the case of single and double quotes:
    ///  - replace single quote by 2 single quotes (optional)
    ///  - replace double quote by 2 double quotes (VBString) or escape it (other non-SQL languages)
    /// </summary>
    public static void applyEscapeCharRules(Token token) {

      if (token.getText().Contains("\"")) {
        if      (gui.ist(FormatLanguage.VBSTRING5))   {token.replaceCharsInText("\"",  "\"\"");}
        else if (!gui.ist(FormatLanguage.SQL)) {token.replaceCharsInText("\"",  "\\\\\\\"");}
      }
      if (gui.ist(Option.EDIT_REPL_SINGLEQUOTE) && token.roleToken.isInLiteral()) {
        token.replaceCharsInText("'", "''");
        token.getTokenlist().increaseNbrOfLiteralsReplaced();
      }
      if (gui.ist(Option.EDIT_REPL_HOSTVARIABLE) && !token.roleToken.isInComment() && Regex.IsMatch(token.getText(), @"^:\w")) {
        token.getTokenlist().increaseNbrOfHostVariableReplaced();
        if (gui.ist(Option.COMMENTHOSTVARIABLE)) {
          token.setText("? /* " + token.getText() + " */");
        } else {
          token.setText("?");
        }
      }
    } // end method

    public static void applyGuiLowerUpperCase() {
      tokenlist.resetLoopIndex();
      while (tokenlist.hasMoreTokens()) {
        applyGuiLowerUpperCase(tokenlist.getNextAfterHasMore(Skip.NIFZ));
      }
    }

    private RulesCase() { }
  } // end class
} // end package
