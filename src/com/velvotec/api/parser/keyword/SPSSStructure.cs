/*
 * Marks the block structure of SQL scripts and stored procedures by walking the token list once
 * and keeping a stack of the tokens that opened blocks. initParser must run first. It builds a
 * shared regex rule list and picks a dialect instance, and the dialect's constructor adds extra
 * rules to that list. parse then matches each token against those rules and runs a fixed sequence
 * of checks: header, DDL, CASE, IF, BEGIN and loop. Opening keywords are pushed, keywords inside a
 * block are tagged against the block's top token, and closing keywords pop it. All state is
 * static, so only one parse can run at a time.
 */
using System.Collections.Generic;

using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;
using static com.velvotec.api.enums.KN;
using static com.velvotec.utilities.java.TokenDebug;

namespace com.velvotec.api.parser.keyword
{
    /// <summary>
    /// Base dialect whose virtual checks are overridden by nested dialect classes. The fields and
    /// helpers are static and shared with every subclass.
    /// </summary>
    public class SPSSStructure
    {
        protected internal const KG KWG = KG.SP_STMT_STARTER;
        /// <summary>
        /// Rule list shared by every dialect. It is rebuilt only when the database changes in
        /// initParser.
        /// </summary>
        protected internal static MatchRulesRegex rexList;
        protected internal static TokenList tokenlist;
        private static SPSSStructure parser;
        /// <summary>
        /// Open-block stack. The top entry is the innermost token that has started a block and is
        /// not yet closed.
        /// </summary>
        private static IList<Token> stack;
        /// <summary>
        /// Top of the stack, read once per token before any check runs. A push made earlier in the
        /// same token's pass does not change it.
        /// </summary>
        private static Token tStack;
        private static Token token;
        private static DB currentDB;
        private static OptionsApi gui;
        /// <summary>
        /// Latches that let only the first BEGIN or AS after a header or view start be tagged. They
        /// are reset when such a start token is pushed.
        /// </summary>
        private static bool beginFound = false;
        private static bool asFound = false;

        /// <summary>
        /// The setup is cached per database. If the GUI still reports the same DB object, the
        /// existing rules and dialect instance are reused and nothing is rebuilt.
        /// </summary>
        public static void initParser(TokenList tl)
        {
            tokenlist = tl;
            gui = tokenlist.getGui();
            if (currentDB != null && currentDB == gui.getDb())
            {
                return;
            }
            currentDB = gui.getDb();
            // The list must exist before the switch because the dialect constructors add their own
            // rules to it.
            rexList = new MatchRulesRegex(KG.SP_STMT_STARTER);
            setGeneralMatchRules();
            switch (currentDB.innerEnumValue)
            {
                // ANYSQL shares the Oracle rules and checks, and SNOWFLAKE below shares the
                // SQLServer ones. Any other database gets the base checks only.
                case DB.InnerEnum.ANYSQL:
                    parser = new Oracle();
                    break;

                case DB.InnerEnum.INFORMIX:
                    parser = new Informix();
                    break;

                case DB.InnerEnum.ORACLE:
                    parser = new Oracle();
                    break;

                case DB.InnerEnum.MYSQL:
                    parser = new MySQL();
                    break;

                case DB.InnerEnum.SNOWFLAKE:
                    parser = new SQLServer();
                    break;

                case DB.InnerEnum.SQLSERVER:
                    parser = new SQLServer();
                    break;

                default:
                    parser = new SPSSStructure();
                    break;
            }

            // Sorting happens after the dialect constructor has run, so the dialect-specific rules
            // are ordered together with the general ones.
            rexList.getRegexList().Sort();
        }

