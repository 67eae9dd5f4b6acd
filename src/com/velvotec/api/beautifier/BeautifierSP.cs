/*
 * Picks a per-database formatter for stored-procedure tokens and sets each token's line breaks and
 * indentation from the options object. init stores the token list and its options in static fields
 * shared by the base class and every nested subclass, then returns an instance chosen by database,
 * so init must run before any applyGui call. applyGui runs a fixed chain of checks (comma
 * counters, format zone, flow control, alignment, AND/OR, concatenation, delimiters, brackets,
 * commas) and stops at the first one that claims the token. Dialect subclasses run that chain
 * first and add their own rules after it.
 */
using System;
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.beautifier
{
    public class BeautifierSP
    {
        /// <summary>
        /// These static fields are shared by all instances and are replaced on each init call, so a
        /// second init changes the options and token list seen by every formatter.
        /// </summary>
        protected internal static OptionsApi gui;
        protected internal static TokenList tokenlist;
        protected internal static BeautifierSP beautifier;

        /// <summary>
        /// Stores the list and its options before choosing the subclass, because every beautify
        /// method reads gui and tokenlist statically.
        /// </summary>
        protected internal static BeautifierSP init(TokenList tl)
        {
            tokenlist = tl;
            gui = tl.getGui();
            switch (gui.getDb().innerEnumValue)
            {
                case DB.InnerEnum.DB2:
                    beautifier = new DB2();
                    break;
                case DB.InnerEnum.INFORMIX:
                    beautifier = new Informix();
                    break;
                case DB.InnerEnum.MYSQL:
                case DB.InnerEnum.MARIADB:
                case DB.InnerEnum.AURORA:
                    beautifier = new MySQL();
                    break;
                case DB.InnerEnum.ORACLE:
                case DB.InnerEnum.SAPHANA:
                    beautifier = new Oracle();
                    break;
                case DB.InnerEnum.SQLSERVER:
                    beautifier = new SQLServer();
                    break;
                case DB.InnerEnum.TERADATA:
                case DB.InnerEnum.DUCKDB:
                    beautifier = new Teradata();
                    break;
                default:
                    beautifier = new BeautifierSP();
                    break;
            }
            return beautifier;
        }
        /// <summary>
        /// Claims AND/OR tokens and sets one break before and after, or none, from two independent
        /// options.
        /// </summary>
        private static bool beautifyAndOr(Token token)
        {
            if (token.eq(KN.AND_OR))
            {
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_AND) ? 1 : 0, gui.ist(Option.LBA_AND) ? 1 : 0);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Delimiters always get one break after; the before count is -1, the same value beautifyIf
        /// passes when an option is off.
        /// </summary>
        private static bool beautifyDelimiter(Token token)
        {
            if (!token.roleToken.isDelimiter())
            {
                return false;
            }
            token.lbr.setNbrOfLinebreaks(-1, 1);
            return true;
        }
        /// <summary>
        /// Sorts an open bracket by what it encloses (SQL, condition, procedure parameters, CASE,
        /// anything else). It returns true for every "(", so no later check in applyGui sees an
        /// open bracket.
        /// </summary>
        private static bool beautifyOpenBracketSP(Token token)
        {
            if (token.notEq("("))
            {
                return false;
            }
            Bracket bracket = token.getBracket();
            if (bracket.isSurroundsSQL())
            {
                // SQL brackets take breaks and the indent after purely from options, with no
                // indent before.
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_SELECTBRACKET) ? 1 : 0, gui.ist(Option.LBA_SELECTBRACKET) ? 1 : 0);
                token.ind.setIndent(0, gui.ist(Option.IND_AFT_SELECTBR) ? 1 : 0);
                return true;
            }
            if (bracket.isSurroundsCondition())
            {
                if (gui.ist(Option.SP_IND_CONDITIONBR))
                {
                    token.ind.setIndent(null, 1);
                }
                if (gui.ist(Option.SP_LBA_OPENCONDITIONBR))
                {
                    token.lbr.setNbrOfLinebreaks(null, 1);
                }
                // Together with the previous if, this sets the after count to exactly 1 or 0 from
                // the one option.
                if (!gui.ist(Option.SP_LBA_OPENCONDITIONBR))
                {
                    token.lbr.setNbrOfLinebreaks(null, 0);
                }
                // The before-break rule applies only outside CASE; when the option is off the
                // count is forced to 0 unless the previous non-empty token is and/or.
                if (!token.roleToken.isInCase())
                {
                    if (gui.ist(Option.SP_LBB_OPENCONDITIONBR))
                    {
                        token.lbr.setNbrOfLinebreaks(1, null);
                    }
                    if (!gui.ist(Option.SP_LBB_OPENCONDITIONBR)
                        && !token.getLastNonEmpty().eqLc("and", "or"))
                    {
                        token.lbr.setNbrOfLinebreaks(0);
                    }
                }
                // Inside CASE with LBB_CASE_WHEN off, both counts become 0, overriding the after
                // count set just above.
                if (token.roleToken.isInCase()
                    && !gui.ist(Option.LBB_CASE_WHEN))
                {
                    token.lbr.setNbrOfLinebreaks(0, 0);
                }

                return true;
            }
            if (bracket.isSurroundsSPParms())
            {
                // Breaks around a parameter bracket are set only when it holds a comma, so a
                // one-argument call like p(a) keeps whatever counts it already had.
                if (bracket.getNbrCommas() > 0)
                {
                    token.lbr.setNbrOfLinebreaks(gui.ist(Option.SP_LBB_OPENPARMBRACKET) ? 1 : 0, gui.ist(Option.SP_LBA_OPENPARMBRACKET) ? 1 : 0);
                }
                // Parameters align to the statement's getSPS token plus one level, with an extra
                // level after when SP_IND_PARMBRACKET is on.
                token.ind.alignAndLock(token.getSPS(), 1);
                if (gui.ist(Option.SP_IND_PARMBRACKET))
                {
                    token.ind.setIndent(null, 1);
                }

                return true;
            }
            if (bracket.isSurroundsCase())
            {
                Beautifier.beautifyLinebreakCaseBracket(token);
                if (gui.ist(Option.IND_CASEBRACKET))
                {
                    token.ind.setIndent(null, 1);
                }
                // The single-argument indent is applied only when a break before the CASE bracket
                // is wanted and the bracket does not follow a comma.
                if (gui.ist(Option.LBB_OPENCASEBRACKET)
                    && !token.getLastNonEmpty().eq(","))
                {
                    token.ind.setIndent(1);
                }

                return true;
            }

            // Unclassified brackets fall back to the flags stored on the bracket itself for both
            // indent and breaks.
            token.ind.setIndent(bracket.isPrimaryIndentIncreaseBefore() ? 1 : 0, bracket.isPrimaryIndentIncreaseAfter() ? 1 : 0);
            token.lbr.setNbrOfLinebreaks(bracket.hasLbb() ? 1 : 0, bracket.hasLba() ? 1 : 0);

            return true;
        }
        /// <summary>
        /// Handles IF, THEN, ELSE and END IF. THEN and ELSE align to the key's align token, shifted
        /// one level by their option, then indent one level for the body; END IF aligns back to
        /// that token.
        /// </summary>
        protected internal virtual bool beautifyIf(Token token)
        {
            if (token.eq(KN.IF))
            {
                // An IF always starts on a new line; the after count is 1 or -1 depending on
                // LBA_IF.
                token.lbr.setNbrOfLinebreaks(1, gui.ist(Option.LBA_IF) ? 1 : -1);
                token.ind.setIndent(null, 1); return true;
            }
            if (token.eq(KN.THEN_IF))
            {
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_IF_THEN) ? 1 : -1, gui.ist(Option.LBA_IF_THEN) ? 1 : -1);
                token.ind.alignAndLock(token.key.getAlignToken(), gui.ist(Option.IND_IF_THEN) ? 1 : 0);
                token.ind.setIndentLevelsAfterT(1);
                return true;
            }
            if (token.eq(KN.ELSE_IF))
            {
                token.lbr.setNbrOfLinebreaks(1, gui.ist(Option.LBA_IF_ELSE) ? 1 : -1);
                token.ind.alignAndLock(token.key.getAlignToken(), gui.ist(Option.IND_IF_ELSE) ? 1 : 0);
                token.ind.setIndentLevelsAfterT(1); return true;
            }
            if (token.eq(KN.END_IF))
            {
                token.lbr.setNbrOfLinebreaks(1);
                token.ind.alignAndLock(token.key.getAlignToken());
                return true;
            }
            return false;
        }
        /// <summary>
        /// Does nothing in the base class; SQLServer and Teradata override it to mark statements
        /// split by commas.
        /// </summary>
        protected internal virtual void beautifyCommaIndent(Token tComma)
        {
        }
        /// <summary>
        /// Counts commas on the current line and in the bracket, then decides breaks. Commas that
        /// cannot get a break return early and are not counted.
        /// </summary>
        protected internal virtual void beautifyCommaLinebreak(Token tComma)
        {
            if (!tComma.commaInBracketCanGetLinebreak())
            {
                return;
            }
            tComma.now.increaseCommasPerLine();
            tComma.getBracket().increaseNowNbrCommas();
            // In a parameter bracket the break waits for the per-line limit. With a limit of 3,
            // the counter is incremented before the test, so the first two commas stay inline and
            // the third gets the break; if that break lands after the comma, initCommaCounter
            // restarts the count at the next token.
            if (tComma.getBracket().isSurroundsSPParms())
            {
                if (tComma.now.getCommasPerLine() >= gui.getInt(Option.SP_LB_NBR_COMMASPERLINE))
                {
                    tComma.lbr.setNbrOfLinebreaks(gui.ist(Option.SP_LBB_COMMA) ? 1 : 0, gui.ist(Option.SP_LBA_COMMA) ? 1 : 0);
                }
                return;
            }
            // Outside parameter brackets, only commas whose statement token starts a procedure
            // statement get the statement comma options; other commas keep their counts.
            if (tComma.getSPS().roleStmt.isStartSP())
            {
                tComma.lbr.setNbrOfLinebreaks(gui.ist(Option.SP_LBB_COMMA_STATEMENT) ? 1 : 0, gui.ist(Option.SP_LBA_COMMA_STATEMENT) ? 1 : 0);
                return;
            }
        }
        /// <summary>
        /// Carries comma state from the previous non-empty token to this one. The per-line count
        /// resets when this token has a break or follows a comma that has one; the split flag and
        /// statement comma total are recomputed at a statement start and inherited otherwise.
        /// </summary>
        private static void initCommaCounter(Token token)
        {
            Token lnn = token.getLastNonEmpty();
            token.now.setCommasPerLine(lnn.now.getCommasPerLine());
            if (token.hasLinebreak())
            {
                token.now.resetCommasPerLine();
            }
            if (lnn.eq(",")
                && lnn.hasLinebreak())
            {
                token.now.resetCommasPerLine();
            }
            if (token.roleStmt.isStartSP())
            {
                token.now.setSpStmtSplitByComma(false);
                token.now.setSPHasNbrCommas(token.countNbrCommasSPStatement());
            }
            else
            {
                token.now.setSpStmtSplitByComma(lnn.now.isSpStmtSplitByComma());
                token.now.setSPHasNbrCommas(lnn.now.getSPHasNbrCommas());
            }
        }
        protected internal virtual bool beautifyBegin(Token token)
        {
            return false;
        }
        /// <summary>
        /// Returns true when some rule claimed the token, false when subclasses may still act. The
        /// counter setup runs before the format-zone exit so comma counts still pass through
        /// unformatted tokens.
        /// </summary>
        protected internal virtual bool applyGui(Token token)
        {
            initCommaCounter(token);
            if (token.roleToken.isNotInFormatZone())
            {
                return true;
            }
            // A previous token with -1 breaks after forces this token to have no break before.
            if (token.getLastNonEmpty().lbr.getNbrOfLinebreaksAfterT() == -1)
            {
                token.lbr.setNbrOfLinebreaksBeforeT(0);
            }
            if (token.roleStmt.isStartSP())
            {
                token.now.setSpStmtSplitByComma(false);
                token.now.setSPHasNbrCommas(token.countNbrCommasSPStatement());
            }
            // At a statement end after a comma-split statement, the end token aligns to the
            // statement token and the split state is cleared so the next statement starts fresh.
            if (token.roleStmt.isEndSP()
                && token.now.isSpStmtSplitByComma())
            {
                token.ind.alignAndLock(token.getSPS());
                token.now.setSpStmtSplitByComma(false);
                token.now.setSPHasNbrCommas(0);
            }

            // Flow control runs before the generic alignment check so CASE, IF and BEGIN get their
            // own rules even though their keys are also aligned.
            if (beautify_Structure_FlowControl(token))
            {
                return true;
            }
            if (token.key.isAlignedToAnotherToken())
            {
                token.ind.alignAndLock(token.key.getAlignToken(), token.key.getAlignIncrement());
                return true;
            }

            if (beautifyAndOr(token))
            {
                return true;
            }
            if (Beautifier.beautifyConcat(token))
            {
                return true;
            }
            if (beautifyDelimiter(token))
            {
                return true;
            }
            if (beautifyOpenBracketSP(token))
            {
                return true;
            }
            if (beautifyCloseBracketSP(token))
            {
                return true;
            }
            // Commas set breaks first and indentation second; both are virtual so dialects can
            // change either.
            if (token.eq(","))
            {
                beautifyCommaLinebreak(token);
                beautifyCommaIndent(token);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only for tokens whose key is aligned to a token and that are statement starters; tries
        /// CASE, then IF, then BEGIN, and the first match wins.
        /// </summary>
        private bool beautify_Structure_FlowControl(Token token)
        {
            if (!token.key.isAlignedToAToken())
            {
                return false;
            }
            if (token.eq(KG.SP_STMT_STARTER))
            {
                if (Beautifier.beautifyCase(token))
                {
                    return true;
                }
                if (beautifyIf(token))
                {
                    return true;
                }
                if (beautifyBegin(token))
                {
                    return true;
                }
            }
            return false;
        }
        private bool beautifyCloseBracketSP(Token token)
        {
            if (token.notEq(")"))
            {
                return false;
            }
            Bracket bracket = token.getBracket();
            // Every close bracket is first aligned to its own open bracket; the kind-specific
            // branches below then adjust breaks.
            token.ind.alignAndLock(bracket.getStartToken());
            if (bracket.isSurroundsSQL())
            {
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_CLOSESELECTBRACKET) ? 1 : 0, gui.ist(Option.LBA_CLOSESELECTBRACKET) ? 1 : 0);
                return true;
            }
            if (bracket.isSurroundsCondition())
            {
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.SP_LBB_CLOSECONDITIONBR) ? 1 : 0, gui.ist(Option.SP_LBA_CLOSECONDITIONBR) ? 1 : 0);
                return true;
            }
            if (bracket.isSurroundsSPParms())
            {
                // A break before the closing parameter bracket needs both the option and at least
                // one comma, matching the open bracket's rule; otherwise it is 0.
                if (gui.ist(Option.SP_LBB_CLOSEPARMBRACKET))
                {
                    if (bracket.getNbrCommas() > 0)
                    {
                        token.lbr.setNbrOfLinebreaks(1);
                    }
                    else
                    {
                        token.lbr.setNbrOfLinebreaks(0);
                    }
                }
                else
                {
                    token.lbr.setNbrOfLinebreaks(0);
                }

                token.lbr.setNbrOfLinebreaks(null, gui.ist(Option.SP_LBA_CLOSEPARMBRACKET) ? 1 : 0);
                return true;
            }
            if (bracket.isSurroundsCase())
            {
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_CLOSECASEBRACKET) ? 1 : 0, gui.ist(Option.LBA_CLOSECASEBRACKET) ? 1 : 0);
                return true;
            }

            token.lbr.setNbrOfLinebreaks(bracket.hasLbb() ? 1 : 0, bracket.hasLba() ? 1 : 0);
            // A generic bracket whose open raised the indent before lowers the indent after by one
            // level to balance it.
            if (bracket.isPrimaryIndentIncreaseBefore())
            {
                token.ind.setIndent(null, -1);
            }
            return true;
        }
        /// <summary>
        /// Informix adds BEGIN and IS/AS layout after the base chain declines a token.
        /// </summary>
        public sealed class Informix : BeautifierSP
        {
            protected internal override bool applyGui(Token token)
            {
                if (base.applyGui(token))
                {
                    return true;
                }
                if (token.eq(",")
                    && token.commaInBracketCanGetLinebreak())
                {
                    token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_COMMA) ? 1 : 0, gui.ist(Option.LBA_COMMA) ? 1 : 0);
                    return true;
                }
                if (token.isAlso(KN.BEGIN))
                {
                    token.lbr.setNbrOfLinebreaks(1, 1);
                    token.ind.setIndent(null, 1); return true;
                }
                // IS/AS break on both sides and outdent before, except when followed by null or
                // not, so IS NULL and IS NOT stay on one line.
                if (token.eqLc("is", "as"))
                {
                    if (!token.getNextNonEmpty().eqLc("null", "not"))
                    {
                        token.lbr.setNbrOfLinebreaks(1, 1);
                        token.ind.setIndent(-1, 1);
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// DB2 adds BEGIN and IS/AS layout after the base chain declines a token.
        /// </summary>
        public sealed class DB2 : BeautifierSP
        {
            protected internal override bool applyGui(Token token)
            {
                if (base.applyGui(token))
                {
                    return true;
                }
                // BEGIN sits on its own line and indents its body; it also outdents before itself
                // unless it directly follows then, else, elsif or elseif, ignoring comments.
                if (token.eqLc("begin"))
                {
                    token.lbr.setNbrOfLinebreaks(1, 1);
                    token.ind.setIndent(null, 1);
                    if (!token.getLastNoComment().eqLc("then", "else", "elsif", "elseif"))
                    {
                        token.ind.setIndent(-1);
                    }
                    return true;
                }
                if (token.eqLc("is", "as"))
                {
                    if (!token.getNextNonEmpty().eqLc("null", "not"))
                    {
                        token.lbr.setNbrOfLinebreaks(1, 1);
                        token.ind.setIndent(-1, 1);
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// MySQL adds its rules only after the base chain declines a token.
        /// </summary>
        public sealed class MySQL : BeautifierSP
        {
            protected internal override bool applyGui(Token token)
            {
                if (base.applyGui(token))
                {
                    return true;
                }
                Token lnbr = token.getLastNoBracketNoComment();
                if (token.eq("("))
                {
                    if (lnbr.eqLc("object", "record"))
                    {
                        token.lbr.setNbrOfLinebreaks(1, 1);
                        token.ind.setIndent(null, 1);
                        return true;
                    }

                    return true;
                }
                // AS is claimed with no layout change; if only gets a break before it.
                if (token.isAlso(KN.AS))
                {
                    return true;
                }
                if (token.eqLc("if"))
                {
                    token.lbr.setNbrOfLinebreaks(1);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Oracle adds line rules for "-", "@" lines and DECLARE after the base chain declines a
        /// token.
        /// </summary>
        public sealed class Oracle : BeautifierSP
        {
            protected internal override bool applyGui(Token token)
            {
                if (base.applyGui(token))
                {
                    return true;
                }
                Token tNext = token.getNextNonEmpty();
                // A "-" whose next token started on a new line in the input keeps one break after
                // it.
                if (token.eq("-") && tNext.inp.getNbrOfLinebreaks() > 0)
                {
                    token.lbr.setNbrOfLinebreaks(null, 1);
                    return true;
                }
                if (token.roleToken.isNotInFormatZone())
                {
                    return true;
                }
                Token tLn = token.getLastNonEmpty();
                // A token starting with "@" that began a line in the input and is not after SET
                // gets a line of its own, outdented one level, when the next token was also on a
                // new line or this is the last token.
                if (token.getText().StartsWith("@", StringComparison.Ordinal)
                    && !tLn.eqLc("set") && token.inp.getNbrOfLinebreaks() > 0)
                {
                    if (tNext.inp.getNbrOfLinebreaks() > 0 || token.isLastToken())
                    {
                        token.lbr.setNbrOfLinebreaks(1, 1);
                        token.ind.setIndent(-1);
                        return true;
                    }
                }
                if (token.eqLc("declare"))
                {
                    token.lbr.setNbrOfLinebreaks(1, 1);
                    token.ind.setIndent(null, 1); return true;
                }
                return false;
            }
        }

        public sealed class SQLServer : BeautifierSP
        {
            /// <summary>
            /// BEGIN sits on its own line and indents its body by one. When aligned to itself, the
            /// indent before comes from IND_BEGIN_END only if the statement before it (ignoring
            /// comments) is IF, THEN, ELSE, WHILE, LOOP or FOR; otherwise it is 0.
            /// </summary>
            protected internal override bool beautifyBegin(Token token)
            {
                if (token.eq(KN.BEGIN))
                {
                    token.lbr.setNbrOfLinebreaks(1, 1);
                    if (token.key.isAlignedToItself())
                    {
                        if (token.getLastNoComment().getSPS().isAlso(KN.IF, KN.THEN_IF, KN.ELSE_IF, KN.WHILE, KN.LOOP, KN.FOR_LOOP))
                        {
                            token.ind.setIndent(gui.ist(Option.IND_BEGIN_END) ? 1 : 0, 1);
                        }
                        else
                        {
                            token.ind.setIndent(0, 1);
                        }
                    }

                    if (token.key.isAlignedToAnotherToken())
                    {
                        token.ind.alignAndLock(token.key.getAlignToken(), token.key.getAlignIncrement());
                    }
                    return true;
                }
                // The END of a BEGIN block realigns to the block's align token and removes the
                // body indent when IND_BEGIN_END is on.
                if (token.isAlso(KN.END_BEGIN))
                {
                    token.lbr.setNbrOfLinebreaks(1, 1);
                    token.ind.alignAndLock(token.key.getAlignToken());
                    token.ind.setIndentLevelsAfterT(gui.ist(Option.IND_BEGIN_END) ? -1 : 0);
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Ignores the base result, so every token in the format zone reaches the dialect
            /// checks, and these can overwrite settings the base chain made.
            /// </summary>
            protected internal override bool applyGui(Token token)
            {
                base.applyGui(token);
                if (token.roleToken.isNotInFormatZone())
                {
                    return true;
                }
                if (token.isAlso(KG.SP_HEADER))
                {
                    token.lbr.setNbrOfLinebreaks(null, 1);
                    return true;
                }
                // Statement starters run beautifyIf again and are claimed even when it matches
                // nothing.
                if (token.isAlso(KG.SP_STMT_STARTER))
                {
                    beautifyIf(token);
                    return true;
                }
                // The label pattern is built on each call and tests two tokens against word
                // characters followed by a colon at the end.
                Regex regex_sqlserver_label = new Regex(KG.NONE, KN.LABEL, "\\w+:$").setFirstStringToTest("").setNbrofTokensForMatching(2);
                regex_sqlserver_label.setConcatMode(ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS);
                if (regex_sqlserver_label.match(token) != null)
                {
                    // A matched label is merged with the next token without blanks and aligned to
                    // the first token of the list, which puts it at the outer indent.
                    tokenlist.concat(token, 2, ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS);
                    token.ind.alignAndLock(tokenlist.getZero().t0);
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Marks a statement as split by commas when a comma sits at the same bracket level as
            /// its statement token, outside procedure headers; applyGui then realigns the
            /// statement's end token.
            /// </summary>
            protected internal override void beautifyCommaIndent(Token token)
            {
                Token tSps = token.getSPS();
                if (tSps.eq(KG.SP_HEADER))
                {
                    return;
                }
                if (token.getBracketLevel() == tSps.getBracketLevel()
                    && !token.now.isSpStmtSplitByComma())
                {
                    token.now.setSpStmtSplitByComma(true);
                }
            }
            /// <summary>
            /// Only IF and a non-CASE ELSE are handled, each on a new line with no indent added
            /// after; THEN and END IF return false here.
            /// </summary>
            protected internal override bool beautifyIf(Token token)
            {
                if (token.isAlso(KN.IF))
                {
                    token.lbr.setNbrOfLinebreaks(1, gui.ist(Option.LBA_IF) ? 1 : 0);
                    token.ind.setIndentLevelsAfterT(0);
                    return true;
                }


                if (token.isAlso(KN.ELSE_IF)
                        && !token.isAlso(KN.ELSE_CASE))
                {
                    token.lbr.setNbrOfLinebreaks(1, gui.ist(Option.LBA_IF_ELSE) ? 1 : 0);
                    token.ind.setIndentLevelsAfterT(0);
                    return true;
                }
                return false;
            }

        }

        /// <summary>
        /// Teradata also ignores the base result and only adds a break after procedure header
        /// tokens.
        /// </summary>
        public sealed class Teradata : BeautifierSP
        {
            protected internal override bool applyGui(Token token)
            {
                base.applyGui(token);
                if (token.roleToken.isNotInFormatZone())
                {
                    return true;
                }

                if (token.isAlso(KG.SP_HEADER))
                {
                    token.lbr.setNbrOfLinebreaks(null, 1);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Same split-marking rule as SQLServer, but it checks for the comma itself before
            /// looking at the statement token.
            /// </summary>
            protected internal override void beautifyCommaIndent(Token token)
            {
                if (token.eq(","))
                {
                    Token tSps = token.getSPS();
                    if (tSps.eq(KG.SP_HEADER))
                    {
                        return;
                    }
                    if (token.getBracketLevel() == tSps.getBracketLevel()
                        && !token.now.isSpStmtSplitByComma())
                    {
                        token.now.setSpStmtSplitByComma(true);
                    }
                }
            }

        }

    }
}
