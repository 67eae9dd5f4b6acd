/*
 * Tags procedural flow-control keywords (IF, CASE, BEGIN, loops) in a token list so that
 * StructureHelper can pair block openers, inner keywords and closers, with one subclass per group
 * of DB values. initParser must run first: it stores the token list and, when the DB value
 * changes, builds the dialect instance whose constructor refills the shared regex list. For each
 * token, parse records the structure stack and its top, lets tempRexList or parseIf assign a
 * temporary keyword, then runs the CASE, IF, BEGIN and loop checks in that order. A second pass
 * walks the whole token list and moves keywords found inside SQL statements from SP_STMT_STARTER
 * to RESERVED_WORD.
 */
using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;
using System.Collections.Generic;

namespace com.velvotec.api.parser.keyword
{
    /// <summary>
    /// All fields are static, so every instance, including the dialect subclasses, reads and writes
    /// the same regex list, stack and current token; the instance held in parser only decides which
    /// virtual check methods run.
    /// </summary>
    public class SPSFlowControl
    {
        protected internal const KG KWG = KG.SP_STMT_STARTER;
        /// <summary>
        /// Patterns that give a token a temporary keyword; each constructor in this file replaces
        /// it with a new list, so it holds the patterns of the instance constructed last.
        /// </summary>
        protected internal static MatchRulesRegex tempRexList;
        /// <summary>
        /// Set on every initParser call, even when the parser is reused; the second pass walks it
        /// from the start.
        /// </summary>
        protected internal static TokenList tokenlist;
        /// <summary>
        /// Dialect instance picked by initParser; the second pass calls its parse2ndPass methods
        /// through it, so overrides take effect there.
        /// </summary>
        protected internal static SPSFlowControl parser;
        /// <summary>
        /// Set by parse for each token and read by the check methods, which take no arguments of
        /// their own.
        /// </summary>
        protected internal static IList<Token> structStack;
        /// <summary>
        /// Top of structStack as it was when parse began; it is not reassigned during the checks,
        /// so a block opened by the current token is seen only from the next parse call on.
        /// </summary>
        protected internal static Token currentBlock;
        protected internal static Token token;
        /// <summary>
        /// DB value that the current parser and regex list were built for; compared through ist on
        /// the next initParser call.
        /// </summary>
        protected internal static DB saveCurrentDB;

        /// <summary>
        /// Builds the pattern list every dialect starts from. Each subclass constructor calls this
        /// one implicitly first and then overwrites tempRexList with its own list, so these base
        /// patterns remain only when the default branch of initParser constructs this class
        /// directly.
        /// </summary>
        public SPSFlowControl()
        {
            tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
            tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
            tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
            tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
            tempRexList.addStructTemporaryRegex("end$", KN.END);
            tempRexList.addStructTemporaryRegex("case$", KN.CASE);
            tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
            // The ' +' allows one or more spaces between END and CASE.
            tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
            tempRexList.addStructTemporaryRegex("then$", KN.THEN);
            // ELSE gets ELSE_IF here and in every dialect list; inside a CASE block checkCASE then
            // maps it to ELSE_CASE.
            tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
            tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
        }

        /// <summary>
        /// Must run before parse or the second pass, since it sets tokenlist and parser. If ist on
        /// the options object returns true for the saved DB value, the method returns with parser
        /// and tempRexList unchanged and only tokenlist refreshed. Otherwise the DB value is saved,
        /// the matching dialect is constructed, which replaces tempRexList, and the new list is
        /// sorted.
        /// </summary>
        public static void initParser(TokenList tl)
        {
            tokenlist = tl;
            OptionsApi gui = tokenlist.getGui();
            if (gui.ist(saveCurrentDB))
            {
                return;
            }
            saveCurrentDB = gui.getDb();
            // Several DB values share one dialect class; a value without its own case falls to the
            // default, which restores the base patterns.
            switch (saveCurrentDB.innerEnumValue)
            {
                case DB.InnerEnum.DB2:
                    parser = new DB2();
                    break;
                case DB.InnerEnum.HSQLDB:
                    parser = new HyperSQL();
                    break;
                case DB.InnerEnum.INFORMIX:
                    parser = new Informix();
                    break;
                case DB.InnerEnum.BIGQUERY:
                case DB.InnerEnum.MYSQL:
                case DB.InnerEnum.MARIADB:
                case DB.InnerEnum.AURORA:
                    parser = new MySQL();
                    break;
                case DB.InnerEnum.POSTGRESQL:
                case DB.InnerEnum.REDSHIFT:
                case DB.InnerEnum.VERTICA:
                case DB.InnerEnum.YELLOWBRICK:
                case DB.InnerEnum.GREENPLUM:
                    parser = new PostgreSQL();
                    break;
                case DB.InnerEnum.ORACLE:
                case DB.InnerEnum.SAPHANA:
                    parser = new Oracle();
                    break;
                case DB.InnerEnum.SNOWFLAKE:
                    parser = new Snowflake();
                    break;
                case DB.InnerEnum.AZURE:
                case DB.InnerEnum.SQLSERVER:
                case DB.InnerEnum.SYBASE:
                    parser = new SQLServer();
                    break;
                case DB.InnerEnum.TERADATA:
                    parser = new Teradata();
                    break;
                default:
                    parser = new SPSFlowControl();
                    break;
            }
            // Sorting runs only after a rebuild; on the early return the list sorted last time
            // stays in place.
            tempRexList.getRegexList().Sort();
        }

