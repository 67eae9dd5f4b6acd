/*
 * Holds running layout state for one token of a statement: comma counts for sp-statement layout,
 * the current literal's start and end delimiters, a SET-after-UPDATE counter and the accumulated
 * line length. Every setter and increment, along with calcLineLength, pushes the new value onto
 * the owning token's debug stack when TokenDebug reports debug mode. calcLineLength reads the
 * previous non-empty token's stored line length, so that token's value must be calculated first.
 */
using com.velvotec.utilities.java;
namespace com.velvotec.api.tokens.token
{
/// <summary>
/// Used to keep track of the actual state of a statement.
/// </summary>
public class TokenNow
{
    private bool spStmtSplitByComma;
    private int commasPerLine;
    private short nbrOfSetAfterUpdate;
    private int lineLength;
    private string literalStart;
    private string literalEnd;
    public int spHasNbrCommas;
    /// <summary>
    /// Owning token, used for debug tracing and for line-break, indent and length data in
    /// calcLineLength.
    /// </summary>
    private readonly Token token;
        
    public TokenNow( Token t)
    {
        this.token = t;
    }
        
    public virtual void setSPHasNbrCommas(int i)
    {

        spHasNbrCommas = i;
        if( TokenDebug.isDebug())
            this.token.dbg.addStack(i);
    }

    public virtual int getSPHasNbrCommas()
    {
        return spHasNbrCommas;
    }

    public virtual string getLiteralStart()
    {
        return literalStart;
    }

    public virtual void setLiteralStart(string s)
    {
        // A null delimiter is traced as an empty string, but the field itself still becomes null.
        if( TokenDebug.isDebug())
            if( s == null)
                this.token.dbg.addStack("");
            else
                this.token.dbg.addStack(s);
        literalStart = s;
    }

    public virtual string getLiteralEnd()
    {
        return literalEnd;
    }

    public virtual void setLiteralEnd(string s)
    {
        // Same null handling as setLiteralStart: traced as an empty string, stored as null.
        if( TokenDebug.isDebug())
            if( s == null)
                this.token.dbg.addStack("");
            else
                this.token.dbg.addStack(s);
        literalEnd = s;
    }

    public virtual int getLineLength()
    {
        return lineLength;
    }

    public virtual void calcLineLength()
    {
        // A token after a line break restarts counting at the total indent; otherwise it continues
        // the previous non-empty token's line. Example: indent 4 plus a 6-character token gives
        // 10, and a following 3-character token on the same line gives 13.
        if ( this.token.lbr.getNbrOfLinebreaksBeforeT() > 0)
            this.lineLength = this.token.ind.getIndentTotal();
        else
            this.lineLength = this.token.getLastNonEmpty().now.getLineLength();
        this.lineLength += this.token.getLengthWithBlanks();
        if( TokenDebug.isDebug())
            this.token.dbg.addStack("=" + lineLength);
    }
    
    /// <summary>
    /// Number of commas in current line. Used for sp-statement indentation.
    /// </summary>
    public virtual int getCommasPerLine()
    {
        return commasPerLine;
    }

    public virtual void setCommasPerLine(int i)
    {
            
        if( TokenDebug.isDebug())
            this.token.dbg.addStack(i);
        commasPerLine = i;
    }

    public virtual void increaseCommasPerLine()
    {
        // Incremented before tracing so the debug entry shows the new count.
        ++commasPerLine;
            
        if( TokenDebug.isDebug())
            this.token.dbg.addStack("+1=" + commasPerLine);
    }

    public virtual bool isSpStmtSplitByComma()
    {
        return spStmtSplitByComma;
    }

    public virtual void setSpStmtSplitByComma(bool b)
    {
        if( TokenDebug.isDebug())
            this.token.dbg.addStack(b);
        spStmtSplitByComma = b;
    }

    /// <summary>
    /// Separate method to make it easier to find in TokenDebug.
    /// </summary>
    public virtual void resetCommasPerLine()
    {
        commasPerLine = 0;
        if( TokenDebug.isDebug())
            this.token.dbg.addStack(commasPerLine);
    }
    public virtual short getNbrOfSetAfterUpdate()
    {
        return nbrOfSetAfterUpdate;
    }

    public virtual void increaseNbrOfSetAfterUpdate()
    {
        // The debug entry records the count after the increment.
        ++nbrOfSetAfterUpdate;
        if( TokenDebug.isDebug())
            this.token.dbg.addStack("+1=" + nbrOfSetAfterUpdate);
    }
}
}
