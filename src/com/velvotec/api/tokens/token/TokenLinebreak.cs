namespace com.velvotec.api.tokens.token
{
    using com.velvotec.utilities.java;

    /// <summary>
    /// Line breaks before and after one token. A token's line breaks before are printed (LineList);
    /// its line breaks after are taken over by the next token (RulesLinebreak.applyFinal).
    /// -1 after: the next token gets no line break.
    /// </summary>
    public class TokenLinebreak
    {
        private int nbrOfLinebreaksBeforeT;
        private int nbrOfLinebreaksAfterT;
        private readonly Token token;

        public TokenLinebreak(Token t)
        {
            token = t;
        }

        public virtual int getNbrOfLinebreaksBeforeT()
        {
            return nbrOfLinebreaksBeforeT;
        }

        public virtual int getNbrOfLinebreaksAfterT()
        {
            return nbrOfLinebreaksAfterT;
        }

        /// <param name="before"> line breaks before the token, null: unchanged </param>
        /// <param name="after"> line breaks after the token, null: unchanged </param>
        public virtual void setNbrOfLinebreaks(int? before, int? after = null)
        {
            if (before != null)
            {
                setNbrOfLinebreaksBeforeT((int)before);
            }
            if (after != null)
            {
                setNbrOfLinebreaksAfterT((int)after);
            }
        }

        public virtual void setBeforeAfter(int? before, int? after)
        {
            setNbrOfLinebreaks(before, after);
        }

        public virtual void setNbrOfLinebreaksBeforeT(int i)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(i);
            }
            nbrOfLinebreaksBeforeT = i;
        }

        public virtual void setNbrOfLinebreaksAfterT(int i)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(i);
            }
            nbrOfLinebreaksAfterT = i;
        }

        /// <summary>
        /// at least i line breaks before the token </summary>
        public virtual void setNbrOfLinebreaksBeforeTMax(int i)
        {
            if (i > nbrOfLinebreaksBeforeT)
            {
                setNbrOfLinebreaksBeforeT(i);
            }
        }
    }
}
