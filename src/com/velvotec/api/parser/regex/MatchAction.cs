/*
 * Holds the line-break and indentation counts to apply before and after a regex match, plus a list
 * of RegexAction flags, and offers shared preset instances for common combinations. Constructors
 * route the four counts through setLinebreaks and setIndentions. In those setters a null argument
 * leaves the field unchanged instead of clearing it, so a null field means the value was never
 * given. Fields ending in B hold the before value and fields ending in A hold the after value.
 */
using System.Collections.Generic;
using com.velvotec.api.enums;

namespace com.velvotec.api.parser.regex
{

    /// <summary>
    /// store various numbers for printing/ judging formatting
    /// giving opportunity to set these numbers via regexes 
    /// </summary>
    public class MatchAction
    {

        /// <summary>
        /// Presets are named ma_ followed by line-breaks-before, line-breaks-after, indent-before
        /// and indent-after, with n for null; ma_1_n_n_1 means one break before and one indent
        /// level after. Each preset is a single static instance, so changing its action list
        /// through addFormat or setActions is seen by every holder of that preset.
        /// </summary>
        public static readonly MatchAction ma_null = new MatchAction(null, null, null, null);

        public static readonly MatchAction ma_1_n_n_1 = new MatchAction(1, null, null, 1);

        public static readonly MatchAction ma_1_n_n_n = new MatchAction(1, null, null, null);

        public static readonly MatchAction ma_1_1_n_n = new MatchAction(1, 1, null, null);

        public static readonly MatchAction ma_n_1_n_1 = new MatchAction(null, 1, null, 1);

        public static readonly MatchAction ma_n_n_n_1 = new MatchAction(null, null, null, 1);

        public static readonly MatchAction ma_n_1_1_1 = new MatchAction(null, 1, 1, 1);

        public static readonly MatchAction ma_n_n_1_1 = new MatchAction(null, null, 1, 1);

        public static readonly MatchAction ma_n_1_n_n = new MatchAction(null, 1, null, null);

        public static readonly MatchAction ma_0_1_n_n = new MatchAction(0, 1, null, null);

        public static readonly MatchAction ma_1_1_n_1 = new MatchAction(1, 1, null, 1);

        public static readonly MatchAction ma_1_1_1_1 = new MatchAction(1, 1, 1, 1);

        public static readonly MatchAction ma_1_n_1_1 = new MatchAction(1, null, 1, 1);
        /// <summary>
        /// Same counts as ma_1_1_n_1, but it also carries RegexAction.PRIMARY_INDENT_NULL in its
        /// action list.
        /// </summary>
        public static readonly MatchAction ma_1_1_n_1_IndentNull = new MatchAction(1, 1, null, 1, RegexAction.PRIMARY_INDENT_NULL);

        /// <summary>
        /// indA and indB hold the indent levels after and before the match, and lbA and lbB hold
        /// the line breaks after and before it; each stays null unless a non-null value was passed.
        /// </summary>
        private System.Nullable<int> indA;

        private System.Nullable<int> indB;

        private System.Nullable<int> lbA;

        private System.Nullable<int> lbB;

        /// <summary>
        /// This default list is kept only by the parameterless constructor; the other constructors
        /// replace it with the array passed as params.
        /// </summary>
        private IList<RegexAction> actions = new List<RegexAction>();

        public MatchAction()
        {
        }

        /// <summary>
        /// Argument order is breaks-before, breaks-after, indent-before, indent-after. For new
        /// MatchAction(1, null, null, 1), lbB becomes 1, indA becomes 1 and the other two stay
        /// null.
        /// </summary>
        public MatchAction(System.Nullable<int> lbBefore, System.Nullable<int> lbAfter, System.Nullable<int> indentBefore, System.Nullable<int> indentAfter, params RegexAction[] values)
        {
            this.setLinebreaks(lbBefore, lbAfter);
            this.setIndentions(indentBefore, indentAfter);
            this.setActions(values);
        }

        public MatchAction(params RegexAction[] values)
        {
            this.setActions(values);
        }

        public virtual System.Nullable<int> getIndA()
        {
            return this.indA;
        }

        public virtual System.Nullable<int> getIndB()
        {
            return this.indB;
        }

        public virtual System.Nullable<int> getLbA()
        {
            return lbA;
        }

        public virtual System.Nullable<int> getLbB()
        {
            return lbB;
        }

        /// <summary>
        /// Goes through the virtual getActions, so a subclass that overrides it decides which list
        /// receives the flag.
        /// </summary>
        public virtual void addFormat(RegexAction f)
        {
            getActions().Add(f);
        }

        /// <summary>
        /// The before count goes to indB and the after count to indA. A null argument keeps the
        /// previous value, so a later call can fill in one side without touching the other.
        /// </summary>
        public void setIndentions(System.Nullable<int> nbrIndentLevelsBeforeT, System.Nullable<int> nbrIndentLevelsAfterT)
        {
            if (nbrIndentLevelsBeforeT != null)
            {
                this.setIndB(nbrIndentLevelsBeforeT);
            }
            if (nbrIndentLevelsAfterT != null)
            {
                this.setIndA(nbrIndentLevelsAfterT);
            }
        }

        /// <summary>
        /// ib is the before count, stored in lbB, and ia is the after count, stored in lbA; nulls
        /// are skipped as in setIndentions.
        /// </summary>
        public void setLinebreaks(System.Nullable<int> ib, System.Nullable<int> ia)
        {
            if (ia != null)
            {
                lbA = ia;
            }
            if (ib != null)
            {
                lbB = ib;
            }
        }

        private void setIndA(System.Nullable<int> i)
        {
            if (i != null)
            {
                this.indA = i;
            }
        }

        private void setIndB(System.Nullable<int> i)
        {
            if (i != null)
            {
                this.indB = i;
            }
        }

        public virtual IList<RegexAction> getActions()
        {
            return actions;
        }

        /// <summary>
        /// Stores the given list itself, so later changes made through any other reference to it
        /// show through getActions.
        /// </summary>
        public void setActions(IList<RegexAction> a)
        {
            this.actions = a;
        }
    }

}
