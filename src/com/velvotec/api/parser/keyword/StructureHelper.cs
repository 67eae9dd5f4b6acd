/*
 * Tracks nested block structures (DDL, stored procedure headers and flow control, CASE
 * expressions) over a token list. Each parse_ method resets a stack whose bottom entry is the
 * list's zero token and then feeds every token to one or two structure parsers. The check methods
 * work on the static current token set by that loop. A start pushes the token onto the stack, an
 * inside keyword is aligned to the stack top, and an end links itself to the stack top and pops
 * it. initParser must run first, because the loops read the stored token list.
 */
using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.parser.keyword;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.parser.keyword
{
    public class StructureHelper
    {
        /// <summary>
        /// Open structure tokens, innermost last. Each parse_ method puts the zero token at index
        /// 0, so the top can be read before any block is opened.
        /// </summary>
        private static System.Collections.Generic.IList<Token> structStack;

        /// <summary>
        /// Token currently handled by the running loop; every check method reads it.
        /// </summary>
        private static Token token;

        private static TokenList tokenlist;

        /// <summary>
        /// Most recent token marked as start, inside or end. The parse_ methods do not reset it, so
        /// it carries over from one pass to the next.
        /// </summary>
        private static Token lastStructKeyword;

        public static void initParser(TokenList tl)
        {
            tokenlist = tl;
            lastStructKeyword = tokenlist.getZero().t0;
        }

        public static Token getLastStructKeyword()
        {
            return lastStructKeyword;
        }

        public static void parse_DDL_Structure(params Skip[] skipValues)
        {
            structStack = new System.Collections.Generic.List<Token>();
            getStructStack().Add(tokenlist.getZero().t0);
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                token = tokenlist.getNextAfterHasMore(skipValues);
                DDLStructure.parser.parseDDLStructure(getStructStack(), token);
                // In debug mode each token records the whole stack and the keyword names of the
                // stack top after it is parsed.
                if (com.velvotec.utilities.java.TokenDebug.isDebug())
                {
                    token.dbg.addStack("[StackToken]: " + getStructStackString());
                    token.dbg.addStack("curr. Stack : " + getStructStack()[getStructStack().Count - 1].key.getAllKNamesInString());
                }
            }
        }

        public static void parse_SPH_SPS_Structure(params Skip[] skipValues)
        {
            structStack = new System.Collections.Generic.List<Token>();
            getStructStack().Add(tokenlist.getZero().t0);
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                token = tokenlist.getNextAfterHasMore(skipValues);
                // Both parsers see each token against the same stack, the header parser first.
                SPHeaderStructure.parser.parse(getStructStack(), token);
                SPSFlowControl.parser.parse(getStructStack(), token);
            }
        }

        public static void parse_CASE_Structure(params Skip[] skipValues)
        {
            structStack = new System.Collections.Generic.List<Token>();
            getStructStack().Add(tokenlist.getZero().t0);
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens())
            {
                token = tokenlist.getNextAfterHasMore(skipValues);
                SQLFlowControl.parser.parseCase(getStructStack(), token);
            }
        }

        /// <summary>
        /// The overloads differ only in defaults: without alignToken the current token aligns to
        /// itself, and without ma a null match action is used.
        /// </summary>
        protected internal static bool checkStart(KG kg, KN kn, MatchAction ma, Token alignToken)
        {
            return checkKNStartStructureSetAlignToken(kg, kn, ma, alignToken);
        }

        protected internal static bool checkStart(KG kg, KN kn, MatchAction ma)
        {
            return checkKNStartStructureSetAlignToken(kg, kn, ma, token);
        }

        protected internal static bool checkStart(KG kg, KN kn)
        {
            return checkKNStartStructureSetAlignToken(kg, kn, null, token);
        }

        /// <summary>
        /// Marks the current token as a block start when its temporary keyword equals kn. The
        /// nesting level is stored before the push, so with only the zero token on the stack a new
        /// block gets level 0. Unlike checkIn and checkEnd, this does not set the last struct
        /// token.
        /// </summary>
        protected internal static bool checkKNStartStructureSetAlignToken(KG kg, KN kn, MatchAction ma, Token alignToken)
        {
            if (token.key.isAStructToken())
            {
                return false; // someone (DDL_Structure) was faster
            }
            if (token.key.getTempMatchedKeyword().eq(kn))
            {
                if (token.eq(KN.CASE)) {
                    token.roleToken.setInCase();
                }
                token.key.addMatchedKeyword(kg, kn, ma);
                token.key.setAlignToken(alignToken);
                token.key.setStructStatus(Status.START);
                token.key.setLastStructTokenNestingLevel((short)(getStructStack().Count - 1));

                lastStructKeyword = token;

                // put token on the stack, so we can later match the block
                getStructStack().Add(token);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks the current token as inside the innermost open block when its temporary keyword
        /// equals knOld, storing it as knNew with incr as its align increment; the stack is not
        /// changed. Example: after case opens at level 0, a following when is stored at level 1
        /// with case as its align token.
        /// </summary>
        protected internal static bool checkIn(KG kg, KN knOld, KN knNew, MatchAction ma, int incr)
        {
            if (token.key.isAStructToken())
            {
                return false; // someone (DDL_Structure) was faster
            }
            Token structToken = getStructStack()[getStructStack().Count - 1];
            // The CASE role is set whenever the innermost block is CASE, even when the keyword
            // does not match.
            if (structToken.eq(KN.CASE)) {
                token.roleToken.setInCase();
            }
            if (token.key.getTempMatchedKeyword().eq(knOld))
            {
                token.key.addMatchedKeyword(kg, knNew, ma);
                token.key.setAlignToken(structToken);
                token.key.setStructStatus(Status.INSIDE);
                token.key.setLastStructToken(lastStructKeyword);
                token.key.setLastStructTokenNestingLevel((short)(getStructStack().Count - 1));

                lastStructKeyword = token;

                token.key.setAlignIncrement(incr);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Where omitted, knNew defaults to knOld, the match action to null and the increment to 0.
        /// </summary>
        protected internal static bool checkIn(KG kg, KN knOld, MatchAction ma, int incr)
        {
            return checkIn(kg, knOld, knOld, ma, incr);
        }

        protected internal static bool checkIn(KG kg, KN knOld, KN knNew)
        {
            return checkIn(kg, knOld, knNew, null, 0);
        }

        protected internal static bool checkIn(KG kg, KN knOld, MatchAction ma)
        {
            return checkIn(kg, knOld, knOld, ma, 0);
        }

        protected internal static bool checkIn(KG kg, KN knOld)
        {
            return checkIn(kg, knOld, knOld, null, 0);
        }

        /// <summary>
        /// Passes a new MatchAction rather than null.
        /// </summary>
        protected internal static bool checkKNInStructureSetAlignToken(KG kg, KN knOld, int incr)
        {
            return checkIn(kg, knOld, knOld, new MatchAction(), incr);
        }

        protected internal static bool checkEnd(KG kwg, KN knOld)
        {
            return checkEnd(kwg, knOld, knOld);
        }

        /// <summary>
        /// Closes the innermost block when the current token's temporary keyword equals knOld. The
        /// token is stored as knNew with status END, the opening token records it as its end token,
        /// and the opening token is popped. The level is read before the pop, so in "case when end"
        /// the end of a case opened at level 0 is stored at level 1.
        /// </summary>
        protected internal static bool checkEnd(KG kwg, KN knOld, KN knNew)
        {
            Token structTokenPeekLast = getStructStack()[getStructStack().Count - 1];
            // Here the CASE role is set before the already-marked check, so it also applies to
            // tokens claimed earlier.
            if (structTokenPeekLast.eq(KN.CASE)) {
                token.roleToken.setInCase();
            }
            if (token.key.isAStructToken())
            {
                return false; // someone (DDL_StructureEnd) was faster
            }
            if (token.key.getTempMatchedKeyword().eq(knOld))
            {
                token.key.addMatchedKeyword(kwg, knNew, null);
                token.key.setAlignToken(structTokenPeekLast);
                token.key.setStructStatus(Status.END);
                token.key.setLastStructToken(lastStructKeyword);
                token.key.setLastStructTokenNestingLevel((short)(getStructStack().Count - 1));

                lastStructKeyword = token;

                structTokenPeekLast.key.setEndToken(token);
                getStructStack().RemoveAt(getStructStack().Count - 1); // remove last opened check
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the live list, so changes by callers change the stack; it is null until a parse_
        /// method has run.
        /// </summary>
        public static System.Collections.Generic.IList<Token> getStructStack()
        {
            return structStack;
        }

        /// <summary>
        /// Upper-cased token texts from bottom to top, each followed by a space, used in the debug
        /// output.
        /// </summary>
        public static string getStructStackString()
        {
            string s = "";
            foreach (Token t in structStack)
            {
                s += t.getText().ToUpper() + " ";
            }

            return s;
        }
    }

}
