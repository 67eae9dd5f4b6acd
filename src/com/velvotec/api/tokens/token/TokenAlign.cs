namespace com.velvotec.api.tokens.token
{
    using com.velvotec.api.beautifier;

    /// <summary>
    /// Alignment of one token: its alignment group and its index in the line (e.g. n-th comma).
    /// Tokens with the same key on consecutive lines are aligned (RulesAlignment).
    /// </summary>
    public class TokenAlign
    {
        private AlignmentGroup ag;
        private string index = "";
        private readonly Token token;

        public TokenAlign(Token t)
        {
            token = t;
        }

        public virtual AlignmentGroup getAG()
        {
            return ag;
        }

        public virtual void setAG(AlignmentGroup g)
        {
            if (com.velvotec.utilities.java.TokenDebug.isDebug())
            {
                token.dbg.addStack(g);
            }
            ag = g;
        }

        public virtual bool isAgAlreadySet()
        {
            return ag != null;
        }

        public virtual void setIndex(string s)
        {
            index = s;
        }

        /// <returns> alignment group and index; "" without alignment group </returns>
        public virtual string getKey()
        {
            if (ag == null)
            {
                return "";
            }
            return ag + "|" + index;
        }
    }
}
