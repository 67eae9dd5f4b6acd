/*
 * Line-break rules over the shared token list set by init, which must run first.
 * copyLinebreakFromInput and setLinebreak1LineSQL are whole-list passes, the second stripping
 * breaks from SQL in format zones. applyFinal and checkMaxLineLength act on one token and are
 * called from the per-token step in Beautifier. applyFinal settles comment breaks first, carries
 * over breaks set after the previous non-empty token, then removes breaks in small SQL and
 * restores empty lines per the EmptyLines option.
 */
using System;
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.api.tokens.token;

namespace com.velvotec.api.beautifier;

public class RulesLinebreak
{
    private static OptionsApi gui;
    private static TokenList tokenlist;

    private RulesLinebreak() { }

    public static void init(TokenList tl)
    {
        gui = tl.getGui();
        tokenlist = tl;
    }

    public static void copyLinebreakFromInput()
    {
        tokenlist.resetLoopIndex();
        while (tokenlist.hasMoreTokens())
        {
            Token token = tokenlist.getNextAfterHasMore();
            token.lbr.setNbrOfLinebreaks(token.inp.getNbrOfLinebreaks(), 0);
        }
    }

    public static void setLinebreak1LineSQL()
    {
        tokenlist.resetLoopIndex();
        while (tokenlist.hasMoreTokens())
        {
            Token token = tokenlist.getNextAfterHasMore();
            if (token.roleToken.isInFormatZone())
            {
                remove1LineSQLLinebreak(token);
                // A token after a line comment keeps at least one break with no blanks; otherwise
                // it would end up inside the comment.
                if (token.getLastNonEmpty().roleToken.isEndLineComment())
                {
                    token.lbr.setNbrOfLinebreaksBeforeTMax(1);
                    token.spa.setNbrOfBlanks(0);
                }
                // One-line SQL spacing is added only to SQL tokens; others get just the comment
                // fix.
                if (token.roleStmt.isInSQL() == false)
                {
                    continue;
                }
                RulesSpaces.add1LineSQLSpace(token);
            }
        }
    }

    public static void applyFinal(Token token)
    {
        setLinebreakComment(token);
        // Breaks requested after the previous non-empty token are carried onto this token through
        // the max setter.
        token.lbr.setNbrOfLinebreaksBeforeTMax(token.getLastNonEmpty().lbr.getNbrOfLinebreaksAfterT());
      
        removeSmallSQLLinebreak(token);
        applyGuiKeepEmptyLines(token);

        if (token.getIndex() == 1)
        {
            //BEGIN CLOSE DirMapFile
            token.lbr.setNbrOfLinebreaks(1, null);
        }
    }

    private static void setLinebreakComment(Token token)
    {
        // The break after the previous non-empty token is cleared first, so the comment's own
        // rules below decide it.
        if (token.roleToken.isStartComment()) // if now Comment
        {
            //getLastNonEmpty because of SELECT /*blabla*/ count(*) FROM /*@AA*/@AA
            token.getLastNonEmpty().lbr.setNbrOfLinebreaksAfterT(0);
            setLinebreakStartComment(token);
        }
        if (token.getLastNonEmpty().roleToken.isEndComment()) // if last Comment
        {
            setLinebreakEndComment(token);
        }
    }


    private static void setLinebreakStartComment(Token token)
    {
        // A block comment gets a break before only with LBB_BLOCKCOMMENT; a line comment keeps a
        // break from the input, otherwise LBB_LINECOMMENT decides.
        if (token.roleToken.isStartParaComment() && gui.ist(Option.LBB_BLOCKCOMMENT))
        {
            token.lbr.setNbrOfLinebreaks(1, null);
        }
        else if (token.roleToken.isStartLineComment())
        {
            //NEWLINE bevor line comment WENN BLOCK comment üblich ist
            if (token.inp.getNbrOfLinebreaks() > 0)
            {
                token.lbr.setNbrOfLinebreaks(1, null);
            }
            else
            {
                token.lbr.setNbrOfLinebreaks(gui.ist(Option.LBB_LINECOMMENT) ? 1 : 0, null);
            }
        }
    }

    private static void setLinebreakEndComment(Token token)
    {
        Token lastNonEmpty = token.getLastNonEmpty();
        if (lastNonEmpty.roleToken.isEndLineComment())
        {
            token.lbr.setNbrOfLinebreaksBeforeTMax(1);
        }
        if (lastNonEmpty.roleToken.isEndParaComment())
        {
            //NEWLINE beautifyGuiKeepEmptyLines
            if (token.inp.getNbrOfLinebreaks() > 0)
            {
                // With EmptyLines.ALL the input's count, blank lines included, is kept; otherwise
                // a single break.
                if (gui.ist(EmptyLines.ALL))
                {
                    token.lbr.setNbrOfLinebreaks(token.inp.getNbrOfLinebreaks(), null);
                }
                else
                {
                    token.lbr.setNbrOfLinebreaks(1, null);
                }
            }

            if (gui.ist(Option.LBB_BLOCKCOMMENT))
            {
                token.lbr.setNbrOfLinebreaksBeforeTMax(1);
            }
        }
    }