        /// <summary>
        /// ss must hold at least one entry, because its last element is read as currentBlock; an
        /// empty list throws ArgumentOutOfRangeException. The four checks run in a fixed order,
        /// CASE first, so THEN, WHEN, ELSE and AND/OR in a CASE block are handled before checkIf
        /// runs.
        /// </summary>
        public virtual void parse(IList<Token> ss, Token t)
        {
            structStack = ss;
            currentBlock = structStack[structStack.Count - 1];
            token = t;
            // No pattern list holds a bare 'if' pattern; IF is recognised through parseIf, whose
            // boolean result is not used here.
            if (!tempRexList.match(token))
            {
                parseIf(token);
            }
            checkCASE();
            checkIf();
            checkBegin();
            checkLoop();
        }

        /// <summary>
        /// Public and static, so it can be called without a parser. A token whose text is not 'if'
        /// gets nothing and returns false. Any 'if' first gets a reserved-word tag; the previous
        /// non-comment token then decides whether it also gets STRUCTURE_TEMP IF. Example: in 'x =
        /// if(a, 1, 2)' the previous token is '=', which is listed, so false is returned; after ';'
        /// or 'then', neither listed, the token gets the extra tag and true is returned.
        /// </summary>
        public static bool parseIf(Token token)
        {
            if (token.notEqLc("if"))
            {
                return false;
            }
            token.key.addMatchedKeyword(KG.RESERVED_WORD, KN.IF);
            if (token.getLastNoComment().eqLc("select", "when", "and", "or", "not", ",", "(", "=", "<>", "<", ">", "<=", ">=", "+", "-", "*", "/", "||", "%"))
            {
                return false;
            }
            token.key.addMatchedKeyword(KG.STRUCTURE_TEMP, KN.IF);
            return true;
        }

        /// <summary>
        /// Public entry point for the second pass; the skip values are forwarded unchanged to the
        /// token walk. tokenlist and parser must already be set by initParser.
        /// </summary>
        public static void parse2ndPass_CASE_IF_BEGIN_END_isSQL(params Skip[] values)
        {
            parse2ndPassTokenisSQL(values);
        }

        /// <summary>
        /// Resets the loop index and visits every token. sqlStack holds the SQL-start tokens seen
        /// since it was last cleared, earliest first, and tokens are ignored until one start is
        /// seen. A delimiter empties the stack and ends the SQL context. A SP_STMT_STARTER token is
        /// offered to the CASE, IF and BEGIN/END checks, and when none reclassifies it, the token
        /// is taken as procedural and the stack is cleared as well.
        /// </summary>
        private static void parse2ndPassTokenisSQL(params Skip[] values)
        {
            IList<Token> sqlStack = new List<Token>();
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                Token t = tokenlist.getNextAfterHasMore(values);
                // A start token is pushed and skipped, so it is never tested by the checks below;
                // a second start before any clearing adds to the stack instead of replacing the
                // first.
                if (t.roleStmt.isStartSQL())
                {
                    sqlStack.Add(t);
                    continue;
                }
                // Outside an SQL statement nothing is demoted; this guard also ensures sqlStack[0]
                // exists when parse2ndPassCASEisSQL reads it.
                if (sqlStack.Count <= 0)
                {
                    continue;
                }
                if (t.roleToken.isDelimiter())
                {
                    sqlStack.Clear();
                }
                else if (t.eq(KG.SP_STMT_STARTER) && !parser.parse2ndPassCASEisSQL(sqlStack, t) && !parser.parse2ndPassIFisSQL(t) && !parser.parse2ndPassBeginEndisSQL(t))
                {
                    // Reached only when all three checks returned false; the && chain stops at the
                    // first true, so a token is reclassified at most once.
                    sqlStack.Clear();
                }
            }
        }

