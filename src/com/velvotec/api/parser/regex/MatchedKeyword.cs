/*
 * Keeps one token's keyword-match state: a group and a name that start as NONE, a match result,
 * match actions, and the owning token, which is fixed at construction. The eq overloads test the
 * stored group or name against one or more candidates. Setting match actions logs their four
 * nullable values to the token's debug stack when TokenDebug reports debug mode.
 */
using System;
using com.velvotec.api.enums;
using com.velvotec.utilities.java;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.regex
{

    /// <summary>
    /// Description of MatchedKeyword.
    /// </summary>
    public class MatchedKeyword
    {

        private KG group;

        /// <summary>
        /// same as regex key, where all aliasses are being resolved to the one key
        /// </summary>
        private KN name;

        private MatchResult matchResult;

        private MatchAction matchActions;

        private readonly Token token;

        /// <summary>
        /// Match result and match actions stay null until their setters run.
        /// </summary>
        public MatchedKeyword(Token t)
        {
            this.token = t;
            group = KG.NONE;
            name = KN.NONE;
        }

        public virtual bool eq(KG kwg)
        {
            return group == kwg;
        }

        public virtual bool eq(KN kwn)
        {
            return name == kwn;
        }

        /// <summary>
        /// A null argument is ignored, so earlier actions are kept. In debug mode the four stored
        /// values are logged colon-joined with null shown as 0, e.g. 3, null, 1, null gives
        /// 3:0:1:0.
        /// </summary>
        public virtual void setMatchActions(MatchAction ma)
        {
            if (ma != null)
            {
                this.matchActions = ma;
                if (TokenDebug.isDebug())
                {
                    getToken().dbg.addStack((matchActions.getLbB() == null ? 0 : matchActions.getLbB()) + ":" + (matchActions.getLbA() == null ? 0 : matchActions.getLbA()) + ":" + (matchActions.getIndB() == null ? 0 : matchActions.getIndB()) + ":" + (matchActions.getIndA() == null ? 0 : matchActions.getIndA()));
                }
            }
        }

        /// <summary>
        /// Replaces any earlier actions. In debug mode one entry is logged before, with the actions
        /// in brackets, and one after without them; e.g. 2, null, null, 4 with no actions gives
        /// 2:0:0:4:[] then 2:0:0:4.
        /// </summary>
        public virtual void setMatchActions(System.Nullable<int> lbB, System.Nullable<int> lbA, System.Nullable<int> indB, System.Nullable<int> indA, params RegexAction[] values)
        {
            if (TokenDebug.isDebug())
            {
                getToken().dbg.addStack((lbB == null ? 0 : lbB) + ":" + (lbA == null ? 0 : lbA) + ":" + (indB == null ? 0 : indB) + ":" + (indA == null ? 0 : indA) + ":[" + string.Join(", ", values) + "]");
            }
            this.matchActions = new MatchAction(lbB, lbA, indB, indA);
            this.matchActions.setActions(values);
            if (TokenDebug.isDebug())
            {
                getToken().dbg.addStack((lbB == null ? 0 : lbB) + ":" + (lbA == null ? 0 : lbA) + ":" + (indB == null ? 0 : indB) + ":" + (indA == null ? 0 : indA));
            }
        }

        public virtual MatchAction getMatchActions()
        {
            return matchActions;
        }

        public virtual KN getKName()
        {
            return this.name;
        }

        public virtual void setKName(KN kn)
        {
            this.name = kn;
        }

        public virtual KG getGroup()
        {
            return this.group;
        }

        public virtual void setGroup(KG kwg)
        {
            this.group = kwg;
        }

        /// <summary>
        /// This and the KG overload below return true if the stored value equals any argument, and
        /// false for an empty list. A single argument binds to the non-params overload, which
        /// answers the same.
        /// </summary>
        public virtual bool eq(params KN[] values)
        {
            foreach (var c in values)
            {
                if (name == c)
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool eq(params KG[] values)
        {
            foreach (var c in values)
            {
                if (group == c)
                {
                    return true;
                }
            }
            return false;
        }

        public virtual MatchResult getMatchResult()
        {
            return matchResult;
        }

        public virtual void setMatchResult(MatchResult m)
        {
            matchResult = m;
        }

        public virtual Token getToken()
        {
            return token;
        }
    }

}