        /// <summary>
        /// Keyword patterns common to all dialects, each anchored with $ at its end. Multiword
        /// patterns such as "end +loop" accept one or more spaces between words, while "end case"
        /// and "end if" are written with a single space.
        /// </summary>
        private static void setGeneralMatchRules()
        {
            rexList.addStructRegex("and$", KG.NONE, KN.AND_OR);
            rexList.addStructRegex("or$", KG.NONE, KN.AND_OR);
            rexList.addStructRegex("begin$", KG.NONE, KN.BEGIN);
            rexList.addStructRegex("case$", KG.NONE, KN.CASE);
            rexList.addStructRegex("when$", KG.NONE, KN.WHEN);
            rexList.addStructRegex("then$", KG.NONE, KN.THEN);
            rexList.addStructRegex("else$", KG.NONE, KN.ELSE);
            rexList.addStructRegex("elseif$", KG.NONE, KN.ELSE);
            rexList.addStructRegex("end$", KG.NONE, KN.END);
            rexList.addStructRegex("end case$", KG.NONE, CASE_END);
            rexList.addStructRegex("if$", KG.NONE, IF);
            rexList.addStructRegex("end if$", KG.NONE, IF_END);
            rexList.addStructRegex("endif$", KG.NONE, IF_END);
            rexList.addStructRegex("loop$", KG.NONE, LOOP);
            rexList.addStructRegex("end +loop$", KG.NONE, LOOP_END);
            rexList.addStructRegex("is$", KG.NONE, AS);
            rexList.addStructRegex("as$", KG.NONE, AS);
            rexList.addStructRegex(";$", KG.NONE, SEMICOLON);
        }

        /// <summary>
        /// Needs initParser first, because it uses tokenlist, rexList and parser. The stack is
        /// recreated on every call, so blocks left open from an earlier parse do not carry over.
        /// </summary>
        public static void parse(params Skip[] skipValues)
        {
            stack = new List<Token>();
            // Seeding the stack gives the first token a top-of-stack to compare against before any
            // block has opened.
            stack.Add(tokenlist.getZero().t0); // initialize with pseudotoken
            tokenlist.resetLoopIndex(); // BE4 hasMoreToken

            while (tokenlist.hasMoreTokens())
            {
                token = tokenlist.getNextAfterHasMore(skipValues);
                tStack = stack[stack.Count - 1];
                // Classifies the token with the regex rules first, so the checks below can test
                // the resulting keyword names.
                rexList.match(token);

                // Order matters. A token that an earlier check has tagged is skipped by
                // checkStart, checkIn and checkEnd, which return false when the key already
                // reports a flow-control keyword. For IF x THEN CASE WHEN a THEN b END; END IF,
                // THEN after IF becomes IF_THEN, WHEN and the inner THEN become CASE_WHEN and
                // CASE_THEN, END pops CASE as CASE_END, and END IF pops IF.
                parser.checkSPHeaderStructure();
                parser.checkDDLStructure();
                checkCASE();
                parser.checkIf();
                parser.checkBEGIN();
                parser.checkLoop();

                if (debug)
                {
                    token.dbg.addStack("current stack: " + stack);
                    token.dbg.addStack("current stack: " + stack[stack.Count - 1].key.getAllKNames());
                }
            }
        }

        /// <summary>
        /// CREATE PROCEDURE/FUNCTION until AS: Sybase: AS/GO - Oracle: BEGIN
        /// </summary>
        protected internal virtual void checkSPHeaderStructure()
        {
        }

        /// <summary>
        /// CREATE VIEW AS ... query goes here (!Oracle only! - CREATE VIEW AS ...)
        /// </summary>
        protected internal virtual void checkDDLStructure()
        {
        }

        /// <summary>
        /// IF opens a block, THEN and ELSE are tagged only while IF is on top of the stack, and
        /// either a bare END or END IF closes it.
        /// </summary>
        protected internal virtual void checkIf()
        {
            checkStart(IF, KG.SP_STMT_STARTER, null);
            checkIn(IF, THEN, KG.SP_STMT_STARTER, IF_THEN, null, 0);
            checkIn(IF, ELSE, KG.SP_STMT_STARTER, IF_ELSE, null, 0);
            checkEnd(IF, END, KG.SP_STMT_STARTER, IF_END);
            checkEnd(IF, IF_END, KG.SP_STMT_STARTER, IF_END);
        }

        /// <summary>
        /// LOOP is closed by either a bare END or END LOOP.
        /// </summary>
        protected internal virtual void checkLoop()
        {
            checkStart(LOOP, KG.SP_STMT_STARTER, MatchAction.ma_1_n_n_1);
            checkEnd(LOOP, END, KG.SP_STMT_STARTER, LOOP_END);
            checkEnd(LOOP, LOOP_END, KG.SP_STMT_STARTER, LOOP_END);
        }

