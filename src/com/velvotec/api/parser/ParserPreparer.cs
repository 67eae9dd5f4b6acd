/*
 * Prepares a SQL token list for parsing. It marks each token's role (frozen zone, literal, line or
 * paragraph comment, square-bracket block, double-quoted text, delimiter) and merges multi-token
 * constructs such as operators, quoted names and whole literals into single tokens. All state is
 * static and shared: init binds the token list, its options object and four reusable patterns, so
 * init must run before any other method. Each pass walks the list with resetLoopIndex,
 * hasMoreTokens and getNextAfterHasMore. Merged-away tokens are emptied with setToNull, and
 * neighbours are fetched with getLastNonEmpty or getNextNonEmpty. Later public passes renest
 * brackets, drop redundant bracket pairs, join decimal-comma numbers and delete or rewrite
 * comments.
 */
namespace com.velvotec.api.parser
{
    using com.velvotec;
    using com.velvotec.api;
    using com.velvotec.api.enums;
    using com.velvotec.api.options;
    using com.velvotec.api.parser.regex;
    using com.velvotec.api.tokens;
    using com.velvotec.api.tokens.token;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Used only through static methods, so one token list is prepared at a time; a second init
    /// call replaces the list, the options and the patterns for every later call.
    /// </summary>
    public class ParserPreparer
    {
        /// <summary>
        /// Options object taken from the token list in init; null until init has run.
        /// </summary>
        private static OptionsApi gui = null;
        private static TokenList tokenlist = null;
        /// <summary>
        /// Built once in init and shared by every call. concatenateSpecialToken overwrites the
        /// concat mode of three of them before each match, so the mode set here is not the one in
        /// force afterwards.
        /// </summary>
        private static Regex rexConcatHostVar, rexSelectCount, rexSignedPositiveInteger, rexSignedNegativeInteger;

        /// <summary>
        /// The private constructor prevents instances; callers use the class only through its
        /// static methods.
        /// </summary>
        private ParserPreparer()
        {
        }

        /// <summary>
        /// Binds the token list and its options for all later passes and builds the shared
        /// patterns; call it before prepareTokenlistForParsing or any public pass.
        /// </summary>
        public static void init(TokenList tl)
        {
            tokenlist = tl;
            gui = tl.getGui();
            // Host-variable pattern: it starts testing at a token that starts with ":" and looks
            // at up to eight tokens. With ALL_ADJACENT_TOKENS the matched run of touching tokens
            // can be joined into one.
            rexConcatHostVar = new Regex(KG.NONE, KN.UNDEF, ":[- 0-9a-zA-Z=]+").setFirstStringToTest(":").setNbrofTokensForMatching(8).setActionFirstString(RegexFirstStringAction.STARTWITH).setConcatMode(ConcatMode.ALL_ADJACENT_TOKENS);
            // Matches the three tokens "(", "*" and ")" of a COUNT(*) argument.
            rexSelectCount = new Regex(KG.NONE, KN.UNDEF, @"\(\*\)").setFirstStringToTest("(").setNbrofTokensForMatching(3);
            // Sign plus digits spread over two tokens, e.g. "+" and "5"; the negative variant
            // below works the same way for "-".
            rexSignedPositiveInteger = new Regex(KG.NONE, KN.UNDEF, "[+][0-9]+").setFirstStringToTest("+").setNbrofTokensForMatching(2);
            rexSignedNegativeInteger = new Regex(KG.NONE, KN.UNDEF, "[-][0-9]+").setFirstStringToTest("-").setNbrofTokensForMatching(2);
        }

        ///<summary>
        /// remove brackets only (
        ///</summary>
        public static void removeUnnecessaryBrackets(params Skip[] skipValues)
        {
            // Does nothing unless the option to remove brackets is on.
            if (gui.ist(Option.EDIT_REMOVEBRACKETS) == false) { return; }
            // Set after a pair is removed so the next round re-tests the same ")" without
            // advancing; nested redundant pairs are then stripped one layer per round.
            bool newIteration = false;
            tokenlist.resetLoopIndex();
            // Placeholder only; the first round always fetches a real token because newIteration
            // starts false.
            Token tkn = tokenlist.getZero().t0;
            while (tokenlist.hasMoreTokens())
            {
                if (newIteration == false) { tkn = tokenlist.getNextAfterHasMore(skipValues); }
                else { newIteration = false; }
                // Only a ")" is examined. If the token after it (comments skipped) is also ")",
                // and the token before the matching "(" is "(", the outer pair is redundant.
                // Example "((a))": at the inner ")", the bracket's start token is the inner "(",
                // the token before it is the outer "(", and both the outer "(" and the second ")"
                // are nulled.
                if (tkn.isNotEq(")") == false)
                {
                    Token tknAfter = tokenlist.getNextNoComment(tkn);
                    if (tknAfter.eq(")"))
                    {
                        // Relies on assignTokenToBracketAndCountCommasInBracket having run, since
                        // the ")" must carry the bracket it closes.
                        Token firstbr = tkn.getBracket().getStartToken();
                        Token lastbr = firstbr.getLastNoComment();
                        if (lastbr.eq("("))
                        {
                            // Carries the blank count of the removed outer "(" over to the inner
                            // "(" as its maximum, so the spacing in front of the group is not
                            // lost.
                            firstbr.spa.setNbrOfBlanksMax(lastbr.spa.getTotalNbrOfBlanks());
                            lastbr.setToNull();
                            tknAfter.setToNull();
                            tokenlist.increaseNbrOfBracketsRemoved();
                            newIteration = true;
                        }
                    }
                }
            }
        }

