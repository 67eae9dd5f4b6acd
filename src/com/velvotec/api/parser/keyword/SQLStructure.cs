/*
 * Finds the clause keywords of SQL statements in a token list (WHERE, FROM, JOIN, ON, MERGE WHEN,
 * AND/OR and the like) and marks which tokens fall inside each clause, with the rules depending on
 * the database chosen in the options. initParser must run first: it stores the token list,
 * rebuilds the shared regex rule lists when the database changes, and picks a dialect subclass
 * whose constructor adds its own rules to those lists. parseAndAssign then makes several passes
 * over the list in a fixed order, each pass relying on marks set by the passes before it. Clause
 * state is kept per statement in sql.now, plus the static field structKeywordToken.
 */
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.parser.regex;
using System;

namespace com.velvotec.api.parser.keyword
{
    public class SQLStructure
    {

        /// <summary>
        /// Group passed to the field initializers below; setGeneralMatchRules builds its lists with
        /// KG.SQL_STRUCTURE directly.
        /// </summary>
        protected internal const KG KWG = KG.SQL_STRUCTURE;

        /// <summary>
        /// Shared by every static pass. initParser sets it on each call, even when the rule lists
        /// are reused, so every pass works on the list passed most recently.
        /// </summary>
        protected internal static com.velvotec.api.tokens.token.TokenList tokenlist;

        /// <summary>
        /// Main clause rules, tried only on tokens at the bracket level of the statement's master
        /// keyword. setGeneralMatchRules replaces this instance, and dialect constructors then
        /// append to it.
        /// </summary>
        protected internal static MatchRulesRegex rexList = new MatchRulesRegex(KWG);
        /// <summary>
        /// Join rules, tried when rexList does not match, with no bracket-level condition.
        /// </summary>
        protected internal static MatchRulesRegex rexListJoin = new MatchRulesRegex(KWG);
        /// <summary>
        /// MERGE clause rules, used only by parseMergeStructureKeywords.
        /// </summary>
        protected internal static MatchRulesRegex rexListMerge = new MatchRulesRegex(KWG);

        /// <summary>
        /// DB value the current rule lists and parser were built for; null until initParser first
        /// gets past its early return.
        /// </summary>
        private static DB saveCurrentDB = null;
        /// <summary>
        /// Token that most recently opened a clause in assign2Structure. It carries over between
        /// tokens and between calls, and is stored in roleStruct of each token marked as inside
        /// that clause.
        /// </summary>
        private static com.velvotec.api.tokens.token.Token structKeywordToken = null;

        /// <summary>
        /// Dialect instance whose virtual parse and parseContext the static passes call; it is only
        /// set by initParser.
        /// </summary>
        private static SQLStructure parser;

        /// <summary>
        /// Must run before any other pass, since every pass reads tokenlist and the structure
        /// passes call parser.
        /// </summary>
        public static void initParser(com.velvotec.api.tokens.token.TokenList tl)
        {
            tokenlist = tl;
            OptionsApi gui = tokenlist.getGui();
            // When gui.ist is true for the saved DB, the rule lists and parser from an earlier
            // call are reused as they are, and only tokenlist is replaced.
            if (gui.ist(saveCurrentDB))
            {
                return;
            }
            saveCurrentDB = gui.getDb();

            // Must come before the switch: the dialect constructors append to the new lists, and
            // building fresh lists afterwards would drop their rules.
            setGeneralMatchRules();

            // Several DB values share one subclass, and any value not listed gets the base class,
            // which has only the general rules.
            switch (saveCurrentDB.innerEnumValue)
            {
                case com.velvotec.api.enums.DB.InnerEnum.DB2:
                    parser = new DB2();
                    break;
                case com.velvotec.api.enums.DB.InnerEnum.INFORMIX:
                    parser = new Informix();
                    break;
                case com.velvotec.api.enums.DB.InnerEnum.ORACLE:
                case com.velvotec.api.enums.DB.InnerEnum.SAPHANA:
                    parser = new Oracle();
                    break;
                case com.velvotec.api.enums.DB.InnerEnum.SNOWFLAKE:
                    parser = new Snowflake();
                    break;
                case com.velvotec.api.enums.DB.InnerEnum.AZURE:
                case com.velvotec.api.enums.DB.InnerEnum.SQLSERVER:
                    parser = new SQLServer();
                    break;
                case com.velvotec.api.enums.DB.InnerEnum.TERADATA:
                case com.velvotec.api.enums.DB.InnerEnum.DUCKDB:
                    parser = new Teradata();
                    break;
                case com.velvotec.api.enums.DB.InnerEnum.ATHENA:
                case com.velvotec.api.enums.DB.InnerEnum.PRESTO:
                case com.velvotec.api.enums.DB.InnerEnum.TRINO:
                    parser = new Trino();
                    break;
                default:
                    parser = new SQLStructure();
                    break;
            }
            // Sorting comes after the constructor so that dialect rules are ordered together with
            // the general ones, using the list's own element ordering.
            rexList.getRegexList().Sort();
            rexListJoin.getRegexList().Sort();
            rexListMerge.getRegexList().Sort();
        }