        /// <summary>
        /// Static and identical for every dialect, so CASE handling cannot be overridden. Because
        /// it runs before checkIf, an ELSE or THEN directly inside a CASE is tagged as a CASE part,
        /// and the IF checks then skip it because the top is CASE.
        /// </summary>
        private static void checkCASE()
        {
            checkStart(CASE, KG.SP_STMT_STARTER, null);
            checkIn(CASE, WHEN, KG.SP_STMT_STARTER, CASE_WHEN, null, 0);
            checkIn(CASE, ELSE, KG.SP_STMT_STARTER, CASE_ELSE, null, 0);
            checkIn(CASE, THEN, KG.SP_STMT_STARTER, CASE_THEN, null, 0);
            checkIn(CASE, AND_OR, KG.SP_STMT_STARTER, CASE_AND_OR, null, 0);
            checkEnd(CASE, END, KG.SP_STMT_STARTER, CASE_END);
            checkEnd(CASE, CASE_END, KG.SP_STMT_STARTER, CASE_END);
        }

        protected internal virtual void checkBEGIN()
        {
            checkStart(BEGIN, KG.SP_STMT_STARTER, MatchAction.ma_1_n_n_1);
            checkEnd(BEGIN, END, KG.SP_STMT_STARTER, BEGIN_END);
            checkEnd(BEGIN, BEGIN_END, KG.SP_STMT_STARTER, BEGIN_END);
        }

