using System;
using System.Numerics;

namespace com.velvotec.api.tokens.token
{
    using enums;
    using options;
    using parser.regex;
    using utilities.java;

    public partial class Token
    {
        public static int debugCnt = 0;
        protected internal Bracket bracket;
        protected internal SQL sql;
        private Token sps;
        private Token ddl;
        protected internal string text;
        protected internal string textLower;
        protected internal TokenList tokenlist;
        protected internal int index;
        public TokenPrimaryIndent ind;                  // primary & secondary indent
        public TokenAlign ali;                          // token will be aligned with this token
        public TokenDebug dbg;
        public TokenSpace spa;                          // dimension of space before & after token
        public TokenLinebreak lbr;                      // dimension of linebreak before & after token
        public TokenKeyword key;                        // keyword info
        public TokenNow now;                            // on-the-fly ongoing info
        public TokenRoleToken roleToken;                // role of token in SQL statement
        public TokenRoleStructure roleStruct;           // the role of token regarding the sql structure performed
        public TokenRoleStatement roleStmt;             // which kind of statement is performed?
        public TokenColor color;                        // color for output
        public TokenInput inp;                          // inputted line breaks & blanks
        public TokenGroup group;                        // token belongs to this group (e.g. function with parameters)
        public Line line;                               // token list is split into lines
        private bool empty = true;
        private bool printToken = true;

        public Token(TokenList tl)
        {
            initToken(tl);
        }

        public Token(TokenList tl, string s)
        {
            initToken(tl);
            setText(s);
        }

        /// <summary>
        /// parts every token needs from the start; roleToken, roleStmt, roleStruct, lbr, ind and ali are set by the TokenList.activate* steps
        /// </summary>
        private void initToken(TokenList tl)
        {
            tokenlist = tl;
            dbg = new TokenDebug();
            inp = new TokenInput(this);
            spa = new TokenSpace(this);
            key = new TokenKeyword(this);
            now = new TokenNow(this);
            color = new TokenColor(this);
            setText("");
        }

        public virtual Line getLine()
        {
            return line;
        }

        /// <summary>
        /// Searches backwards for last token that specifies a logical value.
        /// if it did not find such a token, it returns an empty token!
        /// </summary>
        /// <returns> Last logical token </returns>
        public virtual Token getLastLogical()
        {
            return tokenlist.getLastLogical(this);
        }

        public virtual Token getCurrentOrLastLogical()
        {
            return tokenlist.getCurrentOrLastLogical(this);
        }

        public virtual void setLine(Line l)
        {
            line = l;
        }

        public virtual void moveActionsFromLastForTokenInGroup()
        {
            Token tlast = tokenlist.getLastNonEmpty(this);
            lbr.setBeforeAfter(0, tlast.lbr.getNbrOfLinebreaksAfterT());
            tlast.lbr.setBeforeAfter(null, 0);
            ind.setPrimaryIndent(tlast.ind.getPrimaryIndent());
            ind.setIndent(null, tlast.ind.getIndentLevelsAfterT());
            tlast.ind.setIndent(null, 0);
            now.setSpStmtSplitByComma(tlast.now.isSpStmtSplitByComma());
        }

        public virtual bool isFirstOfLine()
        {
            return this == line.getFirstToken();
        }

        public virtual bool isLastOfLine()
        {
            return this == line.getLastTokenOfLine();
        }

        public virtual bool hasLinebreak()
        {
            return tokenlist.getLastNonEmpty(this).lbr.getNbrOfLinebreaksAfterT() > 0 ||
                    lbr.getNbrOfLinebreaksBeforeT() > 0 ||
                    this.getIndex() == 1;
        }

        public virtual bool checkIfIndent2CursorLaterOnSameLine()
        {
            return tokenlist.checkIfIndent2CursorLaterOnSameLine(this);
        }

        public virtual int getNbrOfTokensInGroup()
        {
            if (group == null)
            {
                return 0;
            }
            return group.getNbrOfTokensInGroup();
        }

        public virtual bool hasNoLinebreak()
        {
            return !hasLinebreak();
        }

