/*
 * Records where a token sits in a structure tied to a KN value: the keyword, a status starting as
 * OUTSIDE, a linked token and a flag. setStartStructure, setInStructure and setEndStructure
 * overwrite the keyword, move the status and, in debug mode, push an entry onto the owning token's
 * debug stack. The start and end queries are true only when the stored keyword matches and the
 * status fits.
 */
using com.velvotec.api.enums;
using com.velvotec.utilities.java;

namespace com.velvotec.api.tokens.token
{
    /// <summary>
    /// Description of TokenRoleStructure.
    /// </summary>
    public class TokenRoleStructure
    {
        public Token getStructKeywordToken()
        {
            return this.structKeywordToken;
        }
        /// <summary>
        /// Set by setInStructure, and by setEndStructure unless the status was START;
        /// setStartStructure leaves it unchanged.
        /// </summary>
        private Token structKeywordToken;

        private KN structKeyword = KN.NONE;

        private Status inStructure = Status.OUTSIDE;

        /// <summary>
        /// Only ever set to true; nothing here clears it.
        /// </summary>
        private bool sameBrLevelAsMasterKeyword = false;

        private readonly Token token;

        internal TokenRoleStructure(in Token t)
        {
            this.token = t;
        }

        //nest data
        public virtual KN getStructKN()
        {
            return this.structKeyword;
        }

        //method nest setter methods
        public virtual void setStartStructure(KN kn)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(kn);
            }
            structKeyword = kn;
            inStructure = Status.START;
        }

        public virtual void setInStructure(KN kn, Token t)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(kn);
            }
            structKeyword = kn;
            structKeywordToken = t;
            inStructure = Status.INSIDE;
        }

        public virtual void setSameBrLvlAsMasterKeyword()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack("");
            }
            sameBrLevelAsMasterKeyword = true;
        }

        public virtual bool isSameBrLvlAsMasterKeyword()
        {
            return sameBrLevelAsMasterKeyword;
        }

        public virtual bool isEndStructure(KN kn)
        {
            if (this.getStructKN() != kn)
            {
                return false;
            }
            return inStructure == Status.END || inStructure == Status.START_AND_END;
        }

        public virtual bool isStartStructure(KN kn)
        {
            if (this.getStructKN() != kn)
            {
                return false;
            }
            return inStructure == Status.START || inStructure == Status.START_AND_END;
        }

        /// <summary>
        /// If the status is START, whatever keyword it was set for, it becomes START_AND_END and
        /// the linked token is kept; otherwise END with t linked. E.g. setStartStructure(X) then
        /// setEndStructure(X, t) makes both isStartStructure(X) and isEndStructure(X) true.
        /// </summary>
        public virtual void setEndStructure(KN kn, Token t)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(kn);
            }
            structKeyword = kn;
            if (inStructure == Status.START)
            {
                inStructure = Status.START_AND_END;
            }
            else
            {
                structKeywordToken = t;
                inStructure = Status.END;
            }
        }

        /// <summary>
        /// Checks only the keyword, not the status, so it holds at START, INSIDE or END alike;
        /// asking for KN.NONE is true for a token never placed in a structure.
        /// </summary>
        public virtual bool isInStructure(KN kn)
        {
            return this.getStructKN() == kn;
        }

        public virtual bool isInStructure()
        {
            return this.getStructKN() != KN.NONE;
        }

        public virtual bool isInStructure(params KN[] values)
        {
            foreach (var c in values)
            {
                if (this.isInStructure(c))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual  bool isInStructOnSameLvlAsMasterKeyword(KN kn)
        {
            return this.isSameBrLvlAsMasterKeyword() && this.isInStructure(kn);
        }

    }

}
