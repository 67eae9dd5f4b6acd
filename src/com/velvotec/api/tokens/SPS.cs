/*
 * Wraps one token with a bracket-level counter that starts at zero, exposing the token, its text
 * for display and its index.
 */
using com.velvotec.api.tokens.token;
using System.Runtime.InteropServices.WindowsRuntime;

namespace com.velvotec.api.tokens
{
    public class SPS
    {
        private int brLvl = 0;

        private Token token;

        private SPS()
        {
        }

        public SPS(Token t)
        {
            this.token = t;
        }

        public override string ToString()
        {
            return "SPS : " + getToken().getText() + " :";
        }

        public virtual Token getToken()
        {
            return token;
        }

        public virtual int getKeywordIndex()
        {
            // The token index passes through a short cast before it is returned as int.
            return (short)(getToken().getIndex());
        }
    }
}
