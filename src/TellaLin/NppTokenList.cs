using System.Collections.Generic;
using System.Text;
using com.velvotec.api.enums;

namespace TellaLin
{
    /// <summary>
    /// the printed tokens of the formatted SQL with colour group and their byte length and
    /// position in an ANSI (system code page) and in a UTF-8 Notepad++ buffer
    /// </summary>
    public class NppTokenList : List<NppToken>
    {
        private int positionANSI = 0;
        private int positionUTF8 = 0;

        public virtual void addToken(string text, TokenColorGroup colorGroup)
        {
            NppToken t = new NppToken(text, colorGroup.getOrdinal());
            int lengthANSI = Encoding.Default.GetByteCount(text);
            int lengthUTF8 = Encoding.UTF8.GetByteCount(text);
            t.setLengthANSI(lengthANSI);
            t.setLengthUTF8(lengthUTF8);
            t.setPositionANSI(positionANSI);
            t.setPositionUTF8(positionUTF8);
            positionANSI += lengthANSI;
            positionUTF8 += lengthUTF8;
            Add(t);
        }
    }
}