        /// <summary>
        /// Creates new lists rather than clearing the old ones, so rules a dialect added for a
        /// previously selected DB are gone before the next dialect adds its own.
        /// </summary>
        private static void setGeneralMatchRules()
        {
            rexList = new MatchRulesRegex(KG.SQL_STRUCTURE);
            rexListJoin = new MatchRulesRegex(KG.SQL_STRUCTURE);
            rexListMerge = new MatchRulesRegex(KG.SQL_STRUCTURE);

            rexList.add(@"where$", KN.WHERE, 1, 1, null, 1);
            rexList.add(@"where +exists$", KN.WHERE, 1, 1, null, 1);
            rexList.add(@"where +not +exists$", KN.WHERE, 1, 1, null, 1);
            rexList.add(@"from$", KN.FROM, 1, 1, null, 1);
            rexList.add(@"having$", KN.HAVING, 1, 1, null, 1);
            rexList.add(@"using$", KN.USING, 1, 1, 0, 1);
            rexList.add(@"group +by$", KN.GROUP_BY, 1, 1, 0, 1);
            rexList.add(@"order +by$", KN.ORDER_BY, 1, 1, 0, 1);
            rexList.add(@"pivot$", KN.PIVOT, 1, 1, null, 1);
            rexList.add(@"limit$", KN.UNDEF, 1, 0, 0, 0);
            rexList.add(@"for +update$", KN.UNDEF, 1, null, null, null);
            rexList.add(@"set$", KN.SET_IN_UPDATE, 1, null, null, 1);

            rexListMerge.add(@"when +matched$", KN.MERGE_WHEN, 1, 1, 1, 1);
            rexListMerge.add(@"when +not +matched$", KN.MERGE_WHEN, 1, 1, 1, 1);
            rexListMerge.add(@"when +not +matched +by +target$", KN.MERGE_WHEN, 1, 1, 1, 1);
            rexListMerge.add(@"when +not +matched +by +source$", KN.MERGE_WHEN, 1, 1, 1, 1);
            rexListMerge.add(@"output$", KN.MERGE_OUTPUT, 1, null, 1, 1);

            rexListJoin.add(@"left +join", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"left +outer +join", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"right +join", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"right +outer +join", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"full +join", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"full +(?:inner|outer) +join", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"inner +join$", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"outer +join$", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"cross +apply$", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"outer +apply$", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"cross +join$", KN.JOIN, 1, 0, 0, 1);
            rexListJoin.add(@"join$", KN.JOIN, 1, 0, 0, 1);
        }

        /// <summary>
        /// The order matters. ON and THEN are only found inside JOIN, MERGE USING and MERGE WHEN
        /// clauses that were already assigned. JOIN_ON, JOIN_USING and MERGE_USING_ON clauses can
        /// only be assigned once those keywords exist. AND/OR is classified by the clause it ends
        /// up in, so it goes last.
        /// </summary>
        public static void parseAndAssign(params Skip[] skips)
        {
            tokenlist.activateTokenRoleSQLStruct();
            parseStructureKeywords(skips);
            assign2Structure();
            parseSubStructureKeywords();
            assign2Structure(KN.JOIN_ON);
            assign2Structure(KN.JOIN_USING);
            assign2Structure(KN.MERGE_USING_ON);
            parseStructureKeywords_AND_OR();
        }

