/*
 * Sets the blanks before each token and the extra indent at line starts, so SQL and SP text lines
 * up according to the options from the token list. applyFinal makes five calls per token in a
 * fixed order: general spacing rules, then the shifts for tokens that begin a line, then the gap
 * for tokens that continue a line. The later calls can overwrite blank counts the first one set.
 * Several rules also change the following token's blanks, and the gap rules read the blanks and
 * extra indent already stored on the previous token. init must run first, since these methods read
 * the static gui and tokenlist fields.
 */
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api.beautifier.rules
{
    public class RulesSpaces
    {

        private static OptionsApi gui;
        /// <summary>
        /// Set by init and shared by every call. It is used to look up neighboring tokens.
        /// </summary>
        private static TokenList tokenlist;

        public static void init(TokenList tl)
        {
            tokenlist = tl;
            gui = tokenlist.getGui();
        }

        public static void applyFinal(Token token)
        {
            // Runs first, so the line-start shifts and gap rules below can override the blank
            // counts it sets.
            applyGuiSpacesRules(token);

            shift1stTokenOfLineForSQL(token);
            shift1stTokenOfLineForSP(token);

            shift2ndTokenOfLineForSQL(token);
            shift2ndTokenOfLineForSP(token);
        }

        private static void shift1stTokenOfLineForSQL(Token token)
        {
            if (!token.roleStmt.isInSQLorDDL())
            {
                return;
            }
            if (token.roleToken.isNotInFormatZone())
            {
                return;
            }
            // Only a token with at least one line break before it counts as a line start here.
            if (token.lbr.getNbrOfLinebreaksBeforeT() == 0)
            {
                return;
            }

            if (gui.ist(Option.ALI_RIGHTKEYWORD))
            {
                // Right-aligned keywords get extra indent spaces equal to indent - length - 1.
                // With indent 7, "FROM" (4) gets 2, "WHERE" (5) gets 1 and "SELECT" (6) gets 0, so
                // extra spaces plus length is 6 for each.
                if (token.isAlso(KG.SQL_MASTER, KG.SQL_STRUCTURE))
                {
                    int length;
                    // A token group's combined length is used, so the group as a whole is aligned,
                    // not only its first word.
                    if (token.roleToken.isStartTokenGroup())
                    {
                        length = token.group.getGroupLength();
                    }
                    else
                    {
                        length = token.getText().Length;
                    }
                    // A bracketed SELECT without a line break after the bracket counts one more
                    // character and has its blanks set to zero.
                    if (token.isAlso(KN.SELECT) && !gui.ist(Option.LBA_SELECTBRACKET) && token.key.isSurroundedByBracket())
                    {
                        length++;
                        token.spa.setNbrOfBlanks(0);
                    }

                    int indent = gui.getSpacesPerLvl();
                    // The auto-indent mode replaces the per-level width only for a token at the
                    // same primary indent as its statement's master keyword. In that case BIG and
                    // SMALL use the statement's long or short structure length plus one.
                    if (  token.getSQL().getMasterKeyword().ind.getPrimaryIndent() == token.ind.getPrimaryIndent())
                    {
                        switch (SQLAutoIndent.getFromString(gui.get(Option.GEN_SQL_AUTO_IND)).innerEnumValue)
                        {
                            case SQLAutoIndent.InnerEnum.NONE:
                                break;
                            case SQLAutoIndent.InnerEnum.BIG:
                                indent = token.getSQL().getStructureLengthLong() + 1;
                                break;
                            case SQLAutoIndent.InnerEnum.SMALL:
                                indent = token.getSQL().getStructureLengthSmall() + 1;
                                break;
                            default:
                                indent = gui.getSpacesPerLvl();
                                break;
                        }
                    }

                    // A keyword as long as the indent or longer gets no extra spaces, rather than
                    // a negative count.
                    if (length >= indent)
                    {
                        return;
                    }
                    token.spa.setNbrOfExtraIndentSpaces(indent - length - 1);
                    return;
                }
            }

            if (gui.ist(Option.ALI_RIGHTKEYWORD) && token.isAlso(KN.AND_OR))
            {
                // && binds tighter than ||, so the token must match KN.WHERE_ANDOR,
                // KN.HAVING_ANDOR or KN.JOIN_ON_ANDOR, and the matching IND_ option must be off.
                if (token.isAlso(KN.WHERE_ANDOR) && !gui.ist(Option.IND_WHERE_AND) || token.isAlso(KN.HAVING_ANDOR) && !gui.ist(Option.IND_HAVING_AND) || token.isAlso(KN.JOIN_ON_ANDOR) && !gui.ist(Option.IND_JOINON_AND))
                {
                    int indent = gui.getSpacesPerLvl();
                    if (token.getSQL().getMasterKeyword().ind.getPrimaryIndent() == token.ind.getPrimaryIndent())
                    {
                        // Same mode choice as for keywords, but BIG and SMALL use the structure
                        // length without the plus one.
                        switch (SQLAutoIndent.getFromString(gui.get(Option.GEN_SQL_AUTO_IND)).innerEnumValue)
                        {
                            case SQLAutoIndent.InnerEnum.NONE:
                                break;
                            case SQLAutoIndent.InnerEnum.BIG:
                                indent = token.getSQL().getStructureLengthLong();
                                break;
                            case SQLAutoIndent.InnerEnum.SMALL:
                                indent = token.getSQL().getStructureLengthSmall();
                                break;
                            default:
                                indent = gui.getSpacesPerLvl();
                                break;
                        }
                    }
                    // There is no length check here. With indent 4, "AND" gets 0 and "OR" gets 1,
                    // and a text longer than indent - 1 yields a negative value.
                    int nbr = indent - token.getText().Length - 1;
                    token.spa.setNbrOfExtraIndentSpaces(nbr);
                    return;
                }
            }

            // Reached only when no branch above has returned. Under ALI_MOVE_COMMALEFT, a
            // line-leading comma moves two positions left unless it matches KN.COMMA_STRUCT.
            if (token.eq(",") && token.lbr.getNbrOfLinebreaksBeforeT() > 0)
            {
                if (gui.ist(Option.ALI_MOVE_COMMALEFT) && !token.isAlso(KN.COMMA_STRUCT))
                {
                    token.spa.reduceNbrOfExtraIndentSpaces(2);
                }
            }
        }

        private static void shift1stTokenOfLineForSP(Token token)
        {
            if (!token.roleStmt.isInSP())
            {
                return;
            }
            if (token.roleToken.isNotInFormatZone())
            {
                return;
            }
            if (token.lbr.getNbrOfLinebreaksBeforeT() == 0)
            {
                return;
            }

            // Inside a parameter bracket with the line break placed before commas, a leading comma
            // is pulled two positions left when SP_IND_PARMBRACKET is set.
            if (token.eq(",") && gui.ist(Option.LBB_COMMA) && token.getBracket().isSurroundsParms())
            {
                if (gui.ist(Option.SP_IND_PARMBRACKET))
                {
                    token.spa.reduceNbrOfExtraIndentSpaces(2);
                }
            }

        }

        private static void applyGuiSpacesRules(Token token)
        {
            // Equivalent to: not in a para comment, or ALI_LEFTPARACOMMENT set. So line-starting
            // tokens in para comments keep their leading blanks unless that option is on.
            if (!token.roleToken.isInParaComment() || token.roleToken.isInParaComment() && gui.ist(Option.ALI_LEFTPARACOMMENT))
            {
                if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
                {
                    token.spa.setNbrOfBlanks(0);
                }
            }
            // Collapses two or more blanks to one, but only in the format zone or on the token
            // opening a non-format zone, so blanks inside such a zone survive.
            if (gui.ist(Option.EDIT_DEL_SPACES) && token.spa.getNbrOfBlanks() > 1)
            {
                if (token.roleToken.isInFormatZone() || token.roleToken.isStartNonFormatZone())
                {
                    token.spa.setNbrOfBlanks(1);
                }
            }

            // Delimiters and "(" are handled before the format-zone return below, so these rules
            // apply outside the format zone too. DB.MYSQL keeps the blanks before a delimiter.
            if (token.roleToken.isDelimiter())
            {
                if (gui.getDb() != DB.MYSQL)
                {
                    token.spa.setNbrOfBlanks(0);
                }
            }
            else if (token.eq("("))
            {
                // Start of Group

                Token next = tokenlist.getNextNonEmpty(token);
                // The four options are tested independently, so if several are true the last one
                // wins. The token's own count is the gap before "(" and the next token's count is
                // the gap after, e.g. ONEOUTSIDE gives "x (a".
                if (gui.ist(SpacesBracket.NOAROUND))
                {
                    next.spa.setNbrOfBlanks(0);
                    token.spa.setNbrOfBlanks(0);
                }
                if (gui.ist(SpacesBracket.ONEINSIDE))
                {
                    next.spa.setNbrOfBlanks(1);
                    token.spa.setNbrOfBlanks(0);
                }
                if (gui.ist(SpacesBracket.ONEOUTSIDE))
                {
                    next.spa.setNbrOfBlanks(0);
                    token.spa.setNbrOfBlanks(1);
                }
                if (gui.ist(SpacesBracket.ONEAROUND))
                {
                    next.spa.setNbrOfBlanks(1);
                    token.spa.setNbrOfBlanks(1);
                }
                if (tokenlist.getLast(token).isAlso(KN.IF))
                {
                    // After a token matching KN.IF, 1 is passed to setNbrOfBlanksMax once the
                    // option choice above has been made.
                    token.spa.setNbrOfBlanksMax(1);
                }
            }
            else
            {
                if (token.roleToken.isNotInFormatZone())
                {
                    // Past this point, only tokens in the format zone are spaced.
                    return;
                }

                if (token.eq(")"))
                {
                    // Ende of Group

                    Token next = tokenlist.getNextNonEmpty(token);
                    if (gui.ist(SpacesBracket.NOAROUND))
                    {
                        next.spa.setNbrOfBlanks(0);
                        token.spa.setNbrOfBlanks(0);
                    }
                    if (gui.ist(SpacesBracket.ONEINSIDE))
                    {
                        // Unlike "(", ONEINSIDE on ")" sets only the gap before the bracket and
                        // leaves the next token's gap as it is.
                        token.spa.setNbrOfBlanks(1);
                    }
                    if (gui.ist(SpacesBracket.ONEOUTSIDE))
                    {
                        token.spa.setNbrOfBlanks(0);
                        next.spa.setNbrOfBlanks(1);
                    }
                    if (gui.ist(SpacesBracket.ONEAROUND))
                    {
                        next.spa.setNbrOfBlanks(1);
                        token.spa.setNbrOfBlanks(1);
                    }
                }
                else if (token.eq(","))
                {
                    Token next = tokenlist.getNextNonEmpty(token);
                    // Same pattern for commas: the token's count is the gap before the comma and
                    // the next token's count is the gap after. ONEAFTER gives "a, b".
                    if (gui.ist(SpacesComma.NOAROUND))
                    {
                        next.spa.setNbrOfBlanks(0);
                        token.spa.setNbrOfBlanks(0);
                    }
                    if (gui.ist(SpacesComma.ONEAFTER))
                    {
                        next.spa.setNbrOfBlanks(1);
                        token.spa.setNbrOfBlanks(0);
                    }
                    if (gui.ist(SpacesComma.ONEBEFORE))
                    {
                        next.spa.setNbrOfBlanks(0);
                        token.spa.setNbrOfBlanks(1);
                    }
                    if (gui.ist(SpacesComma.ONEAROUND))
                    {
                        next.spa.setNbrOfBlanks(1);
                        token.spa.setNbrOfBlanks(1);
                    }

                }
                else if (tokenlist.getLast(token).notAlso(KN.SELECT) && token.eqIgnoreCase("=", ">", "<", "<=", ">=", ":=", "!=", "<>", "=*", ":=", "=:", "*=", "+", "-",
                        "*", "**", "/"))
                {
                    // Operators are spaced only when the previous token does not match KN.SELECT,
                    // so a "*" right after SELECT is left alone. Only NOAROUND and ONEAROUND
                    // change anything, and other settings leave both counts as they were.
                    if (gui.ist(SpacesEqual.NOAROUND))
                    {
                        Token next = tokenlist.getNextNonEmpty(token);
                        next.spa.setNbrOfBlanks(0);
                        token.spa.setNbrOfBlanks(0);
                    }
                    if (gui.ist(SpacesEqual.ONEAROUND))
                    {
                        Token next = tokenlist.getNextNonEmpty(token);
                        next.spa.setNbrOfBlanks(1);
                        token.spa.setNbrOfBlanks(1);
                    }
                }
            }

        }

        private static void shift2ndTokenOfLineForSQL(Token token)
        {
            // Spaces a token that continues a line outside SP statements, measured against the
            // previous logical token.
            if (token.roleStmt.isInSP())
            {
                return;
            }
            if (token.roleStmt.isInSmallSQLorDDL())
            {
                return;
            }
            if (token.roleToken.isInComment())
            {
                return;
            }
            if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
            {
                return;
            }

            // The blanks and extra indent stored on this previous token feed the gap calculations
            // below.
            Token tokenLast = tokenlist.getLastLogical(token);

            if (tokenLast.isAlso(KG.SQL_MASTER, KG.SQL_STRUCTURE))
            {
                // After a token matching KG.SQL_MASTER or KG.SQL_STRUCTURE, only
                // shiftTokenAfterSQLKeyword applies.
                shiftTokenAfterSQLKeyword(token);
                return;
            }

            // Pads the previous token out to one indent level. With 4 spaces per level and a
            // 2-character previous token, lengthMissing is 2. It goes negative when the previous
            // text is wider than a level.
            int lengthMissing = gui.getSpacesPerLvl() - tokenLast.getText().Length;

            if (tokenLast.isAlso(KN.CONCAT))
            {
                // With LBA_CONCAT the gap is a full level. With LBB_CONCAT the gap is the
                // remainder of the level after the operator.
                if (gui.ist(Option.LBA_CONCAT))
                {
                    token.spa.setNbrOfBlanks(gui.getSpacesPerLvl());
                    return;
                }
                if (gui.ist(Option.LBB_CONCAT))
                {
                    token.spa.setNbrOfBlanks(lengthMissing);
                    return;
                }
            }
            if (gui.ist(Option.ALI_RIGHTKEYWORD))
            {
                // can't shift 2nd token right, because line is shifted right already
            }
            else
            {
                if (tokenLast.isAlso(KN.ANDOR_STRUCT))
                {
                    calc2ndTokenGap(token, tokenLast);
                    return;
                }
            }
            if (tokenLast.isAlso(KN.COMMA_STRUCT))
            {
                calc2ndTokenGap(token, tokenLast);
            }
            else if (tokenLast.isAlso(KN.CASE_WHEN) && gui.ist(Option.LBB_CASE_WHEN) || tokenLast.isAlso(KN.CASE_THEN) && gui.ist(Option.LBB_CASE_THEN)
                    || tokenLast.isAlso(KN.CASE_ELSE) && gui.ist(Option.LBB_CASE_ELSE))
            {
                // Falls back to one blank when nothing is missing, e.g. "THEN" with 4 per level
                // leaves 0, so one blank is used.
                if (lengthMissing >= 1)
                {
                    token.spa.setNbrOfBlanks(lengthMissing);
                    return;
                }
                token.spa.setNbrOfBlanks(1);
                return;
            }
            else if (tokenLast.eq("("))
            {
                // A KN.CASE token right after "(" gets lengthMissing blanks only under this exact
                // option combination.
                if (token.isAlso(KN.CASE) && gui.ist(Option.LBB_OPENCASEBRACKET) && !gui.ist(Option.LBB_CASE) && !gui.ist(Option.LBA_OPENCASEBRACKET)
                        && gui.ist(Option.IND_CASEBRACKET))
                {
                    token.spa.setNbrOfBlanks(lengthMissing);
                }
            }
            else if (tokenLast.eq(",") && tokenLast.lbr.getNbrOfLinebreaksBeforeT() > 0)
            {
                // After a comma that began its line, WHSP_1AFTERCOMMA sets a single blank.
                if (gui.ist(Option.WHSP_1AFTERCOMMA))
                {
                    token.spa.setNbrOfBlanks(1);
                }
            }
        }

        private static void calc2ndTokenGap(Token token, Token tokenLast)
        {
            // The blanks needed so the token lands at its primary indent, after subtracting where
            // the previous token starts and how long it is. E.g. token indent 10, previous indent
            // 4, length with blanks 3, blanks 1 and extra 0 give 10 - 4 - 3 - 1 - 0 = 2.
            int deltaIndent = token.ind.getPrimaryIndent() - tokenLast.ind.getPrimaryIndent() - tokenLast.getLengthWithBlanks() - tokenLast.spa.getNbrOfBlanks()
                    - tokenLast.spa.getNbrOfExtraIndentSpaces();

            // A result of one or less falls back to a single blank. Negative results occur when
            // the previous token already reaches past the indent.
            if (deltaIndent <= 1)
            {
                token.spa.setNbrOfBlanks(1);
            }
            else
            {
                token.spa.setNbrOfBlanks(deltaIndent);
            }
        }

        private static void shiftTokenAfterSQLKeyword(Token token)
        {
            // Width of SQL-Keyword of left Token

            if (gui.ist(Option.ALI_RIGHTKEYWORD))
            {
                return;
            }
            Token tokenLast = tokenlist.getLastLogical(token);
            if (tokenLast.roleStmt.isEndSQLorDDL())
            {
                return;
            }
            // Each keyword whose line-break-before option is off returns here, leaving the token's
            // blanks as the earlier rules set them.
            if (tokenLast.eq(KN.FROM) && gui.istnot(Option.LBB_FROM))
            {
                return;
            }
            if (tokenLast.eq(KN.WHERE) && gui.istnot(Option.LBB_WHERE))
            {
                return;
            }
            if (tokenLast.eq(KN.HAVING) && gui.istnot(Option.LBB_HAVING))
            {
                return;
            }
            if (tokenLast.eq(KN.SELECT_FETCH_INTO) && gui.istnot(Option.LBB_INTO))
            {
                return;
            }
            if (tokenLast.eq(KN.GROUP_BY) && gui.istnot(Option.LBB_GROUPBY))
            {
                return;
            }
            if (tokenLast.eq(KN.ORDER_BY) && gui.istnot(Option.LBB_ORDERBY))
            {
                return;
            }
            if (tokenLast.eq(KN.JOIN) && gui.istnot(Option.LBB_JOIN))
            {
                return;
            }
            if (tokenLast.eq(KN.JOIN_ON) && gui.istnot(Option.LBB_JOIN_ON))
            {
                return;
            }

            // Column where the keyword text starts: its primary indent plus its blanks and its
            // extra indent spaces.
            int phantomIndent = tokenLast.ind.getPrimaryIndent() + tokenLast.spa.getNbrOfBlanks() + tokenLast.spa.getNbrOfExtraIndentSpaces();
            int kwlength;
            if (tokenLast.roleToken.isStartTokenGroup())
            {
                // A token group is measured as a whole, so the gap follows the last word of the
                // group.
                kwlength = tokenLast.group.getGroupLength();
            }
            else
            {
                kwlength = tokenLast.getLengthWithoutBlanks();
            }
            if (tokenLast.isAlso(KN.SELECT))
            {
                if (tokenLast.key.isSurroundedByBracket() && !gui.ist(Option.LBA_SELECTBRACKET))
                {
                    // A bracketed SELECT without a line break after the bracket widens by its
                    // blanks plus one.
                    kwlength += tokenLast.spa.getNbrOfBlanks() + 1;
                }
                if (gui.ist(Option.IND_DOUBLEMASTERKEYWORD))
                {
                    // Under IND_DOUBLEMASTERKEYWORD, the next token starts two levels in. With 4
                    // per level, "SELECT" (6) gets 8 - 6 = 2 blanks.
                    token.spa.setNbrOfBlanks(2 * gui.getSpacesPerLvl() - kwlength);
                    return;
                }
            }

            // E.g. token indent 7, phantomIndent 0 and "FROM" (4) give 3 blanks. A result of 1 or
            // less becomes 1.
            int deltaIndent = token.ind.getPrimaryIndent() - phantomIndent - kwlength;

            if (deltaIndent <= 1)
            {
                token.spa.setNbrOfBlanks(1);
            }
            else
            {
                token.spa.setNbrOfBlanks(deltaIndent);
            }
        }

        private static void shift2ndTokenOfLineForSP(Token token)
        {
            if (token.roleStmt.isInSQLorDDL())
            {
                return;
            }
            if (token.roleStmt.isInSmallSQLorDDL())
            {
                return;
            }
            if (token.roleToken.isInComment())
            {
                return;
            }
            if (token.lbr.getNbrOfLinebreaksBeforeT() > 0)
            {
                return;
            }
            // Acts only on a token that continues a line whose previous token began that line.
            if (tokenlist.getLast(token).lbr.getNbrOfLinebreaksBeforeT() == 0)
            {
                return;
            }

            // Adds to the blanks already set, rather than replacing them.
            token.spa.addNbrOfBlanks(extraSpaces2ndTokenOnLineSP(token));
        }

        private static int extraSpaces2ndTokenOnLineSP(Token token)
        {
            Bracket bracket = token.getBracket();

            // Acts only inside a parameter bracket where commas break after, not before. Every
            // other case adds 0.
            if (bracket.isSurroundsParms() && !gui.ist(Option.LBB_COMMA) && gui.ist(Option.LBA_COMMA))
            {
                Token last = tokenlist.getLastNoComment(token);
                // First parameter right after "(". E.g. with 4 per level, SP_IND_PARMBRACKET and 1
                // blank, 4 - 1 - 1 = 2 are added. With SP_LBA_OPENPARMBRACKET and no indent
                // option, the blanks are raised to 2 in total.
                if (last.eq("("))
                {
                    if (!gui.ist(Option.SP_LBA_OPENPARMBRACKET))
                    {
                        if (gui.ist(Option.SP_IND_PARMBRACKET))
                        {
                            return gui.getSpacesPerLvl() - token.spa.getNbrOfBlanks() - 1;
                        }
                        return 0;
                    }
                    if (gui.ist(Option.SP_IND_PARMBRACKET))
                    {
                        return 0;
                    }
                    return 2 - token.spa.getNbrOfBlanks();
                }
                if (last.eq(","))
                {
                    // Following a comma that began the line, without the indent option: 2 when the
                    // open bracket has a break after it, otherwise the bracket start token's
                    // blanks plus one.
                    if (!gui.ist(Option.SP_IND_PARMBRACKET))
                    {
                        if (gui.ist(Option.SP_LBA_OPENPARMBRACKET))
                        {
                            return 2;
                        }
                        return (short)bracket.getStartToken().spa.getNbrOfBlanks() + 1;
                    }
                    return 0;
                }
            }

            return 0;
        }

        public static void add1LineSQLSpace(Token token)
        {
            // For a token matching "from" by eqLc, passes 1 to setNbrOfBlanksMax on the next
            // nonempty token.
            if (token.eqLc("from"))
            {
                tokenlist.getNextNonEmpty(token).spa.setNbrOfBlanksMax(1);
            }
        }

        private RulesSpaces()
        {
        }

    }
}