        ///<summary>
        /// scan the token table and move all tokens of
        /// brackets to brackets object, change the list
        /// of tokens to lists of tokens in brackets
        ///</summary>
        public static void assignTokenToBracketAndCountCommasInBracket()
        {
            // A single pass builds the bracket tree. A "(" opens its bracket before the token is
            // assigned, so it belongs to the bracket it opens. Every token is assigned the
            // currently open bracket. A ")" is assigned before the bracket closes, so it belongs
            // to the bracket it closes.
            com.velvotec.api.tokens.BracketList bl = tokenlist.getBracketlist();
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tkn = tokenlist.getNextAfterHasMore();
                if (tkn.eqLcInFormatZone("("))
                {
                    bl.addBracket(tkn);
                }
                tkn.setBracket(bl.getNowBr());
                if (tkn.eqLcInFormatZone(","))
                {
                    // Commas are counted on the bracket that directly encloses them, e.g. "(a, b,
                    // c)" gives that bracket a count of 2.
                    bl.getNowBr().incrementNbrCommas();
                }
                if (tkn.eqLcInFormatZone(")"))
                {
                    bl.closeBracket();
                }
            }
            bl.finaliseBracketList();
        }

        ///<summary>
        /// prepares TokenList before parsing
        ///</summary>
        public static void prepareTokenlistForParsing()
        {
            tokenlist.activateTokenRoleToken();
            tokenlist.activateTokenRoleSqlSp();
            concatenateCommentDelimiter();
            concatenateEscapedCharacters();
            identifyInFrozenZone();
            identifyInLiteralOrComment();
            identifyInBlock();
            identifyInDoubleQuotes();
            addSpaceForInputSQLLinebreak(); // shall done before concatenation of blanks(token comment literal, block, double quotes)
            concatenateSpecialTokens();     // x "literals"
            concatenateLiteral();
            concatenateBlock();
            concatenateDoubleQuotes();
            concatenateQuotedIdentifier(); // y SQL Server database.user.table
            // Runs last so the delimiter test sees the fully merged token texts.
            identifyDelimiter();
        }