    /// <summary>
    /// Acts only where a break is already planned, so it never adds a break where none was.
    /// Example: input 3 breaks, planned 1: ALL restores 3, ONE sets 2, which is one empty line.
    /// </summary>
    private static void applyGuiKeepEmptyLines(Token token)
    {
        int nbrOfLinebreaksBeforeT = token.lbr.getNbrOfLinebreaksBeforeT();
        if (nbrOfLinebreaksBeforeT <= 0)
        {
            return;
        }
        if (gui.ist(EmptyLines.ALL))
        {
            if (token.inp.getNbrOfLinebreaks() > nbrOfLinebreaksBeforeT)
            {
                token.lbr.setNbrOfLinebreaks(token.inp.getNbrOfLinebreaks(), null);
            }
        }
        else if (gui.ist(EmptyLines.ONE) && (token.inp.getNbrOfLinebreaks() > nbrOfLinebreaksBeforeT))
        {
            token.lbr.setNbrOfLinebreaks(2, null);
        }
    }

    public static void checkMaxLineLength(Token token)
    {
        token.now.calcLineLength();
        int lineLength = token.now.getLineLength();
        Token nextToken = token.getNextNonEmpty();

        // For an opening bracket the next token and its blanks count too, so the check sees the
        // bracket together with what follows it.
        if (token.eq("("))
        {
            //IIF
            lineLength = lineLength + nextToken.getText().Length + nextToken.spa.getTotalNbrOfBlanks();

        }
        // For a function followed by a bracket, the whole bracket content with blanks is added, so
        // a call that would overflow breaks before the function name.
        if (token.isAlso(KG.SQL_FUNCTION) && nextToken.eq("("))
        {
            foreach (Token tk in token.getTokenlist().getTokensinBrackets(nextToken))
            {
                lineLength = lineLength + tk.getLengthWithBlanks();
            }
        }
        if (lineLength > gui.getInt(Option.LB_PAGEWIDTH))
        {
            // Only a token with no break before gets one; its blanks are cleared and the length
            // recalculated for the new line.
            if (token.lbr.getNbrOfLinebreaksBeforeT() == 0)
            {
                token.lbr.setNbrOfLinebreaks(1, null);
                token.spa.setNbrOfBlanks(0);
                token.now.calcLineLength();
            }
            // A line-comment token wrapped onto a new line gets -- prefixed unless it already
            // starts with it, so the text stays a comment.
            if (token.roleToken.isInLineComment() && token.getText().StartsWith("--", StringComparison.Ordinal) == false)
            {
                token.setText("-- " + token.getText());

                token.now.calcLineLength();
            }
        }
    }

    private static void removeSmallSQLLinebreak(Token token)
    {
        if (token.roleToken.isInComment())
        {
            return;
        }

        if (token.lbr.getNbrOfLinebreaksBeforeT() == 0)
        {
            return;
        }

        // Breaks are removed inside small SQL, or small CASE except before CASE itself, but a
        // statement's first token keeps its break unless the token before is also in small SQL,
        // and a break right after a comment stays.
        if (token.roleStmt.isInSmallSQL() || (token.roleStmt.isInSmallCASE() && token.eq(KN.CASE) == false))
        {
            //order by --comment  -> removes LF; use other NbrOfLinebreaksBeforeT?
            //in , order by i.atportfoliono ASC,  --AA reduces lb to 0
            Token before = token.getLastNonEmpty();
            if (token.roleStmt.isStartSQL() == false || (token.roleStmt.isStartSQL() && before.roleStmt.isInSmallSQL()))
            {
                if (token.getLastNonEmpty().roleToken.isEndComment() == false)
                {
                    //OFFSET @p ROWS]   [FETCH NEXT @p ROWS ONLY
                    // 0 -> last Comment Nl
                    token.lbr.setNbrOfLinebreaks(0, null);
                }
            }
            return;
        }
    }

    public static void remove1LineSQLLinebreak(Token token)
    {
        if (token.roleToken.isInComment())
        {
            return;
        }

        // Both break counts are set to zero for SQL tokens; comments keep theirs.
        if (token.roleStmt.isInSQL())
        {
            token.lbr.setNbrOfLinebreaks(0, 0);
        }
    }
}