        public virtual bool isKeyword()
        {
            return key.isKeyword();
        }

        public virtual bool eq(KG kwg)
        {
            return key.eq(kwg);
        }

        public virtual bool eq(KN kn)
        {
            return key.eq(kn);
        }

        public virtual bool eq(params KN[] values)
        {
            return key.eq(values);
        }

        public virtual bool eq(params KG[] values)
        {
            return key.eq(values);
        }

        public virtual bool eq(KG kwg, KN kn)
        {
            return key.eq(kwg) && key.eq(kn);
        }

        public virtual bool isAlso(KG kwg, KN kn)
        {
            return key.isAlso(kwg, kn);
        }

        public virtual bool isAlso(params KG[] values)
        {
            return key.isAlso(values);
        }

        public virtual bool isAlso(params KN[] values)
        {
            return key.isAlso(values);
        }

        /// <summary>
        /// A comma without blanks between two numbers.
        /// </summary>
        /// <returns> if the comma is surrounded by numbers </returns>
        public virtual bool isNumericComma()
        {
            if (!text.Equals(","))
            {
                return false;
            }
            if (spa.getTotalNbrOfBlanks() > 0)
            {
                return false;
            }
            Token tNext = getNextNonEmpty();
            if (tNext.spa.getTotalNbrOfBlanks() > 0)
            {
                return false;
            }
            try
            {
                BigInteger.Parse(tNext.getText());
                BigInteger.Parse(tokenlist.getLastNonEmpty(this).getText());
                return true;
            }
            catch (System.FormatException)
            {
                return false;
            }
        }

        public virtual bool commaInBracketCanGetLinebreak()
        {
            if (bracket == null)
            {
                return true;
            }
            if (sql == null)
            {
                return true;
            }
            if (sql.getMasterKeyword().getBracket() == bracket)
            {
                return true;
            }
            return bracket.isSurroundsCommaList();
        }

