// Stand-in for Notepad++'s plug-in infrastructure: the Scintilla editor calls the plug-in makes,
// on one in-memory document. Positions are byte positions in the buffer's encoding, as in Scintilla.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Kbg.NppPluginNET.PluginInfrastructure
{
    public class ScintillaGateway
    {
        private static byte[] text = new byte[0];
        private static byte[] styles = new byte[0];
        private static int selStart, selEnd, stylingPos;
        private static readonly Dictionary<int, Color> fore = new Dictionary<int, Color>();

        public ScintillaGateway(IntPtr scintilla)
        {
        }

        private static Encoding Enc => NotepadPP.BufferEncoding == NotepadPP.UNI_8BIT ? Encoding.Default : new UTF8Encoding(false);

        // For the host: load a document with an optional selection (character offsets).
        public static void Load(string document, int selectionStart = 0, int selectionLength = 0)
        {
            text = Enc.GetBytes(document);
            styles = new byte[text.Length];
            selStart = Enc.GetByteCount(document.Substring(0, selectionStart));
            selEnd = selStart + Enc.GetByteCount(document.Substring(selectionStart, selectionLength));
        }

        public static byte[] GetStyles() => (byte[])styles.Clone();

        public static Dictionary<int, Color> GetStyleColours() => new Dictionary<int, Color>(fore);

        public string GetText() => Enc.GetString(text);

        public string GetSelText() => Enc.GetString(text, selStart, selEnd - selStart);

        public int GetSelectionStart() => selStart;

        public int GetSelectionEnd() => selEnd;

        public void SetText(string s)
        {
            selStart = selEnd = 0;
            ReplaceRange(0, text.Length, s);
        }

        public void ReplaceSel(string s)
        {
            ReplaceRange(selStart, selEnd, s);
            selStart = selEnd;
        }

        private static void ReplaceRange(int from, int to, string s)
        {
            byte[] insert = Enc.GetBytes(s);
            byte[] t = new byte[text.Length - (to - from) + insert.Length];
            Array.Copy(text, t, from);
            Array.Copy(insert, 0, t, from, insert.Length);
            Array.Copy(text, to, t, from + insert.Length, text.Length - to);
            byte[] st = new byte[t.Length];
            Array.Copy(styles, st, from);
            Array.Copy(styles, to, st, from + insert.Length, styles.Length - to);
            text = t;
            styles = st;
            selEnd = from + insert.Length;
        }

        public void StartStyling(int start)
        {
            stylingPos = start;
        }

        public void SetStyling(int length, int style)
        {
            for (int i = 0; i < length && stylingPos < styles.Length; i++)
            {
                styles[stylingPos++] = (byte)style;
            }
        }

        public void StyleSetFore(int style, Color colour)
        {
            fore[style] = colour;
        }
    }
}
