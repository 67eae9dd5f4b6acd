/*
 * Pads tokens with extra blanks so that related tokens on consecutive lines start in the same
 * column. align first puts each eligible token into one alignment group according to the options,
 * then repeats passes over all lines. Each pass moves the first grouped token of a line to match
 * the one on the previous alignment line. When widening earlier lines would clash with tokens
 * already aligned further right on those lines, the pass returns early and everything is
 * realigned. All methods share the static token list, options and line list that init sets.
 */
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;
using System;
using Option = com.velvotec.api.options.Option;

namespace com.velvotec.api.beautifier {
  public class RulesAlignment {
    private static OptionsApi gui;
    private static LineList  lineList;
    private static TokenList tokenlist;
    /// <summary>
    /// Counts alignment passes in applyAlignmentRules, which caps them at about 10000.
    /// </summary>
    private static int      cntRealign;

    private RulesAlignment() {}

    private static void init(TokenList tl) {
      tokenlist = tl;
      gui       = tokenlist.getGui();
      lineList  = tokenlist.getLinelist();
    }

    /// <summary>
    /// Group assignment must finish before applyAlignmentRules, because the passes skip tokens that
    /// have no group.
    /// </summary>
    public static void align(TokenList tl) {
      init(tl);
      tokenlist.activateTokenAlign();
      assignToken2AlignGroup();
      applyAlignmentRules();
    }

    private static void assignToken2AlignGroup() {
      foreach (Line line in lineList.getListOfLines()) {
        foreach (var token in line.getLineTokenList()) {
          if (token.roleToken.isInFrozenZone()) continue;
          // Comments and token groups can only join the line-comment group. All other tokens try
          // the group rules below.
          if (token.roleToken.isInComment() || token.roleToken.isInTokenGroup()) {
            alignGroupLineComments(token);
            continue;
          }
          // Each rule returns at once if a group is already set, so the first rule that matches
          // wins. Changing the order of these calls changes which group a token gets.
          alignGroupSQLEqual(token);
          alignGroupSPEqual(token);
          alignGroupAS(token);
          alignGroupDeclar(token);
          alignGroupSPOperators(token);
          alignGroupSPAssocOperator(token);
          alignGroupSPOperator(token);
          alignGroupXMLPath(token);
          alignGroupConcats(token);
          alignGroupJoinOn(token);
          alignGroupCommas(token);
        }
      }
    }

    private static void applyAlignmentRules() {
      bool alldone = true;
      cntRealign = 0;
      // alldone is true while the last pass asked for a realign, so the loop stops at the first
      // pass that changes nothing.
      while (alldone && cntRealign <= 10000) {
        cntRealign++;
        alldone = alignAllLines();
      }
      // If the pass cap is reached, the alignment blanks of every grouped token outside frozen
      // zones are dropped to 0 rather than left in a half-aligned state.
      if (cntRealign >= 10000) {
        foreach (var line in lineList.getListOfLines()) {
          foreach (var token in line.getLineTokenList()) {
            if (token.ali.getAG() == null || token.roleToken.isInFrozenZone()) continue;
            token.spa.setNbrOfBlanksAlign(0);
          }
        }
      }
    }

    private static bool alignAllLines() {
      foreach (Line line in lineList.getListOfLines()) {
        foreach (Token token in line.getLineTokenList()) {
          if (token.ali.getAG()         == null)     {continue;}
          if (token.roleToken.isInFrozenZone()) {continue;}
          // Returns at the first token whose alignment forced earlier lines to change, so the next
          // pass starts again from the top with the new positions.
          if (alignTokenAndPrevLines(token)) {
            if (TokenDebug.isDebug()) {token.dbg.addStack("reAlignNeeded");}
            return true;
          }
        }
      }
      return false;
    }

    private static void alignGroupConcats(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      if (token.isAlso(KN.CONCAT) && gui.ist(Option.ALI_CONCAT) && gui.ist(Option.LBA_CONCAT)) {token.ali.setAG(AlignmentGroup.CONCATS);}
    }

    private static void alignGroupJoinOn(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      if (token.isAlso(KN.JOIN_ON)     && !gui.ist(Option.LBB_JOIN_ON)) {token.ali.setAG(AlignmentGroup.JOINON);}
      if (token.isAlso(KN.JOIN_ON_ANDOR) && token.isAlso(KN.AND_OR_STRUCT) && gui.ist(Option.ALI_JOINON_AND_TO_ON) && gui.istnot(Option.LBB_JOIN_ON) &&  gui.istnot(Option.LBA_JOIN_ON)) {
        token.ali.setAG(AlignmentGroup.JOINON);
      }
    }