        /// <summary>
        /// Pushes the token as a new block start when its regex match gave kn under KG.NONE. A CASE
        /// start also marks the token's role as inside a CASE.
        /// </summary>
        private static bool checkStart(KN kn, KG kg, MatchAction ma)
        {
            if (token.key.isFlowControlKeyword())
            {
                return false;
            }

            if (token.eq(KG.NONE, kn))
            {
                if (token.eq(CASE))
                {
                    token.roleToken.setInCase();
                }
                stack.Add(token);
                token.key.setFlowControl(Status.START);
                token.key.addMatchedKeyword(kg, kn, ma);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lets a keyword be tagged once per header. When the flag passed in is already true,
        /// nothing is checked and true is returned. Callers store the result back in asFound or
        /// beginFound, so after the first AS, a second AS under the same header stays untagged
        /// until the next header start resets the flag.
        /// </summary>
        private static bool checkIn(bool onlyOnceAlreadyFound, KN kntoCheck, KN knOld, KG kgNew, KN knNew, MatchAction ma, int incr)
        {
            if (onlyOnceAlreadyFound)
            {
                return true;
            }

            onlyOnceAlreadyFound = checkIn(kntoCheck, knOld, kgNew, knNew, ma, incr);
            return onlyOnceAlreadyFound;
        }

        /// <summary>
        /// Tags a keyword that appears inside an open block, but only when the snapshot top tStack
        /// is kntoCheck. The token is renamed to knNew, aligned to the current top token, and given
        /// incr as its alignment increment. For example, Oracle RETURN in a function gets increment
        /// 1, while most others get 0.
        /// </summary>
        private static bool checkIn(KN kntoCheck, KN knOld, KG kg, KN knNew, MatchAction ma, int incr)
        {
            if (!tStack.isAlso(kntoCheck))
            {
                return false;
            }

            // Read fresh from the stack, unlike tStack, so it is the token the match is aligned
            // to.
            Token sToken = stack[stack.Count - 1];
            if (sToken.eq(CASE))
            {
                token.roleToken.setInCase();
            }

            if (token.key.isFlowControlKeyword())
            {
                return false;
            }

            if (token.eq(KG.NONE, knOld))
            {
                token.key.setFlowControl(Status.INSIDE);
                token.key.addMatchedKeyword(kg, knNew, ma);
                token.key.setAlignToken(sToken);
                token.key.setAlignIncrement(incr);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as checkIn, but a match closes the block. The token is tagged END, aligned to
        /// the opener, and the opener is popped. Only a matching top triggers a pop, so a stray END
        /// outside any block leaves the stack unchanged.
        /// </summary>
        private static bool checkEnd(KN kntoCheck, KN knOld, KG kg, KN knNew)
        {
            if (!tStack.isAlso(kntoCheck))
            {
                return false;
            }

            Token sToken = stack[stack.Count - 1];
            if (sToken.eq(CASE))
            {
                token.roleToken.setInCase();
            }

            if (token.key.isFlowControlKeyword())
            {
                return false;
            }

            if (token.eq(KG.NONE, knOld))
            {
                token.key.setFlowControl(Status.END);
                token.key.addMatchedKeyword(kg, knNew, null);
                token.key.setAlignToken(sToken);
                stack.RemoveAt(stack.Count - 1);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used for databases not listed in initParser. It adds no rules beyond the general ones.
        /// </summary>
        public SPSSStructure()
        {
        }

        /// <summary>
        /// The MySQL constructor adds WHILE to the shared rules. The IF handling treats IF after a
        /// comma or after select as the IF(exp, val1, val2) function and not as a block.
        /// </summary>
        public sealed class MySQL : SPSSStructure
        {
            public MySQL()
            {
                rexList.addStructRegex("while$", KG.NONE, KN.WHILE);
            }

            /// <summary>
            /// Pushes IF directly without checkStart, so no already-tagged test is made. Only THEN
            /// and END IF are handled after that: ELSE is not tagged as IF_ELSE, and a bare END
            /// does not close the IF.
            /// </summary>
            protected internal override void checkIf()
            {
                if (token.isAlso(IF))
                {
                    if (tokenlist.getLastNoComment(token).eqLc(",", "select"))
                    {
                        return; // IF(exp, val1, val2)
                    }
                    stack.Add(token);
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, IF);
                    token.key.setFlowControl(Status.START);
                    return;
                }

                checkIn(IF, THEN, KG.SP_STMT_STARTER, IF_THEN, null, 0);
                checkEnd(IF, IF_END, KG.SP_STMT_STARTER, IF_END);
            }
        }

        /// <summary>
        /// SQL Server rules. TRY and CATCH blocks map onto BEGIN and BEGIN_END, and procedure
        /// bodies end at GO.
        /// </summary>
        public sealed class SQLServer : SPSSStructure
        {
            public SQLServer()
            {
                rexList.addStructRegex("begin +try$", KG.NONE, KN.BEGIN);
                rexList.addStructRegex("begin +catch$", KG.NONE, KN.BEGIN);
                rexList.addStructRegex("end +try$", KG.NONE, BEGIN_END);
                rexList.addStructRegex("end +catch$", KG.NONE, BEGIN_END);
                rexList.addStructRegex("while$", KG.NONE, KN.WHILE);
                rexList.addStructRegex("with$", KG.NONE, KN.WITH);
                rexList.addStructRegex("returns$", KG.NONE, KN.RETURNS);
                rexList.addStructRegex("go$", KG.NONE, KN.GO);
                // Added with add and not addStructRegex, so these two patterns are not anchored
                // with $ and carry no KG.
                rexList.add("primary +index", KN.PRIMARY_INDEX);
                rexList.add("with +(no +)?data", KN.WITH_DATA);
            }

            /// <summary>
            /// A view start is pushed and asFound is reset. The first AS is tagged VIEWS_AS and the
            /// following semicolon pops the view. asFound is shared with checkSPHeaderStructure,
            /// which runs just before this method for each token.
            /// </summary>
            protected internal override void checkDDLStructure()
            {
                if (token.isAlso(CREATE_VIEW, ALTER_VIEW))
                {
                    stack.Add(token);
                    asFound = false;
                    return;
                }

                asFound = checkIn(asFound, CREATE_VIEW, AS, KG.DDL_STRUCTURE, VIEWS_AS, MatchAction.ma_1_1_n_n, 0);
                checkEnd(CREATE_VIEW, SEMICOLON, KG.DDL_STRUCTURE, SEMICOLON);
                asFound = checkIn(asFound, ALTER_VIEW, KN.AS, KG.DDL_STRUCTURE, VIEWS_AS, MatchAction.ma_1_1_n_n, 0);
                checkEnd(ALTER_VIEW, SEMICOLON, KG.DDL_STRUCTURE, SEMICOLON);
            }

            /// <summary>
            /// CREATE PROCEDURE p AS ... AS ... GO tags the first AS as PROCEDURE_AS, leaves the
            /// second untagged because asFound is true, and GO pops the procedure.
            /// </summary>
            protected internal override void checkSPHeaderStructure()
            {
                if (token.isAlso(CREATE_PROCEDURE, CREATE_FUNCTION, ALTER_PROCEDURE))
                {
                    stack.Add(token);
                    asFound = false;
                    return;
                }

                asFound = checkIn(asFound, CREATE_PROCEDURE, AS, KG.SP_STMT_STARTER, PROCEDURE_AS, MatchAction.ma_1_1_n_n, 0);
                checkEnd(CREATE_PROCEDURE, GO, KG.SP_STMT_STARTER, GO);
                checkEnd(ALTER_PROCEDURE, GO, KG.SP_STMT_STARTER, GO);
                asFound = checkIn(asFound, ALTER_PROCEDURE, AS, KG.SP_STMT_STARTER, PROCEDURE_AS, MatchAction.ma_1_1_n_n, 0);
                // RETURNS in a function is tagged every time, with no once-only latch, and uses a
                // MatchAction carrying NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST.
                checkIn(CREATE_FUNCTION, RETURNS, KG.SP_STMT_STARTER, FUNCTION_RETURNS, new MatchAction(1, null, null, null, Action.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST), 0);
                asFound = checkIn(asFound, CREATE_FUNCTION, AS, KG.SP_STMT_STARTER, FUNCTION_AS, MatchAction.ma_1_1_n_1, 0);
            }

            /// <summary>
            /// Tags IF and ELSE without touching the stack, so IF blocks are not tracked for this
            /// dialect. ELSE is skipped when a CASE is on top, leaving it to checkCASE.
            /// </summary>
            protected internal override void checkIf()
            {
                if (token.isAlso(IF))
                {
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, IF);
                    return;
                }

                if (token.isAlso(ELSE))
                {
                    if (tStack.isAlso(CASE))
                    {
                        return;
                    }
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, IF_ELSE);
                }
            }

            /// <summary>
            /// WHILE is only tagged and never pushed, so loop bodies are not tracked on the stack.
            /// </summary>
            protected internal override void checkLoop()
            {
                if (token.isAlso(WHILE))
                {
                    token.key.addMatchedKeyword(KG.SP_STMT_STARTER, WHILE);
                }
            }
        }

        /// <summary>
        /// Oracle and ANYSQL rules. Adds ELSIF as an ELSE, EXCEPTION and RETURN, and treats add,
        /// enable or disable constraint as ADD_CONSTRAINT.
        /// </summary>
        public class Oracle : SPSSStructure
        {
            protected internal Oracle()
            {
                rexList.addStructRegex("elsif$", KG.NONE, ELSE);
                rexList.addStructRegex("exception$", KG.NONE, EXCEPTION);
                rexList.addStructRegex("exception$", KG.NONE, EXCEPTION);
                rexList.addStructRegex("return$", KG.NONE, RETURN);
                rexList.addStructRegex("add +constraint +\\S+", KG.NONE, ADD_CONSTRAINT);
                rexList.addStructRegex("enable +constraint +\\S+", KG.NONE, ADD_CONSTRAINT);
                rexList.addStructRegex("disable +constraint +\\S+", KG.NONE, ADD_CONSTRAINT);
            }

            /// <summary>
            /// Procedures, functions, packages and type declarations are pushed, and both latches
            /// are reset. Within a header, the first BEGIN and the first AS are tagged once each,
            /// while EXCEPTION and DECLARE are tagged on every occurrence. END pops whichever
            /// header is on top, with a header-specific end name.
            /// </summary>
            protected internal override void checkSPHeaderStructure()
            {
                if (token.isAlso(CREATE_PROCEDURE, CREATE_FUNCTION, CREATE_PACKAGE, DECLARE_TYPE))
                {
                    stack.Add(token);
                    beginFound = false;
                    asFound = false;
                    return;
                }

                asFound = checkIn(asFound, CREATE_PACKAGE, AS, KG.SP_STMT_STARTER, PACKAGE_AS, MatchAction.ma_1_1_n_1, 0);
                checkEnd(CREATE_PACKAGE, END, KG.SP_STMT_STARTER, PACKAGE_END);
                beginFound = checkIn(beginFound, CREATE_PROCEDURE, BEGIN, KG.SP_STMT_STARTER, PROCEDURE_BEGIN, MatchAction.ma_1_n_n_1, 0);
                asFound = checkIn(asFound, CREATE_PROCEDURE, AS, KG.SP_STMT_STARTER, PROCEDURE_AS, MatchAction.ma_1_1_n_1, 0);
                checkIn(CREATE_PROCEDURE, EXCEPTION, KG.SP_STMT_STARTER, PROCEDURE_EXCEPTION, MatchAction.ma_1_n_n_1, 0);
                checkIn(CREATE_PROCEDURE, DECLARE, KG.SP_STMT_STARTER, PROCEDURE_DECLARE, MatchAction.ma_1_1_n_1, 0);
                checkEnd(CREATE_PROCEDURE, END, KG.SP_STMT_STARTER, PROCEDURE_END);

                checkIn(CREATE_FUNCTION, RETURN, KG.SP_STMT_STARTER, KN.RETURN, null, 1);
                beginFound = checkIn(beginFound, CREATE_FUNCTION, BEGIN, KG.SP_STMT_STARTER, FUNCTION_BEGIN, MatchAction.ma_1_n_n_1, 0);
                asFound = checkIn(asFound, CREATE_FUNCTION, AS, KG.SP_STMT_STARTER, FUNCTION_AS, MatchAction.ma_1_1_n_1, 0);
                checkIn(CREATE_FUNCTION, EXCEPTION, KG.SP_STMT_STARTER, FUNCTION_EXCEPTION, MatchAction.ma_1_n_n_1, 0);
                checkIn(CREATE_FUNCTION, DECLARE, KG.SP_STMT_STARTER, FUNCTION_DECLARE, MatchAction.ma_1_1_n_1, 0);
                checkEnd(CREATE_FUNCTION, END, KG.SP_STMT_STARTER, FUNCTION_END);

                // A DECLARE_TYPE reuses the FUNCTION_BEGIN and FUNCTION_AS names and only gets its
                // own name at the end.
                beginFound = checkIn(beginFound, DECLARE_TYPE, BEGIN, KG.SP_STMT_STARTER, FUNCTION_BEGIN, MatchAction.ma_1_n_n_1, 0);
                asFound = checkIn(asFound, DECLARE_TYPE, AS, KG.SP_STMT_STARTER, FUNCTION_AS, MatchAction.ma_1_1_n_1, 0);
                checkEnd(DECLARE_TYPE, END, KG.SP_STMT_STARTER, DECLARE_TYPE_END);
            }

            /// <summary>
            /// ALTER TABLE is tracked like a view. Each constraint clause inside it is tagged with
            /// increment 1, and the semicolon pops the statement.
            /// </summary>
            protected internal override void checkDDLStructure()
            {
                if (token.isAlso(CREATE_VIEW, ALTER_VIEW, ALTER_TABLE))
                {
                    stack.Add(token);
                    asFound = false;
                    return;
                }
                asFound = checkIn(asFound, CREATE_VIEW, AS, KG.DDL_STRUCTURE, VIEWS_AS, MatchAction.ma_1_1_n_n, 0);
                checkEnd(CREATE_VIEW, SEMICOLON, KG.DDL_STRUCTURE, SEMICOLON);
                checkIn(ALTER_VIEW, ADD_CONSTRAINT, KG.DDL_STRUCTURE, ADD_CONSTRAINT, MatchAction.ma_1_n_n_1, 1);
                checkEnd(ALTER_VIEW, SEMICOLON, KG.DDL_STRUCTURE, SEMICOLON);
                checkIn(ALTER_TABLE, ADD_CONSTRAINT, KG.DDL_STRUCTURE, ADD_CONSTRAINT, new MatchAction(1, null, null, null, Action.NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST), 1);
                checkEnd(ALTER_TABLE, SEMICOLON, KG.DDL_STRUCTURE, SEMICOLON);
            }

            /// <summary>
            /// Same as the base version, except that EXCEPTION inside a BEGIN block is tagged
            /// BEGIN_EXCEPTION and only a bare END closes the block.
            /// </summary>
            protected internal override void checkBEGIN()
            {
                checkStart(BEGIN, KG.SP_STMT_STARTER, MatchAction.ma_1_n_n_1);
                checkIn(BEGIN, KN.EXCEPTION, KG.SP_STMT_STARTER, BEGIN_EXCEPTION, MatchAction.ma_1_n_n_1, 0);
                checkEnd(BEGIN, END, KG.SP_STMT_STARTER, BEGIN_END);
            }
        }

        public sealed class DB2 : SPSSStructure
        {
            public DB2()
            {
                rexList.addStructRegex("while$", KG.NONE, WHILE);
            }
        }

        /// <summary>
        /// Informix closes blocks with explicit phrases such as END PROCEDURE, END FUNCTION, END
        /// WHILE and END FOREACH, and not with a bare END. The exception is a plain BEGIN block.
        /// </summary>
        public class Informix : SPSSStructure
        {
            protected internal Informix()
            {
                rexList.addStructRegex("while$", KG.NONE, WHILE);
                rexList.addStructRegex("end +while$", KG.NONE, WHILE_END);
                rexList.addStructRegex("foreach +\\w+ +for$", KG.NONE, FOREACH);
                rexList.addStructRegex("end +foreach$", KG.NONE, FOREACH_END);
                rexList.addStructRegex("begin +work$", KG.NONE, BEGIN_WORK);
                rexList.addStructRegex("commit +work$", KG.NONE, COMMIT_WORK);
                rexList.addStructRegex("end +procedure$", KG.NONE, PROCEDURE_END);
                rexList.addStructRegex("returning$", KG.NONE, RETURNING);
                rexList.addStructRegex("referencing$", KG.NONE, REFERENCING);
                rexList.addStructRegex("specific$", KG.NONE, SPECIFIC);
                rexList.addStructRegex("end +function$", KG.NONE, FUNCTION_END);
            }

            /// <summary>
            /// The header starts are pushed without resetting asFound or beginFound, because no
            /// once-only tags are used here. RETURNING, REFERENCING and SPECIFIC are tagged with
            /// increment 1 each time they appear under a function.
            /// </summary>
            protected internal override void checkSPHeaderStructure()
            {
                if (token.isAlso(CREATE_PROCEDURE, CREATE_FUNCTION))
                {
                    stack.Add(token);
                    return;
                }

                checkEnd(CREATE_PROCEDURE, PROCEDURE_END, KG.SP_STMT_STARTER, PROCEDURE_END);
                checkIn(CREATE_FUNCTION, RETURNING, KG.SP_STMT_STARTER, RETURNING, null, 1);
                checkIn(CREATE_FUNCTION, REFERENCING, KG.SP_STMT_STARTER, REFERENCING, null, 1);
                checkIn(CREATE_FUNCTION, SPECIFIC, KG.SP_STMT_STARTER, SPECIFIC, null, 1);
                checkEnd(CREATE_FUNCTION, FUNCTION_END, KG.SP_STMT_STARTER, FUNCTION_END);
            }

            /// <summary>
            /// Each loop kind has its own end keyword. For example, END WHILE cannot close a
            /// FOREACH, because checkEnd requires the matching opener on top.
            /// </summary>
            protected internal override void checkLoop()
            {
                checkStart(FOREACH, KG.SP_STMT_STARTER, MatchAction.ma_1_n_n_1);
                checkEnd(FOREACH, FOREACH_END, KG.SP_STMT_STARTER, FOREACH_END);
                checkStart(LOOP, KG.SP_STMT_STARTER, MatchAction.ma_1_n_n_1);
                checkEnd(LOOP, LOOP_END, KG.SP_STMT_STARTER, LOOP_END);
                checkStart(WHILE, KG.SP_STMT_STARTER, MatchAction.ma_1_n_n_1);
                checkEnd(WHILE, WHILE_END, KG.SP_STMT_STARTER, WHILE_END);
            }

            /// <summary>
            /// BEGIN WORK is closed by COMMIT WORK, and both that and a plain BEGIN ... END are
            /// tagged BEGIN_END.
            /// </summary>
            protected internal override void checkBEGIN()
            {
                checkStart(BEGIN_WORK, KG.SP_STMT_STARTER, MatchAction.ma_1_n_n_1);
                checkEnd(BEGIN_WORK, COMMIT_WORK, KG.SP_STMT_STARTER, BEGIN_END);
                checkStart(BEGIN, KG.SP_STMT_STARTER, MatchAction.ma_1_n_n_1);
                checkEnd(BEGIN, KN.END, KG.SP_STMT_STARTER, BEGIN_END);
            }
        }
    }
}
