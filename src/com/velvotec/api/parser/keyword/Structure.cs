/*
 * Walks a token list once per pass while keeping a stack of open block tokens, so each keyword
 * token can be aligned to the block it opens, continues or closes. initParser sets the shared
 * list, then a parse_ method seeds the stack, resets the list's loop index and hands every token
 * to keyword parsers, which call back into checkStart, checkIn and checkEnd. These helpers share
 * the static current token and stack: checkStart pushes, checkEnd pops, checkIn leaves the stack
 * as it is, and all three refuse a token that already has an align token, so the first rule that
 * claims a token wins.
 */
using System.Collections.Generic;

using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api.parser.keyword {
    public class Structure {
        /// <summary>
        /// Bottom element is the list's zero token; each opened block is pushed above it and popped
        /// when its end keyword matches.
        /// </summary>
        private static IList<Token> structStack;
        private static Token token;
        private static TokenList tokenlist;

        /// <summary>
        /// Must run before any parse_ method, which read tokenlist without a null check.
        /// </summary>
        public static void initParser(TokenList tl) {
            tokenlist = tl;
        }

        public static void parse_DDL_Structure(params Skip[] skipValues) {
            structStack = new List<Token>();
            // Seeding the stack gives the top-of-stack lookups in checkIn, checkEnd and the debug
            // output an element before any block has opened.
            getStructStack().Add(tokenlist.getZero().t0);
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens()) {
                token = tokenlist.getNextAfterHasMore(skipValues);
                DDLStructure.parser.parse(getStructStack(), token);
                if (TokenDebug.isDebug()) {
                    token.dbg.addStack("[StackToken]: " + getStructStackString());
                    token.dbg.addStack("curr. Stack : " + getStructStack()[getStructStack().Count - 1].key.getAllKNamesInString());
                }
            }
        }

        public static void parse_SPH_SPS_Structure(params Skip[] skipValues) {
            structStack = new List<Token>();
            getStructStack().Add(tokenlist.getZero().t0);
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens()) {
                token = tokenlist.getNextAfterHasMore(skipValues);
                SPHeaderStructure.parser.parse(getStructStack(), token);
                // Both parsers see the same token, but once one claims it by setting an align
                // token, the other's checks return false for it.
                SPSFlowControl.parser.parse(getStructStack(), token);
            }
        }

        public static void parse_SQL_CASE_Structure(params Skip[] skipValues) {
            structStack = new List<Token>();
            getStructStack().Add(tokenlist.getZero().t0);
            tokenlist.resetLoopIndex();
            while (tokenlist.hasMoreTokens()) {
                token = tokenlist.getNextAfterHasMore(skipValues);
                SQLFlowControl.parser.parseCase(getStructStack(), token);
            }
        }

        /// <summary>
        /// On a match the token is recorded as kn in group kg, becomes its own align token and is
        /// pushed, so later middle and end keywords align to it.
        /// </summary>
        protected internal static bool checkStart(KN kn, KG kg, MatchAction ma) {
            if (token.key.hasAlignToken())
                return false;
            else if (token.key.getTempMatchedKeyword().eq(kn)) {
                token.key.addMatchedKeyword(kg, kn, ma);
                token.key.setAlignToken(token);
                if (token.eq(KN.CASE))
                    token.roleToken.setInCase();
                getStructStack().Add(token);
                return true;
            }

            return false;
        }

        protected internal static bool checkStart(KG kg, KN kn, MatchAction ma) {
            return checkStart(kn, kg, ma);
        }

        /// <summary>
        /// Aligns a middle keyword to the open block on top of the stack and stores incr as its
        /// align increment, without pushing or popping.
        /// </summary>
        protected internal static bool checkIn(KN knOld, KG kg, KN knNew, MatchAction ma, int incr) {
            if (token.key.hasAlignToken()) {
                return false;
            }
            else {
                Token lastTokenStacked = getStructStack()[getStructStack().Count - 1];
                // Runs before the keyword test, so any unclaimed token directly inside an open
                // CASE is marked in-case even when it does not match.
                if (lastTokenStacked.eq(KN.CASE))
                    token.roleToken.setInCase();
                if (token.key.getTempMatchedKeyword().eq(knOld)) {
                    token.key.addMatchedKeyword(kg, knNew, ma);
                    token.key.setAlignToken(lastTokenStacked);
                    token.key.setAlignIncrement(incr);
                    return true;
                }
            }

            return false;
        }

        protected internal static bool checkIn(KG kg, KN knOld, KN knNew, MatchAction ma, int incr) {
            return checkIn(knOld, kg, knNew, ma, incr);
        }

        protected internal static bool checkIn(KG kg, KN knOld, MatchAction ma, int incr) {
            return checkIn(knOld, kg, knOld, ma, incr);
        }

        protected internal static bool checkEnd(KG kwg, KN knOld) {
            return checkEnd(knOld, kwg, knOld);
        }

        protected internal static bool checkEnd(KG kwg, KN knOld, KN knNew) {
            return checkEnd(knOld, kwg, knNew);
        }

        /// <summary>
        /// Records the match with no MatchAction and aligns the end token to its opening token; for
        /// a CASE block the opener also keeps this token as its end.
        /// </summary>
        protected internal static bool checkEnd(KN knOld, KG kwg, KN knNew) {
            Token lastTokenStacked = getStructStack()[getStructStack().Count - 1];
            if (lastTokenStacked.eq(KN.CASE))
                token.roleToken.setInCase();
            if (token.key.hasAlignToken()) {
                return false;
            }
            else if (token.key.getTempMatchedKeyword().eq(knOld)) {
                token.key.addMatchedKeyword(kwg, knNew, null);
                token.key.setAlignToken(lastTokenStacked);
                if (lastTokenStacked.eq(KN.CASE))
                    lastTokenStacked.key.setEndToken(token);
                // Popping happens only on a match, so an end keyword that does not match leaves
                // the block open.
                getStructStack().RemoveAt(getStructStack().Count - 1);
                return true;
            }

            return false;
        }

        public static IList<Token> getStructStack() {
            return structStack;
        }

        /// <summary>
        /// Lists tokens bottom to top in upper case, each followed by a space, e.g. a seeded stack
        /// with one CASE open ends in "CASE ".
        /// </summary>
        public static string getStructStackString() {
            string stackStr = "";
            foreach(Token tok in structStack)
                stackStr += tok.getText().ToUpper() + " ";
            return stackStr;
        }
    }
}
