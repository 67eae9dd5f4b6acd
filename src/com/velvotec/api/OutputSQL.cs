/*
 * Renders a TokenList's lines into one string. getFormattedSQLinString creates the output builder
 * and then calls exportLineList, so the export methods need that call first. Each line gets the
 * configured line-start text, its indentation, then each printable token preceded by its blanks,
 * then the line-end text; the whole is wrapped in the SQL start and end texts. Runs of spaces come
 * from a shared array of cached blank strings.
 */
using System;
using System.Text;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

namespace com.velvotec.api
{
    public class OutputSQL
    {
        public TokenList tokenlist;
        private OptionsApi gui;
        private StringBuilder sqlBlackFormatted;
        /// <summary>
        /// Blank counts above this value are clamped with Math.Min before indexing the array.
        /// </summary>
        private const int MAXBLANKS = 400;
        /// <summary>
        /// The array is static and shared by all instances; every constructor rebuilds it.
        /// </summary>
        private static string[] blanks = new string[MAXBLANKS + 1];

        public OutputSQL(TokenList tl)
        {
            tokenlist = tl;
            gui = tokenlist.getGui();
            initBlankArray();
        }

        public virtual string getFormattedSQLinString()
        {
            sqlBlackFormatted = new StringBuilder();
            exportLineList();
            return sqlBlackFormatted.ToString();
        }

        public virtual void exportLineList()
        {
            LineList ll = tokenlist.getLinelist();
            if (ll.isEmpty())
            {
                return;
            }
            ll.resetLoopIndex();
            Line l = ll.getNextLineInLoop();
            exportString(gui.getSqlStart());
            while (ll.hasMoreLines())
            {
                exportString(gui.getSqlLineStart());
                insertIndention(l);
                foreach (Token t in l.getLineTokenList())
                {
                    // A non-print token is skipped together with its preceding blanks.
                    if (!t.isPrintToken()) { continue; }
                    insertPrecedingBlanks(t);
                    exportToken(t);
                }
                l = ll.getNextLineInLoop();
                // For SQL the line end is written only when more lines follow, so the output has
                // none after its last line. Other languages get it after every line.
                if (gui.ist(FormatLanguage.SQL))
                {
                    if (ll.hasMoreLines())
                    {
                        exportString(gui.getSqlLineEnd());
                    }
                }
                else
                {
                    exportString(gui.getSqlLineEnd());
                }
            }
            exportString(gui.getSqlEnd());
        }

        public virtual void exportString(string text)
        {
            if (text.Equals("")) { return; }
            sqlBlackFormatted.Append(text);
        }

        public virtual void exportToken(Token t)
        {
            if (t.getText().Equals("")) { return; }   // insignificant
            exportString(t.getText());
        }

        private void initBlankArray()
        {
            blanks[0] = "";
            for (int i = 1; i <= MAXBLANKS; i++)
            {
                // Entry i holds i spaces; for example, blanks[3] is three spaces.
                blanks[i] = blanks[i - 1] + " ";
            }
        }

        private void insertIndention(Line line)
        {
            int tabi = gui.getInt(Option.IND_INITIALVALUE);
            if (gui.ist(Option.IND_AUTO_1STLINE)) { tabi += tokenlist.getIndentSpaces1stLine(); }

            int npi = line.getPrimaryIndentTotal();
            int npi2 = npi + tabi;
            // Tab mode splits the combined indent into tabs and leftover spaces. For example, 10
            // with 4 spaces per level gives 2 tabs and 2 spaces. The check for a level size above
            // zero prevents a division by zero.
            if (gui.ist(Option.EDIT_USE_TABS_INDENT) && gui.getSpacesPerLvl() > 0)
            {
                int tabs = npi2 / gui.getSpacesPerLvl();
                int spaces = npi2 - (tabs * gui.getSpacesPerLvl());
                String repTabs = StringUtil.repeat("\t", tabs);
                exportString(repTabs);
                exportString(blanks[spaces]);
            }
            else
            {
                // Space mode writes the base indent and the line's own indent as two separate
                // strings, each clamped to MAXBLANKS.
                exportString(blanks[Math.Min(MAXBLANKS, tabi)]);
                exportString(blanks[Math.Min(MAXBLANKS, npi)]);
            }
        }

        private void insertPrecedingBlanks(Token token)
        {
            int totalSpaces = token.spa.getTotalNbrOfBlanks();
            // When the formatter added blanks, the input blanks and the added blanks go out as two
            // separate exportString calls, which an override can tell apart. For example, 5 total
            // with 2 input gives 2 blanks and then 3. Otherwise all blanks go out as one string.
            if (gui.ist(Option.COLOR_WHITESPACES))
            {
                int prereqspaces = totalSpaces - token.inp.getNbrOfBlanks();
                if (prereqspaces > 0 && gui.ist(Option.COLOR_WHITESPACES))
                {
                    exportString(blanks[Math.Min(MAXBLANKS, token.inp.getNbrOfBlanks())]); // inputted
                    exportString(blanks[Math.Min(MAXBLANKS, prereqspaces)]); // added by the formatter
                    return;
                }
            }
            if (totalSpaces > 0)
            {
                exportString(blanks[Math.Min(MAXBLANKS, totalSpaces)]);  // inputted
            }
        }
    }
}