        /// <summary>
        /// For every non-frozen token that is in the format zone or opens a comment, double quotes,
        /// a block or a literal: if the input had a line break before it but no blanks, it gets one
        /// blank. Example: "a", newline, "b" leaves "b" with one blank instead of none.
        /// </summary>
        private static void addSpaceForInputSQLLinebreak()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tkn = tokenlist.getNextAfterHasMore();
                if (tkn.roleToken.isInFrozenZone() == false)
                    if (tkn.roleToken.isInFormatZone()
                            || tkn.roleToken.isStartComment()
                            || tkn.roleToken.isStartDoubleQuotes()
                            || tkn.roleToken.isStartBlock()
                            || tkn.roleToken.isStartLiteral())
                    {
                        if (tkn.inp.getNbrOfLinebreaks() > 0 && tkn.spa.getTotalNbrOfBlanks() == 0)
                        {
                            tkn.spa.setNbrOfBlanks(1);
                        }
                    }
            }
        }

        ///<summary>
        /// concatenates block of tokens to single token
        ///</summary>
        private static void concatenateBlock()
        {
            // firstToken always points at the start token of the current block. Every later block
            // token is appended to it and nulled, so "[", "my", "col", "]" ends as one token
            // carrying both start and end flags.
            Token firstToken = tokenlist.getZero().t0;
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token actToken = tokenlist.getNextAfterHasMore();
                if (actToken.roleToken.isInBlock())
                {
                    if (actToken.roleToken.isStartBlock())
                    {
                        firstToken = actToken;
                    }
                    else
                    {
                        if (actToken.roleToken.isEndBlock())
                        {
                            // Only the closing token's join follows the
                            // no-whitespace-in-square-brackets option; inner tokens are joined
                            // with false.
                            firstToken.concat(actToken, gui.ist(Option.WHSP_NONE_SQUARE_BRACKET));
                            firstToken.roleToken.setEndBlock();
                        }
                        else
                        {
                            firstToken.concat(actToken, false);
                        }
                        actToken.setToNull();
                        // Clears the block flags on the emptied token so later passes, such as
                        // concatenateQuotedIdentifier, do not treat it as part of a block.
                        actToken.roleToken.resetInBlockFlags();
                    }
                }
            }
        }

        ///<summary>
        /// concatenates special comment delimiter to single token
        ///</summary>
        private static void concatenateCommentDelimiter()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tokenNow = tokenlist.getNextAfterHasMore();
                Token tokenNext = tokenNow.getNextNonEmpty();
                if (tokenNext.isAdjacent())
                {
                    if ((tokenNow.eq("/") && (tokenNext.eq("/"))) ||
                        (tokenNow.eq("/") && (tokenNext.eq("*"))) ||
                        (tokenNow.eq("*") && (tokenNext.eq("/"))))
                    {
                        tokenlist.concat(tokenNow, 2, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                    }
                    if (tokenNow.eq("-") && tokenNext.eq("-"))
                    {
                        tokenlist.concatAllDashTokens(tokenNow);
                    }
                }
            }
        }

        ///<summary>
        /// concatenates block of tokens to single token
        ///</summary>
        private static void concatenateDoubleQuotes()
        {
            // Same scheme as concatenateBlock: the start token absorbs every later token in the
            // double-quoted region. Here the closing token is joined with false, and the end flag
            // moves to the start token.
            Token firstToken = tokenlist.getZero().t0;
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token actToken = tokenlist.getNextAfterHasMore();
                if (actToken.roleToken.isInDoubleQuotes())
                {
                    if (actToken.roleToken.isStartDoubleQuotes())
                    {
                        firstToken = actToken;
                    }
                    else
                    {
                        firstToken.concat(actToken, false);
                        if (actToken.roleToken.isEndDoubleQuotes())
                        {
                            firstToken.roleToken.setEndDoubleQuotes();
                        }
                        actToken.setToNull();
                        actToken.roleToken.resetDoubleQuoteFlags();
                    }
                }
            }
        }

        ///<summary>
        /// concatenates escaped characters to single token
        ///</summary>
        private static void concatenateEscapedCharacters()
        {
            // Tests the three-token form first: quote char, backslash, quote char, all touching,
            // becomes one token. Otherwise, when the escape-character option is on, a backslash is
            // joined with the touching token after it. This produces the backslash-quote token
            // that determineIsInDoubleQuotes tests for.
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tokenNow = tokenlist.getNextAfterHasMore();
                Token tokenNext = tokenNow.getNextNonEmpty();
                Token tokenLater = tokenlist.getNextNonEmpty(tokenNow, 2);
                if ((tokenlist.areNextTokensAdjacent(tokenNow, 2))
                        && (tokenNow.eq(gui.get(Option.SRCE_QUOTECHAR)))
                        && (tokenNext.eq(@"\"))
                        && (tokenLater.eq(gui.get(Option.SRCE_QUOTECHAR))))
                {
                    tokenlist.concat(tokenNow, 3, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                }
                else if ((tokenlist.areNextTokensAdjacent(tokenNow, 1))
                        && (gui.ist(Option.SRCE_USE_ESCAPECHARACTER))
                        && (tokenNow.eq(@"\")))
                {
                    tokenlist.concat(tokenNow, 2, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                }
            }
        }

        ///<summary>
        /// concatenates block of tokens to single token
        ///</summary>
        private static void concatenateLiteral()
        {
            // Folds each literal into its start token. In an XML bracket, a literal token that
            // begins a new input line becomes a new start. A multi-line literal there therefore
            // ends up as one token per line, and only the last piece's start token receives the
            // end flag.
            Token firstToken = tokenlist.getZero().t0;
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token actToken = tokenlist.getNextAfterHasMore();
                if (actToken.roleToken.isInLiteral())
                {
                    if (actToken.roleToken.isStartLiteral())
                    {
                        firstToken = actToken;
                    }
                    else if (actToken.roleToken.isInLiteral() && actToken.getBracket().isForXML() && actToken.inp.getNbrOfLinebreaks() > 0)
                    {
                        actToken.roleToken.setStartLiteral();
                        firstToken = actToken;
                    }
                    else
                    {
                        firstToken.concat(actToken, false);
                        if (actToken.roleToken.isEndLiteral())
                        {
                            firstToken.roleToken.setEndLiteral();
                        }
                        actToken.setToNull();
                    }
                }
            }
        }

        ///<summary>
        /// concatenate decimal number with decimal comma
        ///</summary>
        public static void concatenateDecimalNumber()
        {
            // Only runs when the decimal point is a comma. It reads roleStruct, which none of the
            // preparation passes here set, so it belongs after structure analysis.
            if (gui.ist(Option.GEN_DECIMALPOINT_IS_COMMA) == false) { return; }
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tokenNow = tokenlist.getNextAfterHasMore();
                if (tokenNow.roleToken.isNotInFormatZone()) { continue; }
                // Commas in ORDER BY and GROUP BY separate items, e.g. "ORDER BY 1,2", and tokens
                // outside the format zone or already in a token group are also left alone.
                if (tokenNow.roleStruct.isInStructure(KN.ORDER_BY, KN.GROUP_BY)) { continue; }
                if (tokenNow.roleToken.isInTokenGroup()) { continue; }

                if (tokenNow.isNumericComma())
                {
                    // Previous token, comma and next token are folded into the previous one, e.g.
                    // "3" "," "14" becomes "3,14".
                    Token tokenLast = tokenNow.getLastNonEmpty();
                    Token tokenNext = tokenNow.getNextNonEmpty();
                    tokenLast.concat(tokenNow, false).concat(tokenNext, false);
                    tokenNow.setToNull();
                    tokenNext.setToNull();
                }
            }
        }

        ///<summary>
        /// identifies delimiter
        ///</summary>
        private static void identifyDelimiter()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                // Compares each token, lower-cased, against the three configured delimiter
                // options; a match only sets the delimiter role and does not change the text.
                Token tkn = tokenlist.getNextAfterHasMore(Skip.NIFZ);
                if (tkn.eqLc(new string[] { gui.get(Option.DELIMITER1), gui.get(Option.DELIMITER2), gui.get(Option.DELIMITER3) }))
                {
                    tkn.roleToken.setDelimiter(true);
                }
            }
        }

        ///<summary>
        /// concatenates quoted identifiers to single token
        ///</summary>
        private static void concatenateQuotedIdentifier()
        {
            // For each token, keeps absorbing touching successors while checkConcat allows it.
            // Example "dbo" "." "t": ".t"-style rules join "dbo" with "." because the next text
            // starts with "."; "dbo." then ends with "." and takes "t", giving "dbo.t".
            Token actToken;
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                actToken = tokenlist.getNextAfterHasMore();
                bool ready = false;
                while (ready == false)
                {
                    Token nextToken = actToken.getNextNonEmpty();
                    // Reaching the zero token means the end of the list, so the whole pass
                    // returns, not only the inner loop.
                    if (nextToken == tokenlist.getZero().t0) { return; }
                    if (nextToken.isAdjacent() && (checkConcat(nextToken, actToken)))
                    {
                        // If an absorbed part was a block, double-quoted text or a literal, the
                        // merged token gets start, in and end flags of that kind. The emptied
                        // token loses them, so "[dbo].[t]" is later treated as one bracketed
                        // block.
                        if (nextToken.roleToken.isInBlock())
                        {
                            nextToken.roleToken.resetInBlockFlags();
                            if (actToken.roleToken.isInBlock() == false)
                            {
                                actToken.roleToken.setStartBlock();
                                actToken.roleToken.setInBlock();
                                actToken.roleToken.setEndBlock();
                            }
                        }
                        if (nextToken.roleToken.isInDoubleQuotes())
                        {
                            nextToken.roleToken.resetDoubleQuoteFlags();
                            if (actToken.roleToken.isInDoubleQuotes() == false)
                            {
                                actToken.roleToken.setStartDoubleQuotes();
                                actToken.roleToken.setInDoubleQuotes();
                                actToken.roleToken.setEndDoubleQuotes();
                            }
                        }
                        if (nextToken.roleToken.isInLiteral())
                        {
                            nextToken.roleToken.resetInLiteralFlags();
                            if (actToken.roleToken.isInLiteral() == false)
                            {
                                actToken.roleToken.setStartLiteral();
                                actToken.roleToken.setInLiteral();
                                actToken.roleToken.setEndLiteral();
                            }
                        }
                        actToken.concat(nextToken, false);
                        nextToken.setToNull();
                    }
                    else
                    {
                        ready = true;
                    }
                }
            }
        }

        ///<summary>
        /// checks, if nextToken shall be concatenated with token
        ///</summary>
        private static bool checkConcat(Token nextToken, Token token)
        {
            // Four joining rules. The next text starts with "." (unless the current token is ")"),
            // the current text ends with ".", the next text starts with ":" under Informix, or the
            // current text ends with ":".
            if (nextToken.getText().StartsWith(".", StringComparison.Ordinal) && (token.eq(")") == false))
            {
                return true;
            }
            if (token.getText().EndsWith("." , StringComparison.Ordinal))
            {
                return true;
            }
            if (gui.ist(DB.INFORMIX) && nextToken.getText().StartsWith(":" , StringComparison.Ordinal))
            {
                return true;
            }
            if (token.getText().EndsWith(":" , StringComparison.Ordinal))
            {
                return true;
            }
            return false;
        }

        ///<summary>
        /// concatenates special tokens
        ///</summary>
        private static void concatenateSpecialToken(Token token)
        {
            // A tab outside literals, comments and frozen zones is removed. Its effect moves to
            // the next token: one blank of spacing, one input blank and all of the tab's input
            // line breaks.
            Token tknNext = token.getNextNonEmpty();
            if (token.roleToken.isInLiteral() == false
                    && token.roleToken.isInComment() == false
                    && token.roleToken.isEndComment()== false
                    && token.roleToken.isInFrozenZone() == false)
            {
                if (token.eq("\t"))
                {
                    tknNext.spa.addNbrOfBlanks(1);
                    tknNext.inp.addNbrOfBlanksInputSQL(1);
                    tknNext.inp.addNbrOfLinebreaksInputSQL(token.inp.getNbrOfLinebreaks());
                    token.setToNull();
                    return;
                }
            }
            // Operator and pattern merges below only apply in the format zone.
            if (token.roleToken.isNotInFormatZone()) { return; }
            List<string> specialTokens = new List<string>();

            specialTokens.Add("!~*");
            specialTokens.Add("||/");
            specialTokens.Add("-|-");
            specialTokens.Add("->>");

            // Three-token operators are tried before two-token ones, so the longest form wins,
            // e.g. "->>" is kept whole instead of becoming "->" plus ">". The candidate text comes
            // from the next tokens in FIX_TOKENNBR_WITH_THEIRBLANKS mode.
            if (specialTokens.Contains(tokenlist.getNextNonEmpty(token, 3, ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS)))
            {
                tokenlist.concat(token, 3, ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS);
                token.roleToken.Oper = true;
                return;
            }

            specialTokens.Clear();
            specialTokens.Add("**");
            specialTokens.Add("!=");
            specialTokens.Add("<>");
            specialTokens.Add("()");
            specialTokens.Add("=*");
            specialTokens.Add("||");
            specialTokens.Add("=>");
            specialTokens.Add(">=");
            specialTokens.Add("<=");
            specialTokens.Add("<<");
            specialTokens.Add(">>");
            specialTokens.Add("->");
            specialTokens.Add(":=");
            specialTokens.Add("=:");
            specialTokens.Add("~*");
            specialTokens.Add("!~");
            if (specialTokens.Contains(tokenlist.getNextNonEmpty(token, 2, ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS)))
            {
                tokenlist.concat(token, 2, ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS);
                token.roleToken.Oper = true;
                return;
            }
            // A name ending in "." followed by a touching "*" becomes one token, e.g. "t." "*"
            // gives "t.*".
            if ((tknNext.isAdjacent()) && (token.getText().EndsWith("." , StringComparison.Ordinal)) && (tknNext.eq("*")))
            {
                tokenlist.concat(token, 2, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                return;
            }
            //try ... -123 not for ab - 123 !, = ... +123 not for ab + 123
            rexSignedNegativeInteger.setConcatMode(ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS);
            // The pattern is matched with the tokens' blanks counted, but the merge drops them, so
            // "-" "5" becomes "-5".
            if (rexSignedNegativeInteger.match(token) != null)
            {
                tokenlist.concat(token, 2, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                return;
            }
            rexSignedPositiveInteger.setConcatMode(ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS);
            if (rexSignedPositiveInteger.match(token) != null)
            {
                tokenlist.concat(token, 2, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                return;
            }
            // Single-character operators are only flagged; there is no return, so the COUNT(*) and
            // later checks still run for them.
            if (token.eqLc(new string[] {"=", ">", "<", "+", "-", "*", "~", "/"}))
            {
                token.roleToken.Oper = true;
            }

            //COUNT(*)
            rexSelectCount.setConcatMode(ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
            if (rexSelectCount.match(token) != null)
            {
                tokenlist.concat(token, 3, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                return;
            }
            if (gui.ist(DB.ORACLE))
            {
                // Built on each call, only for Oracle, to join the three tokens of the outer-join
                // marker "(+)".
                Regex rexPlus = new Regex(KG.NONE, KN.UNDEF, @"\(\+\)").setFirstStringToTest("(").setNbrofTokensForMatching(3);
                rexPlus.setConcatMode(ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                if (rexPlus.match(token) != null)
                {
                    tokenlist.concat(token, 3, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                    return;
                }
            }

            if (gui.ist(DB.POSTGRESQL))
            {
                // PostgreSQL "<@" and "@>" are joined when touching. There is no return, so the
                // host-variable test below still runs.
                if (tknNext.isAdjacent())
                {
                    //POSTGRES ARRAY OPERATORS
                    if ((token.eq("<")) && (tknNext.eq("@")) ||
                        (token.eq("@")) && (tknNext.eq(">")))
                    {
                        tokenlist.concat(token, 2, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                    }
                }
            }

            if (gui.ist(DB.MSACCESS))
            {
                //# 23.12.2014#
                Regex rexDate = new Regex(KG.NONE, KN.UNDEF, "#[0-9]+.[0-9]+.[0-9]+#").setFirstStringToTest("#").setNbrofTokensForMatching(8).setActionFirstString(RegexFirstStringAction.STARTWITH).setConcatMode(ConcatMode.ALL_ADJACENT_TOKENS);
                MatchResult mresdate = rexDate.match(token);
                if (mresdate != null)
                {
                    tokenlist.concat(token, mresdate, ConcatMode.ALL_ADJACENT_TOKENS);
                    return;
                }
            }
            //Host variables, e.g. :14
            MatchResult mres = rexConcatHostVar.match(token);
            if (mres != null)
            {
                tokenlist.concat(token, mres, ConcatMode.ALL_ADJACENT_TOKENS);
            }
        }

        ///<summary>
        /// concatenates special tokens
        ///</summary>
        private static void concatenateSpecialTokens()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                // Each token is handled once in list order. Merges inside concatenateSpecialToken
                // null the absorbed tokens.
                concatenateSpecialToken(tokenlist.getNextAfterHasMore());
            }
        }

        private static void determineFrozenZoneForParaComment(Token token)
        {
            // Only when neither paragraph-comment indentation nor block-comment line breaking is
            // on do paragraph comments become frozen zones. The list's last token closes the zone
            // even if the comment never ended.
            if (gui.istnot(Option.IND_PARACOMMENT) && (gui.istnot(Option.LBB_BLOCKCOMMENT)))
            {
                if (token.roleToken.isInParaComment())
                {
                    token.roleToken.setInFrozenZone();
                }
                if (token.roleToken.isEndParaComment())
                {
                    token.roleToken.setEndFrozenZone();
                }
                if (token.roleToken.isStartParaComment())
                {
                    token.roleToken.setInFrozenZone();
                    token.roleToken.setStartFrozenZone();
                }
                if (token.isLastToken())
                {
                    token.roleToken.setEndFrozenZone();
                }
            }
        }

        ///<summary>
        /// determines frozen zone tokens for NoFormatBetween options
        ///</summary>
        private static void determineFrozenZoneNoFormat(Token token)
        {
            // A zone starts at a "--" in the format zone followed by the NOFORMATSTART text.
            // Following tokens stay frozen until a token equal to NOFORMATEND directly after "--",
            // which ends it. The list's last token always closes an open zone.
            if (gui.ist(Option.NOFORMATBETWEEN) == false) { return; }
            Token tokenLast = token.getLastNonEmpty();
            Token tokenNext = token.getNextNonEmpty();

            if (tokenLast.roleToken.isInFrozenZone())
            {
                if (tokenLast.roleToken.isEndFrozenZone() == false)
                {
                    token.roleToken.setInFrozenZone();
                    if (token.eq(gui.get(Option.NOFORMATEND)) && (tokenLast.eq("--")))
                    {
                        token.roleToken.setEndFrozenZone();
                    }
                }
            }
            if (token.roleToken.isInFormatZone() && token.eq("--") && tokenNext.eq(gui.get(Option.NOFORMATSTART)))
            {
                token.roleToken.setInFrozenZone();
                //start comment line begins at linebreak or first token
                Token lb = token;
                // Walks back over the tokens already visited on the same input line, freezing
                // them, and marks the token that starts the line (or the first token) as the zone
                // start. Example: in "x y -- S", with "x" after a line break, "--" and "y" are
                // frozen and "x" gets the start flag.
                while ((lb.inp.getNbrOfLinebreaks() == 0) && lb.isFirstToken() == false)
                {
                    lb.roleToken.setInFrozenZone();
                    lb = lb.getLastNonEmpty();
                }
                lb.roleToken.setStartFrozenZone();
            }
            if (token.isLastToken() && token.roleToken.isInFrozenZone())
            {
                token.roleToken.setEndFrozenZone();
            }
        }

        ///<summary>
        /// determines block tokens for IndBlock options
        ///</summary>
        private static int determineIsInBlock(int pBlockCnt, Token token)
        {
            // Tracks nested square brackets. The depth comes in from the caller and goes back as
            // the return value. Example "[a[b]c]": depth goes 1, 2, 1, 0, and only the last "]"
            // gets the end flag. Tokens in literals or comments return the depth unchanged.
            Token tokenLast = token.getLastNonEmpty();
            int blockCnt = pBlockCnt;
            if (token.roleToken.isInLiteral() || token.roleToken.isInComment()) { return blockCnt; }
            if (tokenLast.roleToken.isInBlock())
            {
                if (tokenLast.roleToken.isEndBlock() == false)
                {
                    token.roleToken.setInBlock();
                    if (token.eq("["))
                    {
                        blockCnt++;
                    }
                    if (token.eq("]"))
                    {
                        blockCnt--;
                        if (blockCnt == 0)
                        {
                            token.roleToken.setEndBlock();
                        }
                    }
                }
            }
            if ((token.roleToken.isInBlock() == false) && (token.eq("[")))
            {
                blockCnt = 1;
                token.roleToken.setStartBlock();
            }
            // An unclosed block is ended at the list's last token.
            if (token.roleToken.isInBlock())
            {
                if (token.isLastToken())
                {
                    token.roleToken.setEndBlock();
                }
            }
            return blockCnt;
        }

        ///<summary>
        /// determines end tokens for comment
        ///</summary>
        private static void parseEndComment(Token token)
        {
            Token tokenLast = token.getLastNonEmpty();
            Token tokenNext = token.getNextNonEmpty();

            if (tokenLast.roleToken.isInComment())
            {
                if (tokenLast.roleToken.isEndComment() == false)
                {
                    if (token.roleToken.isInLineComment())
                    {
                        if (tokenNext.inp.getNbrOfLinebreaks() > 0)
                        {
                            token.roleToken.setEndLineComment();
                        }
                    }
                    if (token.roleToken.isInParaComment())
                    {
                        if (token.eq("*/"))
                        {
                            token.roleToken.setEndParaComment(true);
                        }
                    }
                    if (token.isLastToken())
                    {
                        if (token.roleToken.isInLineComment())
                        {
                            token.roleToken.setEndLineComment();
                        }
                        if (token.roleToken.isInParaComment())
                        {
                            token.roleToken.setEndParaComment(true);
                        }
                    }
                }
            }
        }

        ///<summary>
        /// determines start tokens for comment
        ///</summary>
        private static void parseStartComment(Token token)
        {
            // Line comments open at a token starting with "--", at "//", at a token starting with
            // "#" for MySQL, MariaDB or Aurora, and for Oracle at one of the listed words when it
            // starts a line.
            if (token.getText().StartsWith("--", StringComparison.Ordinal)
                    || token.eq("//")
                    || ((gui.ist(DB.MYSQL) || gui.ist(DB.MARIADB) || gui.ist(DB.AURORA)) && token.getText().StartsWith("#", StringComparison.Ordinal))
                    || (gui.ist(DB.ORACLE) && token.inp.getNbrOfLinebreaks() > 0 && token.eqLc(new string[] { "rem", "remark", "prompt", "pro", "pause" })))
            {
                token.roleToken.setStartLineComment();
            }

            if (token.eq("/*"))
            {
                token.roleToken.setStartParaComment(true);
            }

            // A line-comment start whose successor begins a new line is ended at once, e.g. a lone
            // "--" at the end of a line is both start and end.
            Token tokenNext = token.getNextNonEmpty();
            if (token.roleToken.isInLineComment())
            {
                if (tokenNext.inp.getNbrOfLinebreaks() > 0)
                {
                    token.roleToken.setEndLineComment();
                }
            }
            if (token.roleToken.isStartLineComment())
            {
                if (tokenNext.inp.getNbrOfLinebreaks() > 0)
                {
                    token.roleToken.setEndLineComment();
                }
            }
        }

        ///<summary>
        /// determines block tokens for IndDoubleQuotes options
        ///</summary>
        private static void determineIsInDoubleQuotes(Token token)
        {
            // The close test runs before the open test. The closing quote has just been marked
            // in-quotes, so it skips the open test and cannot reopen a region. Escaped quotes
            // count only with the escape option, and their text is reduced to a plain double
            // quote.
            Token tokenLast = token.getLastNonEmpty();
            if (tokenLast.roleToken.isInDoubleQuotes())
            {
                if (tokenLast.roleToken.isEndDoubleQuotes() == false)
                {
                    token.roleToken.setInDoubleQuotes();
                    if (token.eq("\"") || (token.eq("`")))
                    {
                        token.roleToken.setEndDoubleQuotes();
                    }
                    if (token.eq("\\\"") && (gui.ist(Option.SRCE_USE_ESCAPECHARACTER)))
                    {
                        token.roleToken.setEndDoubleQuotes();
                        token.setText("\"");
                    }
                }
            }
            if (token.roleToken.isInDoubleQuotes() == false)
            {
                if (token.eq("\"") || (token.eq("`")))
                {
                    token.roleToken.setStartDoubleQuotes();
                }
                if (token.eq("\\\"") && (gui.ist(Option.SRCE_USE_ESCAPECHARACTER)))
                {
                    token.roleToken.setStartDoubleQuotes();
                    token.setText("\"");
                }
            }
            if (token.roleToken.isInDoubleQuotes())
            {
                if (token.isLastToken())
                {
                    token.roleToken.setEndDoubleQuotes();
                }
            }
        }

        ///<summary>
        /// concatenates doubled quote characters in a literal
        ///</summary>
        private static void concatDoubleLiteralOracle(Token token)
        {
            // Only quote-character tokens are handled, and not inside a q-delimited literal. Two
            // touching quote characters merge into one token and the literal continues; a lone
            // quote ends it.
            if (token.eq(gui.get(Option.SRCE_QUOTECHAR)) == false) { return; }

            if (token.now.getLiteralStart() != null) { return; }//DB2 Literal
            Token tokenNext = token.getNextNonEmpty();

            if (tokenNext.eqLc(gui.get(Option.SRCE_QUOTECHAR)) && (tokenNext.isAdjacent()))
            {
                token.setText(token.getText() + tokenNext.getText());
                tokenNext.setToNull();
            }
            else
            {
                token.roleToken.setEndLiteral();
            }
        }

        ///<summary>
        /// concatenates doubled quote characters in a literal
        ///</summary>
        private static void concatDoubleLiteral(Token token)
        {
            // The doubled quote is merged into one token whose text is two quote characters.
            // parseEndLiteral's equality test then fails on it, so "'it''s'" only ends at the
            // final quote.
            Token tokenNext = token.getNextNonEmpty();
            if (token.roleToken.isInLiteral() == false) { return; }
            if (gui.ist(DB.ORACLE))
            {
                concatDoubleLiteralOracle(token);
                return;
            }
            if (token.eq(gui.get(Option.SRCE_QUOTECHAR)) && (tokenNext.eq(gui.get(Option.SRCE_QUOTECHAR))) && (tokenNext.isAdjacent()))
            {
                token.setText(token.getText() + tokenNext.getText());
                tokenNext.setToNull();
            }
        }

        ///<summary>
        /// determines end tokens for literal
        ///</summary>
        private static void parseEndLiteral(Token token)
        {
            // Order of tests: the list's last token always ends an open literal, Oracle has its
            // own rules, and otherwise a single quote-character token ends it.
            if (token.roleToken.isInLiteral() == false) { return; }
            if (token.isLastToken())
            {
                token.roleToken.setEndLiteral();
                return;
            }
            if (gui.ist(DB.ORACLE))
            {
                parseEndLiteralOracle(token);
                return;
            }
            if (token.eq(gui.get(Option.SRCE_QUOTECHAR)))
            {
                token.roleToken.setEndLiteral();
            }
        }

        ///<summary>
        /// determines end tokens for literal
        ///</summary>
        private static void parseEndLiteralOracle(Token token)
        {
            // Without recorded q-delimiters, a quote ends the literal. A quote directly after the
            // literal's start token is skipped. Otherwise the literal ends when the previous text
            // ends with the recorded closing character, e.g. "abc}" before the quote when the
            // opener was "{". The recorded characters are then cleared.
            Token tokenLast = token.getLastNonEmpty();
            if (token.eq(gui.get(Option.SRCE_QUOTECHAR)) == false) { return; }
            if (token.now.getLiteralStart() == null)//DB2 literal
            {
                token.roleToken.setEndLiteral();
                return;
            }
            if (tokenLast.roleToken.isStartLiteral())//Oracle literal: was already q'
            {
                return;
            }
            if (tokenLast.getText().EndsWith(token.now.getLiteralEnd() , StringComparison.Ordinal))//token.now.getLiteralEnd depends on independent exclamation and bracket symbols
            {
                token.roleToken.setEndLiteral();
                token.now.setLiteralStart(null);
                token.now.setLiteralEnd(null);
            }
        }

        ///<summary>
        /// determines Start tokens for literal
        ///</summary>
        private static void parseStartLiteralOracle(Token token)
        {
            // Every quote-character token starts a literal. If it follows "q" or "Q" and touches
            // the tokens on both sides, the next token's first character becomes the opening
            // delimiter. The four bracket characters close with their partner; any other character
            // closes with itself.
            if (token.eq(gui.get(Option.SRCE_QUOTECHAR)))
            {
                Token tokenNext = token.getNextNonEmpty();
                Token tokenLast = token.getLastNonEmpty();
                token.roleToken.setStartLiteral();
                //Oracle literal q or Q
                if ((tokenLast.eqLc("q")) && (token.isAdjacent()) && (tokenNext.isAdjacent()) && (tokenNext.getText().Length > 0))
                {
                    //text of token set to only one character char
                    token.now.setLiteralStart(tokenNext.getText().Substring(0, 1));
                    switch(token.now.getLiteralStart())
                    {
                        case "{":
                            token.now.setLiteralEnd("}");
                            break;
                        case "(":
                            token.now.setLiteralEnd(")");
                            break;
                        case "[":
                            token.now.setLiteralEnd("]");
                            break;
                        case "<":
                            token.now.setLiteralEnd(">");
                            break;
                        default:
                            token.now.setLiteralEnd(token.now.getLiteralStart());
                            break;
                    }
                    // The delimiter character moves onto the quote token. Example: next text
                    // "!abc" leaves the quote token as quote plus "!", the next token as "abc",
                    // and "!" as the closing character. A one-character next token is nulled
                    // instead.
                    token.setText(token.getText() + tokenNext.getText().Substring(0, 1));

                    if (tokenNext.getText().Length > 1)
                    {
                        tokenNext.setText(tokenNext.getText().Substring(1));
                    }
                    else
                    {
                        tokenNext.setToNull();
                    }
                }
            }
        }

        ///<summary>
        /// determines start tokens for literal
        ///</summary>
        private static void parseStartLiteralPostgreSQL(Token token)
        {
            // Applies the same q-delimiter handling and bracket pairing as parseStartLiteralOracle
            // to a quote-character token.
            if (token.eq(gui.get(Option.SRCE_QUOTECHAR)))
            {
                Token tokenNext = token.getNextNonEmpty();
                Token tokenLast = token.getLastNonEmpty();
                token.roleToken.setStartLiteral();
                if ((tokenLast.eqLc("q")) && (token.isAdjacent()) && (tokenNext.isAdjacent()) && (tokenNext.getText().Length > 0))
                {
                    //text of token set to only one character char
                    token.now.setLiteralStart(tokenNext.getText().Substring(0, 1));
                    switch(token.now.getLiteralStart())
                    {
                        case "{":
                            token.now.setLiteralEnd("}");
                            break;
                        case "(":
                            token.now.setLiteralEnd(")");
                            break;
                        case "[":
                            token.now.setLiteralEnd("]");
                            break;
                        case "<":
                            token.now.setLiteralEnd(">");
                            break;
                        default:
                            token.now.setLiteralEnd(token.now.getLiteralStart());
                            break;
                    }
                    token.setText(token.getText() + tokenNext.getText().Substring(0, 1));

                    if (tokenNext.getText().Length > 1)
                    {
                        tokenNext.setText(tokenNext.getText().Substring(1));
                    }
                    else
                    {
                        tokenNext.setToNull();
                    }
                }
            }
        }

        ///<summary>
        /// determines start tokens for literal
        ///</summary>
        private static void parseStartLiteral(Token token)
        {
            // Tokens already in a literal are skipped. Oracle uses the q-literal rules; other
            // databases start a literal at any quote-character token.
            if (token.roleToken.isInLiteral() == true) { return; }
            if (gui.ist(DB.ORACLE))
            {
                parseStartLiteralOracle(token);
                return;
            }
            if (token.eq(gui.get(Option.SRCE_QUOTECHAR)))
            {
                token.roleToken.setStartLiteral();
            }
        }

        ///<summary>
        /// suppress comments
        ///</summary>
        public static void suppressComment()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tokenNow = tokenlist.getNextAfterHasMore();
                if (tokenNow.roleToken.isInComment())
                {
                    // Every comment token stays printable unless the delete-comment option is on.
                    tokenNow.setPrintToken(gui.ist(Option.EDIT_DEL_COMMENT) == false);
                }
            }
        }

        ///<summary>
        /// replaces -- comments by /* comments
        ///</summary>
        public static void replaceLineComment()
        {
            if (gui.ist(Option.EDIT_DEL_COMMENT)) { return; }
            if (gui.istnot(Option.EDIT_REPL_COMMENT)) { return; }
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tokenNow = tokenlist.getNextAfterHasMore();
                if ((tokenNow.roleToken.isInLineComment()) && (tokenNow.isFirstToken() == false))
                {
                    if (tokenNow.roleToken.isStartLineComment())
                    {
                        tokenNow.getTokenlist().setLineCommentReplaced(true);
                        tokenNow.setText("/*" + tokenNow.getText());
                    }
                    if ((tokenNow.roleToken.isEndLineComment())
                            && (tokenNow.getTokenlist().isLineCommentReplaced()))
                    {
                        tokenNow.setText(tokenNow.getText() + "*/");
                        tokenNow.getTokenlist().setLineCommentReplaced(false);
                    }
                }
            }
        }

        ///<summary>
        /// replaces /* comments by -- comments
        ///</summary>
        public static void replaceParaComment()
        {
            if (gui.ist(Option.EDIT_DEL_COMMENT)) { return; }
            if (gui.ist(Option.EDIT_REPL_PARACOMMENT) == false) { return; }
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tokenNow = tokenlist.getNextAfterHasMore();
                if ((tokenNow.roleToken.isInParaComment())
                        && (tokenNow.inp.getNbrOfLinebreaks() > 0)
                        && (tokenNow.isFirstToken() == false))
                {
                    tokenNow.setText("--" + tokenNow.getText());
                }
            }
        }

        private static void identifyInFrozenZone()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tkn = tokenlist.getNextAfterHasMore();
                // Only tokens in the format zone, or following a frozen token, are examined, so an
                // open zone can continue or close.
                if (tkn.roleToken.isInFormatZone() || tkn.getLastNonEmpty().roleToken.isInFrozenZone())
                    determineFrozenZoneNoFormat(tkn);
            }
        }

        ///<summary>
        /// identifies literals and comments
        ///</summary>
        private static void identifyInLiteralOrComment()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token actToken = tokenlist.getNextAfterHasMore();
                Token tokenLast = actToken.getLastNonEmpty();

                // For Oracle, each token inherits the q-delimiters from its predecessor, so
                // parseEndLiteralOracle can read them on the closing quote.
                if (gui.ist(DB.ORACLE))
                {
                    actToken.now.setLiteralStart(tokenLast.now.getLiteralStart());
                    actToken.now.setLiteralEnd(tokenLast.now.getLiteralEnd());
                }

                // Whatever region the previous token opened or continues takes priority: literal,
                // then line comment, then paragraph comment. Each ends with continue, so nothing
                // new starts inside it, e.g. "--" inside a literal is not a comment.
                if (tokenLast.roleToken.isStartOrInLiteral())
                {
                    actToken.roleToken.setInLiteral();
                    concatDoubleLiteral(actToken);
                    parseEndLiteral(actToken);
                    continue;
                }

                if (tokenLast.roleToken.isStartOrInLineComment())
                {
                    actToken.roleToken.setInLineComment();
                    parseEndComment(actToken);
                    continue;
                }

                if (tokenLast.roleToken.isStartOrInParaComment())
                {
                    actToken.roleToken.setInParaComment(true);
                    parseEndComment(actToken);
                    determineFrozenZoneForParaComment(actToken);
                    continue;
                }

                // Literals can start anywhere outside a region; comments only in the format zone.
                parseStartLiteral(actToken);
                //Start comment: only in format zone
                if (actToken.roleToken.isInFormatZone())
                {
                    parseStartComment(actToken);
                }
            }
        }

        ///<summary>
        /// identifies blocks
        ///</summary>
        private static void identifyInBlock()
        {
            // The depth survives between tokens, so nesting across the whole list is counted;
            // tokens outside the format zone are visited only while a block is still open.
            int blockCnt = 0;
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tkn = tokenlist.getNextAfterHasMore();
                if (tkn.roleToken.isInFormatZone() || tkn.getLastNonEmpty().roleToken.isInBlock())
                    blockCnt = determineIsInBlock(blockCnt, tkn);
            }
        }

        ///<summary>
        /// identifies double quotes
        ///</summary>
        private static void identifyInDoubleQuotes()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token tkn = tokenlist.getNextAfterHasMore();
                if (tkn.roleToken.isInFormatZone() || tkn.getLastNonEmpty().roleToken.isInDoubleQuotes())
                    determineIsInDoubleQuotes(tkn);
            }
        }
    }
}
