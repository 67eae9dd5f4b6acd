/*
 * Carries the outcome of a regex match: the matched text, the regex, the captured names, the KG
 * and KN values, a count of tokens to concatenate, and the MatchAction whose counts and flags
 * drive formatting. It is a plain holder filled through its setters. The constructor gives the
 * regex, the matched string and the action non-null defaults, so readers can call getMatchActions
 * before any match is recorded.
 */
using System.Linq;
using com.velvotec.api.enums;

namespace com.velvotec.api.parser.regex
{
    /// <summary>
    /// Description of Match.
    /// </summary>
    public class MatchResult
    {
        private short nbrOfTokensToConcat;

        private Regex matchedRegex;

        private string matchedString = "";

        private KG keywordGroup;

        private KN keywordName;

        private MatchAction matchAction;

        /// <summary>
        /// Stays null until setCapturedNamesArray is called, unlike the other reference fields.
        /// </summary>
        private string[] capturedNamesArray;

        public MatchResult() : base()
        {
            // The placeholder regex uses a one-space pattern and the MatchAction has all counts
            // null; setMatchedRegex and setMatchAction replace them once a match is stored.
            matchedRegex = new Regex(@" ");
            matchAction = new MatchAction();
        }

        public virtual string[] getCapturedNamesArray()
        {
            return this.capturedNamesArray;
        }

        public virtual void setCapturedNamesArray(string[] ca)
        {
            this.capturedNamesArray = ca;
        }

        public virtual string getMatchedString()
        {
            return matchedString;
        }

        public virtual void setMatchedString(string s)
        {
            matchedString = s;
        }

        /// <summary>
        /// get ntokens
        /// </summary>
        public virtual short getNbrOfTokensToConcat()
        {
            return nbrOfTokensToConcat;
        }

        public virtual void setNbrOfTokensToConcat(short i)
        {
            nbrOfTokensToConcat = i;
        }

        /// <summary>
        /// restult from the matching
        /// </summary>
        public virtual Regex getMatchedRegex()
        {
            return matchedRegex;
        }

        public virtual void setMatchedRegex(Regex m)
        {
            matchedRegex = m;
        }

        public virtual KG getKeywordGroup()
        {
            return keywordGroup;
        }

        //package-visible
        protected internal virtual void setKeywordGroup(KG kg)
        {
            this.keywordGroup = kg;
        }

        public virtual KN getKeywordName()
        {
            return keywordName;
        }

        public virtual void setKeywordName(KN kn)
        {
            this.keywordName = kn;
        }

        /// <summary>
        /// Returns the stored MatchAction itself, so changes to it affect every holder. This
        /// includes a shared preset assigned through setMatchAction.
        /// </summary>
        public virtual MatchAction getMatchActions()
        {
            return this.matchAction;
        }

        public virtual void setMatchAction(MatchAction ma)
        {
            this.matchAction = ma;
        }

    }

}
