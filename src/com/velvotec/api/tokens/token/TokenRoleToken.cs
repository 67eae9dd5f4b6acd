using com.velvotec.api.enums;
using com.velvotec.utilities.java;

namespace com.velvotec.api.tokens.token
{

    /// <summary>
    /// Description of TokenRoleToken.
    /// </summary>
    public class TokenRoleToken
    {
        /// <summary>
        /// The role flags start false; alias can only be switched on, while delimiter and name take
        /// any value.
        /// </summary>
        private bool @alias;

        private bool delimiter;
        private bool name;
        private bool oper;
        /// <summary>
        /// Written only through setInNonFormatZone, and every call in this class passes true. Once
        /// a token is marked in quotes, a comment, a literal or at a block end, it stays outside
        /// the format zone; the reset methods leave the flag alone.
        /// </summary>
        private bool notInFormatZone = false;

        /// <summary>
        /// Every zone starts OUTSIDE; the other states used here are START, INSIDE, END and
        /// START_AND_END.
        /// </summary>
        private Status inBlock = Status.OUTSIDE;

        private Status inCase = Status.OUTSIDE;

        private Status inDoubleQuotes = Status.OUTSIDE;

        private Status inFrozenZone = Status.OUTSIDE;

        private Status inLineComment = Status.OUTSIDE;

        private Status inLiteral = Status.OUTSIDE;

        private Status inParaComment = Status.OUTSIDE;

        private Status inTokenGroup = Status.OUTSIDE;

        /// <summary>
        /// The owning token, used only to reach its dbg trace for debug logging.
        /// </summary>
        private readonly Token token;

        /// <summary>
        /// The in modifier passes the argument read-only, and the readonly field keeps the same
        /// token for the life of this object.
        /// </summary>
        internal TokenRoleToken(in Token t)
        {
            this.token = t;
        }

        public virtual bool isAlias()
        {
            return @alias;
        }

