using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using System;
using System.Collections.Generic;

namespace com.velvotec.api.beautifier.rules {
    public class RulesLinebreak
    {
        static OptionsApi gui = null;
        static TokenList tokenlist;

        RulesLinebreak()
        {
        }

        public static void init(TokenList tl)
        {
            gui = tl.getGui();
            tokenlist = tl;
        }

        /// <summary>
        /// the last optimization on the tokenlist this is also a: basic formatting rule not a breach-option!
        /// </summary>
        /// <param name="token"> </param>
        public static void applyFinal(Token token)
        {
            setLinebreakComment(token);
            //the linebreak at token 'index 0" shall have source/or 1 linebreak
            token.lbr.setNbrOfLinebreaksBeforeTMax(tokenlist.getLast(token).lbr.getNbrOfLinebreaksAfterT());
            removeSmallSQLLinebreak(token);
            applyGuiKeepEmptyLines(token);

            //the first token(comment) has 0 linebreak AFTER. Therefore t_zero is setted in preformatting to -1(not set) let's use +1
            if (token.getIndex() == 1)
            {
                token.lbr.setNbrOfLinebreaks(1);
            }
        }


        /// <summary>
        /// Set correct linebreaks in comments after or before comment tokens
        /// (... and no add extra linebreaks )
        /// (paracomment-tokens, linecomment-tokens)
        /// </summary>
        static void setLinebreakComment(Token token)
        {
            if (token.roleToken.isStartComment())
            {
                //never add extra line break after comment
                tokenlist.getLast(token).lbr.setNbrOfLinebreaksAfterT(0);
                setLinebreakStartComment(token);
            }

            if (tokenlist.getLast(token).roleToken.isEndComment())
            {
                setLinebreakEndComment(token);
            }
        }

        /// <summary>
        /// setLinebreakStartComment: in apply() called </summary>
        private static void setLinebreakStartComment(Token token)
        {
            if (token.roleToken.isStartParaComment())
            {
                if (gui.ist(Option.LBB_BLOCKCOMMENT))
                {
                    token.lbr.setNbrOfLinebreaks(1);
                    return;
                }
            }

            if (token.roleToken.isStartLineComment())
            {
                if (token.inp.getNbrOfLinebreaks() > 0)
                {
                    token.lbr.setNbrOfLinebreaks(1);
                }
                else
                {
                    token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_LINECOMMENT) ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// applyGuiKeepEmptyLines: in apply() called
        /// </summary>
        private static void applyGuiKeepEmptyLines(Token token)
        {
            if (gui.ist(EmptyLines.ALL))
            {
                if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
                {
                    if (token.inp.getNbrOfLinebreaks() > token.lbr.getNbrOfLinebreaksBeforeT())
                    {
                        token.lbr.setNbrOfLinebreaks(token.inp.getNbrOfLinebreaks());
                    }
                }
            }
            else if (gui.ist(EmptyLines.ONE))
            {
                if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
                {
                    if (token.inp.getNbrOfLinebreaks() > token.lbr.getNbrOfLinebreaksBeforeT())
                    {
                        token.lbr.setNbrOfLinebreaks(2);
                    }
                }
            }
        }


        /// <summary>
        /// Adds a linebreak before the Token and by linecomment append '--'
        /// But only if there are no headlinecomments with linebreak i.e before token
        /// condition: the line will become wider than the max_width
        /// won't be affected in a middle of a sql
        /// (e.g. in a formatted sql -> 'for' can't be affected!!) </summary>
        /// <param name="token"> the token </param>
        public static void checkMaxLineLength(Token token)
        {
            //0:set to the length of the base line
            token.now.calcLineLength();
            int lineLength = token.now.getLineLength();

            //1: add the token itself
            Token tNextNonEmpty = tokenlist.getNextNonEmpty(token);

            //Bugfix version 4.02.00 exist 'col (' -> col will be in new line too
            if (token.eq("("))
            {
                lineLength = lineLength + tNextNonEmpty.getText().Length + tNextNonEmpty.spa.getNbrOfBlanks() + token.spa.getNbrOfExtraIndentSpaces();
            }

            //3 add the next tokens if it is a function -> will break nasty in new lines
            if (token.isAlso(KG.SQL_FUNCTION) && tNextNonEmpty.eq("("))
            {
                System.Collections.Generic.IList<com.velvotec.api.tokens.token.Token> list = token.getTokenlist().getTokensinBrackets(tNextNonEmpty);
                foreach (com.velvotec.api.tokens.token.Token t in list)
                {
                    lineLength += t.getLengthWithBlanks();
                }
            }

            //4: is the new line longer than the pagewidth
            if (lineLength > gui.getInt(Option.LB_PAGEWIDTH))
            {
                if (token.lbr.getNbrOfLinebreaksBeforeT() == 0)
                {
                    //set linebreak
                    token.lbr.setNbrOfLinebreaks(1);
                    //to begin of line
                    token.spa.setNbrOfBlanks(0);
                    //recalculate line length
                    token.now.calcLineLength();
                }

                if (token.roleToken.isInLineComment() && (!token.getText().StartsWith("--", StringComparison.Ordinal)))
                {
                    token.setText("-- " + token.getText());
                    token.now.calcLineLength();
                }
            }
        }

        ///  <summary>
        ///  setLinebreakEndComment: in apply() called
        ///  </summary>
        private static void setLinebreakEndComment(Token token)
        {
            Token tLast = tokenlist.getLast(token);
            if (tLast.roleToken.isEndLineComment())
            {
                token.lbr.setNbrOfLinebreaksBeforeTMax(1);
            }

            if (tLast.roleToken.isEndParaComment())
            {
                if (token.inp.getNbrOfLinebreaks() > 0)
                {
                    if (gui.ist(EmptyLines.ALL))
                    {
                        token.lbr.setNbrOfLinebreaks(token.inp.getNbrOfLinebreaks());
                    }
                    else
                    {
                        token.lbr.setNbrOfLinebreaks(1);
                    }
                }

                if (gui.ist(Option.LBB_BLOCKCOMMENT))
                {
                    token.lbr.setNbrOfLinebreaksBeforeTMax(1);
                }
            }
        }

        /// <summary>
        /// removes the inner 1/2 linebreaks in small sql's </summary>
        private static void removeSmallSQLLinebreak(Token token)
        {
            if (token.roleToken.isInComment())
            {
                return;
            }

            if (token.lbr.getNbrOfLinebreaksBeforeT() == 0)
            {
                return;
            }

            if (token.roleStmt.isInSmallSQLorDDL())
            {
                if (!token.roleStmt.isStartSQLorDDL())
                {
                    if (!tokenlist.getLast(token).roleToken.isEndComment())
                    {
                        token.lbr.setNbrOfLinebreaks(0);
                    }
                }
            }
        }

        /// <summary>
        /// remove linebreaks of a 1 line sql
        /// </summary>
        public static void remove1LineSQLLinebreak(Token token)
        {
            if (token.roleToken.isInComment())
            {
                return;
            }

            if (token.roleStmt.isInSQLorDDL())
            {
                token.lbr.setNbrOfLinebreaks(0, 0);
            }
        }
    }
}