        /// <summary>
        /// Concatenates this Token to the next Token. The next token will not be deleted.
        /// May be used if someone declares an SQL-Token and then wants to concatenate
        /// it with another token to do his bidding ...
        /// </summary>
        /// <param name="removeLeadingBlanks"> if true: no blanks. Otherwise: blanks and line breaks are considered! </param>
        /// <returns> resulting token consisting two tokens </returns>
        public virtual Token concat(Token ti, bool removeLeadingBlanks)
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack(ti.getText());
            }
            if (removeLeadingBlanks)
            {
                setText(text + ti.getText());
            }
            else
            {
                string blanks = StringUtil.repeat(' ', ti.inp.getNbrOfBlanks());                     // inputted blanks
                string linebreaks = StringUtil.repeat(System.Environment.NewLine, ti.inp.getNbrOfLinebreaks() );   // inputted linebreaks
                setText(text + linebreaks + blanks + ti.getText());
            }
            return this;
        }

        public virtual bool eqLc(params string[] values)
        {
            foreach (string elem in values)
            {
                if (getTextLower().Equals(elem))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool notEqLc(params string[] values)
        {
            return !eqLc(values);
        }

        public virtual bool eq(string s)
        {
            return getText().Equals(s);
        }

        public virtual bool notEq(string s)
        {
            return !eq(s);
        }

        public virtual bool notAlso(KN kwn)
        {
            return !isAlso(kwn);
        }

        public virtual bool eqLcInFormatZone(params string[] values)
        {
            return roleToken.isInFormatZone() && eqLc(values);
        }

        public virtual bool eqLc(string s)
        {

            return getTextLower().Equals(s);
        }

        public virtual bool notEqLc(string s)
        {
            return !getTextLower().Equals(s);
        }

        public virtual Bracket getBracket()
        {
            if (bracket != null)
            {
                return bracket;
            }
            return tokenlist.getZero().b0;
        }

        public virtual int getBracketLevel()
        {
            if (bracket != null)
            {
                return bracket.getLevel();
            }
            return tokenlist.getZero().b0.getLevel();
        }

        public virtual bool isSameLevelAsMasterSQLKeyword()
        {
            return getBracketLevel() == getMasterKeywordSQL().getBracketLevel();
        }

        public virtual int countNbrCommasSPStatement()
        {
            return tokenlist.countNbrCommasSPStatement(this);
        }

        public virtual void setBracket(Bracket b)
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack("Brix: " + b.getIndex());
            }
            bracket = b;
        }

        public virtual int getIndex()
        {
            return index;
        }

        public virtual int getLengthWithBlanks()
        {
            return getText().Length + spa.getTotalNbrOfBlanks();
        }

        public virtual int getLengthWithoutBlanks()
        {
            return getText().Length;
        }

        public virtual Bracket getNextBracket()
        {
            if (bracket == null)
            {
                return tokenlist.getZero().b0;
            }
            return bracket.getNextBracket();
        }

        public virtual Token getNextNonEmpty()
        {
            return tokenlist.getNextNonEmpty(this);
        }

        /// <summary>
        /// search next token disregarding comment tokens
        /// </summary>
        /// <returns> return next no comment token </returns>
        public virtual Token getNextNoBracketNoComment()
        {
            return tokenlist.getNextNoBracketNoComment(this);
        }

        /// <summary>
        /// search last token disregarding comment tokens
        /// </summary>
        /// <returns> return last no comment token </returns>
        public virtual Token getLastNoBracketNoComment()
        {
            return tokenlist.getLastNoBracketNoComment(this);
        }

        /// <summary>
        /// search last token disregarding comment tokens
        /// </summary>
        /// <returns> return last no comment token </returns>
        public virtual Token getLastNoComment()
        {
            return tokenlist.getLastNoComment(this);
        }

        public virtual Token getLastNonEmpty()
        {
            return tokenlist.getLastNonEmpty(this);
        }

        public virtual SQL getSQL()
        {
            if (sql == null)
            {
                return tokenlist.getZero().sql0;
            }
            return sql;
        }

        public virtual Token getMasterKeywordSQL()
        {
            if (sql == null)
            {
                return tokenlist.getZero().t0;
            }
            return sql.getMasterKeyword();
        }

        public virtual void groupTokens(MatchResult matchResult)
        {
            tokenlist.groupTokens(this, matchResult);
        }

        public virtual SQL getItsRootSql()
        {
            if (sql == null)
            {
                return tokenlist.getZero().sql0;
            }
            return sql.getRootSQL();
        }

        public virtual void setSQL(SQL s)
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack("sqlix: " + s.getIndex());
            }
            sql = s;
        }

        public virtual string getText()
        {
            return text;
        }

        public void initText(string s)
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack(s);
            }
            setText(s);
        }

        public void setText(string s)
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack(s);
            }
            text = s;
            empty = text.Equals("");
            setTextLower(s);
        }

        public void setTextUpperCase()
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack("");
            }
            text = text.ToUpperInvariant();
        }

        public void setTextLowerCase()
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack("");
            }
            text = text.ToLowerInvariant();
        }

        public void replaceCharsInText(string search, string replace)
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack(getText() + "s:" + search + "r:" + replace);
            }
            setText(StringUtil.replaceAll(getText(), search, replace));
            setTextLower(text);
        }

        public virtual string getTextLower()
        {
            return textLower;
        }

        private void setTextLower(string s)
        {
            textLower = s.ToLowerInvariant();
        }

        /// <param name="kwg"> search this KeywordGroup </param>
        /// <returns> last token before this one that belongs to one of the keyword groups </returns>
        public virtual Token searchLastTokenWithKwg(params KG[] kwg)
        {
            return getTokenlist().searchLastTokenWithKwg(this, kwg);
        }

        public virtual bool belongsToKeywordGroup(params KG[] kwg)
        {
            return searchLastTokenWithKwg(kwg) != getTokenlist().getZero().t0;
        }

        public virtual TokenList getTokenlist()
        {
            return tokenlist;
        }

        public virtual bool isAdjacent()
        {
            return (spa.getTotalNbrOfBlanks() == 0) && (inp.getNbrOfLinebreaks() == 0);
        }

        public virtual bool isCloseSQLBracket()
        {
            return eq(")") && getBracket().isSurroundsSQL();
        }

        public virtual bool isOpenSQLBracket()
        {
            return eq("(") && getBracket().isSurroundsSQL();
        }

        public virtual bool isEmpty()
        {
            return empty;
        }

        public virtual bool isFirstToken()
        {
            return getIndex() == 1;
        }

        public virtual bool isLastToken()
        {
            return tokenlist.hasNoMoreTokens();
        }

        public virtual bool isLocatedBefore(Token t)
        {
            return getIndex() < t.getIndex();
        }

        public virtual bool isNotAdjacent()
        {
            return !isAdjacent();
        }

        public virtual bool isNotEmpty()
        {
            return !empty;
        }

        public virtual bool isNotEq(string s)
        {
            return !text.Equals(s);
        }

        /// <summary>
        /// deprecated: may cause problems because empty tokens shall
        /// not unintentionally join the token chain; would lead
        /// to NPEs; empty string should be satisfying
        ///
        /// we can't set the token itself because the next token might
        /// not be linked with the hooks prev/next
        /// </summary>
        public virtual void setToNull()
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack("");
            }
            setText("");
        }

        public virtual void setPrintToken(bool b)
        {
            printToken = b;
        }

        public virtual bool isPrintToken()
        {
            return printToken;
        }

        /// <summary>
        /// throws in QA mode, otherwise records the message in the debug stack.
        /// </summary>
        public virtual void logIllegalStateException(string s)
        {
            if (TokenDebug.qa)
            {
                throw new System.InvalidOperationException();
            }
            if (TokenDebug.isDebug())
            {
                dbg.addStack("*** logIllegalStateException ***: " + s);
            }
        }

        public virtual bool startsCommentOnNewLine()
        {
            return roleToken.isStartComment() && (inp.getNbrOfLinebreaks() > 0 || isFirstToken());
        }

        public virtual void setIndex(int i)
        {
            if (TokenDebug.isDebug())
            {
                dbg.addStack(i);
            }
            index = i;
        }

        public virtual Token getSPS()
        {
            if (sps == null)
            {
                return tokenlist.getZero().t0;
            }
            return sps;
        }

        public virtual void setSPS(Token t)
        {
            if (TokenDebug.isDebug() && !t.getText().Equals(""))
            {
                dbg.addStack(t.getIndex() + " " + t.getText());
            }
            sps = t;
        }

        public virtual Token getDDL()
        {
            if (ddl == null)
            {
                return tokenlist.getZero().t0;
            }
            return ddl;
        }

        public virtual void setDDL(Token t)
        {
            if (TokenDebug.isDebug() && !t.getText().Equals(""))
            {
                dbg.addStack(t);
            }
            ddl = t;
        }

        public virtual void setGr(TokenGroup g)
        {
            group = g;
        }

        /// <summary>
        /// return true, if there is a BETWEEN keyword before any other AND or OR keywords with less indentation,
        /// false occurs if there is an AND or OR keyword before a BETWEEN keyword
        /// false also occurs, if there is no BETWEEN keyword before
        /// </summary>
        /// <returns> tells if it was a BETWEEN AND construct </returns>
        public virtual bool isLastKeywordTokenSameBrLvlBETWEEN()
        {
            int cntKeywordsInBetweenStatement = 0;
            int indx = getIndex();
            int lvl = getBracketLevel();
            while (indx > 1)
            {
                indx--;
                Token tb = getTokenlist().getTokenArrayList()[indx];
                if (tb.isKeyword() && (tb.getBracketLevel() == lvl))
                {
                    cntKeywordsInBetweenStatement++;
                    if (tb.eqLc("between"))
                    {
                        return true;
                    }
                    if (tb.isAlso(KN.AND_OR))
                    {
                        return false;
                    }
                    if (cntKeywordsInBetweenStatement >= 2)
                    {
                        return false;
                    }
                }
            }
            return false;
        }
    }
}