    private static void alignGroupCommas(Token token) {
      // This runs before the group check, so the bracket's comma count restarts at each "(" and at
      // each token that begins a new line, even when the token is already grouped.
      if (token.eq("(") || token.lbr.getNbrOfLinebreaksBeforeT() > 0) {token.getBracket().setNowNbrCommas(0);}
      if (token.ali.isAgAlreadySet()) {return;}
      if (!token.eq(",")) {return;}
      // Only commas that continue a line are aligned. A comma that starts a line is skipped.
      if (token.lbr.getNbrOfLinebreaksBeforeT() > 0) {return;} //alles in einer Zeile?
      var bracket = token.getBracket();
      if (bracket.isSurroundsFunctionList()) {
        var firstToken = bracket.getStartToken().getLastNoBracketNoComment();
        // The token just before the opening bracket names the function. If its function group's
        // option is off, the comma gets no group.
        if ((firstToken.isAlso(KN.MY_SQLFUNCTION_GROUP1) && !gui.ist(Option.ALI_COMMA_FUNCTIONLIST) ) ||
            (firstToken.isAlso(KN.MY_SQLFUNCTION_GROUP2) && !gui.ist(Option.ALI_COMMA_FUNCTIONLIST2) ) ||
            (firstToken.isAlso(KN.MY_SQLFUNCTION_GROUP3) && !gui.ist(Option.ALI_COMMA_FUNCTIONLIST3) )) {return;}
        bracket.increaseNowNbrCommas();
        // The index joins the commas-per-line value and this comma's running count in the bracket.
        // For example, "3|2" is the second comma, so commas are matched by their position within
        // the call.
        token.ali.setIndex(Convert.ToString(token.now.getCommasPerLine()) + "|" + Convert.ToString(bracket.getNowNbrCommas()));
        token.ali.setAG(AlignmentGroup.COMMAS_FUNC);
        return;
      }
      if (gui.ist(Option.ALI_COMMA) && token.commaInBracketCanGetLinebreak()) {
        token.ali.setAG(AlignmentGroup.COMMAS_LIST);
        token.ali.setIndex(Convert.ToString(token.now.getCommasPerLine()));
      }
    } // end method

    private static void alignGroupAS(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      if (!gui.ist(Option.ALI_AS))                          {return;}
      if (token.roleStmt.isInSmallSQLorCASE())              {return;}
      if (!token.roleStmt.isInSQL())                        {return;}
      // AS alignment is only done when one of the comma line-break options is on.
      if (!gui.ist(Option.LBA_COMMA) && !gui.ist(Option.LBB_COMMA)) {return;}

      var lastToken       = token.getLastNonEmpty();
      var firstBeforeBracket = tokenlist.getFirstNoCommentBeforeBracket(token);
      if (token.eqLc("as")) {
        if (token.getSQL().getMasterKeyword().eq(KN.WITH_CTE)) {return;}
        if (firstBeforeBracket.eqLc("cast")) {return;}
      }
      if (token.hasLinebreak()) {return;}
      if (lastToken.eq(")")  && lastToken.hasLinebreak()) {return;}
      // An alias takes the group only when it does not follow "as". Otherwise the "as" itself
      // holds the column.
      if ((token.eqLc("as") || (token.roleToken.isAlias() && !lastToken.eqLc("as")))) {
        token.ali.setAG(AlignmentGroup.AS);
        token.ali.setIndex(Convert.ToString(token.now.getCommasPerLine()));
      } // endif
    } // end method

    private static void alignGroupSPEqual(Token token) {
      // Outside SQL only. alignGroupSQLEqual covers the SQL case, and inside SP code it returns at
      // once, so the two never overlap.
      if (token.roleStmt.isInSQL())            {return;}
      if (token.ali.isAgAlreadySet())          {return;}
      if (gui.ist(Option.SP_ALI_EQUAL)) {
        if (token.eqLc(new[] {"=", ">", "<", "<=", ">=", "!=", "<>", "=*", "=:", "*="})) {token.ali.setAG(AlignmentGroup.SPEQUAL);}
      } // endif
    } // end method

    private static void alignGroupSQLEqual(Token token) {
      if (token.roleStmt.isInSP())              {return;}
      if (token.ali.isAgAlreadySet())           {return;}
      if (gui.ist(Option.ALI_EQUAL)) {
        if (token.checkIfIndent2CursorLaterOnSameLine()) {return;}
        if (!token.roleStmt.isInSmallSQLorCASE() && token.eqLc(new[] {"=", ">", "<", "<=", ">=", ":=", "!=", "<>", "=*", "=:", "*=", "is null", "is not null", "like", "not like"})) {
          token.ali.setAG(AlignmentGroup.SQLEQUAL);
        }
      }
    } // end method

