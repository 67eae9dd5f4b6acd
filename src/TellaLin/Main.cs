using System;
using System.Drawing;
using System.Linq;
using com.velvotec.api;
using com.velvotec.api.enums;
using com.velvotec.api.options;
using Kbg.NppPluginNET.PluginInfrastructure;
using TellaLin.Dialoge;

namespace TellaLin
{
    // The plug-in's entry class, as Notepad++ calls it: CommandMenuInit registers the menu commands.
    public static class Main
    {
        public const string PluginName = "TellaLin";
        private static frmMyDlg dialog;

        public static void CommandMenuInit()
        {
            IniFile.init();
            PluginBase.SetCommand(0, "Format SQL", formatSQL);
            PluginBase.SetCommand(1, "VelvoTec", showDialog);
        }

        public static void showDialog()
        {
            IntPtr npp = PluginBase.nppData._nppHandle;
            if (dialog == null || dialog.IsDisposed)
            {
                dialog = new frmMyDlg();
                NppTbData data = new NppTbData { hClient = dialog.Handle, pszName = "VelvoTec", dlgID = 1, pszModuleName = PluginName + ".dll" };
                Win32.SendMessage(npp, (uint)NppMsg.NPPM_DMMREGASDCKDLG, 0, ref data);
            }
            else
            {
                Win32.SendMessage(npp, (uint)NppMsg.NPPM_DMMSHOW, 0, dialog.Handle);
            }
        }

        // Formats the selection, or the whole document when nothing is selected, with the active profile.
        public static void formatSQL()
        {
            ScintillaGateway editor = new ScintillaGateway(PluginBase.GetCurrentScintilla());
            int start = editor.GetSelectionStart();
            bool selected = editor.GetSelectionEnd() > start;
            if (selected ? IniFile.FormatSelectedText != 1 : IniFile.FormatDocumentWhenNothingSelected != 1) return;
            string sql = selected ? editor.GetSelText() : editor.GetText();
            if (sql.Trim().Length == 0) return;

            Profile profile = dialog != null && !dialog.IsDisposed ? dialog.getActiveProfile() : new Profile(1);
            SQLFormatter formatter = new SQLFormatter(profile);
            NppTokenList tokens = new OutputSQLNpp(formatter.formatSQL(sql)).getFormattedSQLinNppTokenList();
            string formatted = string.Concat(tokens.Select(t => t.getText()));
            if (selected) editor.ReplaceSel(formatted);
            else { editor.SetText(formatted); start = 0; }

            IntPtr npp = PluginBase.nppData._nppHandle;
            if (IniFile.ColorSQL == 1)
            {
                Win32.SendMessage(npp, (uint)NppMsg.NPPM_SETCURRENTLANGTYPE, 0, (int)LangType.L_SQL);
            }
            else if (IniFile.ColorVelvoTec == 1)
            {
                int encoding = (int)Win32.SendMessage(npp, (uint)NppMsg.NPPM_GETBUFFERENCODING, (int)Win32.SendMessage(npp, (uint)NppMsg.NPPM_GETCURRENTBUFFERID, 0, 0), 0);
                foreach (TokenColorGroup g in TokenColorGroup.values())
                {
                    editor.StyleSetFore(g.ordinal(), Util.getColorFromHexString(profile.get(colorOption(g))));
                }
                foreach (NppToken t in tokens)
                {
                    editor.StartStyling(start + t.getPosition(encoding));
                    editor.SetStyling(t.getLength(encoding), t.getColor());
                }
            }
        }

        private static Option colorOption(TokenColorGroup g)
        {
            switch (g.innerEnumValue)
            {
                case TokenColorGroup.InnerEnum.RESERVEDWORD_02:
                case TokenColorGroup.InnerEnum.RESERVEDWORDS_12: return Option.COLOR_RESERVEDWORD_RGB;
                case TokenColorGroup.InnerEnum.LINECOMMENT_03: return Option.COLOR_LINECOMMENT_RGB;
                case TokenColorGroup.InnerEnum.BLOCKCOMMENT_05: return Option.COLOR_BLOCKCOMMENT_RGB;
                case TokenColorGroup.InnerEnum.MASTERKEYWORD_06: return Option.COLOR_MASTERKEYWORD_RGB;
                case TokenColorGroup.InnerEnum.GROUPLITERAL_07: return Option.COLOR_LITERAL_RGB;
                case TokenColorGroup.InnerEnum.STRUCTUREKEYWORD_08: return Option.COLOR_STRUCTUREKEYWORD_RGB;
                case TokenColorGroup.InnerEnum.SPKEYWORD_10: return Option.COLOR_IF_RGB;
                case TokenColorGroup.InnerEnum.CASE_11: return Option.COLOR_CASE_RGB;
                default: return Option.COLOR_STANDARD_RGB;
            }
        }
    }
}
