/*
 * Aligns columns in a formatted token list in two passes over its lines. The first pass tags each
 * token outside frozen zones with at most one alignment group. The second pass moves the first
 * token of each group on a line with blanks, so it lines up with the first token of the same group
 * on the line above. The static fields hold the token list, its options and its lines, which init
 * sets before both passes run, so each align call works on the list it was last given. The group
 * checks run in a fixed order, and each one returns once a group is set, so the earliest matching
 * check wins.
 */
using System;
using com.velvotec.api.enums;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.beautifier.rules
{
    public class RulesAlignment
    {
        /// <summary>
        /// Shared by every method below and set only by init, so a later align call replaces the
        /// state of an earlier one.
        /// </summary>
        static OptionsApi gui = null;
        static LineList lineList = null;
        static TokenList tokenlist;

        /// <summary>
        /// Private and empty because every member is static and no instance is needed.
        /// </summary>
        RulesAlignment()
        {
        }

        static void init(TokenList tl)
        {
            // Must be assigned first, because the options and the line list are both read from it.
            tokenlist = tl;
            gui = tokenlist.getGui();
            lineList = tokenlist.getLinelist();
        }

        /// <summary>
        /// align tokens in tokenlist, one thing must be considered, i don't align tokens in the freeze zones
        /// </summary>
        /// <param name="tl"> </param>
        public static void align(TokenList tl)
        {
            init(tl);
            tokenlist.activateTokenAlign();
            // Every token gets its group before any blanks are changed, because alignToken reads
            // the groups of the line above.
            assignToken2AlignGroup();
            applyAlignmentRules();
        }

        /// <summary>
        /// assign tokens to its alignment-group
        /// </summary>
        static void assignToken2AlignGroup()
        {
            foreach (Line line in lineList.getListOfLines())
            {
                foreach (Token token in line.getLineTokenList())
                {
                    // Frozen tokens never get a group, so the second pass never moves them.
                    if (token.roleToken.isInFrozenZone())
                    {
                        continue;
                    }

                    if (token.roleToken.isInFormatZone())
                    {
                        // Order decides conflicts. In a stored procedure, "=*" is taken by the
                        // SP-equal group before group 7 sees it, while ":=" is not in that list
                        // and falls through to group 7. An alias token that passes the AS checks
                        // gets group 2, not group 16.
                        alignGroup1SQLEqual(token);
                        alignGroup1SPEqual(token);
                        alignGroup2AS(token);
                        alignGroup16Alias(token);
                        alignGroup3Declar(token);
                        alignGroup5SPOperators(token);
                        alignGroup6SPAssocOperator(token);
                        alignGroup7SPOperator(token);
                        alignGroup8XMLPath(token);
                        alignGroup10Concats(token);
                        alignGroup11JoinOn(token);
                        alignGroup12to15Commas(token);
                    }

                    // Only tokens reported as outside a format zone are tested for the
                    // line-comment group.
                    if (token.roleToken.isNotInFormatZone())
                    {
                        alignGroup4LineComments(token);
                    }
                }
            }
        }

        /// <summary>
        /// apply the align rules
        /// </summary>
        static void applyAlignmentRules()
        {
            foreach (Line line in lineList.getListOfLines())
            {
                foreach (Token token in line.getLineTokenList())
                {
                    if (token.ali.getAG() != null)
                    {
                        // Groups are never set in frozen zones; this check skips those tokens here
                        // as well.
                        if (!token.roleToken.isInFrozenZone())
                        {
                            alignToken(token);
                        }
                    }
                }
            }
        }

        static void alignGroup10Concats(Token token)
        {
            // The same guard opens most group methods, so a token keeps the first group it
            // receives.
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (token.isAlso(KN.CONCAT))
            {
                // Both the concat alignment option and the break-after-concat option must be on.
                if (gui.ist(Option.ALI_CONCAT))
                {
                    if (gui.ist(Option.LBA_CONCAT))
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_10_CONCATS);
                    }
                }
            }
        }

        static void alignGroup11JoinOn(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (token.isAlso(KN.JOIN_ON))
            {
                // Join-on tokens are aligned only when the break-before-join-on option is off.
                if (!gui.ist(Option.LBB_JOIN_ON))
                {
                    token.ali.setAG(AlignmentGroup.ALIGNGROUP_11_JOINON);
                }
            }
        }

        static void alignGroup12to15Commas(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (!token.eq(","))
            {
                return;
            }

            if (gui.getDb() == DB.ORACLE)
            {
                // With Oracle, commas inside a bracket reported as a decode bracket are never
                // grouped.
                if (token.getBracket().isBracketDecode())
                {
                    return;
                }
            }

            if (gui.ist(Option.ALI_COMMA))
            {
                if (token.commaInBracketCanGetLinebreak())
                {
                    // The comma's position on its line picks the group: 1 maps to 12, 2 to 13, 3
                    // to 14 and 4 to 15. Positions 2 to 4 are grouped only when more than one
                    // comma per line is allowed. For example, with the limit set to 3, the third
                    // comma on a line goes to group 14. A fifth or later comma gets no group.
                    if (token.now.getCommasPerLine() == 1)
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_12_COMMAS);
                    }
                    if (token.now.getCommasPerLine() == 2 && gui.getInt(Option.LB_NBR_COMMASPERLINE) > 1)
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_13_COMMAS);
                    }
                    if (token.now.getCommasPerLine() == 3 && gui.getInt(Option.LB_NBR_COMMASPERLINE) > 1)
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_14_COMMAS);
                    }
                    if (token.now.getCommasPerLine() == 4 && gui.getInt(Option.LB_NBR_COMMASPERLINE) > 1)
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_15_COMMAS);
                    }
                }
            }
        }

        static void alignGroup16Alias(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (gui.ist(Option.ALI_AS))
            {
                // Aliases are grouped only when commas get line breaks before or after them, so
                // each alias can start its own row.
                if (gui.ist(Option.LBA_COMMA) || gui.ist(Option.LBB_COMMA))
                {
                    if (!token.roleStmt.isInSmallSQLorDDL())
                    {
                        if (token.roleToken.isAlias())
                        {
                            token.ali.setAG(AlignmentGroup.ALIGNGROUP_16_ALIAS);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// align equals-sign in SP </summary>
        /// <param name="token">
        ///            the Token to check </param>
        static void alignGroup1SPEqual(Token token)
        {
            // Skips SQL and DDL tokens, which are left to the SQL-equal group.
            if (token.roleStmt.isInSQLorDDL())
            {
                return;
            }
            else if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (gui.ist(Option.SP_ALI_EQUAL))
            {
                if (token.eqIgnoreCase("=", ">", "<", "<=", ">=", "!=", "<>", "=*", "=:", "*="))
                {
                    token.ali.setAG(AlignmentGroup.ALIGNGROUP_1_SPEQUAL);
                }
            }
        }

        /// <summary>
        /// align equals-sign in SQL </summary>
        /// <param name="token">
        ///            the Token to check </param>
        static void alignGroup1SQLEqual(Token token)
        {
            if (token.roleStmt.isInSP())
            {
                return;
            }

            else if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (gui.ist(Option.ALI_EQUAL))
            {
                if (!token.roleStmt.isInSmallSQLorDDL())
                {
                    // Beyond the SP list, SQL also matches ":=" and the word operators "is null",
                    // "is not null", "like" and "not like".
                    if (token.eqIgnoreCase("=", ">", "<", "<=", ">=", ":=", "!=", "<>", "=*", "=:", "*=", "is null", "is not null", "like", "not like"))
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_1_SQLEQUAL);
                    }
                }
            }
        }

        /// <summary>
        /// align AS </summary>
        static void alignGroup2AS(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (!gui.ist(Option.ALI_AS))
            {
                return;
            }

            if (token.roleStmt.isInSmallSQLorDDL())
            {
                return;
            }

            if (!token.roleStmt.isInSQLorDDL())
            {
                return;
            }

            if (!gui.ist(Option.LBA_COMMA) && !gui.ist(Option.LBB_COMMA))
            {
                return;
            }

            // The token before this one, used to check that an alias is not already preceded by
            // "as".
            Token tAfterLast = tokenlist.getLast(token);
            Token noCommentToken = tokenlist.getFirstNoCommentBeforeBracket(token);
            // An "as" counts unless the token returned before its bracket is "cast". A bare alias
            // with no "as" before it joins the same group, so "col alias" lines up with "col as
            // alias".
            if ((token.eqLc("as") && !noCommentToken.eqLc("cast")) || (token.roleToken.isAlias() && !tAfterLast.eqLc("as")))
            {
                token.ali.setAG(AlignmentGroup.ALIGNGROUP_2_AS);
            }
        }

        /// <summary>
        /// Check if token is 'declare' or 'type' or others. </summary>
        /// <param name="token">
        ///            the Token to check </param>
        static void alignGroup3Declar(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            // Used to accept "exception" only when the next non-empty token is a delimiter.
            Token tNonEmpty = tokenlist.getNextNonEmpty(token);
            //this is needed for oracle parameter with IN OUT INOUT
            Token noCommentBefore = tokenlist.getLastNoComment(token);

            if (gui.ist(Option.ALI_DECLARATION))
            {
                if ((token.isAlso(KG.VAR_TYPE)) || (token.eqLc("exception") && isDelimiter(tNonEmpty).Value))
                {
                    // Inside stored procedures, Oracle parameter types preceded by in, out or
                    // inout are excluded. Any matching token in DDL qualifies.
                    if ((token.roleStmt.isInSP() && !(gui.getDb() == DB.ORACLE && noCommentBefore.eqLc("in", "out", "inout"))) || (token.roleStmt.isInDDL()))
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_3_DECLARE);
                    }
                }
            }
        }


        /// <summary>
        /// align tLineComments with content before or after the line comment
        /// </summary>
        /// <param name="token"> </param>
        static void alignGroup4LineComments(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }
            else if (gui.ist(Option.ALI_COMMENT))
            {
                // Only trailing comments are grouped: no line break before the token in the
                // output, and none in the input.
                if (!token.roleToken.isInParaComment() && token.lbr.getNbrOfLinebreaksBeforeT() == 0)
                {
                    if (token.roleToken.isStartLineComment() && token.inp.getNbrOfLinebreaks() == 0)
                    {
                        if (token.roleToken.isStartLineComment())
                        {
                            token.ali.setAG(AlignmentGroup.ALIGNGROUP_4_LINECOMMENTS);
                        }
                    }
                }
            }
        }


        static void alignGroup5SPOperators(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }
            else if (gui.ist(Option.ALI_OPERATOR))
            {
                if (token.roleStmt.isInSP() || (token.roleStmt.isInSQLorDDL() && !token.roleStmt.isInSmallSQLorDDL()))
                {
                    // Applies in stored procedures and in SQL or DDL that is not small; "in" is
                    // treated as an operator here.
                    if (token.eq("+") || token.eq("-") || token.eq("*") || token.eq("**") || token.eq("/") || token.eqLc("in"))
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_5_SPOPERATORS);
                    }
                }
            }
        }

        static void alignGroup6SPAssocOperator(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (token.roleStmt.isInSQLorDDL())
            {
                return;
            }

            if (gui.ist(Option.ALI_ASSOCIATIONOPERATOR))
            {
                // Association arrows "=>" use the same bracket condition as commas that may break.
                if (token.commaInBracketCanGetLinebreak())
                {
                    if (token.eq("=>"))
                    {
                        token.ali.setAG(AlignmentGroup.ALIGNGROUP_6_SPASSOCOPERATOR);
                    }
                }
            }
        }

        static void alignGroup7SPOperator(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            if (token.roleStmt.isInSQLorDDL())
            {
                return;
            }

            if (gui.ist(Option.SP_ALI_ASSIGNMENT))
            {
                if (token.eqIgnoreCase(":=", "=*", "=:", "*="))
                {
                    token.ali.setAG(AlignmentGroup.ALIGNGROUP_7_SPOPERATOR);
                }
            }
        }

        static void alignGroup8XMLPath(Token token)
        {
            if (token.ali.isAgAlreadySet())
            {
                return;
            }

            // The token must be the word "path" inside a FOR XML bracket of SQL that is not small,
            // and the declaration option controls it.
            com.velvotec.api.tokens.Bracket b = token.getBracket();

            if (gui.ist(Option.ALI_DECLARATION))
            {
                if (b.isForXML() && token.eqLc("path"))
                {
                    if (token.roleStmt.isInSQLorDDL())
                    {
                        if (!token.roleStmt.isInSmallSQLorDDL())
                        {
                            token.ali.setAG(AlignmentGroup.ALIGNGROUP_8_XMLPATH);
                        }
                    }
                }
            }
        }

        static void alignToken(Token token)
        {
            Line line = token.getLine();
            AlignmentGroup ag = token.ali.getAG();

            // Only the first token of its group on a line is moved; later tokens of the same group
            // on that line stay put.
            if (line.getFirstTokenWithAlignmentGroup(ag).ali != token.ali)
            {
                return;
            }

            int diffLvl;
            if (token.ali.getAG() == AlignmentGroup.ALIGNGROUP_2_AS && gui.ist(Option.ALI_ASPOSITION))
            {
                // A fixed AS column replaces the blank count, with at least 1 blank. With a target
                // of 40 and the token at 32, it gets 8 blanks; at 45, the difference is -5, so it
                // gets 1.
                diffLvl = gui.getInt(Option.ALI_ASPOSITIONVALUE) - line.getLinePos(token);
                token.spa.setNbrOfBlanks(Math.Max(1, diffLvl));
            }
            else
            {
                Line prevLine = line.getPreviousLine();

                Token tPreLine = prevLine.getFirstTokenWithAlignmentGroup(ag);
                // With no token of this group on the line above, there is nothing to align with.
                if (tPreLine == null)
                {
                    return;
                }

                // Negative means this token sits left of the one above. If the token above is at
                // 20 and this one is at 14, 6 blanks are added here.
                diffLvl = line.getLinePos(token) - prevLine.getLinePos(tPreLine);
                if (diffLvl == 0)
                {
                    return;
                }

                if (diffLvl < 0)
                {
                    token.spa.addNbrOfBlanks(-1 * diffLvl);
                }
                else
                {
                    // Positive means the lines above must move right instead, since this token
                    // cannot move left.
                    insertMissingBlanksPrecedingLines(line, ag, diffLvl);
                }
            }
        }


        /// <summary>
        /// special alignment needed when we are increasing the space-counter we need to
        /// take another preceded line and will increase the space-counter there too. </summary>
        /// <param name="line">
        ///            current line </param>
        /// <param name="ag"> </param>
        /// <param name="nbrMissingBlanks">
        ///            number of blanks that have to be inserted </param>
        static void insertMissingBlanksPrecedingLines(Line line, AlignmentGroup ag, int nbrMissingBlanks)
        {
            Line preceededLine = line.getPreviousLine();
            Token tPrecededLineAlignmentGroup = preceededLine.getFirstTokenWithAlignmentGroup(ag);
            // Walks upward as long as each line has a token of this group, shifting each of those
            // tokens right.
            while (tPrecededLineAlignmentGroup != null)
            {
                // Room left on the line. If the page width is 80, the line length is 75 and 8
                // blanks are missing, only 5 are added. A line already at or past the width gets
                // none.
                int linewidth = gui.getInt(Option.LB_PAGEWIDTH) - preceededLine.getLength();
                if (linewidth > 0)
                {
                    (tPrecededLineAlignmentGroup).spa.addNbrOfBlanks(Math.Min(nbrMissingBlanks, linewidth));
                }

                preceededLine = preceededLine.getPreviousLine();
                tPrecededLineAlignmentGroup = preceededLine.getFirstTokenWithAlignmentGroup(ag);
            }
        }

        static bool? isDelimiter(Token t)
        {
            var text = t.getText();
            // Case-insensitive; true if the text equals any of the three configured delimiters.
            return text.Equals(gui.get(Option.DELIMITER1), StringComparison.OrdinalIgnoreCase) || 
                text.Equals(gui.get(Option.DELIMITER2), StringComparison.OrdinalIgnoreCase) || 
                text.Equals(gui.get(Option.DELIMITER3), StringComparison.OrdinalIgnoreCase);
        }
    }
}
