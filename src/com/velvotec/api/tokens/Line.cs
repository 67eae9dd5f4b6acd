/*
 * Holds one output line as an ordered list of tokens plus a primary indent, a running length and
 * an index. addToken links each token back to this line and adds its width with blanks to the
 * running length; setLength can later overwrite that total. Position queries walk the tokens from
 * the indent onward, summing the widths of earlier tokens. getPreviousLine delegates to the owning
 * LineList. With token debugging on, length and index changes are recorded on the last token's
 * debug stack.
 */
using System.Collections.Generic;
using com.velvotec.utilities.java;

namespace com.velvotec.api.tokens
{
    public class Line
    {
        /// <summary>
        /// Leading spaces before the first token; every position calculation starts from this
        /// value.
        /// </summary>
        private int primaryIndentTotal;
        /// <summary>
        /// Running width of the line, grown by addToken and increaseLength but replaced outright by
        /// setLength.
        /// </summary>
        private int length;
        private int index;
        private readonly IList<com.velvotec.api.tokens.token.Token> lineTokenList = new List<com.velvotec.api.tokens.token.Token>();
        /// <summary>
        /// Owning list used by getPreviousLine; it stays null for lines made with the private
        /// constructor.
        /// </summary>
        private LineList linelist;

        private Line()
        {
        }
        public Line(LineList ll)
        {
            linelist = ll;
        }

        public virtual int getPrimaryIndentTotal()
        {
            return primaryIndentTotal;
        }

        public virtual string getLineAsString()
        {
            // Each token contributes its total blanks followed by its text, e.g. indent 4,
            // "SELECT" with 0 blanks and "a" with 1 blank give "    SELECT a".
            int totalSpaces = primaryIndentTotal;
            string s = StringUtil.repeat(' ', totalSpaces);

            foreach (com.velvotec.api.tokens.token.Token t in lineTokenList)
            {
                s += StringUtil.repeat(' ', t.spa.getTotalNbrOfBlanks()) + t.getText();
            }
            return s;
        }

        public virtual void setPrimaryIndentTotal(int i)
        {
            primaryIndentTotal = i;
        }

        //wird von LineList.getLine() aufgerufen
        public virtual bool isNotEmpty()
        {
            return lineTokenList.Count > 0;
        }

        //wird zur Rule Alignment AlignOrigin aufgerufen
        public virtual int getFirstTokenNbrOfBlanksInputSQL()
        {
            //Zeile ohne Tokens abfangen
            if (lineTokenList.Count == 0)
            {
                return 0;
            }
            // Reads the blanks the first token had in the input, not the spacing held in spa.
            return lineTokenList[0].inp.getNbrOfBlanks();
        }

        public virtual com.velvotec.api.tokens.token.Token getFirstToken()
        {
            //Zeile ohne Tokens abfangen
            if (lineTokenList.Count == 0)
            {
                return null;
            }
            return lineTokenList[0];
        }

        public virtual com.velvotec.api.tokens.token.Token getPreviousTokenInLine(com.velvotec.api.tokens.token.Token t)
        {
            // The previous non-empty token may sit on an earlier line; comparing line references
            // keeps the result within t's line, so null means no earlier non-empty token shares
            // it.
            com.velvotec.api.tokens.token.Token prevToken = t.getLastNonEmpty();
            if (prevToken.line == t.line)
            {
                return prevToken;
            }
            return null;
        }

        public virtual com.velvotec.api.tokens.token.Token getLastTokenOfLine()
        {
            //Zeile ohne Tokens abfangen
            if (lineTokenList.Count == 0)
            {
                return null;
            }
            return lineTokenList[lineTokenList.Count - 1];
        }

        public virtual int getLength()
        {
            return length;
        }

        public virtual void setLength(int i)
        {
            // The new length is logged on the last token's debug stack only when debugging is on
            // and the line has a token to log on.
            if (TokenDebug.isDebug() && lineTokenList.Count > 0)
            {
                lineTokenList[lineTokenList.Count - 1].dbg.addStack(i);
            }

            length = i;
        }

