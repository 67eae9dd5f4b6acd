/*
 * Matches a single token against a fixed set of words and, on a hit, records a one-token match
 * result on that token for this rule's keyword group. Callers fill the list returned by
 * getStringList, then call finish to copy it into a hash set, and only after that call match.
 * Words added after finish are not seen until finish runs again, and match before any finish call
 * has no set to search.
 */
using System.Collections.Generic;
using com.velvotec.api.enums;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api.parser.regex
{
    /// <summary>
    /// Internal match for SQL and PL/SQL keyword list like DEMAND, ARRAY, etc.
    /// </summary>
    public class MatchRulesString
    {
        private readonly KG kwg;
        private readonly List<string> stringList = new List<string>();
        private ISet<object> asSet;

        public MatchRulesString(KG kg)
        {
            kwg = kg;
        }

        public virtual List<string> getStringList()
        {
            return stringList;
        }

        public virtual void finish()
        {
            asSet = new HashSet<object>(stringList);
        }

        public virtual bool match(Token token)
        {
            // The lookup is exact and case-sensitive against the lowercased token text, so only
            // lowercase list entries can ever match.
            if (asSet.Contains(token.getTextLower()))
            {
                if (TokenDebug.isDebug())
                {
                    token.dbg.addStack(kwg.ToString() + ":" + token.getTextLower());
                }
                MatchResult mr = new MatchResult();
                mr.setMatchedString(token.getTextLower());
                mr.setNbrOfTokensToConcat(1);
                mr.setKeywordGroup(kwg);
                mr.setKeywordName(KN.UNDEF);
                mr.setMatchAction(new MatchAction());
                token.key.addMatchedKeyword(mr);
                return true;
            }
            return false;
        }
    }
}
