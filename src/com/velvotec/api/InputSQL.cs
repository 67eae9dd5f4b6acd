/*
 * Turns raw SQL text into a TokenList by running a delimiter-returning tokenizer over it and
 * storing each meaningful piece as one token. Blanks and line breaks do not become tokens; they
 * are counted on the input record of the token that comes next. When the source is marked as
 * enclosed, only text between enclosing characters is kept. If that pass yields no tokens,
 * createTokenList runs a second pass with the enclosed option switched off and then sets the
 * option to true again.
 */
using System;
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api
{
    public class InputSQL
    {
        private InputSQL()   // do not instantiate
        {
        }

        private static string getTokenizerStrings(OptionsApi gui)
        {
            // The delimiter set is a fixed list plus the three configured delimiters, the quote
            // character and the enclosing character. The enclosing character therefore arrives as
            // a token of its own, which lets extractSQL compare whole tokens against it.
            string s = " []|+-`/*:\",()!<>~=\\\n\t\f\r\b" + gui.get(Option.DELIMITER1) + gui.get(Option.DELIMITER2) +
                   gui.get(Option.DELIMITER3) + gui.get(Option.SRCE_QUOTECHAR) + gui.get(Option.SRCE_IS_ENCLOSED_CHAR);
            gui.ist(DB.POSTGRESQL);
            return s;
        }

        public static TokenList createTokenList(string unformattedStatement, OptionsApi gui)
        {
            TokenList tokenlist = new TokenList(gui);
            extractSQL(unformattedStatement, gui, tokenlist);
            // Zero tokens means no enclosing character was found. A fresh list is built so that
            // nothing from the first pass is carried into the second.
            if (tokenlist.getMaxNbrOfTokens() == 0) // no token extracted -> seems to be not enclosed
            {
                tokenlist = new TokenList(gui);
                gui.set(Option.SRCE_IS_ENCLOSED, false); // set to false if no statements were extracted
                extractSQL(unformattedStatement, gui, tokenlist); // try again
                gui.set(Option.SRCE_IS_ENCLOSED, true);
            }
            return tokenlist;
        }

        private static void extractSQL(string unformattedStatement, OptionsApi gui, TokenList tokenlist)
        {
            StringTokenizerUtil stu;

            stu = new StringTokenizerUtil(unformattedStatement, getTokenizerStrings(gui), true); // get SQL

            // Without enclosing, reading starts at once. With it, every token up to the first
            // enclosing character is discarded.
            bool enclosedStatementStartFound = !gui.ist(Option.SRCE_IS_ENCLOSED);
            // Candidates are written into the pending token ti and a new one is fetched after
            // each. Blanks and breaks counted before a word therefore land on the token that word
            // fills.
            Token ti = tokenlist.addToken(""); // first token
            while (stu.hasMoreTokens())
            {
                string candidate = stu.nextToken();
                if (!enclosedStatementStartFound)
                {
                    enclosedStatementStartFound = candidate.Equals(gui.get(Option.SRCE_IS_ENCLOSED_CHAR));
                }
                else
                {
                    // An enclosing character ends a section unless the previous non-empty token is
                    // a backslash; an escaped one falls through and becomes a token. The next
                    // section is counted as starting on a new line with no blanks.
                    if (gui.ist(Option.SRCE_IS_ENCLOSED) && candidate.Equals(gui.get(Option.SRCE_IS_ENCLOSED_CHAR)) && (ti.getLastNonEmpty().eq("\\") == false))
                    {
                        // enclosed SQL ends with '
                        enclosedStatementStartFound = false;
                        ti.inp.addNbrOfLinebreaksInputSQL(1);
                        ti.inp.setNbrOfBlanks(0);
                    }
                    else
                    {
                        switch (candidate)
                        {
                            case "":
                                continue;  // token does nothing...
                            case " ":
                                ti.inp.addNbrOfBlanksInputSQL(1);
                                continue;  // token does nothing...
                            case "\f":
                                ti.inp.addNbrOfBlanksInputSQL(1);
                                continue;  // token does nothing...
                            case "\b":
                                ti.inp.addNbrOfBlanksInputSQL(1);
                                continue;  // token does nothing...
                            case "\r":
                                // A carriage return counts as a break only when the line separator
                                // is exactly "\r". For "\r\n" input only the "\n" is counted, so
                                // each line ends with one break, not two.
                                if (!gui.getLineSeparator().Equals("\r"))
                                {
                                    continue;
                                }   // token does nothing...
                                ti.inp.addNbrOfLinebreaksInputSQL(1);
                                ti.inp.setNbrOfBlanks(0);
                                continue;  // token does nothing...
                            case "\n":
                                ti.inp.addNbrOfLinebreaksInputSQL(1);
                                // Resetting blanks drops trailing blanks of the previous line, so
                                // only the new line's leading blanks are recorded.
                                ti.inp.setNbrOfBlanks(0);
                                continue;  // token does nothing...
                        }
                        ti.initText(candidate);
                        ti = tokenlist.getNewTokenFromList();
                    }
                }
            }
            tokenlist.finaliseTokenList();
        }
    }
}
