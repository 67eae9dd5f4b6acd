/*
 * Collects formatted SQL as text pieces, each tagged with a color group, in an NppTokenList.
 * getFormattedSQLinNppTokenList makes a new list on each call before running exportLineList, and
 * the two export overrides write into that list, so they rely on it having been created first.
 */
using System;
using com.velvotec.api;
using com.velvotec.api.enums;
using com.velvotec.api.tokens.token;

namespace TellaLin
{
    public class OutputSQLNpp : OutputSQL
    {
        internal NppTokenList nppTokenList;

        public OutputSQLNpp(TokenList tl) : base(tl)
        {
        }

        public NppTokenList getFormattedSQLinNppTokenList()
        {
            nppTokenList = new NppTokenList();
            exportLineList();
            return nppTokenList;
        }

        public override void exportString(string text)
        {
            // Empty text is dropped so the list gets no zero-length entries, and plain strings
            // always take the default color group.
            if (text.Equals("")) { return; }
            nppTokenList.addToken(text, TokenColorGroup.DEFAULT_04);
        }

        public override void exportToken(Token t)
        {
            if (t.getText().Equals("")) { return; }   // insignificant
            nppTokenList.addToken(t.getText(), t.color.getColorGroup());
        }
    }
}
