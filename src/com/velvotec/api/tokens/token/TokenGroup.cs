/*
 * Tracks a run of tokens led by one first token: a 16-bit group length, a 16-bit token count, and
 * a check against the first token's matched keyword actions. When TokenDebug.isDebug() is on, each
 * setter records the new value on the first token's debug trace, so the first token has to be
 * present whenever debugging or contains is used.
 */
using com.velvotec.api.enums;
using com.velvotec.utilities.java;
namespace com.velvotec.api.tokens.token
{

    /// <summary>
    /// Description of TokenGroup.
    /// </summary>
    public class TokenGroup
    {
        private short groupLength;
        private short nbrOfTokensInGroup;

        private Token firstToken;

        public TokenGroup(Token t)
        {
            this.firstToken = t;
        }

        public virtual short getGroupLength()
        {
            return groupLength;
        }

        public virtual void setGroupLength(short s)
        {
            if (TokenDebug.isDebug())
            {
                firstToken.dbg.addStack(s);
            }
            groupLength = s;
        }

        public virtual void addGroupLength(int i)
        {
            // The int is cast to short before it is added and the sum is stored as a short, so
            // values outside the 16-bit range wrap in an unchecked context. With groupLength 3 and
            // i 2, the trace entry reads "+2=5".
            groupLength += (short)i;
            if (TokenDebug.isDebug())
            {
                firstToken.dbg.addStack("+" + i + "=" + groupLength);
            }
        }

        public virtual short getNbrOfTokensInGroup()
        {
            return nbrOfTokensInGroup;
        }

        public virtual void setNbrOfTokensInGroup(short s)
        {
            if (TokenDebug.isDebug())
            {
                firstToken.dbg.addStack(s);
            }
            nbrOfTokensInGroup = s;
        }

        public virtual Token getFirstToken()
        {
            return firstToken;
        }

        public bool contains(RegexAction a)
        {
            // Only the first token's action list is searched, so a RegexAction held by a later
            // token of the group is not found.
            return getFirstToken().key.getMatchedKeywordActions().getActions().Contains(a);
        }
    }

}