        public virtual void setAlias()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack("");
            }
            @alias = true;
        }

        /// <summary>
        /// END and START_AND_END both count as an end, so a token that opens and closes a block is
        /// at once a start and an end.
        /// </summary>
        public virtual bool isEndBlock()
        {
            return inBlock == Status.END || inBlock == Status.START_AND_END;
        }

        public virtual bool isEndComment()
        {
            // True when either comment kind ends here, including a comment that starts and ends on
            // this same token.
            return inLineComment == Status.END || (inLineComment == Status.START_AND_END) || (inParaComment == Status.END) || (inParaComment == Status.START_AND_END);
        }

        public virtual bool isEndDoubleQuotes()
        {
            return inDoubleQuotes == Status.END || inDoubleQuotes == Status.START_AND_END;
        }

        public virtual bool isEndFrozenZone()
        {
            return inFrozenZone == Status.END || inFrozenZone == Status.START_AND_END;
        }

        public virtual bool isEndLineComment()
        {
            return inLineComment == Status.END || inLineComment == Status.START_AND_END;
        }

        public virtual bool isEndLiteral()
        {
            return inLiteral == Status.END || inLiteral == Status.START_AND_END;
        }

        public virtual bool isEndParaComment()
        {
            return inParaComment == Status.END || inParaComment == Status.START_AND_END;
        }

        public virtual bool isEndTokenGroup()
        {
            return inTokenGroup == Status.END || inTokenGroup == Status.START_AND_END;
        }

        public virtual bool isInBlock()
        {
            return isIn(inBlock);
        }

        public virtual bool isInCase()
        {
            return isIn(inCase);
        }

        /// <summary>
        /// Any state other than OUTSIDE counts as in, so the start and end tokens of a zone also
        /// answer true to the isIn... queries.
        /// </summary>
        private bool isIn(Status ts)
        {
            return ts != Status.OUTSIDE;
        }

        /// <summary>
        /// This is narrower than isIn because it accepts only START or INSIDE. END and
        /// START_AND_END tokens answer false, so a one-token comment is not start-or-in.
        /// </summary>
        private bool isStartOrIn(Status ts)
        {
            return ts == Status.START || ts == Status.INSIDE;
        }

        public virtual bool isInComment()
        {
            return isInLineComment() || isInParaComment();
        }

        public virtual bool isInDoubleQuotes()
        {
            return isIn(inDoubleQuotes);
        }

        /// <summary>
        /// This is only the negation of notInFormatZone and does not look at the zone states.
        /// </summary>
        public virtual bool isInFormatZone()
        {
            return !isNotInFormatZone();
        }

        public virtual bool isInFrozenZone()
        {
            return isIn(inFrozenZone);
        }

        public virtual bool isInLineComment()
        {
            return isIn(inLineComment);
        }

        public virtual bool isStartOrInLineComment()
        {
            return isStartOrIn(inLineComment);
        }

        public virtual bool isStartOrInParaComment()
        {
            return isStartOrIn(inParaComment);
        }

        public virtual bool isInLiteral()
        {
            return isIn(inLiteral);
        }

        public virtual bool isStartOrInLiteral()
        {
            return isStartOrIn(inLiteral);
        }

        public virtual bool isInParaComment()
        {
            return isIn(inParaComment);
        }

        public virtual bool isInTokenGroup()
        {
            return isIn(inTokenGroup);
        }

        /// <summary>
        /// True for INSIDE or END, which covers every token of a group except the one that opened
        /// it. A group that starts and ends on one token has no such token.
        /// </summary>
        public virtual bool isInTokenGroupNotFirst()
        {
            return inTokenGroup == Status.INSIDE || inTokenGroup == Status.END;
        }
        public virtual bool isDelimiter()
        {
            return delimiter;
        }

        public virtual void setDelimiter(bool b)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(b);
            }
            delimiter = b;
        }
        public virtual bool isName()
        {
            return name;
        }

        public virtual void setName(bool b)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(b);
            }
            name = b;
        }
        public virtual bool isNotInFormatZone()
        {
            return notInFormatZone;
        }

        /// <summary>
        /// Unlike the other flags this is a plain property, so setting it leaves no debug trace.
        /// </summary>
        public bool Oper
        {
            get
            {
                return oper;
            }
            set
            {
                oper = value;
            }
        }

        public virtual bool isStartBlock()
        {
            return inBlock == Status.START || inBlock == Status.START_AND_END;
        }

        /// <summary>
        /// Frozen zone and token group starts are left out, and those zones never set
        /// notInFormatZone. A block start is included here even though setStartBlock itself does
        /// not set notInFormatZone.
        /// </summary>
        public virtual bool isStartNonFormatZone()
        {
            return isStartBlock() || isStartLiteral() || isStartComment() || isStartDoubleQuotes();
        }

        public virtual bool isStartComment()
        {
            return isStartLineComment() || isStartParaComment();
        }

        public virtual bool isStartDoubleQuotes()
        {
            return inDoubleQuotes == Status.START || inDoubleQuotes == Status.START_AND_END;
        }

        public virtual bool isStartFrozenZone()
        {
            return inFrozenZone == Status.START || inFrozenZone == Status.START_AND_END;
        }

        public virtual bool isStartLineComment()
        {
            return inLineComment == Status.START || inLineComment == Status.START_AND_END;
        }

        public virtual bool isStartLiteral()
        {
            return inLiteral == Status.START || inLiteral == Status.START_AND_END;
        }

        public virtual bool isStartParaComment()
        {
            return inParaComment == Status.START || inParaComment == Status.START_AND_END;
        }

        public virtual bool isStartTokenGroup()
        {
            return inTokenGroup == Status.START || inTokenGroup == Status.START_AND_END;
        }

        /// <summary>
        /// Clears only the block state; notInFormatZone keeps its value.
        /// </summary>
        public virtual void resetInBlockFlags()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack("");
            }
            inBlock = Status.OUTSIDE;
        }

        /// <summary>
        /// Unlike resetInBlockFlags, this reset and resetInLiteralFlags write no debug entry, and
        /// neither clears notInFormatZone.
        /// </summary>
        public virtual void resetDoubleQuoteFlags()
        {
            inDoubleQuotes = Status.OUTSIDE;
        }

        public virtual void resetInLiteralFlags()
        {
            inLiteral = Status.OUTSIDE;
        }

        /// <summary>
        /// If this token already started the block, it becomes START_AND_END and notInFormatZone is
        /// left as it is. Otherwise it becomes END and the token is marked outside the format zone.
        /// For a one-token block, setStartBlock must come first, because calling it afterwards
        /// overwrites END with START.
        /// </summary>
        public virtual void setEndBlock()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            if (isStartBlock())
            {
                inBlock = Status.START_AND_END;
            }
            else
            {
                inBlock = Status.END;
                setInNonFormatZone(true);
            }
        }

        /// <summary>
        /// Same pattern as setEndBlock; a one-token quote already got notInFormatZone from
        /// setStartDoubleQuotes.
        /// </summary>
        public virtual void setEndDoubleQuotes()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            if (isStartDoubleQuotes())
            {
                inDoubleQuotes = Status.START_AND_END;
            }
            else
            {
                inDoubleQuotes = Status.END;
                setInNonFormatZone(true);
            }
        }

        /// <summary>
        /// Frozen zone ends and token group ends follow the same START to START_AND_END rule but
        /// never set notInFormatZone.
        /// </summary>
        public virtual void setEndFrozenZone()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            if (isStartFrozenZone())
            {
                inFrozenZone = Status.START_AND_END;
            }
            else
            {
                inFrozenZone = Status.END;
            }
        }

        public virtual void setEndLineComment()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            if (isStartLineComment())
            {
                inLineComment = Status.START_AND_END;
            }
            else
            {
                inLineComment = Status.END;
                setInNonFormatZone(true);
            }
        }

        public virtual void setEndLiteral()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            if (isStartLiteral())
            {
                inLiteral = Status.START_AND_END;
            }
            else
            {
                inLiteral = Status.END;
                setInNonFormatZone(true);
            }
        }

        /// <summary>
        /// On a token that already started a paragraph comment, b true gives START_AND_END and b
        /// false puts the state back to OUTSIDE, cancelling the start; notInFormatZone, already set
        /// by the start, stays true. On any other token b is ignored and the state becomes END.
        /// </summary>
        public virtual void setEndParaComment(bool b)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(b);
            }
            if (isStartParaComment())
            {
                inParaComment = b ? Status.START_AND_END : Status.OUTSIDE;
            }
            else
            {
                inParaComment = Status.END;
                setInNonFormatZone(true);
            }
        }

        public virtual void setEndTokenGroup()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            if (isStartTokenGroup())
            {
                inTokenGroup = Status.START_AND_END;
            }
            else
            {
                inTokenGroup = Status.END;
            }
        }
        /// <summary>
        /// Unlike the in-setters for quotes, comments and literals, this leaves notInFormatZone
        /// unchanged. Tokens inside a block therefore stay in the format zone unless another setter
        /// marks them.
        /// </summary>
        public virtual void setInBlock()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inBlock = Status.INSIDE;
        }

        /// <summary>
        /// The case state is only ever set to START, INSIDE or END, never START_AND_END, and only
        /// isInCase reads it.
        /// </summary>
        public virtual void setStartCase()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inCase = Status.START;
        }

        public virtual void setInCase()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inCase = Status.INSIDE;
        }

        public virtual void setEndCase()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inCase = Status.END;
        }

        /// <summary>
        /// Overwrites any earlier state with INSIDE, so calling it on a start or end token loses
        /// that marker.
        /// </summary>
        public virtual void setInDoubleQuotes()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inDoubleQuotes = Status.INSIDE;
            setInNonFormatZone(true);
        }

        public virtual void setInFrozenZone()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inFrozenZone = Status.INSIDE;
        }

        public virtual void setInLineComment()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inLineComment = Status.INSIDE;
            setInNonFormatZone(true);
        }

        public virtual void setInLiteral()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inLiteral = Status.INSIDE;
            setInNonFormatZone(true);
        }

        private void setInNonFormatZone(bool b)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(b);
            }
            notInFormatZone = b;
        }

        /// <summary>
        /// b true marks the token INSIDE and b false sets OUTSIDE, yet in both cases
        /// notInFormatZone becomes true.
        /// </summary>
        public virtual void setInParaComment(bool b)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(b);
            }
            inParaComment = b ? Status.INSIDE : Status.OUTSIDE;
            setInNonFormatZone(true);
        }

        public virtual void setInTokenGroup()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inTokenGroup = Status.INSIDE;
        }

        /// <summary>
        /// Only sets START; notInFormatZone is set on the closing token by setEndBlock, not here.
        /// </summary>
        public virtual void setStartBlock()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inBlock = Status.START;
        }

        public virtual void setStartDoubleQuotes()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inDoubleQuotes = Status.START;
            setInNonFormatZone(true);
        }

        public virtual void setStartFrozenZone()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inFrozenZone = Status.START;
        }

        public virtual void setStartLineComment()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inLineComment = Status.START;
            setInNonFormatZone(true);
        }

        public virtual void setStartLiteral()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inLiteral = Status.START;
            setInNonFormatZone(true);
        }

        /// <summary>
        /// As with setInParaComment, b false gives OUTSIDE but still marks the token outside the
        /// format zone.
        /// </summary>
        public virtual void setStartParaComment(bool b)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(b);
            }
            inParaComment = b ? Status.START : Status.OUTSIDE;
            setInNonFormatZone(true);
        }

        /// <summary>
        /// After this, the token answers true to isInTokenGroup but false to
        /// isInTokenGroupNotFirst.
        /// </summary>
        public virtual void setStartTokenGroup()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(true);
            }
            inTokenGroup = Status.START;
        }

    }

}
