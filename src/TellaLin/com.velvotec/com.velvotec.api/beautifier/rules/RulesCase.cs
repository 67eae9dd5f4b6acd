/*
 * Rewrites a token's text in place under the options read from the token list. It sets the letter
 * case of tokens in the format zone, and it escapes quotes and replaces host-variable
 * placeholders. init must run first, because both apply methods read the static gui field it sets.
 * Until then that field is null and any call throws NullReferenceException.
 */
using com.velvotec.api.enums.gui;
using com.velvotec.api.tokens.token;
using com.velvotec.api.enums;


namespace com.velvotec.api.beautifier.rules
{
    public class RulesCase
    {

        /// <summary>
        /// Shared by every call and set only by init, so all tokens are handled under the options
        /// of the last list passed to init.
        /// </summary>
        private static OptionsApi gui;

        public static void init(TokenList tl)
        {
            gui = tl.getGui();
        }

        public static void applyGuiLowerUpperCase(Token token)
        {
            // Tokens outside the format zone keep their text exactly as written.
            if (!token.roleToken.isInFormatZone())
            {
                return;
            }

            // Statement-wide case wins. When UPPER or LOWER is set here, the keyword and
            // non-keyword settings below are never consulted.
            if (gui.ist(CaseStatement.UPPER))
            {
                token.setTextUpperCase();
                return;
            }
            if (gui.ist(CaseStatement.LOWER))
            {
                token.setTextLowerCase();
                return;
            }

            if (token.isKeyword())
            {
                // Both checks run in turn, so if both options report true the lower-case call runs
                // last and its result stands.
                if (gui.ist(CaseKeyword.UPPER))
                {
                    token.setTextUpperCase();
                }
                if (gui.ist(CaseKeyword.LOWER))
                {
                    token.setTextLowerCase();
                }
            }
            else
            {
                if (gui.ist(CaseNonKeyword.UPPER))
                {
                    token.setTextUpperCase();
                }
                if (gui.ist(CaseNonKeyword.LOWER))
                {
                    token.setTextLowerCase();
                }
                if (gui.ist(CaseNonKeyword.CAMEL))
                {
                    // The text is split at the listed delimiter characters. Each nonempty piece
                    // gets its first character upper-cased and the rest lower-cased, and the
                    // pieces are joined in order, e.g. a piece "cUSTOMER" becomes "Customer".
                    com.velvotec.utilities.java.StringTokenizerUtil stok = new com.velvotec.utilities.java.StringTokenizerUtil(token.getText(), "\" . _", true);
                    string tmp = "";
                    while (stok.hasMoreTokens())
                    {
                        string c = stok.nextToken();
                        // Guards Substring(0, 1), which would throw on an empty piece.
                        if (c.Length > 0)
                        {
                            tmp = tmp + c.Substring(0, 1).ToUpper() + c.Substring(1).ToLower();
                        }
                    }
                    token.setText(tmp);
                }
            }

        }

        public static void applyEscapeCharRules(Token token)
        {
            // Only the token that closes a double-quoted run has its quotes rewritten. VBSTRING5
            // doubles each quote, SQL leaves them untouched, and every other language gets a
            // backslash-escaped form.
            if (token.roleToken.isInDoubleQuotes() && token.roleToken.isEndDoubleQuotes())
            {
                if (gui.ist(FormatLanguage.VBSTRING5))
                {
                    token.replaceCharsInText("\"", "\"\"");
                }
                else if (!gui.ist(FormatLanguage.SQL))
                {
                    token.replaceCharsInText("\"", "\\\\\\\"");
                }

            }
            if (gui.ist(Option.EDIT_REPL_SINGLEQUOTE) && token.roleToken.isInLiteral())
            {
                // Single quotes inside literals are doubled, e.g. O'Neil becomes O''Neil. The
                // list's counter goes up once per token, not once per quote.
                token.replaceCharsInText("'", "''");
                token.getTokenlist().increaseNbrOfLiteralsReplaced();
            }
            if (gui.ist(Option.EDIT_REPL_HOSTVARIABLE))
            {
                if (!token.roleToken.isInComment())
                {
                    if (token.getText().StartsWith(":", System.StringComparison.Ordinal))
                    {
                        token.getTokenlist().increaseNbrOfHostVariableReplaced();
                        if (gui.ist(Option.COMMENTHOSTVARIABLE))
                        {
                            token.setText("? /* " + token.getText() + " */");
                        }
                        else
                        {
                            token.setText("?");
                        }
                    }
                }
            }
        }

        private RulesCase()
        {
        }

    }
}