    private static void alignGroupDeclar(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      var nextToken = token.getNextNonEmpty();
      var lastToken = token.getLastNoComment();
      if (gui.ist(Option.ALI_DECLARATION)){
        // isDelimiter never returns null here, so an "exception" token qualifies only when a
        // configured delimiter follows it.
        if (token.isAlso(KG.VAR_TYPE) || (token.eqLc("exception") && isDelimiter(nextToken).GetValueOrDefault(false))) {
          // On Oracle, a type that follows in, out or inout is not grouped inside SP code. DDL
          // outside SQL is grouped in any case.
          if ((token.roleStmt.isInSP() && (!gui.ist(DB.ORACLE)  || !lastToken.eqLc(new[] {"in", "out", "inout"}) )) || token.roleStmt.isInDDLAndNotInSQL()) {
            token.ali.setAG(AlignmentGroup.DECLARE);
          }
        } // endif
      } // endif
    } // end method

    private static void alignGroupLineComments(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      // Only a line comment that stays on the same line as the code before it, with no line breaks
      // in its input, is grouped.
      if (gui.ist(Option.ALI_COMMENT) && !token.roleToken.isInParaComment() && token.lbr.getNbrOfLinebreaksBeforeT() == 0
            && token.roleToken.isStartLineComment() && token.inp.getNbrOfLinebreaks() == 0 && token.roleToken.isStartLineComment()
      ) {
        token.ali.setAG(AlignmentGroup.LINECOMMENTS);
      }
    }

    private static void alignGroupSPOperators(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      if (gui.ist(Option.ALI_OPERATOR)) {
        if (token.roleStmt.isInSP() || (token.roleStmt.isInSQL() && !token.roleStmt.isInSmallSQLorCASE())) {
          if (token.eq("+") || token.eq("-") || token.eq("*") || token.eq("**") || token.eq("/") || token.eqLc("in")) {
            token.ali.setAG(AlignmentGroup.SPOPERATORS);
          }
        }
      }
    }

    private static void alignGroupSPAssocOperator(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      if (token.roleStmt.isInSQL()) {return;}
      if (gui.ist(Option.ALI_ASSOCIATIONOPERATOR) && token.commaInBracketCanGetLinebreak() && token.eq("=>")) {
        if (token.eq("=>")) {token.ali.setAG(AlignmentGroup.SPASSOCOPERATOR);}
      }
    }

    private static void alignGroupSPOperator(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      if (token.roleStmt.isInSQL()) {return;}
      if (gui.ist(Option.SP_ALI_ASSIGNMENT) && token.eqLc(new[] {":=", "=*", "=:", "*="})) {
        if (gui.ist(Option.SP_ALI_ASSIGNMENT)) {
          token.ali.setAG(AlignmentGroup.SPOPERATOR);
        }
      }
    }

    private static void alignGroupXMLPath(Token token) {
      if (token.ali.isAgAlreadySet()) {return;}
      var bracket = token.getBracket();
      if (gui.ist(Option.ALI_DECLARATION) && bracket.isForXML() && token.eqLc("path") && token.roleStmt.isInSQL() && !token.roleStmt.isInSmallSQLorCASE()) {
        token.ali.setAG(AlignmentGroup.XMLPATH);
      }
    }

    private static bool alignTokenAndPrevLines(Token token) {
      if (TokenDebug.isDebug()) token.dbg.addStack("align: "+token.getIndex().ToString()+token.getText());
      var   line = token.getLine();
      var   key = token.ali.getKey();
      // Only the first token of a line with this key at this bracket level is moved. Later matches
      // on the same line follow it by their own spacing.
      if (line.getFirstTokenWithAlignmentGroup(key, token.getBracketLevel()) != token) {return false;}
      if (token.ali.getAG() == AlignmentGroup.AS && gui.ist(Option.ALI_ASPOSITION)) {
        // Fixed AS column. For example, a value of 40 with the token at column 32 gives 8 blanks.
        // At column 45 it falls back to 1 blank.
        var nbrBlanksAlignAs = gui.getInt(Option.ALI_ASPOSITIONVALUE) - line.getLinePosWithoutAlignment(token);
        token.spa.setNbrOfBlanksAlign(Math.Max(1,nbrBlanksAlignAs));
        return false;
      }
      var prevLine = getPreviousAlignmentLine(token, line);
      if (prevLine == null) {return false;}
      var prevToken = prevLine.getFirstTokenWithAlignmentGroup(key, token.getBracketLevel());
      if (prevToken == null) {return false;}
      // Both positions include the blanks already added. For example, 20 here against 25 above
      // gives -5, so this token gets 5 more blanks.
      var nbrMissingBlanks = line.getLinePosWithAlignment(token) - prevLine.getLinePosWithAlignment(prevToken);
      if (nbrMissingBlanks == 0) {return false;}
      if (nbrMissingBlanks < 0) {
        token.spa.addNbrOfBlanksAlign(-1 * nbrMissingBlanks);
        return false;
      }
      // A positive difference means the earlier lines must be widened instead, which may require a
      // new pass.
      return addNbrMissingBlanksPrecedingLines(token, line, nbrMissingBlanks);
    }

