/*
 * Holds an ordered list of Regex rules and tests a token against them, recording the first rule
 * that matches. Each add overload wraps the given numbers and actions in a MatchAction, fills in
 * kwg or KN.UNDEF for any omitted group or name, and appends the rule. match walks the list in
 * insertion order, skips rules whose first string sorts below the token text, and stops at the
 * first hit.
 */
using System.Collections.Generic;
using com.velvotec.api.enums;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api.parser.regex
{
    /// <summary>
    /// for ALIAS and STATEMENT
    /// </summary>
    public class MatchRulesRegex
    {
        /// <summary>
        /// Group used by the overloads that take no KG argument.
        /// </summary>
        private readonly KG kwg;
        /// <summary>
        /// Insertion order is search order, and match depends on it for its early exit.
        /// </summary>
        private readonly List<Regex> regexList = new List<Regex>();

        public MatchRulesRegex(KG kg)
        {
            this.kwg = kg;
        }

        /// <summary>
        /// The nullable ints are handed to MatchAction unchanged, so null stays null.
        /// </summary>
        public virtual Regex add(string regexString, int? lbB, int? lbA,
                 int? indB, int? indA, params RegexAction[] actions)
        {
            MatchAction ma = new MatchAction(lbB, lbA, indB, indA, actions);
            return add(new Regex(regexString, kwg, KN.UNDEF, ma));
        }

        public virtual Regex add(string regexString, KN kn, int? lbB, int? lbA,
                 int? indB, int? indA, params RegexAction[] actions)
        {
            MatchAction ma = new MatchAction(lbB, lbA, indB, indA, actions);
            return add(new Regex(regexString, kwg, kn, ma));
        }

        public virtual Regex add(string regexString, KG kg, KN kn, int? lbB, int? lbA,
                 int? indB, int? indA, params RegexAction[] actions)
        {
            MatchAction ma = new MatchAction(lbB, lbA, indB, indA, actions);
            return add(new Regex(regexString, kg, kn, ma));
        }

        public virtual Regex add(string regexString, KG kg, KN kn, params RegexAction[] actions)
        {
            MatchAction ma = new MatchAction(actions);
            return add(new Regex(regexString, kg, kn, ma));
        }

        public virtual Regex add(string regexString, params RegexAction[] actions)
        {
            MatchAction ma = new MatchAction(actions);
            return add(new Regex(regexString, kwg, KN.UNDEF, ma));
        }

        public virtual Regex add(string regexString, KN kn, params RegexAction[] actions)
        {
            MatchAction ma = new MatchAction(actions);
            return add(new Regex(regexString, kwg, kn, ma));
        }

        /// <summary>
        /// This rule gets no MatchAction, and a hit on it is also recorded under RESERVED_WORD by
        /// match.
        /// </summary>
        public virtual void addStructTemporaryRegex(string regexString, KN kn)
        {
            add(new Regex(regexString, KG.STRUCTURE_TEMP, kn));
        }

        public virtual Regex add(Regex rex)
        {
            regexList.Add(rex);
            return rex;
        }

        /// <summary>
        /// Returns the live list, so changes made through it alter what match tests.
        /// </summary>
        public virtual List<Regex> getRegexList()
        {
            return regexList;
        }

        public virtual bool match(Token token)
        {
            // Lower-cased text is what the ordinal comparison below uses.
            string textLower = token.getTextLower();
            foreach (Regex rex in regexList)
            {
                //  quick check, first string must match, except "" which means no string match
                if (!rex.getFirstStringToTest().Equals(""))
                {
                    // For example, first string "end" against token "for" gives a negative result
                    // and moves on, while against "else" 'n' is after 'l', giving a positive
                    // result.
                    int lowtest = string.CompareOrdinal(rex.getFirstStringToTest(), textLower);
                    if (lowtest > 0)
                    {
                        // A positive result stops the whole search, so a later rule is never
                        // tried, even one with an empty first string. The early exit is only
                        // correct when rules are added in ascending ordinal order of their first
                        // string.
                        return false;
                    }
                    if (lowtest < 0)
                    {
                        continue;
                    }
                }

                // A null result means no match, and the loop goes on to the next rule.
                MatchResult matchResult = rex.match(token);
                // match found
                if (matchResult != null)
                {
                    token.key.addMatchedKeyword(matchResult);
                    // set key under RESERVED_WORD too
                    if (matchResult.getKeywordGroup() == KG.STRUCTURE_TEMP)
                    {
                        if (TokenDebug.isDebug())
                        {
                            token.dbg.addStack(KG.RESERVED_WORD + ":" + matchResult.getKeywordName());
                        }
                        // The keyword name is recorded a second time under RESERVED_WORD.
                        token.key.addMatchedKeyword(KG.RESERVED_WORD, matchResult.getKeywordName());
                    }
                    // Tokens are grouped only after the keyword is recorded, and only for the
                    // first matching rule.
                    token.groupTokens(matchResult);
                    return true;
                }
            }
            return false;
        }
    }
}
