/*
 * Holds one keyword rule parsed from a dictionary string and tests it against a token and the
 * tokens after it. initRexString derives a lowercase first word, a token count, an optional
 * literal second word and an anchored pattern. match uses the first and second words as cheap
 * filters, then joins the following tokens into text and runs the pattern through RegexUtil. Each
 * hit yields a MatchResult carrying the rule's group, name, match action and captures. CompareTo
 * orders rules by first word, placing rules with more tokens first among rules that share that
 * word.
 */
using System;
using com.velvotec.api.enums;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api.parser.regex
{
    /// <summary>
    /// Keyword matching rule.
    /// 
    /// For RESERVED_WORD keywords matching is based on first string and
    /// nubOfTokens. If both are identical then firstStringTotest is compared
    /// with the tokenString. If they are identical it is a match.
    /// 
    /// For all alias names firtsStringToTest is first compared with tokenString.
    /// If they are identical the regex is tested with a match. e.g (env|at)\s+user
    /// </summary>
    public sealed class Regex : IComparable<Regex>
    {
        /// <summary>
        /// Action object handed to every MatchResult this rule produces; stays null unless set or
        /// created through getMatchActionsForUpdate.
        /// </summary>
        private MatchAction matchActions;
        /// <summary>
        /// How the token text is compared with firstStringToTest; initRexString sets EQUAL, or NONE
        /// when the entry starts with xxx.
        /// </summary>
        private RegexFirstStringAction actionFirstString;
        /// <summary>
        /// Number of Tokens used for matching (at max 2) .
        /// </summary>
        private short nbrofTokensForMatching;

        private RegexUtil rexUtil;
        private ConcatMode concatMode;
        private readonly KN keywordName;
        private KG keywordGroup;
        /// <summary>
        /// Lowercase first word used as a prefilter; when empty, every token passes the first-word
        /// check.
        /// </summary>
        private string firstStringToTest = "";
        /// <summary>
        /// Lowercase literal second word; when non-empty, the next non-empty token must equal it
        /// before the pattern is run.
        /// </summary>
        private string secondStringToTest = "";
        private string regexString = "";

        public RegexFirstStringAction getActionFirstString()
        {
            return actionFirstString;
        }

        public Regex(string regexString)
        {
            initRexString(regexString);
            keywordGroup = KG.NONE;
            keywordName = KN.NONE;
        }

        public Regex(string regexString, KG kg, KN kn)
        {
            initRexString(regexString);
            keywordGroup = kg;
            keywordName = kn;
        }

        public Regex(string regexString, KG kg, KN kn, MatchAction ma)
        {
            initRexString(regexString);
            keywordGroup = kg;
            keywordName = kn;
            matchActions = ma;
        }

        /// <summary>
        /// Same as the three-argument form with the group and name given first; no match action is
        /// set.
        /// </summary>
        public Regex(KG kg, KN kn, string regexString)
        {
            initRexString(regexString);
            keywordGroup = kg;
            keywordName = kn;
        }

        public KN getKName()
        {
            return keywordName;
        }

        /// <summary>
        /// Creates the action on first use so callers can configure it in place; MatchResults
        /// produced later reference this same instance.
        /// </summary>
        public MatchAction getMatchActionsForUpdate()
        {
            if (getMatchActions() == null)
            {
                matchActions = new MatchAction();
            }
            return getMatchActions();
        }

        public Regex setMatchActions(MatchAction m)
        {
            this.matchActions = m;
            return this;
        }

        /// <summary>
        /// Parses a blank-separated dictionary entry. Example: "alter table" gives count 2, first
        /// word alter, second word table and pattern ^alter table; "xxx foo bar" gives count 2, no
        /// first word, action NONE and pattern ^foo bar.
        /// </summary>
        private void initRexString(string regexFromDict)
        {
            // split in number and first word starting the regex
            if (regexFromDict.Trim().Equals(""))
            {
                setNbrofTokensForMatching(0);
                setFirstStringToTest("");
            }
            else
            {
                String[] split = StringHelper.Split(regexFromDict, " ", true);
                setNbrofTokensForMatching(split.Length);
                setFirstStringToTest(split[0]);
            }

            // if "tables$" make it "tables"
            if (nbrofTokensForMatching == 1 && firstStringToTest[firstStringToTest.Length - 1] == '$')
            {
                setFirstStringToTest(firstStringToTest.Substring(0, firstStringToTest.Length - 1));
            }

            // look for xxx at the beginning which means change action first word  to none
            // other wise equal
            if (firstStringToTest.Equals("xxx"))
            {
                setFirstStringToTest("");
                setNbrofTokensForMatching(nbrofTokensForMatching - 1);
                actionFirstString = RegexFirstStringAction.NONE;
                // Substring(4) drops the xxx marker and the blank after it, so only the remaining
                // words form the pattern.
                regexString = "^" + regexFromDict.Substring(4);
                rexUtil = new RegexUtil(regexString);
                concatMode = ConcatMode.FIX_TOKENNBR_WITH_ONE_BLANK;
            }
            else
            {
                actionFirstString = RegexFirstStringAction.EQUAL;
                regexString = "^" + regexFromDict;
                rexUtil = new RegexUtil(regexString);
                concatMode = ConcatMode.FIX_TOKENNBR_WITH_ONE_BLANK;
            }


            // second word
            if (nbrofTokensForMatching >= 2 && !firstStringToTest.Equals(""))
            {
                String[] split2 = StringHelper.Split(regexFromDict, " ", true);
                if (split2.Length >= 2)
                {
                    string secondSegment = split2[1];
                    if (secondSegment.StartsWith("+"))
                    {
                        secondSegment = secondSegment.Substring(1);
                    }
                    if (secondSegment.EndsWith("$"))
                    {
                        secondSegment = secondSegment.Substring(0, secondSegment.Length - 1);
                    }
                    if (isPlainWord(secondSegment))
                    {
                        secondStringToTest = secondSegment.ToLower();
                    }
                }
            }
        }

        /// <summary>
        /// Rejects empty strings and strings holding pattern syntax such as (env|at); a rejected
        /// segment leaves secondStringToTest empty, which turns the second-word filter off.
        /// </summary>
        private static bool isPlainWord(string s)
        {
            if (s.Length == 0)
            {
                return false;
            }
            // don't let first filters to be regex
            foreach (char c in s)
            {
                if (c == '(' || c == ')' || c == '?' || c == '|' || c == '[' || c == ']' || c == '\\' || c == '*' || c == '+' || c == '{' || c == '}' || c == '.')
                {
                    return false;
                }
            }
            return true;
        }

        public MatchResult match(Token token)
        {
            if (regexCouldApplyToToken(token))
            {
                // special for string to have less stack entries
                if (nbrofTokensForMatching == 1 && !firstStringToTest.Equals(""))
                {
                    MatchResult mr = new MatchResult();
                    mr.setMatchedString(firstStringToTest);
                    mr.setNbrOfTokensToConcat(1);
                    mr.setKeywordGroup(keywordGroup);
                    mr.setKeywordName(keywordName);
                    mr.setMatchedRegex(this);
                    mr.setMatchAction(getMatchActions());
                    mr.setCapturedNamesArray(new String[0]);
                    return mr;
                }

                if (!secondStringToTest.Equals(""))
                {
                    // Compares only the next non-empty token, so blank tokens between the two
                    // words do not block the match.
                    Token next2 = token.getNextNonEmpty();
                    if (next2 == null || !next2.getTextLower().Equals(secondStringToTest))
                    {
                        return null;
                    }
                }

                // Builds the text the anchored pattern is tested against from this token and the
                // following non-empty tokens, using nbrofTokensForMatching and concatMode.
                String concatedTextToRegexpTest = token.getTokenlist().getNextNonEmpty(
                        token,
                        nbrofTokensForMatching,
                        concatMode
                );

                rexUtil.match(concatedTextToRegexpTest);
                if (rexUtil.matchFound())
                {
                    if (TokenDebug.isDebug())
                    {
                        token.dbg.addStack(getRegexString());
                    }
                    // Trimmed so that surrounding blanks do not add to the word count taken below.
                    string matchedData = rexUtil.getMatchedString().Trim();
                    short nbrofTokens;
                    // The number of tokens to consume comes from the matched text: a match of "at
                    // user" splits into 2. In ALL_ADJACENT_TOKENS mode the rule's own count is
                    // used instead.
                    if (concatMode == ConcatMode.ALL_ADJACENT_TOKENS)
                    {
                        // e.g. table+orders
                        nbrofTokens = nbrofTokensForMatching;
                    }
                    else
                    {
                        nbrofTokens = (short)StringHelper.Split(matchedData, " ", true).Length;
                    }

                    MatchResult mr = new MatchResult();
                    mr.setMatchedString(matchedData);
                    mr.setNbrOfTokensToConcat(nbrofTokens);
                    mr.setKeywordGroup(keywordGroup);
                    mr.setKeywordName(keywordName);
                    mr.setMatchedRegex(this);
                    mr.setMatchAction(getMatchActions());
                    // empty array of length 0 when there is no capturing group
                    mr.setCapturedNamesArray(rexUtil.getCaptureArray());
                    return mr;
                }
            }
            return null;
        }

        public Regex setActionFirstString(RegexFirstStringAction reg)
        {
            this.actionFirstString = reg;
            return this;
        }

        public string getRegexString()
        {
            return regexString;
        }

        public Regex setConcatMode(ConcatMode g)
        {
            this.concatMode = g;
            return this;
        }

        /// <summary>
        /// First-word filter run before any pattern work; it returns true when there is no first
        /// word, and false for any action value not listed.
        /// </summary>
        private bool regexCouldApplyToToken(Token token)
        {
            if (firstStringToTest.Equals(""))
            {
                return true;
            }
            string tokenlower = token.getTextLower();
            switch (getActionFirstString())
            {
                case RegexFirstStringAction.EQUAL:
                    return tokenlower.Equals(firstStringToTest);
                case RegexFirstStringAction.STARTWITH:
                    return tokenlower.StartsWith(firstStringToTest, StringComparison.Ordinal);
                case RegexFirstStringAction.ENDSWITH:
                    return tokenlower.EndsWith(firstStringToTest, StringComparison.Ordinal);
                case RegexFirstStringAction.NONE:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sorts ascending by first word in ordinal order; on a tie, the rule with more tokens
        /// sorts first. Example: alter with 2 tokens precedes alter with 1, and both precede table.
        /// </summary>
        public int CompareTo(Regex rexx)
        {
            int res = string.CompareOrdinal(rexx.firstStringToTest, this.firstStringToTest);

            if (res == 0)
            {
                return rexx.nbrofTokensForMatching - this.nbrofTokensForMatching;
            }
            return -res;
        }

        public Regex setFirstStringToTest(string s)
        {
            // Lowercased so that plain equality against Token.getTextLower acts as a
            // case-insensitive comparison.
            this.firstStringToTest = s.ToLower();
            return this;
        }

        public KG getKeywordGroup()
        {
            return keywordGroup;
        }

        public void setKeywordGroup(KG kwg)
        {
            this.keywordGroup = kwg;
        }

        public string getFirstStringToTest()
        {
            return firstStringToTest;
        }

        /// <summary>
        /// Narrowed to short; initRexString passes the number of blank-separated words, minus one
        /// for an xxx entry.
        /// </summary>
        public Regex setNbrofTokensForMatching(int i)
        {
            this.nbrofTokensForMatching = (short)i;
            return this;
        }

        public MatchAction getMatchActions()
        {
            return matchActions;
        }
    }
}
