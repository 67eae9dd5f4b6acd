namespace com.velvotec.api.tokens.token
{
    using com.velvotec.utilities.java;

    /// <summary>
    /// Indentation of one token: the primary indent (column of a line starting with this token),
    /// indent levels before it and after it (for the next tokens), extra spaces for its own line only,
    /// and whether the column was taken from an anchor token (aligned and locked) or from the cursor.
    /// </summary>
    /// <seealso cref= com.velvotec.api.beautifier.RulesIndention </seealso>
    public class TokenPrimaryIndent
    {
        private int primaryIndent;
        private int indentLevelsBeforeT;
        private int indentLevelsAfterT;
        private int nbrOfExtraIndent;
        private bool alignedAndLocked;
        private bool indent2Cursor;
        private readonly Token token;

        public TokenPrimaryIndent(Token t)
        {
            token = t;
        }

        public virtual int getPrimaryIndent()
        {
            return primaryIndent;
        }

        public virtual void setPrimaryIndent(int i)
        {
            if (i < 0)
            {
                i = 0;
            }
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(i);
            }
            primaryIndent = i;
        }

        public virtual void addPrimaryIndent(int i)
        {
            setPrimaryIndent(primaryIndent + i);
        }

        /// <returns> column of the line starting with this token: primary indent and extra indent </returns>
        public virtual int getIndentTotal()
        {
            return primaryIndent + nbrOfExtraIndent;
        }

        /// <summary>
        /// spaces added to this token's line only (e.g. right-aligned keywords); negative moves left </summary>
        public virtual void setNbrOfExtraIndent(int i)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(i);
            }
            nbrOfExtraIndent = i;
        }

        public virtual void reduceNbrOfExtraIndent(int i)
        {
            setNbrOfExtraIndent(nbrOfExtraIndent - i);
        }

        public virtual int getIndentLevelsBeforeT()
        {
            return indentLevelsBeforeT;
        }

        public virtual int getIndentLevelsAfterT()
        {
            return indentLevelsAfterT;
        }

        public virtual void setIndentLevelsAfterT(int? i)
        {
            setIndent(null, i);
        }

        /// <param name="before"> indent levels before this token, null: unchanged </param>
        /// <param name="after"> indent levels for the tokens after this token, null: unchanged </param>
        public virtual void setIndent(int? before, int? after = null)
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(before + "/" + after);
            }
            if (before != null)
            {
                indentLevelsBeforeT = (int)before;
            }
            if (after != null)
            {
                indentLevelsAfterT = (int)after;
            }
        }

        /// <summary>
        /// takes the primary indent of the anchor, moved by shiftLevels levels and extraSpaces spaces,
        /// and locks it: it is no longer calculated from the previous token. </summary>
        public virtual void alignAndLock(Token anchor, int shiftLevels = 0, int extraSpaces = 0)
        {
            indentLevelsBeforeT = 0;
            setPrimaryIndent(anchor.ind.getPrimaryIndent() + shiftLevels * token.getTokenlist().getGui().getSpacesPerLvl() + extraSpaces);
            alignedAndLocked = true;
        }

        public virtual bool isAlignedAndLockedIndent()
        {
            return alignedAndLocked;
        }

        /// <summary>
        /// moves a locked primary indent by i levels </summary>
        public virtual void moveWhenAlignedAndLocked(int i)
        {
            if (alignedAndLocked)
            {
                addPrimaryIndent(i * token.getTokenlist().getGui().getSpacesPerLvl());
            }
        }

        /// <summary>
        /// the primary indent was set to the cursor position after the previous token </summary>
        public virtual void setIndent2CursorPerformed()
        {
            if (TokenDebug.isDebug())
            {
                token.dbg.addStack(primaryIndent);
            }
            indent2Cursor = true;
        }

        public virtual bool isIndent2Cursor()
        {
            return indent2Cursor;
        }
    }
}