        /// <summary>
        /// Demotes a keyword aligned to a CASE that lies inside the current SQL statement, keeping
        /// its KN. Example: with the first SQL start at index 10 and a CASE at index 14, an END
        /// aligned to that CASE moves to RESERVED_WORD and true is returned; with the CASE at index
        /// 8, or at index 10 because of the strict comparison, the token is left alone and false is
        /// returned. Not virtual, so every dialect shares it.
        /// </summary>
        private bool parse2ndPassCASEisSQL(IList<Token> sqlStack, Token t)
        {
            if (t.key.isAlignedToAToken())
            {
                Token alignToken = t.key.getAlignToken();
                if (alignToken.isAlso(KN.CASE) && alignToken.getIndex() > sqlStack[0].getIndex())
                {
                    t.key.replace(KG.SP_STMT_STARTER, t.key.getKN(), KG.RESERVED_WORD, t.key.getKN());
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The base dialect never reclassifies IF here; an override that returns true skips the
        /// BEGIN/END check for that token and keeps sqlStack intact.
        /// </summary>
        protected internal virtual bool parse2ndPassIFisSQL(Token t)
        {
            return false;
        }

        /// <summary>
        /// The base dialect never reclassifies BEGIN or END here; returning false lets the caller
        /// clear sqlStack once the CASE and IF checks have also failed.
        /// </summary>
        protected internal virtual bool parse2ndPassBeginEndisSQL(Token t)
        {
            return false;
        }

        /// <summary>
        /// IF opens a block through checkStart. The inner and closing checks run only when the
        /// block open before this token is an IF, so an IF never closes its own block. END, passed
        /// with END_IF, and END_IF are both given to checkEnd.
        /// </summary>
        protected internal virtual void checkIf()
        {
            StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
            if (currentBlock.isAlso(KN.IF))
            {
                StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_IF);
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
            }
        }

        /// <summary>
        /// LOOP takes END, passed with END_LOOP, or END_LOOP as closer; WHILE takes only END_WHILE.
        /// The base pattern list has no loop or while patterns.
        /// </summary>
        protected internal virtual void checkLoop()
        {
            StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_n_n_1);
            if (currentBlock.isAlso(KN.LOOP))
            {
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_LOOP);
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
            }
            StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.WHILE, MatchAction.ma_1_n_n_1);
            if (currentBlock.isAlso(KN.WHILE))
            {
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_WHILE);
            }
        }

        /// <summary>
        /// Static and not virtual, so every dialect shares this CASE handling and none can override
        /// it. Inside a CASE block the shared words get CASE-specific kinds: WHEN, ELSE (tagged
        /// ELSE_IF by every pattern list), THEN and AND/OR, the last coming from the 'and' and 'or'
        /// patterns. One dialect's checkIf also tests for a CASE block before tagging ELSE_IF,
        /// since this method has already run by then.
        /// </summary>
        protected internal static void checkCASE()
        {
            StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.CASE);
            if (currentBlock.isAlso(KN.CASE))
            {
                StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.WHEN, KN.WHEN_CASE);
                StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF, KN.ELSE_CASE);
                StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_CASE);
                StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.AND_OR, KN.AND_OR_CASE);
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_CASE);
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_CASE);
            }
        }

        /// <summary>
        /// BEGIN opens a block that END, passed with END_BEGIN, or END_BEGIN closes.
        /// </summary>
        protected internal virtual void checkBegin()
        {
            StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_n_n_1);
            if (currentBlock.isAlso(KN.BEGIN))
            {
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_BEGIN);
                StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_BEGIN);
            }
        }

        /// <summary>
        /// Base patterns plus a single 'end if' pattern; IF closes only with END_IF, and loop
        /// handling adds a FOR_LOOP block closed by END_FOR_LOOP.
        /// </summary>
        protected internal sealed class HyperSQL : SPSFlowControl
        {
            /// <summary>
            /// Rebuilds the list from scratch after the implicit base constructor has filled it;
            /// the same holds for every dialect constructor below.
            /// </summary>
            public HyperSQL()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                // Only one space is allowed here, unlike the ' +' in the END CASE pattern.
                tempRexList.addStructTemporaryRegex("end if$", KN.END_IF);
            }

            /// <summary>
            /// Checks LOOP, FOR_LOOP and WHILE in turn; this dialect's pattern list adds no FOR,
            /// LOOP or WHILE pattern.
            /// </summary>
            protected internal override void checkLoop()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_LOOP);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.FOR_LOOP, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.FOR_LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_FOR_LOOP);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.WHILE, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.WHILE))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_WHILE);
                }
            }

            /// <summary>
            /// Unlike the base, a bare END does not close an IF; only END_IF does.
            /// </summary>
            protected internal override void checkIf()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
                if (currentBlock.isAlso(KN.IF))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
                }
            }
        }

        /// <summary>
        /// Adds loop, while, do, elseif and 'end' forms to the base patterns; IF and LOOP close
        /// only with their END_ forms, and WHILE may hold a DO.
        /// </summary>
        protected internal sealed class DB2 : SPSFlowControl
        {
            public DB2()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                tempRexList.addStructTemporaryRegex("loop$", KN.LOOP);
                tempRexList.addStructTemporaryRegex("end +loop$", KN.END_LOOP);
                tempRexList.addStructTemporaryRegex("while$", KN.WHILE);
                tempRexList.addStructTemporaryRegex("do$", KN.DO);
                tempRexList.addStructTemporaryRegex("end +while$", KN.END_WHILE);
                // ELSEIF gets the same ELSE_IF as ELSE, so checkIf treats both alike and checkCASE
                // maps both to ELSE_CASE.
                tempRexList.addStructTemporaryRegex("elseif$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex("end if$", KN.END_IF);
            }

            protected internal override void checkIf()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
                if (currentBlock.isAlso(KN.IF))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
                }
            }

            /// <summary>
            /// LOOP takes only END_LOOP, not a bare END. Inside a WHILE, DO is passed as an inner
            /// keyword with the extra arguments ma_0_1_n_n and 1 before END_WHILE is checked as the
            /// closer.
            /// </summary>
            protected internal override void checkLoop()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.WHILE, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.WHILE))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.DO, MatchAction.ma_0_1_n_n, 1);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_WHILE);
                }
            }
        }

        /// <summary>
        /// Largest pattern set: LOOP, WHILE and REPEAT blocks, ELSEIF and ELSIF, and end forms that
        /// may carry one trailing word. IF is also demoted inside SQL statements in the second
        /// pass.
        /// </summary>
        protected internal sealed class MySQL : SPSFlowControl
        {
            public MySQL()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                tempRexList.addStructTemporaryRegex("loop$", KN.LOOP);
                tempRexList.addStructTemporaryRegex("xxx \\w+ *: *loop", KN.LOOP);
                tempRexList.addStructTemporaryRegex("end +loop$", KN.END_LOOP);
                // Matches END LOOP followed by one more word, for example 'end loop outer', giving
                // the same END_LOOP as the bare form; the WHILE and REPEAT end patterns below
                // follow the same shape.
                tempRexList.addStructTemporaryRegex("end +loop +\\w+$", KN.END_LOOP);
                tempRexList.addStructTemporaryRegex("while$", KN.WHILE);
                tempRexList.addStructTemporaryRegex("xxx \\w+ *: *while", KN.WHILE);
                tempRexList.addStructTemporaryRegex("end +while$", KN.END_WHILE);
                tempRexList.addStructTemporaryRegex("end +while +\\w+$", KN.END_WHILE);
                tempRexList.addStructTemporaryRegex("repeat$", KN.REPEAT);
                tempRexList.addStructTemporaryRegex("xxx \\w+ *: *repeat", KN.REPEAT);
                tempRexList.addStructTemporaryRegex("until$", KN.UNTIL);
                tempRexList.addStructTemporaryRegex("end +repeat$", KN.END_REPEAT);
                tempRexList.addStructTemporaryRegex("end +repeat +\\w+$", KN.END_REPEAT);
                tempRexList.addStructTemporaryRegex("elseif$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex("elsif$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex("end if$", KN.END_IF);
                tempRexList.addStructTemporaryRegex("do$", KN.DO);
            }

            /// <summary>
            /// Any IF still in the SP_STMT_STARTER group inside an SQL statement moves to
            /// RESERVED_WORD with its KN kept, and returning true skips the BEGIN/END check.
            /// Example: once a SELECT start is on sqlStack and no delimiter has followed, an IF
            /// tagged by the first pass and not aligned to a CASE in that statement is demoted
            /// here.
            /// </summary>
            protected internal override bool parse2ndPassIFisSQL(Token t)
            {
                if (t.isAlso(KN.IF))
                {
                    t.key.replace(KG.SP_STMT_STARTER, t.key.getKN(), KG.RESERVED_WORD, t.key.getKN());
                    return true;
                }
                return false;
            }

            /// <summary>
            /// BEGIN uses ma_1_1_n_1 instead of the base's ma_1_n_n_1, and only END closes it,
            /// passed with END_BEGIN.
            /// </summary>
            protected internal override void checkBegin()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.BEGIN))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_BEGIN);
                }
            }

            protected internal override void checkIf()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
                if (currentBlock.isAlso(KN.IF))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
                }
            }

            /// <summary>
            /// LOOP and WHILE close only with their END_ forms. REPEAT holds UNTIL as an inner
            /// keyword with ma_1_n_n_n and 0, then closes with END_REPEAT.
            /// </summary>
            protected internal override void checkLoop()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.WHILE, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.WHILE))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_WHILE);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.REPEAT, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.REPEAT))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.UNTIL, MatchAction.ma_1_n_n_n, 0);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_REPEAT);
                }
            }
        }

        /// <summary>
        /// Tracks BEGIN/END, TRY/CATCH and transaction blocks; its checkIf and checkLoop open no
        /// block and only add matched keywords.
        /// </summary>
        protected internal sealed class SQLServer : SPSFlowControl
        {
            public SQLServer()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                // TRY and CATCH openers share KN.BEGIN and their closers share END_BEGIN, so
                // 'begin try ... end try' is paired like a plain BEGIN ... END.
                tempRexList.addStructTemporaryRegex("begin +try$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("begin +catch$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end +try$", KN.END_BEGIN);
                tempRexList.addStructTemporaryRegex("end +catch$", KN.END_BEGIN);
                tempRexList.addStructTemporaryRegex("while$", KN.WHILE);
                // 'else if' with any number of spaces gets the same ELSE_IF as a bare ELSE.
                tempRexList.addStructTemporaryRegex("else +if$", KN.ELSE_IF);
                // The optional group accepts both 'tran' and 'transaction'; the distributed form
                // on the next line gets the same BEGIN_TRANS.
                tempRexList.addStructTemporaryRegex("begin +tran(?:saction)?", KN.BEGIN_TRANS);
                tempRexList.addStructTemporaryRegex("begin +distributed +tran(?:saction)?", KN.BEGIN_TRANS);
                tempRexList.addStructTemporaryRegex("commit$", KN.COMMIT);
                tempRexList.addStructTemporaryRegex("commit +work$", KN.COMMIT);
                tempRexList.addStructTemporaryRegex("commit +tran(?:saction)?", KN.COMMIT);
                tempRexList.addStructTemporaryRegex("rollback +tran(?:saction)?", KN.ROLLBACK);
                tempRexList.addStructTemporaryRegex("rollback +work$", KN.ROLLBACK);
                tempRexList.addStructTemporaryRegex("rollback$", KN.ROLLBACK);
            }

            /// <summary>
            /// A transaction block is checked first, and either COMMIT or ROLLBACK closes it. BEGIN
            /// is checked next, closed by END, passed with END_BEGIN, or by END_BEGIN.
            /// </summary>
            protected internal override void checkBegin()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN_TRANS, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.BEGIN_TRANS))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.COMMIT);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.ROLLBACK);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.BEGIN))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_BEGIN);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_BEGIN);
                }
            }

            /// <summary>
            /// No loop block is tracked: a token whose temporary keyword is WHILE only gets a
            /// matched SP_STMT_STARTER WHILE. This list has no END_WHILE pattern.
            /// </summary>
            protected internal override void checkLoop()
            {
                if (token.key.getTempMatchedKeyword().eq(KN.WHILE))
                {
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, KN.WHILE);
                }
            }

            /// <summary>
            /// IF and ELSE_IF get a matched SP_STMT_STARTER keyword without any block being opened
            /// or closed. ELSE_IF is skipped while the current block is a CASE, which leaves that
            /// ELSE to checkCASE.
            /// </summary>
            protected internal override void checkIf()
            {
                if (token.key.getTempMatchedKeyword().eq(KN.IF))
                {
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, KN.IF);
                }
                else if (token.key.getTempMatchedKeyword().eq(KN.ELSE_IF) && !currentBlock.isAlso(KN.CASE))
                {
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, KN.ELSE_IF);
                }
            }
        }

        /// <summary>
        /// Pairs BEGIN blocks with EXCEPTION sections, passing a preceding DECLARE along when there
        /// is one; ELSIF counts as ELSE_IF, and only LOOP opens a loop block.
        /// </summary>
        protected internal class Oracle : SPSFlowControl
        {
            protected internal Oracle()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                tempRexList.addStructTemporaryRegex("elsif$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex("end if$", KN.END_IF);
                tempRexList.addStructTemporaryRegex("exception$", KN.EXCEPTION);
                tempRexList.addStructTemporaryRegex("while$", KN.WHILE);
                tempRexList.addStructTemporaryRegex("loop$", KN.LOOP);
                tempRexList.addStructTemporaryRegex("end +loop$", KN.END_LOOP);
                tempRexList.addStructTemporaryRegex("declare$", KN.DECLARE);
            }

            protected internal override void checkIf()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
                if (currentBlock.isAlso(KN.IF))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
                }
            }

            /// <summary>
            /// When the last structure keyword is a DECLARE, that token is passed to checkStart
            /// together with BEGIN; otherwise BEGIN is checked alone, so exactly one checkStart
            /// runs. Inside a BEGIN block, EXCEPTION and DECLARE are inner keywords, WHEN and THEN
            /// become their EXCEPTION kinds, and only END closes, passed with END_BEGIN.
            /// </summary>
            protected internal override void checkBegin()
            {
                Token declareKeyword = StructureHelper.getLastStructKeyword();
                if (declareKeyword.eq(KN.DECLARE))
                {
                    StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_1_n_1, declareKeyword);
                }
                else
                {
                    StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_1_n_1);
                }
                if (currentBlock.isAlso(KN.BEGIN))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.EXCEPTION, MatchAction.ma_1_1_n_1, 0);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.DECLARE, MatchAction.ma_1_1_n_1, 0);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.WHEN, KN.WHEN_EXCEPTION, MatchAction.ma_1_n_n_1, 1);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_EXCEPTION, MatchAction.ma_n_1_n_1, 1);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_BEGIN);
                }
            }

            /// <summary>
            /// LOOP opens a block closed only by END_LOOP. WHILE is tested with isAlso on the token
            /// itself and only gets a matched SP_STMT_STARTER WHILE.
            /// </summary>
            protected internal override void checkLoop()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
                }
                if (token.isAlso(KN.WHILE))
                {
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, KN.WHILE);
                }
            }
        }

        /// <summary>
        /// Adds dollar-quoted DO/AS bodies as DO_ANONYM_BLOCK, maps 'begin transaction' and 'begin
        /// work' to BEGIN, and lets COMMIT or ROLLBACK close a BEGIN block.
        /// </summary>
        protected internal class PostgreSQL : SPSFlowControl
        {
            protected internal PostgreSQL()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                // Matches 'as $$'; the next pattern matches 'as $body$', with one word between the
                // dollar signs. The DO forms below follow the same shape.
                tempRexList.addStructTemporaryRegex("as +\\$\\$$", KN.DO_ANONYM_BLOCK);
                tempRexList.addStructTemporaryRegex("as +\\$\\w+\\$$", KN.DO_ANONYM_BLOCK);
                tempRexList.addStructTemporaryRegex("do +\\$\\$$", KN.DO_ANONYM_BLOCK);
                tempRexList.addStructTemporaryRegex("do +\\$\\w+\\$$", KN.DO_ANONYM_BLOCK);
                // These two xxx-prefixed patterns are the only sources of END_ANONYM_BLOCK in this
                // list.
                tempRexList.addStructTemporaryRegex("xxx \\$\\$$", KN.END_ANONYM_BLOCK);
                tempRexList.addStructTemporaryRegex("xxx \\$\\w+\\$$", KN.END_ANONYM_BLOCK);
                tempRexList.addStructTemporaryRegex("do$", KN.DO);
                tempRexList.addStructTemporaryRegex("commit$", KN.COMMIT);
                tempRexList.addStructTemporaryRegex("rollback$", KN.ROLLBACK);
                tempRexList.addStructTemporaryRegex("elsif$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex("end if$", KN.END_IF);
                tempRexList.addStructTemporaryRegex("exception$", KN.EXCEPTION);
                tempRexList.addStructTemporaryRegex("while$", KN.WHILE);
                tempRexList.addStructTemporaryRegex("loop$", KN.LOOP);
                tempRexList.addStructTemporaryRegex("end +loop$", KN.END_LOOP);
                // These map to plain BEGIN, so a transaction start is paired like a BEGIN block,
                // and checkBegin lets COMMIT or ROLLBACK close it.
                tempRexList.addStructTemporaryRegex("begin +transaction", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("begin +work", KN.BEGIN);
            }

            protected internal override void checkIf()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
                if (currentBlock.isAlso(KN.IF))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
                }
            }

            /// <summary>
            /// With a DECLARE as the last structure keyword, checkStart gets DECLARE's align token.
            /// There is no else, so the plain BEGIN checkStart further down runs too. A
            /// DO_ANONYM_BLOCK is checked between the two; it holds DECLARE as an inner keyword and
            /// closes only with END_ANONYM_BLOCK.
            /// </summary>
            protected internal override void checkBegin()
            {
                Token lastStructKeyword = StructureHelper.getLastStructKeyword();
                if (lastStructKeyword.eq(KN.DECLARE))
                {
                    StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_1_n_1, lastStructKeyword.key.getAlignToken());
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.DO_ANONYM_BLOCK, MatchAction.ma_1_1_n_n);
                if (currentBlock.isAlso(KN.DO_ANONYM_BLOCK))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.DECLARE, MatchAction.ma_1_1_n_1, 0);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_ANONYM_BLOCK);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.BEGIN))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.EXCEPTION, MatchAction.ma_1_1_n_1, 0);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.DECLARE, MatchAction.ma_1_1_n_1, 0);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.WHEN, KN.WHEN_EXCEPTION, MatchAction.ma_1_n_n_1, 1);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_EXCEPTION, MatchAction.ma_n_1_n_1, 1);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_BEGIN);
                    // COMMIT and ROLLBACK close a BEGIN block too, since 'begin transaction' and
                    // 'begin work' are tagged BEGIN in this list.
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.COMMIT);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.ROLLBACK);
                }
            }

            /// <summary>
            /// LOOP closes only with END_LOOP. WHILE is tagged only when the block open before this
            /// token is not a LOOP; inside a LOOP the else branch is skipped.
            /// </summary>
            protected internal override void checkLoop()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
                }
                else if (token.isAlso(KN.WHILE))
                {
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, KN.WHILE);
                }
            }
        }

        /// <summary>
        /// Covers FOR, WHILE, REPEAT and LOOP blocks, where FOR and WHILE may hold a DO block, plus
        /// BEGIN blocks with EXCEPTION sections.
        /// </summary>
        protected internal class Snowflake : SPSFlowControl
        {
            protected internal Snowflake()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                tempRexList.addStructTemporaryRegex("do$", KN.DO);
                tempRexList.addStructTemporaryRegex("commit$", KN.COMMIT);
                tempRexList.addStructTemporaryRegex("rollback$", KN.ROLLBACK);
                tempRexList.addStructTemporaryRegex("elseif$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex("end +if$", KN.END_IF);
                tempRexList.addStructTemporaryRegex("exception$", KN.EXCEPTION);
                tempRexList.addStructTemporaryRegex("while$", KN.WHILE);
                tempRexList.addStructTemporaryRegex("until$", KN.UNTIL);
                tempRexList.addStructTemporaryRegex("for$", KN.FOR);
                // Example: 'for rec in' matches; the \S+ group takes any run of non-space
                // characters between FOR and IN.
                tempRexList.addStructTemporaryRegex("for +(\\S+) +in$", KN.FOR);
                tempRexList.addStructTemporaryRegex("cursor +for$", KN.CURSOR);
                tempRexList.addStructTemporaryRegex("loop$", KN.LOOP);
                tempRexList.addStructTemporaryRegex("end +loop$", KN.END_LOOP);
                tempRexList.addStructTemporaryRegex("end +for$", KN.END_FOR_LOOP);
                tempRexList.addStructTemporaryRegex("end +while$", KN.END_WHILE);
                tempRexList.addStructTemporaryRegex("repeat$", KN.REPEAT);
                tempRexList.addStructTemporaryRegex("end +repeat$", KN.END_REPEAT);
                tempRexList.addStructTemporaryRegex("begin +transaction", KN.BEGIN_TRANS);
                tempRexList.addStructTemporaryRegex("begin +work", KN.BEGIN_TRANS);
            }

            protected internal override void checkIf()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
                if (currentBlock.isAlso(KN.IF))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
                }
            }

            /// <summary>
            /// With a DECLARE last, checkStart gets its align token, and the plain BEGIN checkStart
            /// still runs after it. The inner checks are guarded by eq on currentBlock, not by
            /// isAlso as in the other dialects.
            /// </summary>
            protected internal override void checkBegin()
            {
                Token lastStructKeyword = StructureHelper.getLastStructKeyword();
                if (lastStructKeyword.eq(KN.DECLARE))
                {
                    StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_1_n_1, lastStructKeyword.key.getAlignToken());
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_1_n_1);
                if (currentBlock.eq(KN.BEGIN))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.EXCEPTION, MatchAction.ma_1_1_n_1, 0);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.DECLARE, MatchAction.ma_1_1_n_1, 0);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.WHEN, KN.WHEN_EXCEPTION, MatchAction.ma_1_n_n_1, 1);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_EXCEPTION, MatchAction.ma_n_1_n_1, 1);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_BEGIN);
                }
            }

            /// <summary>
            /// FOR and WHILE may hold DO, remapped to DO_BLOCK, and close with END_FOR_LOOP and
            /// END_WHILE. REPEAT holds UNTIL and closes with END_REPEAT; LOOP closes only with
            /// END_LOOP. The checks run in the order FOR, WHILE, REPEAT, LOOP.
            /// </summary>
            protected internal override void checkLoop()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.FOR, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.FOR))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.DO, KN.DO_BLOCK, MatchAction.ma_n_1_n_1, 0);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_FOR_LOOP);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.WHILE, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.WHILE))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.DO, KN.DO_BLOCK, MatchAction.ma_n_1_n_1, 0);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_WHILE);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.REPEAT, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.REPEAT))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.UNTIL, MatchAction.ma_1_n_n_1, 0);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_REPEAT);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
                }
            }
        }

        /// <summary>
        /// Adds FOREACH and BEGIN WORK blocks; ELIF counts as ELSE_IF.
        /// </summary>
        protected internal class Informix : SPSFlowControl
        {
            protected internal Informix()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                // Example: 'foreach cur for' matches; exactly one word must sit between FOREACH
                // and FOR.
                tempRexList.addStructTemporaryRegex("foreach +\\w+ +for$", KN.FOREACH);
                tempRexList.addStructTemporaryRegex("end +foreach$", KN.END_FOREACH);
                tempRexList.addStructTemporaryRegex("begin +work$", KN.BEGIN_WORK);
                tempRexList.addStructTemporaryRegex("commit +work$", KN.COMMIT_WORK);
                tempRexList.addStructTemporaryRegex("loop$", KN.LOOP);
                tempRexList.addStructTemporaryRegex("end +loop$", KN.END_LOOP);
                tempRexList.addStructTemporaryRegex("while$", KN.WHILE);
                tempRexList.addStructTemporaryRegex("end +while$", KN.END_WHILE);
                tempRexList.addStructTemporaryRegex("elif$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex("end if$", KN.END_IF);
            }

            protected internal override void checkIf()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
                if (currentBlock.isAlso(KN.IF))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
                }
            }

            /// <summary>
            /// FOREACH, LOOP and WHILE each open a block that only their own END_ form closes.
            /// </summary>
            protected internal override void checkLoop()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.FOREACH, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.FOREACH))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_FOREACH);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.WHILE, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.WHILE))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_WHILE);
                }
            }

            /// <summary>
            /// BEGIN_WORK closes only with COMMIT_WORK; a plain BEGIN closes with END, passed with
            /// END_BEGIN.
            /// </summary>
            protected internal override void checkBegin()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN_WORK, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.BEGIN_WORK))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.COMMIT_WORK);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.BEGIN))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_BEGIN);
                }
            }
        }

        /// <summary>
        /// Adds ENDIF, FOR, REPEAT and DO. In the second pass, BEGIN and END inside SQL statements
        /// lose their KN, and a BEGIN or END followed by '(' is not handled as a block.
        /// </summary>
        protected internal sealed class Teradata : SPSFlowControl
        {
            public Teradata()
            {
                tempRexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
                tempRexList.addStructTemporaryRegex("and$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("or$", KN.AND_OR);
                tempRexList.addStructTemporaryRegex("begin$", KN.BEGIN);
                tempRexList.addStructTemporaryRegex("end$", KN.END);
                tempRexList.addStructTemporaryRegex("case$", KN.CASE);
                tempRexList.addStructTemporaryRegex("when$", KN.WHEN);
                tempRexList.addStructTemporaryRegex("end +case$", KN.END_CASE);
                tempRexList.addStructTemporaryRegex("then$", KN.THEN);
                tempRexList.addStructTemporaryRegex("else$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex("elseif$", KN.ELSE_IF);
                tempRexList.addStructTemporaryRegex(";$", KN.SEMICOLON);
                tempRexList.addStructTemporaryRegex("loop$", KN.LOOP);
                tempRexList.addStructTemporaryRegex("end +loop$", KN.END_LOOP);
                tempRexList.addStructTemporaryRegex("while$", KN.WHILE);
                tempRexList.addStructTemporaryRegex("end +while$", KN.END_WHILE);
                tempRexList.addStructTemporaryRegex("end if$", KN.END_IF);
                // 'endif' written as one word gets the same END_IF as 'end if'.
                tempRexList.addStructTemporaryRegex("endif$", KN.END_IF);
                tempRexList.addStructTemporaryRegex("for$", KN.FOR);
                tempRexList.addStructTemporaryRegex("end +for$", KN.END_FOR_LOOP);
                tempRexList.addStructTemporaryRegex("do$", KN.DO);
                tempRexList.addStructTemporaryRegex("cursor +for$", KN.CURSOR);
                tempRexList.addStructTemporaryRegex("repeat$", KN.REPEAT);
                tempRexList.addStructTemporaryRegex("until$", KN.UNTIL);
                tempRexList.addStructTemporaryRegex("end +repeat$", KN.END_REPEAT);
            }

            /// <summary>
            /// BEGIN or END_BEGIN inside an SQL statement moves to RESERVED_WORD with KN.UNDEF,
            /// unlike the CASE and IF demotions, which keep the KN. This check runs last, so it
            /// only sees tokens the CASE and IF checks left alone.
            /// </summary>
            protected internal override bool parse2ndPassBeginEndisSQL(Token t)
            {
                if (t.eq(KN.BEGIN, KN.END_BEGIN))
                {
                    t.key.replace(KG.SP_STMT_STARTER, t.key.getKN(), KG.RESERVED_WORD, KN.UNDEF);
                    return true;
                }
                return false;
            }

            protected internal override void checkBegin()
            {
                // The next token is fetched first, for every token. Example: a token tagged END
                // followed by '(' returns at once, so no BEGIN start or closer is checked; a
                // 'begin' followed by ';' goes on to the checks below.
                Token tkn = token.getNextNonEmpty();
                if (token.eq(KN.BEGIN, KN.END) && tkn.eq("("))
                {
                    return;
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.BEGIN, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.BEGIN))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_BEGIN);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_BEGIN);
                }
            }

            /// <summary>
            /// FOR closes with END_FOR_LOOP and holds no DO; WHILE may hold DO as DO_BLOCK; REPEAT
            /// holds UNTIL and closes with END_REPEAT; LOOP accepts END, passed with END_LOOP, or
            /// END_LOOP.
            /// </summary>
            protected internal override void checkLoop()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.FOR, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.FOR))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_FOR_LOOP);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.WHILE, MatchAction.ma_1_n_n_1);
                if (currentBlock.isAlso(KN.WHILE))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.DO, KN.DO_BLOCK, MatchAction.ma_n_1_n_1, 0);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_WHILE);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.REPEAT, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.REPEAT))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.UNTIL, MatchAction.ma_1_n_n_1, 0);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_REPEAT);
                }
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.LOOP, MatchAction.ma_1_1_n_1);
                if (currentBlock.isAlso(KN.LOOP))
                {
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_LOOP);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_LOOP);
                }
            }

            /// <summary>
            /// As in the base, an IF closes with END, passed with END_IF, or with END_IF.
            /// </summary>
            protected internal override void checkIf()
            {
                StructureHelper.checkStart(KG.SP_STMT_STARTER, KN.IF);
                if (currentBlock.isAlso(KN.IF))
                {
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.THEN, KN.THEN_IF);
                    StructureHelper.checkIn(KG.SP_STMT_STARTER, KN.ELSE_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END, KN.END_IF);
                    StructureHelper.checkEnd(KG.SP_STMT_STARTER, KN.END_IF);
                }
            }
        }
    }
}
