/*
 * Sets SQL line breaks and indentation for one token at a time, based on the user's layout
 * options. The static init method stores the token list and its options in shared static fields,
 * then picks a dialect formatter from the configured database. init must run before applyGui,
 * because every helper reads those fields. applyGui first carries the comma-per-line counter
 * forward, then tries handlers in a fixed order and stops at the first that accepts the token:
 * delimiter, analytic clause, bracket, master keyword, structure keyword, CASE, concat, AND/OR,
 * MERGE WHEN THEN, comma. The nested MySQL, PostgreSQL and Oracle classes run the base rules and
 * then add dialect-specific rules.
 */
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.beautifier
{

    public class BeautifierSQL
    {

        /// <summary>
        /// Layout options read by every static helper; init sets this field from the token list.
        /// </summary>
        protected internal static OptionsApi gui;

        /// <summary>
        /// Token list of the statement being formatted; init sets it, and it is used to search
        /// backwards for keywords and line starts.
        /// </summary>
        protected internal static TokenList tokenlist;

        /// <summary>
        /// Formatter instance from the last init call; each call replaces it.
        /// </summary>
        protected internal static BeautifierSQL beautifier = null;

        /// <summary>
        /// Stores the token list and its options in the shared static fields, then creates the
        /// formatter for the configured database. The caller must use the returned instance,
        /// because applyGui is virtual and dispatches to the dialect subclass.
        /// </summary>
        protected internal static BeautifierSQL init(TokenList tl)
        {
            tokenlist = tl;
            gui = tl.getGui();
            // MySQL, MariaDB and Aurora get MySQL; the six Postgres-family targets get PostgreSQL;
            // Oracle and SAP HANA get Oracle; any other database falls back to the base rules.
            switch (gui.getDb().innerEnumValue)
            {
                case DB.InnerEnum.MYSQL:
                case DB.InnerEnum.MARIADB:
                case DB.InnerEnum.AURORA:
                    beautifier = new MySQL();
                    break;

                case DB.InnerEnum.POSTGRESQL:
                case DB.InnerEnum.REDSHIFT:
                case DB.InnerEnum.GREENPLUM:
                case DB.InnerEnum.VERTICA:
                case DB.InnerEnum.YELLOWBRICK:
                case DB.InnerEnum.AZURE:
                    beautifier = new PostgreSQL();
                    break;

                case DB.InnerEnum.ORACLE:
                case DB.InnerEnum.SAPHANA:
                    beautifier = new Oracle();
                    break;

                default:
                    beautifier = new BeautifierSQL();
                    break;
            }
            return beautifier;
        }

        /// <summary>
        /// Gives a comma its configured breaks once the running comma count on its line reaches
        /// max. Example: with max 3, the first two commas leave their breaks unchanged and the
        /// third sets before/after to 1 or 0 from the two flags. The flags are converted to 0 as
        /// well as 1, so breaks set earlier on the token are overwritten.
        /// </summary>
        protected internal static void setCommaLinebreak(Token token, int max, bool lbb, bool lba)
        {
            if (token.now.getCommasPerLine() >= max)
            {
                token.lbr.setNbrOfLinebreaks(lbb ? 1 : 0, lba ? 1 : 0);
            }
        }

        /// <summary>
        /// Sets breaks and alignment for an AND/OR token by the clause it sits in: WHERE, then
        /// HAVING, then JOIN ON, then MERGE ON, then MERGE WHEN, and otherwise a plain AND/OR.
        /// Returns false for non-AND/OR tokens so applyGui can try later handlers.
        /// </summary>
        private static bool beautifyAndOrSQL(Token token)
        {
            // Where first

                if (!token.isAlso(KN.AND_OR))
                {
                    // Tokens that are not AND/OR are left for the MERGE WHEN and comma handlers in
                    // applyGui.
                    return false;
                }

                // The AND inside BETWEEN x AND y is not a logical connective, so it is not broken
                // or aligned.
                if (token.eqLc("and") && token.isLastKeywordTokenSameBrLvlBETWEEN())
                {
                    return false;
                }
    
                if (token.isAlso(KN.AND_OR_WHERE))
                {
                // When the after-option is off, the after count is -1 instead of 0. applyGui
                // copies a -1 after count onto the next token's before count.
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_WHERE_AND) ? 1 : 0,
                                              gui.ist(Option.LBA_WHERE_AND) ? 1 : -1);
    
                    // Only AND/OR at the structural level of the clause gets aligned to the
                    // statement's master keyword; nested ones keep only the break settings.
                    if (token.isAlso(KN.AND_OR_STRUCT))
                    {
                        beautifyAndOrStruct(token);
                    }
                    return true;
                }

            // Having second

                if (token.isAlso(KN.AND_OR_HAVING))
                {
                    // Same rule as WHERE, using the HAVING-specific options.
                    token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_HAVING_AND) ? 1 : 0,
                                                  gui.ist(Option.LBA_HAVING_AND) ? 1 : -1);
                    
                    if (token.isAlso(KN.AND_OR_STRUCT))
                    {
                        beautifyAndOrStruct(token);
                    }
                    return true;
                }
        
            // Join , then

                if (token.isAlso(KN.JOIN_ON_ANDOR))
                {
                    // JOIN ON conditions have their own break options, with the same -1 convention
                    // for an off after-break.
                    token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_JOINON_AND) ? 1 : 0,
                                                  gui.ist(Option.LBA_JOINON_AND) ? 1 : -1);

                    if (token.isAlso(KN.AND_OR_STRUCT))
                    {
                        // Right-aligning AND/OR under ON only works when ON stays inline with its
                        // JOIN, so both ON break options must be off.
                        if ( gui.ist(Option.ALI_JOINON_AND_TO_ON) 
                             && gui.istnot(Option.LBB_JOIN_ON) 
                             && gui.istnot(Option.LBA_JOIN_ON))
                        {
                            // Finds the nearest preceding ON of this join. Its line start and the
                            // width of the tokens before it on that line give the alignment
                            // column.
                            Token joinOn = tokenlist.getLastKeywordToken(token, KN.JOIN_ON);
                            Token firstTokenOfLine = tokenlist.getFirstTokenOfLine(joinOn);
                            int lengthOfTokensAhead = tokenlist.getLengthofTokensAhead(joinOn);
                            if (token.eqLc("or"))
                            {
                                // OR is one character shorter than AND, so one extra column is
                                // added to its offset.
                                lengthOfTokensAhead++;
                            }
                            // Locks the token to the line start, offset by the width of the text
                            // before ON.
                            token.ind.alignAndLock(firstTokenOfLine, 0, lengthOfTokensAhead);
                        }
                        else
                        {
                            // Without ON alignment, the token aligns to the master keyword and is
                            // then moved one step for each enabled join indent option. For
                            // example, with IND_JOIN and IND_JOINON on and IND_JOINON_AND off, it
                            // moves two steps.
                            beautifyAndOrStruct(token);
                            token.ind.setIndent(null, 1);
                            if (gui.ist(Option.IND_JOIN)) 
                            {
                                token.ind.moveWhenAlignedAndLocked(1);
                            }
                            if (gui.ist(Option.IND_JOINON)) 
                            {
                                token.ind.moveWhenAlignedAndLocked(1);
                            }
                            if (gui.ist(Option.IND_JOINON_AND)) 
                            {
                                token.ind.moveWhenAlignedAndLocked(1);
                            }
                        }
                    }
                    return true;
                }
        
            // Merge On
                if (token.isAlso(KN.MERGE_ON_ANDOR))
                {
                // MERGE ... ON conditions follow the same before/after pattern with their own
                // options.
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_MERGEON_AND) ? 1 : 0,
                                              gui.ist(Option.LBA_MERGEON_AND) ? 1 : -1);

                if (token.isAlso(KN.AND_OR_STRUCT))
                    {
                        // Aligns to the statement's master keyword, optionally moved one step, and
                        // indents the following tokens by one.
                        token.ind.alignAndLock(token.getMasterKeywordSQL(), 0, 0);
                        if ( gui.ist(Option.IND_MERGEON_AND) ) 
                        {
                            token.ind.moveWhenAlignedAndLocked(1);
                        }
                    token.ind.setIndent(null, 1);
                }
                    return true;
                }
        
            // Merge When And/Or
                if (token.isAlso(KN.MERGE_WHEN_ANDOR))
                {
                // Conditions in MERGE WHEN clauses follow the same pattern as MERGE ON, with their
                // own options.
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_MERGEWHEN_AND) ? 1 : 0,
                                              gui.ist(Option.LBA_MERGEWHEN_AND) ? 1 : -1);
    
                    if (token.isAlso(KN.AND_OR_STRUCT))
                    {
                        token.ind.alignAndLock(token.getMasterKeywordSQL(), 0, 0);
                        if ( gui.ist(Option.IND_MERGEWHEN_AND) ) 
                        {
                            token.ind.moveWhenAlignedAndLocked(1);
                        }
                    token.ind.setIndent(null, 1);
                }
                    return true;
                }
        
            // else
                if (token.eq(KN.AND_OR))
                {
                // Any other AND/OR uses the WHERE break options, but an off after-break gives 0
                // here rather than -1.
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_WHERE_AND) ? 1 : 0,
                                              gui.ist(Option.LBA_WHERE_AND) ? 1 : 0);
                    return true;
                }
    
                // Reached only for AND/OR tokens that match none of the clause kinds above.
                return false;
        }

        /// <summary>
        /// Aligns a structural AND/OR to its statement's master keyword and indents the following
        /// tokens by one step.
        /// </summary>
        private static void beautifyAndOrStruct(Token token)
        {
            token.ind.alignAndLock(token.getMasterKeywordSQL(), 0, 0);
            token.ind.setIndent(null, 1);
        }

        /// <summary>
        /// Sets breaks around clause keywords such as FROM, JOIN, WHERE and GROUP BY. Each keyword
        /// is first aligned to its statement's master keyword; then the first matching kind applies
        /// and the method returns.
        /// </summary>
        private static void beautifySQLStructureKeyword(Token token)
        {
        
            // Uses the master keyword of the token's own statement, so clauses of a subquery align
            // within that subquery.
            token.ind.alignAndLock(token.getSQL().getMasterKeyword(), 0, 0);
        
            // from
            if (token.isAlso(KN.JOIN))
            {
                // JOIN is tested before ON/USING and FROM, so a token matching several kinds gets
                // the JOIN rules.
                if ( gui.ist(Option.IND_JOIN) ) 
                {
                    token.ind.moveWhenAlignedAndLocked(1);
                }
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_JOIN) ? 1 : 0,
                                              gui.ist(Option.LBA_JOIN) ? 1 : 0);
                return;
            }
        
            if (token.isAlso(KN.JOIN_ON,KN.JOIN_USING))
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_JOIN_ON) ? 1 : 0,
                                              gui.ist(Option.LBA_JOIN_ON) ? 1 : 0);
                // ON/USING takes the same indent steps as JOIN, plus one for IND_JOINON, and then
                // indents the join condition by one more step.
                if ( gui.ist(Option.IND_JOIN) ) 
                {
                    token.ind.moveWhenAlignedAndLocked(1);
                }
                if ( gui.ist(Option.IND_JOINON) ) 
                {
                    token.ind.moveWhenAlignedAndLocked(1);
                }
                token.ind.setIndent(null, 1);
                    return;
                }
        
            if (token.isAlso(KN.FROM))
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_FROM) ? 1 : 0,
                                              gui.ist(Option.LBA_FROM) ? 1 : 0);
                return;
                }
        
            if (token.isAlso(KN.SET_IN_UPDATE))
            {
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_SET_UPDATE) ? 1 : 0,
                                             gui.ist(Option.LBA_SET_UPDATE) ? 1 : 0);
                return;
            }
        
            if (token.isAlso(KN.INTO_SQLSTRUCT))
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_INTO) ? 1 : 0,
                                              gui.ist(Option.LBA_INTO) ? 1 : 0);
                    return;
                }

            if (token.isAlso(KN.HAVING))
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_HAVING) ? 1 : 0,
                                              gui.ist(Option.LBA_HAVING) ? 1 : 0);
                    return;
                }
        
            if (token.isAlso(KN.WHERE))
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_WHERE) ? 1 : 0,
                                              gui.ist(Option.LBA_WHERE) ? 1 : 0);
                return;
            }
        
            if (token.isAlso(KN.ORDER_BY))
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_ORDERBY) ? 1 : 0,
                                              gui.ist(Option.LBA_ORDERBY) ? 1 : 0);
                return;
            }
        
            if (token.isAlso(KN.GROUP_BY))
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_GROUPBY) ? 1 : 0,
                                              gui.ist(Option.LBA_GROUPBY) ? 1 : 0);
                return;
            }
        
            if (token.isAlso(KN.MERGE_USING))
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_MERGE_USING) ? 1 : 0,
                                              gui.ist(Option.LBA_MERGE_USING) ? 1 : 0);
                return;
            }
        
            if (token.isAlso(KN.MERGE_USING_ON))
            {
                // The ON of MERGE USING also indents the following condition by one step.
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_MERGE_ON) ? 1 : 0,
                                              gui.ist(Option.LBA_MERGE_ON) ? 1 : 0);
                
                token.ind.setIndent(null, 1);
                    return;
                }
        }

        /// <summary>
        /// Sets breaks for statement-opening keywords; the first matching keyword wins.
        /// </summary>
        private static void beautifySQLMasterKeyword(Token token)
        {
        
            if (token.isAlso(KN.SELECT))
            {
                // Passes null for the before side and sets only the break after SELECT.
                token.lbr.setNbrOfLinebreaks(null, gui.ist(Option.LBA_SELECT) ? 1 : 0);
                // A SELECT directly after an opening bracket is forced to 0 breaks before, unless
                // the select-bracket after-break option is on.
                if (token.getLastNoComment().eq("(") && !gui.ist(Option.LBA_SELECTBRACKET))
                {
                    token.lbr.setNbrOfLinebreaks(0, null);
                }
                return;
            }

            if ( token.isAlso(KN.MERGE) )  {
                // MERGE always gets one break before it.
                token.lbr.setNbrOfLinebreaks( 1, gui.ist(Option.LBA_MERGE) ? 1 : 0);
                return;
            }
        
            if ( token.isAlso(KN.UPDATE) )  {
                token.lbr.setNbrOfLinebreaks(null, gui.ist(Option.LBA_UPDATE) ? 1 : 0); 
                // Checks the root statement's master keyword to detect UPDATE, DELETE or INSERT
                // used as a MERGE action.
                Token master = token.getSQL().getRootSQL().getMasterKeyword();
                if ( master.eq(KN.MERGE) ) 
                {
                    // Inside MERGE, the action keyword aligns one step in from MERGE.
                    token.ind.alignAndLock(master, 1, 0);
                }
                return;
            }
        
            if ( token.isAlso(KN.DELETE) )  {
                token.lbr.setNbrOfLinebreaks(null, gui.ist(Option.LBA_DELETE) ? 1 : 0);
                Token master = token.getSQL().getRootSQL().getMasterKeyword();
                if ( master.eq(KN.MERGE) ) 
                {
                    token.ind.alignAndLock(master, 1, 0);
                }
                return;
            }
        
            if ( token.isAlso(KN.INSERT) )  {
                // INSERT gets no break settings here; only its MERGE alignment is set.
                Token master = token.getSQL().getRootSQL().getMasterKeyword();
                if ( master.eq(KN.MERGE) ) 
                {
                    token.ind.alignAndLock(master, 1, 0);
                }
                return;
            }

            if ( token.isAlso(KN.UNION) )  {
                // UNION resets indentation on both sides and gets 1 break on each side, or 2 when
                // double union spacing is on.
                token.ind.setIndent(0,0);
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LB_DOUBLEUNION) ? 2 : 1,
                                              gui.ist(Option.LB_DOUBLEUNION) ? 2 : 1); 
                return;
            }
        }

        /// <summary>
        /// Places a statement delimiter. It returns true in both branches, and applyGui ignores the
        /// result.
        /// </summary>
        private static bool beautifyDelimiterSQL(Token token)
        {
        
            if (token.key.isAlignedToAToken() 
                && token.key.getAlignToken().eq(KG.DDL_MASTER))
            {
                // delimiter within create trigger yet so
                return true;
            }
    
        // Aligns the delimiter to the root statement's master keyword, so a nested statement's
        // delimiter lines up with the outermost statement.
        token.ind.alignAndLock(token.getSQL().getRootSQL().getMasterKeyword(), 0, 0);
        // One break after, or two for a blank line between statements; one break before only when
        // that option is on.
        token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_SEMIKOLON) ? 1 : 0,
                                     gui.ist(Option.LBA_SEMIKOLON_DOUBLE) ? 2 : 1);
            return true;
        }

        /// <summary>
        /// Indents structural commas one step after and aligns them to the master keyword. applyGui
        /// calls this after the comma's line-break pass, so commas marked by
        /// checkMoveCommaLeftBorder in that pass are included.
        /// </summary>
        private static void beautifyCommaIndentSQL(Token tComma)
        {
            if (tComma.isAlso(KN.COMMA_STRUCT))
            {
                tComma.ind.setIndent(null, 1);
                tComma.ind.alignAndLock(tComma.getSQL().getMasterKeyword(), 0, 0);
            }
        }

        /// <summary>
        /// Chooses the line-break rule for a comma from its context. Function lists count commas
        /// per bracket; other lists count commas per line and pass that count to setCommaLinebreak.
        /// </summary>
        protected internal virtual void beautifyCommaLinebreakSQL(Token tComma)
        {
            // Commas for which the token reports that no break is allowed inside their bracket are
            // left unchanged.
            if (!tComma.commaInBracketCanGetLinebreak())
            {
                return;
            }

            Bracket br = tComma.getBracket();
            if (br.isSurroundsFunctionList())
            {
                // Function-list commas are counted on the bracket, not on the line.
                br.increaseNowNbrCommas();
                // The token before the opening bracket is the function name; its group selects
                // which pair of comma thresholds applies.
                Token precTokenBr = br.getStartToken().getLastNoBracketNoComment();
                if (precTokenBr.isAlso(KN.MY_SQLFUNCTION_GROUP1))
                {
                    Beautifier.setCommaLinebreakFuncList(tComma, gui.getInt(Option.LB_NBR_COMMASINFUNCTIONLIST_L1), gui.getInt(Option.LB_NBR_COMMASINFUNCTIONLIST));
                    return;
                }
                if (precTokenBr.isAlso(KN.MY_SQLFUNCTION_GROUP2))
                {
                    Beautifier.setCommaLinebreakFuncList(tComma, gui.getInt(Option.LB_NBR_COMMASINFUNCTIONLIST2_L1), gui.getInt(Option.LB_NBR_COMMASINFUNCTIONLIST2));
                    return;
                }
                if (precTokenBr.isAlso(KN.MY_SQLFUNCTION_GROUP3))
                {
                    Beautifier.setCommaLinebreakFuncList(tComma, gui.getInt(Option.LB_NBR_COMMASINFUNCTIONLIST3_L1), gui.getInt(Option.LB_NBR_COMMASINFUNCTIONLIST3));
                    return;
                }
                if (precTokenBr.isAlso(KN.MY_SQLFUNCTION_DECODE, KN.MY_SQLFUNCTION_IIF))
                {
                    // DECODE and IIF use fixed thresholds of 1 and 2 instead of options.
                    Beautifier.setCommaLinebreakFuncList(tComma, 1, 2);
                    return;
                }
            }
            else
            {
                // Adds this comma to the per-line counter that initCommaCounterSQL carried from
                // the previous token.
                tComma.now.increaseCommasPerLine();
                if (br.isSurroundsInsertValues())
                {
                    // INSERT value lists use their own commas-per-line threshold and break
                    // options.
                    setCommaLinebreak(tComma, gui.getInt(Option.LB_NBR_COMMASINSERTPERLINE), gui.ist(Option.LBB_COMMAINSERT), gui.ist(Option.LBA_COMMAINSERT));
                }
                else
                {
                    // The first matching context wins, so GROUP BY and ORDER BY are checked before
                    // SELECT. If stacking is off for them, their commas get no breaks from this
                    // method.
                    if (tComma.roleStruct.isInStructOnSameLvlAsMasterKeyword(KN.GROUP_BY))
                    {
                        if (gui.ist(Option.LB_STACKLISTGROUPBY))
                        {
                            setCommaLinebreak(tComma, gui.getInt(Option.LB_NBR_COMMASPERLINE), gui.ist(Option.LBB_COMMA), gui.ist(Option.LBA_COMMA));
                            checkMoveCommaLeftBorder(tComma);
                        }
                    }
                    else if (tComma.roleStruct.isInStructOnSameLvlAsMasterKeyword(KN.ORDER_BY))
                    {
                        if (gui.ist(Option.LB_STACKLISTORDERBY))
                        {
                            setCommaLinebreak(tComma, gui.getInt(Option.LB_NBR_COMMASPERLINE), gui.ist(Option.LBB_COMMA), gui.ist(Option.LBA_COMMA));
                            checkMoveCommaLeftBorder(tComma);
                        }
                    }
                    else if (tComma.roleStruct.isInStructure(KN.MERGE_OUTPUT))
                    {
                        // MERGE OUTPUT columns use a threshold of 1, so every comma whose counter
                        // has reached one gets the configured breaks.
                        setCommaLinebreak(tComma, 1, gui.ist(Option.LBB_COMMA), gui.ist(Option.LBA_COMMA));
                        checkMoveCommaLeftBorder(tComma);
                    }
                    else if ((tComma.getMasterKeywordSQL().isAlso(KN.WITH_CTE)) && (tComma.getBracketLevel() == tComma.getMasterKeywordSQL().getBracketLevel()))
                    {
                        // CTE definitions after WITH break at each comma, but only at the bracket
                        // level of WITH; commas inside a CTE body fall through to later branches.
                        setCommaLinebreak(tComma, 1, gui.ist(Option.LBB_COMMA), gui.ist(Option.LBA_COMMA));
                    }
                    else if (tComma.roleStruct.isInStructOnSameLvlAsMasterKeyword(KN.SELECT))
                    {
                        setCommaLinebreak(tComma, gui.getInt(Option.LB_NBR_COMMASPERLINE), gui.ist(Option.LBB_COMMA), gui.ist(Option.LBA_COMMA));
                        checkMoveCommaLeftBorder(tComma);
                    }
                    else if (tComma.roleStruct.isInStructOnSameLvlAsMasterKeyword(KN.SET_IN_UPDATE))
                    {
                        // UPDATE SET assignments also use a threshold of 1, with the
                        // UPDATE-specific comma options.
                        setCommaLinebreak(tComma, 1, gui.ist(Option.LBB_COMMAUPDATE), gui.ist(Option.LBA_COMMAUPDATE));
                        checkMoveCommaLeftBorder(tComma);
                    }
                    else if (tComma.roleStruct.isInStructOnSameLvlAsMasterKeyword(KN.FROM))
                    {
                        setCommaLinebreak(tComma, 1, gui.ist(Option.LBB_COMMA), gui.ist(Option.LBA_COMMA));
                        checkMoveCommaLeftBorder(tComma);
                    }
                    else
                    {
                        // Any other comma uses the general per-line threshold and is never marked
                        // for the left border.
                        setCommaLinebreak(tComma, gui.getInt(Option.LB_NBR_COMMASPERLINE), gui.ist(Option.LBB_COMMA), gui.ist(Option.LBA_COMMA));
                    }
                }
            }
        }

        /// <summary>
        /// Run after a comma's breaks are set. If the comma now starts a line and the left-border
        /// option is on, it is tagged as a structural comma so beautifyCommaIndentSQL aligns it.
        /// </summary>
        private static void checkMoveCommaLeftBorder(Token tComma)
        {
            if (tComma.lbr.getNbrOfLinebreaksBeforeT() > 0)
            {
                if (gui.ist(Option.ALI_MOVE_COMMALEFTBORDER))
                {
                    tComma.key.addMatchedKeyword(KG.RESERVED_WORD, KN.COMMA_STRUCT);
                }
            }
        }

        /// <summary>
        /// Keeps the commas-per-line counter in step. The counter is copied from the previous
        /// non-empty token and reset at each line start. It runs at the top of applyGui, before the
        /// format-zone check, so the count also carries through tokens that are not formatted.
        /// </summary>
        private static void initCommaCounterSQL(Token token)
        {

            Token lastNonEmptyToken = token.getLastNonEmpty();

            // Example: in "a, b, c" each non-comma token inherits the count so far, so the second
            // comma starts from 1 and reaches 2 after its own increment.
            token.now.setCommasPerLine(lastNonEmptyToken.now.getCommasPerLine());

            if (token.hasLinebreak())
            {
                    token.now.resetCommasPerLine();
            }
        
            // With breaks before commas, the line start follows the previous comma rather than
            // this token, so a broken previous comma also resets the count.
            if (gui.ist(Option.LBB_COMMA)) 
            {
                if (lastNonEmptyToken.eq(","))
                {
                    if (lastNonEmptyToken.hasLinebreak())
                    {
                        token.now.resetCommasPerLine();
                    }
                }
            }
        }

        /// <summary>
        /// Places a closing bracket. It aligns to its opening bracket, then takes break options for
        /// the bracket's kind, in the same kind order as the opening side.
        /// </summary>
        private static void beautifyCloseBracketSQL(Token token)
        {
            Bracket br = token.getBracket();

            // Aligning to the start token puts the closing bracket in the column of its opening
            // bracket when it starts a line.
            token.ind.alignAndLock(br.getStartToken(), 0, 0);
            
            // close select ()
            if ( br.isSurroundsSQL() || br.isSurroundsCTECols() )  
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_CLOSESELECTBRACKET) ? 1 : 0,
                                              gui.ist(Option.LBA_CLOSESELECTBRACKET) ? 1 : 0);

            } 
            else if ( br.isSurroundsCondition() )  
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_CLOSECONDITIONBRACKET) ? 1 : 0,
                                              gui.ist(Option.LBA_CLOSECONDITIONBRACKET) ? 1 : 0);

            }
            else if (br.isSurroundsCase())
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_CLOSECASEBRACKET) ? 1 : 0,
                                              gui.ist(Option.LBA_CLOSECASEBRACKET) ? 1 : 0);
            }
            else if (br.isSurroundsInsertValues())
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_CLOSEINSERTBRACKET) ? 1 : 0,
                                              gui.ist(Option.LBA_CLOSEINSERTBRACKET) ? 1 : 0);
            }
            else if (br.isSurroundsAnalytic())
            {
                token.lbr.setNbrOfLinebreaks( gui.ist(Option.LBB_CLOSEANALYTICBRACKET) ? 1 : 0,
                                              gui.ist(Option.LBA_CLOSEANALYTICBRACKET) ? 1 : 0);
                // With outside analytic indentation on, the indent after the bracket steps back by
                // one, matching the +1 before-indent beautifyOpenBracketIndentSQL gives the
                // opening bracket.
                token.ind.setIndent(null, gui.ist(Option.IND_ANALYTICBRACKETOUTSIDE) ? -1 : 0);
            } 
            else 
            {
                // else generic
                token.lbr.setNbrOfLinebreaks( br.hasLbb() ? 1 : 0,
                                              br.hasLba() ? 1 : 0);
                
                // A generic bracket that raised the indent before it lowers it again by one after
                // closing.
                if (br.isPrimaryIndentIncreaseBefore())
                {
                    token.ind.setIndent(null, -1);
                }
            }
        }

        /// <summary>
        /// Sets indentation for an opening bracket by its kind; tokens other than "(" are ignored.
        /// </summary>
        private static void beautifyOpenBracketIndentSQL(Token token)
        {
            
            if (token.notEq("(")) { 
                return;
            }
        
            Bracket br = token.getBracket();
            // open select() 
            if ( br.isSurroundsSQL() || br.isSurroundsCTECols() )  
            {
                // Subqueries and CTE column lists indent their contents by one step only when that
                // option is on.
                token.ind.setIndent(null, gui.ist(Option.IND_AFT_SELECTBR) ? 1 : 0);
            } 
            else if ( br.isSurroundsInsertValues() )  
            {
                // insert values ()
                if (!token.getNextNoBracketNoComment().isAlso(KN.SELECT))
                {

                    // Insert value brackets reset the before-indent to 0; this is skipped for
                    // INSERT ... (SELECT ...), which gets no indent change here.
                    token.ind.setIndent(0, gui.ist(Option.IND_INSERTBRACKET) ? 1 : 0);
                }
            }
            else if ( br.isSurroundsAnalytic() ) 
            {
                // Analytic brackets use separate options for the indent outside and inside.
                token.ind.setIndent(gui.ist(Option.IND_ANALYTICBRACKETOUTSIDE) ? 1 : 0,
                                    gui.ist(Option.IND_ANALYTICBRACKETINSIDE) ? 1 : 0);
            } 
            else if ( br.isSurroundsCondition() )  
            {
                token.ind.setIndent(null, gui.ist(Option.IND_AFT_CONDITIONBR) ? 1 : 0);
            } 
            else if (br.isForXML())
            {
                // FOR XML brackets always indent their contents by one step.
                token.ind.setIndent(null, 1);
            }
            else
            {
                // Generic brackets take their before and after indent steps from the bracket's own
                // flags.
                token.ind.setIndent( br.isPrimaryIndentIncreaseBefore() ? 1 : 0,
                                     br.isPrimaryIndentIncreaseAfter() ? 1 : 0);
            }
        }

        /// <summary>
        /// Applies the layout options to one token; the first handler that accepts the token ends
        /// the call. Returns true if a handler accepted the token, false otherwise, so dialect
        /// subclasses can add rules.
        /// </summary>
        protected internal virtual bool applyGui(Token token)
        {

            // before starting others
            initCommaCounterSQL(token);

            // Tokens outside the format zone are accepted unchanged, after their comma counter has
            // been carried.
            if (token.roleToken.isNotInFormatZone())
            {
                return true;
            }

            if (token.roleToken.isDelimiter())
            {
                // Its result is ignored, since the delimiter handler always accepts the token.
                beautifyDelimiterSQL(token);
                return true;
            }

            // to get solution for SELECT LBR1 AND LBR1
            if (token.getLastNonEmpty().lbr.getNbrOfLinebreaksAfterT() == -1)
            {
                    // Carries a -1 after-break (set by an AND/OR with its after option off) onto
                    // this token's before count.
                    token.lbr.setNbrOfLinebreaksBeforeT(-1);
            }

            Bracket br = token.getBracket();
            // PARTITION BY, ORDER BY, ROWS/RANGE BETWEEN inside OVER(...) are handled here, before
            // the general ORDER BY structure rule can apply.
            if ( br.isSurroundsAnalytic() && token.isAlso(KN.PARTITION_BY, KN.ORDER_BY, KN.ROWS_BETWEEN, KN.RANGE_BETWEEN) )
            {
                // Sets a maximum for the break before the clause: at most one break, or none when
                // the option is off.
                token.lbr.setNbrOfLinebreaksBeforeTMax( gui.ist(Option.LBB_ANALYTICPARTITIONBY) ? 1 : 0 );

                if ( gui.ist(Option.LB_STACKANALYTIC) && gui.ist(Option.LBB_ANALYTICPARTITIONBY) )
                {
                    // Stacking puts each analytic clause on its own line, but only when the
                    // break-before option is also on.
                    token.lbr.setNbrOfLinebreaksAfterT(1);
                        }
                // Aligns the clause to the opening bracket, one step further in when inside
                // indentation is on, and indents what follows by one.
                token.ind.alignAndLock(br.getStartToken(), gui.ist(Option.IND_ANALYTICBRACKETINSIDE) ? 1 : 0, 0);
                token.ind.setIndent(null, 1);
                return true;
            }


            if (token.eq("("))
            {
                // Breaks are set before the indent. The indent step does not depend on the break
                // outcome.
                beautifyOpenBracketLinebreakSQL(token);
                beautifyOpenBracketIndentSQL(token);
                return true;
            }

            if (token.eq(")"))
            {
                beautifyCloseBracketSQL(token);
                return true;
            }

            // master keyword
            if (token.isAlso(KG.SQL_MASTER))
            {
                beautifySQLMasterKeyword(token);
                return true;
            }

            //struct keyword
            if (token.isAlso(KG.SQL_STRUCTURE))
            {
                beautifySQLStructureKeyword(token);
                return true;
            }


            if (token.key.isAlignedToAToken())
            {
                // CASE handling is tried only for tokens already aligned to another token.
                if (Beautifier.beautifyCase(token))
                {
                    return true;
                }
            }

            if (Beautifier.beautifyConcat(token))
            {
                return true;
            }
            
            if (beautifyAndOrSQL(token))
            {
                return true;
            }

            // merge when
            if (token.isAlso(KN.MERGE_WHEN_THEN))
            {
                // The break before THEN in MERGE WHEN is 1 when the option is on, otherwise -1;
                // the after side is passed null.
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_MERGEWHEN_THEN) ? 1 : -1,
                                             null);
                return true;
            }

            // comma
            if (token.eq(","))
            {
                // The line-break pass comes first, because it may tag the comma as structural for
                // the indent pass.
                beautifyCommaLinebreakSQL(token);
                beautifyCommaIndentSQL(token);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets breaks around an opening bracket by its kind. Returns true when a kind matched,
        /// false for a generic bracket with no break flags.
        /// </summary>
        protected internal virtual bool beautifyOpenBracketLinebreakSQL(Token token)
        {
            Bracket br = token.getBracket();
            Token last = token.getLastNonEmpty();
        
            if (br.isForXML())
            {
                // FOR XML brackets never break.
                token.lbr.setNbrOfLinebreaks(0, 0);
                return true;
            }

            if (br.isSurroundsSQL() || br.isSurroundsCTECols())
            {
                // select
                if (last.isAlso(KG.SQL_STRUCTURE))
                {
                    // A subquery right after a clause keyword, e.g. FROM (, gets no break settings
                    // here.
                    return true;
                }            
                // last ,
                if (token.getLastNoComment().eq(","))
                {
                    // A bracket right after a comma gets no break settings here either, since the
                    // comma rules already decided its line.
                    return true;
                }
                // check if select (): () belongs to select List or is a subselect
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_SELECTBRACKET) ? 1 : 0, gui.ist(Option.LBA_SELECTBRACKET) ? 1 : 0);
                return true;
            }

            // The opening bracket of an INSERT value list uses its own break options.
            if (br.isSurroundsInsertValues())
            {
                // insert
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_OPENINSERTBRACKET) ? 1 : 0, gui.ist(Option.LBA_OPENINSERTBRACKET) ? 1 : 0);
                return true;
            }

            if (br.isSurroundsAnalytic())
            {
                // With its after option off, an analytic bracket gets -1 after; applyGui copies
                // that -1 onto the next token's before count.
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_OPENANALYTICBRACKET) ? 1 : 0, gui.ist(Option.LBA_OPENANALYTICBRACKET) ? 1 : -1);
                return true;
            }

            if (br.isSurroundsCase())
            {
                // case open keyword      
                Beautifier.beautifyLinebreakCaseBracket(token);
                return true;
            }

            if (br.isSurroundsCondition())
            {
                // where or having
                if (gui.ist(Option.LBA_CONDITIONBRACKET))
                {
                    // Condition brackets set their after-break first; the off case is written
                    // further down.
                    token.lbr.setNbrOfLinebreaks(null, 1);
                }
                // After WHERE or HAVING, the keyword's own break options decide, so no
                // before-break is set.
                if (last.isAlso(KG.SQL_STRUCTURE))
                {
                    // where (
                }
                else
                {
                    if (gui.ist(Option.LBB_CONDITIONBRACKET))
                {
                        // With the before option on, the bracket breaks before it.
                        token.lbr.setNbrOfLinebreaks(1, null);
                    }

                    if (!gui.ist(Option.LBB_CONDITIONBRACKET))
                    {
                        // With the before option off, the bracket stays inline, except after
                        // AND/OR, whose own after-break settings then decide.
                        if (!last.eqLc("and", "or"))
                        {
                            token.lbr.setNbrOfLinebreaks(0, null);
                        }
                    }
                }
                if (!gui.ist(Option.LBA_CONDITIONBRACKET))
                {
                    token.lbr.setNbrOfLinebreaks(null, 0);
                }

                //case  when (
                if (token.roleToken.isInCase())
                {
                    // In a CASE WHEN condition with its before option off, both sides are forced
                    // to 0, which overrides everything set above.
                    if (!gui.ist(Option.LBB_CASE_WHEN))
                {
                            token.lbr.setNbrOfLinebreaks(0, 0);
                }
                }
                return true;
            }

            // else generic - not case, condition, insert
            if (br.hasLba() || br.hasLbb())
            {
                // Generic brackets take breaks from their own flags, and only when at least one
                // flag is set.
                token.lbr.setNbrOfLinebreaks(br.hasLbb() ? 1 : 0, br.hasLba() ? 1 : 0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// MySQL dialect: the base rules run first, then commas after LIMIT/OFFSET are kept inline
        /// and IF( brackets are not broken.
        /// </summary>
        public sealed class MySQL : BeautifierSQL
        {

            protected internal override bool applyGui(Token token)
            {
                // The base result is discarded, so this override returns true only for commas and
                // false for every other token.
                base.applyGui(token);

                if (token.eq(","))
                {
                    // In "LIMIT 10, 20" the comma gets 0 breaks on both sides, overwriting any
                    // comma breaks the base rules set.
                    if (tokenlist.getLastKeywordToken(token).eqLc("limit", "offset"))
                    {
                        token.lbr.setNbrOfLinebreaks(0, 0);
                    }
                    return true;
                }

                return false;
            }

            protected internal override bool beautifyOpenBracketLinebreakSQL(Token token)
            {
                // A bracket after the IF function gets no breaks on either side and skips the base
                // bracket rules.
                if (token.getLastNonEmpty().eq(KN.IF))
                {
                    // don't beautify if(
                    token.lbr.setNbrOfLinebreaks(0, 0);
                    return true;
                }

                return base.beautifyOpenBracketLinebreakSQL(token);
            }
        }

        /// <summary>
        /// PostgreSQL-family dialect: the same LIMIT/OFFSET comma rule as MySQL, plus a break after
        /// an OPTION token.
        /// </summary>
        public sealed class PostgreSQL : BeautifierSQL
        {
            protected internal override bool applyGui(Token token)
            {
                // As in MySQL, the base result is discarded; only commas return true.
                base.applyGui(token);

                if (token.eq(","))
                {
                    if (tokenlist.getLastKeywordToken(token).eqLc("limit", "offset"))
                    {
                        token.lbr.setNbrOfLinebreaks(0, 0);
                    }
                    return true;
                }
                if (token.eqLc("option"))
                {
                    // OPTION gets one break after it, passing null for the before side; the method
                    // still returns false.
                    token.lbr.setNbrOfLinebreaks(null, 1);
                }

                return false;
            }
        }

        /// <summary>
        /// Oracle dialect: the base rules run first, and only tokens they do not accept are checked
        /// for a leading ampersand.
        /// </summary>
        public sealed class Oracle : BeautifierSQL
        {

            protected internal override bool applyGui(Token token)
            {
                // Unlike the other dialects, Oracle returns early when the base rules accepted the
                // token, so those tokens keep the base settings.
                if (base.applyGui(token))
                {
                    return true;
                }

                // Solution for Oracle && accepts No linebreaks before
                if (token.getText().StartsWith("&", System.StringComparison.Ordinal))
                {
                    // A token starting with "&" gets 0 breaks before it, so it stays on the line
                    // of the previous token.
                    token.lbr.setNbrOfLinebreaks(0, null);
                    return true;
                }

                return false;
            }
        }
    }
}