        /// <summary>
        /// Each token first gets the main rules, which require the master keyword's bracket level.
        /// If that fails, it gets the join rules without that condition. A token in a deeper
        /// bracket therefore reaches parseContext only through the second call.
        /// </summary>
        private static void parseStructureKeywords(Skip[] skips)
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                com.velvotec.api.tokens.token.Token token = tokenlist.getNextAfterHasMore(skips);
                // parse also returns true when parseContext claimed the token, so the join rules
                // are skipped in that case as well.
                if (!parser.parse(token, rexList, true))
                {
                    parser.parse(token, rexListJoin, false);
                }
            }
        }

        /// <summary>
        /// Both steps see each token in turn. The second one runs after the first, so a token can
        /// get both its clause-specific AND/OR kind and AND_OR_STRUCT.
        /// </summary>
        private static void parseStructureKeywords_AND_OR()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                com.velvotec.api.tokens.token.Token token = tokenlist.getNextAfterHasMore();
                parser.switchAND_OR_Into_Struct_AND_OR(token);
                parser.parseGuiForStructureKeywords_AND_OR(token);
            }
        }

        /// <summary>
        /// Public pass, run after structure parsing. It stores clause keyword widths on each
        /// token's SQL object for layout.
        /// </summary>
        public static void calcFlexibleIndentLengthSQL(params Skip[] skips)
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                com.velvotec.api.tokens.token.Token token = tokenlist.getNextAfterHasMore(skips);
                com.velvotec.api.tokens.SQL sql = token.getSQL();
                if (token.isAlso(KG.SQL_MASTER, KG.SQL_STRUCTURE))
                {
                    sql.setStructureLengthSmall(token.getLengthWithoutBlanks());
                    // For a keyword made of several tokens, such as the first token of "group by",
                    // the long length is the whole group's length. A keyword outside any group
                    // uses its own length. A non-first group member sets only the small length.
                    if (token.roleToken.isStartTokenGroup())
                    {
                        sql.setStructureLengthLong(token.group.getGroupLength());
                    }
                    if (!token.roleToken.isInTokenGroup())
                    {
                        sql.setStructureLengthLong(token.getLengthWithoutBlanks());
                    }
                }
            }
        }

        /// <summary>
        /// One assign2Structure pass per clause kind, each a full scan of the list. A token can be
        /// inside several clauses of different kinds.
        /// </summary>
        private static void assign2Structure()
        {
            assign2Structure(KN.SELECT);
            assign2Structure(KN.FROM);
            assign2Structure(KN.WHERE);
            assign2Structure(KN.HAVING);
            assign2Structure(KN.GROUP_BY);
            assign2Structure(KN.ORDER_BY);
            assign2Structure(KN.JOIN);
            assign2Structure(KN.MERGE_USING);
            assign2Structure(KN.MERGE_WHEN);
            assign2Structure(KN.MERGE_OUTPUT);
            assign2Structure(KN.USING);
            assign2Structure(KN.UPDATE);
            assign2Structure(KN.SET_IN_UPDATE);
        }


        /// <summary>
        /// Marks every token between a kn keyword and the end found by parseEndStructure. A new
        /// clause can only start while sql.now reports no open clause for the token's statement.
        /// </summary>
        private static void assign2Structure(KN kn)
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                // code in loop body must be independent of WHERE, FROM, SELECT
                com.velvotec.api.tokens.token.Token token = tokenlist.getNextAfterHasMore();
                com.velvotec.api.tokens.SQL sql = token.getSQL();
                // The later tokens of a keyword group take the clause membership and bracket flag
                // of the token before them, instead of the start and end checks below.
                if (token.roleToken.isInTokenGroupNotFirst())
                {
                    com.velvotec.api.tokens.token.Token previous = token.getLastNonEmpty();
                    if (previous.roleStruct.isInStructure(kn))
                    {
                        token.roleStruct.setInStructure(kn, structKeywordToken);
                        if (previous.roleStruct.isSameBrLvlAsMasterKeyword())
                        {
                            token.roleStruct.setSameBrLvlAsMasterKeyword();
                        }
                    }
                }
                else
                {
                    // This runs before the start check, so the keyword token that opens a clause
                    // is marked only by setStartStructure and not by setInStructure.
                    if (sql.now.isInStructure())
                    {
                        token.roleStruct.setInStructure(kn, structKeywordToken);
                        if (token.getBracketLevel() == sql.getMasterKeyword().getBracketLevel())
                        {
                            token.roleStruct.setSameBrLvlAsMasterKeyword();
                        }
                    }
                    // structKeywordToken is updated here, so later tokens of this clause,
                    // including those in nested statements, record this keyword.
                    if (!sql.now.isInStructure() && token.isAlso(kn))
                    {
                        structKeywordToken = token;
                        token.roleStruct.setStartStructure(kn);
                        sql.now.setInStructure(token, kn, true);
                        if (token.getBracketLevel() == sql.getMasterKeyword().getBracketLevel())
                        {
                            token.roleStruct.setSameBrLvlAsMasterKeyword();
                        }
                    }
                    // Comments never end a clause, so a clause cannot close right before a
                    // comment.
                    if (!token.roleToken.isInComment())
                    {
                        parseEndStructure(sql, token, kn, structKeywordToken);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the open clause at this token in these cases: the token ends the statement, or
        /// the next non-comment token is the list's getZero().t0, another SQL_STRUCTURE keyword, or
        /// a closing SQL bracket. Example: for "WHERE a = 1 ORDER BY x", the WHERE clause closes at
        /// "1", because "order" is a structure keyword.
        /// </summary>
        private static void parseEndStructure(com.velvotec.api.tokens.SQL sql, com.velvotec.api.tokens.token.Token token, KN kn, com.velvotec.api.tokens.token.Token structureKeyword)
        {
            if (sql.now.isInStructure() && token.roleStmt.isEndSQL())
            {
                token.roleStruct.setEndStructure(kn, structureKeyword);
                sql.now.setInStructure(token, kn, false);
                return;
            }
            com.velvotec.api.tokens.token.Token next = tokenlist.getNextNoComment(token);
            if (sql.now.isInStructure())
            {
                if (next == tokenlist.getZero().t0)
                {
                    token.roleStruct.setEndStructure(kn, structureKeyword);
                    sql.now.setInStructure(token, kn, false);
                    return;
                }
                if (next.isAlso(KG.SQL_STRUCTURE))
                {
                    token.roleStruct.setEndStructure(kn, structureKeyword);
                    sql.now.setInStructure(token, kn, false);
                    return;
                }
                if (next.isCloseSQLBracket())
                {
                    token.roleStruct.setEndStructure(kn, structureKeyword);
                    sql.now.setInStructure(token, kn, false);
                    return;
                }
            }
            // UPDATE SET X=(with 'Y') FROM Z WHERE V; // CIS
            if (token.roleStmt.isEndSQL())
            {
                com.velvotec.api.tokens.SQL sql0 = next.getSQL();
                // Closing a nested statement can close the enclosing statement's clause too: if
                // this statement's level is higher than the next token's statement level, and that
                // statement has an open clause and also ends at the next token, its clause is
                // closed at this token.
                if (sql.getLevel() > sql0.getLevel() && sql0.now.isInStructure() && next.roleStmt.isEndSQL())
                {
                    token.roleStruct.setEndStructure(kn, structureKeyword);
                    sql0.now.setInStructure(token, kn, false);
                }
            }
        }

        /// <summary>
        /// Uses the overload below for each token, so it must run after assign2Structure has marked
        /// JOIN, MERGE_USING and MERGE_WHEN clauses.
        /// </summary>
        private static void parseSubStructureKeywords()
        {
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                parseSubStructureKeywords(tokenlist.getNextAfterHasMore());
            }
        }

        /// <summary>
        /// Public pass that applies rexListMerge only to tokens inside a MERGE statement and at the
        /// MERGE keyword's own bracket level. Example: with MERGE at level 0, a "when matched" at
        /// level 0 is matched, while one inside "(select ...)" at level 1 is not.
        /// </summary>
        public static void parseMergeStructureKeywords(params Skip[] skipValues)
        {
            tokenlist.resetLoopIndex();
            bool mergeMatched = false;
            int bracketLevel = 0;
            while (tokenlist.hasMoreTokens())
            {
                com.velvotec.api.tokens.token.Token token = tokenlist.getNextAfterHasMore(skipValues);

                // Only the first MERGE keyword sets the level; later ones are ignored until the
                // flag is cleared.
                if (!mergeMatched && token.roleStmt.isStartSQL() && token.eq(KN.MERGE))
                {
                    bracketLevel = token.getBracketLevel();
                    mergeMatched = true;
                }
                // This runs after the start check, so a MERGE token that isInSQLSemicolon reports
                // as outside a statement clears the flag in the same step. Leaving the bracket
                // level also ends matching.
                if (!token.roleStmt.isInSQLSemicolon() || token.getBracketLevel() < bracketLevel)
                {
                    mergeMatched = false;
                }

                if (mergeMatched && token.getBracketLevel() == bracketLevel)
                {
                    rexListMerge.match(token);
                }
            }
        }
        /// <summary>
        /// Only tokens whose lowercase text is "or" or "and" and which lie inside a clause are
        /// changed. The clause kind decides which AND/OR kind is used, and any other clause kind
        /// leaves the token unchanged.
        /// </summary>
        private void switchAND_OR_Into_Struct_AND_OR(com.velvotec.api.tokens.token.Token token)
        {
            if (token.notEqLc("or", "and"))
            {
                return;
            }
            if (token.roleStruct.isInStructure())
            {
                KN kn = token.roleStruct.getStructKN();
                // A token already marked AND_OR_CASE is switched only when its clause keyword
                // comes after its align token in the list. Example: WHERE at index 12 with an
                // align token at index 8 is replaced; WHERE at 12 with an align token at 15 is
                // kept.
                if (token.isAlso(KN.AND_OR_CASE))  // CIS 
                {
                    com.velvotec.api.tokens.token.Token structKeywordToken = token.roleStruct.getStructKeywordToken();
                    com.velvotec.api.tokens.token.Token alignToken = token.key.getAlignToken();
                    if (structKeywordToken.getIndex() > alignToken.getIndex()) // is also a condition above the align keyword is needed
                    {
                        switch (kn)
                        {
                            case com.velvotec.api.enums.KN.WHERE:
                                token.key.replace(KN.AND_OR_CASE, KG.RESERVED_WORD, KN.AND_OR_WHERE);
                                break;
                            case com.velvotec.api.enums.KN.HAVING:
                                token.key.replace(KN.AND_OR_CASE, KG.RESERVED_WORD, KN.AND_OR_HAVING);
                                break;
                            case com.velvotec.api.enums.KN.JOIN_ON:
                                token.key.replace(KN.AND_OR_CASE, KG.RESERVED_WORD, KN.JOIN_ON_ANDOR);
                                break;
                            case com.velvotec.api.enums.KN.MERGE_USING_ON:
                                token.key.replace(KN.AND_OR_CASE, KG.RESERVED_WORD, KN.MERGE_ON_ANDOR);
                                break;
                            case com.velvotec.api.enums.KN.MERGE_WHEN:
                                token.key.replace(KN.AND_OR_CASE, KG.RESERVED_WORD, KN.MERGE_WHEN_ANDOR);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // A plain AND/OR gets the clause-specific kind added, not replaced, so its
                    // other matched keywords remain. Example: in "WHERE a = 1 AND b = 2", "AND"
                    // gets AND_OR_WHERE.
                    switch (kn)
                    {
                        case com.velvotec.api.enums.KN.WHERE:
                            token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.AND_OR_WHERE);
                            break;
                        case com.velvotec.api.enums.KN.HAVING:
                            token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.AND_OR_HAVING);
                            break;
                        case com.velvotec.api.enums.KN.JOIN_ON:
                            token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.JOIN_ON_ANDOR);
                            break;
                        case com.velvotec.api.enums.KN.MERGE_USING_ON:
                            token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.MERGE_ON_ANDOR);
                            break;
                        case com.velvotec.api.enums.KN.MERGE_WHEN:
                            token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.MERGE_WHEN_ANDOR);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Adds AND_OR_STRUCT to an AND/OR at the master keyword's level when the clause's LBB
        /// option is set and its IND option is not. Each clause is checked separately, and adding
        /// it again is left to addMatchedKeyword.
        /// </summary>
        private void parseGuiForStructureKeywords_AND_OR(com.velvotec.api.tokens.token.Token token)
        {
            if (token.notEqLc("or", "and"))
            {
                return;
            }
            OptionsApi gui = tokenlist.getGui();
            if (token.roleStruct.isInStructure(KN.WHERE) && token.isSameLevelAsMasterSQLKeyword() && gui.ist(Option.LBB_WHERE_AND) && !gui.ist(Option.IND_WHERE_AND))
            {
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.AND_OR_STRUCT);
            }
            if (token.roleStruct.isInStructure(KN.HAVING) && token.isSameLevelAsMasterSQLKeyword() && gui.ist(Option.LBB_HAVING_AND) && !gui.ist(Option.IND_HAVING_AND))
            {
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.AND_OR_STRUCT);
            }
            if (token.roleStruct.isInStructure(KN.JOIN_ON) && token.isSameLevelAsMasterSQLKeyword() && gui.ist(Option.LBB_JOINON_AND) && !gui.ist(Option.IND_JOINON_AND))
            {
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.AND_OR_STRUCT);
            }
            if (token.roleStruct.isInStructure(KN.MERGE_USING_ON) && token.isSameLevelAsMasterSQLKeyword() && gui.ist(Option.LBB_MERGEON_AND) && !gui.ist(Option.IND_MERGEON_AND))
            {
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.AND_OR_STRUCT);
            }
            // For MERGE WHEN, only IND_MERGEON_AND is checked; no LBB option is checked.
            if (token.roleStruct.isInStructure(KN.MERGE_WHEN) && token.isSameLevelAsMasterSQLKeyword() && !gui.ist(Option.IND_MERGEON_AND))
            {
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.AND_OR_STRUCT);
            }
        }

        // use 'parser.' to reach these methods
        protected internal virtual bool parse(com.velvotec.api.tokens.token.Token token, MatchRulesRegex rexxe, bool sameLvlAsMasterKeyword)
        {
            // A rule list passed with true applies only at the master keyword's bracket level, and
            // master keywords are never matched. Either early exit returns false without calling
            // parseContext.
            if (sameLvlAsMasterKeyword && token.getBracketLevel() != token.getMasterKeywordSQL().getBracketLevel())
            {
                return false;
            }
            if (token.isAlso(KG.SQL_MASTER))
            {
                return false;
            }
            bool matched = rexxe.match(token);
            // A matched USING is renamed by context: MERGE_USING inside a MERGE and JOIN_USING
            // inside a SELECT. In any other context it stays USING.
            if (matched && token.eq(KN.USING))
            {
                if (token.roleStmt.isInSQLMasterKeywordSameLvl(KN.MERGE))
                {
                    token.key.replace(KG.SQL_STRUCTURE, KN.USING, KG.SQL_STRUCTURE, KN.MERGE_USING);
                    matched = true;
                }
                if (token.roleStmt.isInSQLMasterKeywordSameLvl(KN.SELECT))
                {
                    token.key.replace(KG.SQL_STRUCTURE, KN.USING, KG.SQL_STRUCTURE, KN.JOIN_USING);
                    matched = true;
                }
            }
            // Called through parser so that the selected dialect's override is used.
            if (!matched)
            {
                matched = parser.parseContext(token);
            }
            return matched;
        }

        // 'parse' is called with different regex
        protected internal virtual bool parseContext(com.velvotec.api.tokens.token.Token token)
        {

            // INSERT INTO XXX VALUES ...
            if (token.eqLc("values") && token.roleStmt.isInSQLMasterKeywordSameLvl(com.velvotec.api.enums.KN.INSERT))
            {
                // The rules are checked in order and the first that holds returns true. VALUES at
                // the INSERT level becomes a SQL_STRUCTURE keyword, so it can end a clause in
                // parseEndStructure.
                token.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.INSERT_VALUES, 1, null, null, 1);
                return true;
            }

            // MERGE INTO XXX USING (SELECT ...) values; // CIS in merge
            if (token.eqLc("values") && token.getLastNoBracketNoComment().eq(KN.MERGE_USING))
            {
                // The previous token is found while skipping brackets and comments, so "USING
                // (SELECT ...) values" still finds MERGE_USING before VALUES.
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.MERGE_VALUES, null, 1, null, 1);
                return true;
            }

            // JOIN (VALUES ( 1, 'Surabaya', 'ID'),...
            // JOIN (SELECT DISTINCT
            if (token.eqLc("values") && token.getLastNoBracketNoComment().getCurrentOrLastLogical().eq(KN.JOIN))
            {
                // getCurrentOrLastLogical is applied to the previous token before it is compared
                // with JOIN.
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.JOIN_VALUES, null, 1, null, 1);
                return true;
            }

            // FROM (VALUES ( 1, 'Surabaya', 'ID'),...
            // FROM (SELECT DISTINCT
            if (token.eqLc("values") && token.getLastNoBracketNoComment().eq(KN.FROM))
            {
                // The MERGE, JOIN and FROM forms of VALUES are added under KG.RESERVED_WORD, not
                // KG.SQL_STRUCTURE.
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.FROM_VALUES, null, 1, null, 1);
                return true;
            }

            // UPDATE SET ... FROM (select ... ) AS s(city_id, name, country_code) INTO XXX
            if (token.eqLc("into") && token.roleStmt.isInSQLMasterKeywordSameLvl(KN.FETCH, KN.SELECT, KN.UPDATE, KN.DELETE, KN.INSERT))
            {
                // INTO at the level of a FETCH, SELECT, UPDATE, DELETE or INSERT master keyword
                // becomes a SQL_STRUCTURE keyword.
                token.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.INTO_SQLSTRUCT, 1, null, null, 1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// ON and THEN are recognised only inside a clause already assigned, so ON in other places
        /// stays unchanged. JOIN_ON and MERGE_USING_ON are added as SQL_STRUCTURE keywords, which
        /// later assign2Structure passes open as clauses.
        /// </summary>
        protected internal static bool parseSubStructureKeywords(com.velvotec.api.tokens.token.Token token)
        {
            if (token.eqLc("on") && token.roleStruct.isInStructure(KN.JOIN))
            {
                token.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.JOIN_ON);
                return true;
            }
            if (token.eqLc("on") && token.roleStruct.isInStructure(KN.MERGE_USING))
            {
                token.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.MERGE_USING_ON);
                return true;
            }
            // THEN is added under KG.RESERVED_WORD, so no assign2Structure pass opens a clause at
            // it.
            if (token.eqLc("then") && token.roleStruct.isInStructure(KN.MERGE_WHEN))
            {
                token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.MERGE_WHEN_THEN);
                return true;
            }
            return false;
        }

        //-----------------------------------

        protected internal class Oracle : SQLStructure
        {
            /// <summary>
            /// Appends to the shared lists, which setGeneralMatchRules has just rebuilt; the rules
            /// take effect after initParser sorts them.
            /// </summary>
            protected internal Oracle()
            {
                rexList.add(@"with +read +only$", KN.UNDEF, 1, null, null, null);
                rexList.add(@"order +siblings +by$", KN.ORDER_BY, 1, 1, 0, 1);
            }
            /// <summary>
            /// The base rules run first, and a token they claim returns before these INSERT ALL /
            /// INSERT FIRST rules.
            /// </summary>
            protected internal override bool parseContext(com.velvotec.api.tokens.token.Token t)
            {
                if (base.parseContext(t))
                {
                    return true;
                }


                // INSERT ALL WHEN XXX ...
                if (t.eqLc("when") && t.roleStmt.isInSQLMasterKeywordSameLvl(com.velvotec.api.enums.KN.INSERT_FIRST, com.velvotec.api.enums.KN.INSERT_ALL))
                {
                    t.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.INSERT_WHEN, 1, null, null, 1);
                    return true;
                }

                // INSERT ALL ...  ELSE ... ;
                if (t.eqLc("else") && t.roleStmt.isInSQLMasterKeywordSameLvl(com.velvotec.api.enums.KN.INSERT_FIRST, com.velvotec.api.enums.KN.INSERT_ALL))
                {
                    t.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.INSERT_ELSE, 1, 1, null, 1);
                    return true;
                }
                //---------------

                // INSERT ALL ...  INTO XXX;
                if (t.eqLc("into") && t.roleStmt.isInSQLMasterKeywordSameLvl(com.velvotec.api.enums.KN.INSERT_FIRST, com.velvotec.api.enums.KN.INSERT_ALL))
                {
                    // These two rules also pass RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST,
                    // which the other rules here do not.
                    t.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.INSERT_INTO, 1, null, null, null, com.velvotec.api.enums.RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
                    return true;
                }

                // INSERT ALL ...  VALUES (...);
                if (t.eqLc("values") && t.roleStmt.isInSQLMasterKeywordSameLvl(com.velvotec.api.enums.KN.INSERT_FIRST, com.velvotec.api.enums.KN.INSERT_ALL))
                {
                    t.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.INSERT_WHEN, 1, null, null, null, com.velvotec.api.enums.RegexAction.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST);
                    return true;
                }
                return false;
            }
        }
        //-----------------------------------

        protected internal class DB2 : SQLStructure
        {
            /// <summary>
            /// Adds rules to the shared list that apply only when this class is the selected
            /// parser.
            /// </summary>
            protected internal DB2()
            {
                rexList.add(@"for +read +only$", KN.UNDEF, 1, null, null, null);
                rexList.add(@"with +ur$", KN.UNDEF, 1, 0, 0, 1);
                rexList.add(@"fetch +first$", KN.UNDEF, 1, 0, null, null);
            }
        }

        //-----------------------------------

        protected internal class PostgreSQL : SQLStructure
        {
            protected internal PostgreSQL()
            {
                rexList.add(@"on +conflict$", KN.UNDEF);
                rexList.add(@"on +conflict +do +nothing$", KN.UNDEF);
                rexList.add(@"on +conflict +do +update$", KN.UNDEF);
                rexList.add(@"returning$", KN.RETURNING);
            }
        }
        //-----------------------------------

        protected internal class SQLServer : SQLStructure
        {
            /// <summary>
            /// Adds OUTPUT and FOR XML/JSON/BROWSE clause rules on top of the general rules.
            /// </summary>
            protected internal SQLServer()
            {
                rexList.add(@"output$", KN.OUTPUT, 1, 1, null, 1);
                rexList.add(@"for +xml$", KN.UNDEF, 1, null, null, 1);
                rexList.add(@"for +json$", KN.UNDEF, 1, null, null, 1);
                rexList.add(@"for +browse$", KN.UNDEF, 1, null, null, 1);
            }
            protected internal override bool parseContext(com.velvotec.api.tokens.token.Token token)
            {
                if (base.parseContext(token))
                {
                    return true;
                }

                // INTO at the level of a MERGE master keyword becomes MERGE_INTO, but only when no
                // base rule claimed the token first.
                if (token.eqLc("into") && token.roleStmt.isInSQLMasterKeywordSameLvl(KN.MERGE))
                {
                    token.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.MERGE_INTO, 1, 1, null, 1);
                    return true;
                }

                return false;
            }
        }

        //-----------------------------------

        protected internal class Snowflake : SQLStructure
        {
            /// <summary>
            /// Adds QUALIFY to the main list with the same settings as the SQLServer OUTPUT rule.
            /// </summary>
            protected internal Snowflake()
            {
                rexList.add(@"qualify$", KN.UNDEF, 1, 1, null, 1);
            }
            protected internal override bool parseContext(com.velvotec.api.tokens.token.Token token)
            {
                // same as in Class SQLServer
                if (base.parseContext(token))
                {
                    return true;
                }
                // same as in Class SQLServer
                if (token.eqLc("into") && token.roleStmt.isInSQLMasterKeywordSameLvl(KN.MERGE))
                {
                    // Same MERGE_INTO rule and arguments as in SQLServer.parseContext.
                    token.key.addMatchedKeyword(KG.SQL_STRUCTURE, KN.MERGE_INTO, 1, 1, null, 1);
                    return true;
                }

                return false;
            }
        }

        //-----------------------------------

        protected internal class Trino : SQLStructure
        {
            /// <summary>
            /// Adds QUALIFY and OFFSET. This class has no parseContext override, so only the base
            /// context rules apply.
            /// </summary>
            protected internal Trino()
            {
                rexList.add(@"qualify$", KN.UNDEF, 1, 1, null, 1);
                rexList.add(@"offset$", KN.UNDEF, 1, null, null, null);
            }
        }

        //-----------------------------------

        protected internal class Informix : SQLStructure
        {
            /// <summary>
            /// Also appends to rexListJoin, so these join forms go through the unleveled second
            /// call in parseStructureKeywords.
            /// </summary>
            protected internal Informix()
            {
                rexList.add(@"order +siblings +by", KN.ORDER_BY, 1, 1, 0, 1);
                rexList.add(@"queryno@");
                rexListJoin.add(@"exception +join");
                rexListJoin.add(@"left +exception +join");
                rexListJoin.add(@"right +exception +join");
            }
        }

        //-----------------------------------


        protected internal class Teradata : SQLStructure
        {
            /// <summary>
            /// Adds QUALIFY, SAMPLE and WITH to the main list, all with the same settings.
            /// </summary>
            protected internal Teradata()
            {
                rexList.add(@"qualify$", KN.UNDEF, 1, 0, 0, 1);
                rexList.add(@"sample$", KN.UNDEF, 1, 0, 0, 1);
                rexList.add(@"with$", KN.UNDEF, 1, 0, 0, 1);
            }
        }

        //-----------------------------------

    }
}