        public virtual void increaseLength(int i)
        {
            if (TokenDebug.isDebug() && lineTokenList.Count > 0)
            {
                lineTokenList[lineTokenList.Count - 1].dbg.addStack(i);
            }

            length = length + i;
        }

        public virtual IList<com.velvotec.api.tokens.token.Token> getLineTokenList()
        {
            // Returns the live list, not a copy, so tokens added through it skip setLine and the
            // length update done by addToken.
            return lineTokenList;
        }

        public virtual int getLinePosWithoutAlignment(com.velvotec.api.tokens.token.Token token)
        {
            // Sums the indent and each earlier token's width with blanks, then adds only the
            // target's spa blanks, e.g. indent 2, one earlier token of width 5 and 3 blanks before
            // the target give 10.
            int l = primaryIndentTotal;

            foreach (com.velvotec.api.tokens.token.Token t in lineTokenList)
            {
                if (t == token)
                {
                    l += t.spa.getNbrOfBlanks();
                    return l;
                }
                else
                {
                    // die (minimale) Tokenlänge wird berücksichtigt
                    l += t.getLengthWithBlanks();
                    continue;
                }
            }
            // If the token is not on this line, the error is logged and the sum over all tokens is
            // returned instead of failing.
            token.logIllegalStateException("AlignToken must be found in Line");
            return l;
        }

        //wird aufgerufen in AlignGroupAlign.setBlanksToAlignPositionAG, nachdem die maximale Tiefe der einzelnen Spaces in AlignGroup berechnet wurden
        public virtual int getLinePosWithAlignment(com.velvotec.api.tokens.token.Token token)
        {
            // Same walk as getLinePosWithoutAlignment; only the target's own blanks differ, taken
            // from getTotalNbrOfBlanks instead of getNbrOfBlanks.
            int l = primaryIndentTotal;

            foreach (com.velvotec.api.tokens.token.Token t in lineTokenList)
            {
                if (t == token)
                {
                    l += t.spa.getTotalNbrOfBlanks();
                    return l;
                }
                else
                {
                    l += t.getLengthWithBlanks();
                    continue;
                }
            }
            token.logIllegalStateException("AlignToken must be found in Line");
            return l;
        }

        public virtual void addToken(com.velvotec.api.tokens.token.Token token)
        {
            // The back-reference is what getPreviousTokenInLine compares to decide whether tokens
            // share a line.
            token.setLine(this);

            lineTokenList.Add(token);

            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(token.getText());
            }

            // Keeps the running width in step with the tokens as they are appended.
            this.increaseLength(token.getLengthWithBlanks());
        }

        //wird in setBlanksToAlignPosition1stToken von Rule Alignment AlignOperation aufgerufen
        public virtual com.velvotec.api.tokens.token.Token getFirstTokenWithAlignmentGroup(string agKey, int brLevel)
        {
            // Returns the first token in line order whose alignment key matches; bracket limit "Y"
            // accepts any bracket level, otherwise the level must equal brLevel; null if none
            // matches.
            foreach (com.velvotec.api.tokens.token.Token t in lineTokenList)
            {
                if ((t.ali.getKey()).Equals(agKey))
                {
                    //Filtern des BracketLevels
                    if ((t.ali.getAG().getBracketLimit()).Equals("Y") || t.getBracketLevel() == brLevel)
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        public virtual Line getPreviousLine()
        {
            return linelist.getPreviousLine(this);
        }

        public virtual int getIndex()
        {
            return index;
        }
        public virtual void setIndex(int i)
        {
            // The index is stored even for an empty line; only the debug record needs a last
            // token.
            if (lineTokenList.Count > 0)
            {
                com.velvotec.api.tokens.token.Token lastTokenInLine = lineTokenList[lineTokenList.Count - 1];

                if (TokenDebug.isDebug())
                {
                    lastTokenInLine.dbg.addStack(i);
                }
            }
            index = i;
        }
    }
}