    /**
     * there are some special cases, where the alias token must be found in a line, which has previously been aligned.
     *
     * @param token : current alias token
     * @param line  the current line
     * @return previous Line, or null
     */
    private static Line getPreviousAlignmentLine(Token token, Line line) {
      var prevLine = line.getPreviousLine();
      if (prevLine == null) {return null;}
      // Inside a SELECT, alias, AS and list-comma groups skip back over lines without a matching
      // token. The search stops with null if the match found belongs to another statement or lies
      // outside a SELECT.
      if (token.roleStruct.isInStructure(KN.SELECT)) {
        if (token.ali.getAG() == AlignmentGroup.ALIAS || token.ali.getAG() == AlignmentGroup.AS || token.ali.getAG() == AlignmentGroup.COMMAS_LIST) {
          bool foundTokenInLine = false;
          while (!foundTokenInLine) {
            var firstTokenInLine = prevLine.getFirstTokenWithAlignmentGroup(token.ali.getKey(), token.getBracketLevel());
            if (firstTokenInLine == null) {
              prevLine = prevLine.getPreviousLine();
              if (prevLine == null) {return null;}
              continue;
            }
            if (!firstTokenInLine.getSQL().Equals(token.getSQL()) || !firstTokenInLine.roleStruct.isInStructure(KN.SELECT)) {return null;}
            foundTokenInLine = true;
          } // end while
        } // endif AlignmentGroup
      } // endif InSELECT
      return prevLine;
    } // end method

    /// <summary>
    /// Walks back over consecutive alignment lines while each one has a matching token, and widens
    /// each line as far as the page width allows. Callers have already checked that a previous
    /// alignment line exists, so lAct is not null on entry.
    /// </summary>
    private static bool addNbrMissingBlanksPrecedingLines(Token token, Line line, int nbrMissingBlanks) {
      var key = token.ali.getKey();
      var bl  = token.getBracketLevel();
      bool writtenBreak  = false;
      var lAct = getPreviousAlignmentLine(token, line);
      var tAct = lAct.getFirstTokenWithAlignmentGroup(key, bl);
      while (tAct != null) {
        // For example, a page width of 80, a line length of 75 and 8 missing blanks adds only 5
        // blanks on that line.
        var spaceBefore = gui.getInt(Option.LB_PAGEWIDTH) - lAct.getLength();  // Platz im Block
        if (spaceBefore > 0) {
          var blanksAdded = Math.Min(nbrMissingBlanks, spaceBefore);
          tAct.spa.addNbrOfBlanksAlign(blanksAdded);
          bool foundToken1 = false;
          int  nbrOfTokens = 0;
          foreach (var tx in lAct.getLineTokenList()) {
            if (tx == tAct) {foundToken1 = true; continue;}
            if (!foundToken1 || !tx.ali.isAgAlreadySet()) continue;
            nbrOfTokens++;
            // The next grouped token on the line gives back the added blanks so that it stays in
            // place. If it had fewer blanks than that, it is reset, and the result asks for a
            // realign.
            if (nbrOfTokens == 1) {
              if (tx.spa.getNbrOfBlanksAlign() < blanksAdded) {
                writtenBreak = true;
                tx.spa.setNbrOfBlanksAlign(0);
              } else {
                tx.spa.reduceNbrOfBlanksAlign(blanksAdded);
              }
            }
            // Once a realign is flagged, every later grouped token is reset to 0, on this line and
            // on the earlier lines visited after it.
            if (writtenBreak && nbrOfTokens > 1) {tx.spa.setNbrOfBlanksAlign(0);}
          } // end foreach
        }
        lAct = getPreviousAlignmentLine(token, lAct);
        if (lAct == null) {return writtenBreak;}
        tAct = lAct.getFirstTokenWithAlignmentGroup(key, bl);
      } // end while
      return writtenBreak;
    } // end method

    /// <summary>
    /// Compares the text, ignoring case, with the three configured statement delimiters.
    /// </summary>
    private static bool? isDelimiter(Token t) {
      var str = t.getText();
      return str.Equals(gui.get(Option.DELIMITER1), StringComparison.OrdinalIgnoreCase)
             || str.Equals(gui.get(Option.DELIMITER2), StringComparison.OrdinalIgnoreCase)
             || str.Equals(gui.get(Option.DELIMITER3), StringComparison.OrdinalIgnoreCase);
    }
  } // end class
} // end package
