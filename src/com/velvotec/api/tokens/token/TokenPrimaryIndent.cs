using com.velvotec.api.enums;
using com.velvotec.utilities.java;
using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using static System.Net.Mime.MediaTypeNames;

namespace com.velvotec.api.tokens.token
{
    /// <summary>
    /// TokenPrimaryIndent contains all the needed things concerning indentation of one token. </summary>
    /// <seealso cref= com.velvotec.api.beautifier.rules.RulesIndention </seealso>
    ///
    public class TokenPrimaryIndent
    {
        //true := indent of the own Token cannot be set anymore
        //false:= primary indent of this Token can be calculated based on the previous token.
        private bool lockedIndent = false;
        //indentation before own Token
        private int indentLevelsBeforeT = 0;

        //additional  indentation after own Token in the next line
        private int addIndentLevelsAfterT = 0;

        //calculated indentation as right indention from the lines (-> right border)
        //e.g
        //create table T_SITEINFO (GOID char(32) not null default '', --> primaryIndent 0
        //     SITENAME varchar(128) not null default '', --> primaryIndent 5
        //     SITEENNAME varchar(256) not null default '', --> primaryIndent 5  )
        //primaryToken: "create" has primaryLevel = 0
        //primaryToken: "table"  has primaryLevel = 4
        //therefore: comma has also primaryLevel 4

        //the Token has no regular indentation ONLY additional e.g. ',' -> this is to undo indentation
        //all tokens inside this line will be indented with primaryLevel
        private int primaryIndent = 0;

        //spaces added to the own line only (e.g. right-aligned keywords); negative moves left
        private int nbrOfExtraIndent = 0;

        //true := the primary indent was set to the cursor position after the previous token
        private bool indent2Cursor = false;

        private readonly Token token;

        internal TokenPrimaryIndent(in Token t)
        {
            token = t;
        }

        /// <summary>
        /// move this token and lock primary-indention so that this line can no longer be changed or has further influence on the next tokenlist.
        /// </summary>
        /// <param name="i"> how far to move the primary culumn? positive or negative moves are possible.
        ///           This value is multiplied with gui.spacesperlevel. </param>
        
        public virtual void moveAndLock(int i)
        {
            primaryIndent = primaryIndent + i * token.getTokenlist().getGui().getSpacesPerLvl();
            lockedIndent = true;
            if (TokenDebug.debug)
            {
                token.dbg.addStack("+" + Convert.ToString(i) + "=" + Convert.ToString(primaryIndent));
            }
        }

        /// <summary>
        /// returns the additional indent after this token </summary>
        public virtual int getIndentLevelsAfterT()
        {
            return addIndentLevelsAfterT;
        }

        public virtual void setIndentLevelsAfterT(int? i)
        {
            if (i == null)
            {
                return;
            }
            if (TokenDebug.debug)
            {
                token.dbg.addStack(i.ToString());
            }
            addIndentLevelsAfterT = (int)i;
        }

        public virtual int getIndentLevelsBeforeT()
        {
            return indentLevelsBeforeT;
        }

        private void setIndentLevelsBeforeT(int? i)
        {
            if (i != null)
            {
                if (TokenDebug.debug)
                {
                    token.dbg.addStack(i.ToString());
                }
                indentLevelsBeforeT = (int)i;
            }
        }


        public virtual void setIndent(int? indentLevelsBeforeT, int? indentLevelsAfterT = null)
        {
            setIndentLevelsBeforeT(indentLevelsBeforeT);
            setIndentLevelsAfterT(indentLevelsAfterT);
        }

        /// <summary>
        /// sets the right primary indentation column - no direction indication (-> left or right border) necessary! </summary>
        /// <param name="i"> the right primary indentation column </param>
        public virtual void setPrimaryIndent(int i)
        {
            if (i < 0)
            {
                i = 0;
            }
            if (TokenDebug.debug)
            {
                token.dbg.addStack(i);
            }
            primaryIndent = i;
        }
        /// <summary>
        /// returns the right primary indentation column - no direction indication (-> left or right border) necessary! </summary>
        /// <returns> the primary form position </returns>
        public virtual int getPrimaryIndent()
        {
            return primaryIndent;
        }

        /// <summary>
        /// add to primaryIndent The primary indentation column can be increased or decreased
        /// Be aware of right-sided primary indentation: + means go=left, - means go=right </summary>
        public virtual void addPrimaryIndent(int i)
        {
            primaryIndent = primaryIndent + i;
            if (TokenDebug.debug)
            {
                token.dbg.addStack("+" + Convert.ToString(i) + "=" + Convert.ToString(primaryIndent));
            }
        }

        /// <summary>
        /// returns if this line has primary indention        </summary>
        public virtual bool isAlignedAndLockedIndent()
        {
            return lockedIndent;
        }

        /// <summary>
        /// use special indentation for the end-keyword </summary>
        /// <param name="tAnchor">
        /// shift / add tBegin's indent for the END token </param>
        /// <param name="shiftLevel">
        /// shiftLevel is negative and will be added to tBegin's indentation </param>
        public virtual void alignAndLock(Token tAnchor, int? shiftLevel = 0, int extraSpaces = 0)
        {
            indentLevelsBeforeT = 0;
            if (TokenDebug.debug)
            {
                token.dbg.addStack("tAnchor   : " + tAnchor);
                token.dbg.addStack("shiftLvl  : " + shiftLevel);
            }
            primaryIndent = tAnchor.ind.getPrimaryIndent() + (int)shiftLevel * token.getTokenlist().getGui().getSpacesPerLvl() + extraSpaces;
            if (TokenDebug.debug)
            {
                token.dbg.addStack("primaryInd: " + Convert.ToString(primaryIndent));
            }
            lockedIndent = true;
        }

        /// <summary>
        /// move this token like moveAndLock, but only when its primary indent is already aligned and locked </summary>
        public virtual void moveWhenAlignedAndLocked(int i)
        {
            if (lockedIndent)
            {
                moveAndLock(i);
            }
        }

        /// <summary>
        /// the primary indent was set to the cursor position after the previous token </summary>
        public virtual void setIndent2CursorPerformed()
        {
            if (TokenDebug.debug)
            {
                token.dbg.addStack(primaryIndent);
            }
            indent2Cursor = true;
        }

        public virtual bool isIndent2Cursor()
        {
            return indent2Cursor;
        }

        /// <summary>
        /// returns the column of the line starting with this token: primary indent and extra indent </summary>
        public virtual int getIndentTotal()
        {
            return primaryIndent + nbrOfExtraIndent;
        }

        public virtual void setNbrOfExtraIndent(int i)
        {
            if (TokenDebug.debug)
            {
                token.dbg.addStack(i);
            }
            nbrOfExtraIndent = i;
        }

        public virtual void reduceNbrOfExtraIndent(int i)
        {
            setNbrOfExtraIndent(nbrOfExtraIndent - i);
        }
    }
}
