using System.Linq;
using System.Text;
using com.velvotec.api;
using Kbg.NppPluginNET.PluginInfrastructure;
using Xunit;

namespace TellaLin.Tests
{
    public class FormatSqlCommandTests
    {
        private const string Sql = "select a, b from t where x = 1";

        private static string Expected(string sql) => Fmt.Run(new Profile(1), sql);

        private static void Run(string command)
        {
            PluginBase._funcItems.Single(f => f._itemName == command)._pFunc();
        }

        [Fact]
        public void FormatsWholeDocumentWhenNothingSelected()
        {
            NppStart.Run();
            ScintillaGateway.Load(Sql);
            Run("Format SQL");
            Assert.Equal(Expected(Sql), new ScintillaGateway(PluginBase.GetCurrentScintilla()).GetText());
        }

        [Fact]
        public void FormatsOnlyTheSelection()
        {
            NppStart.Run();
            string doc = "-- keep\n" + Sql + "\n-- tail";
            ScintillaGateway.Load(doc, 8, Sql.Length);
            Run("Format SQL");
            Assert.Equal("-- keep\n" + Expected(Sql) + "\n-- tail", new ScintillaGateway(PluginBase.GetCurrentScintilla()).GetText());
        }

        [Fact]
        public void SettingsOffOrBlankTextLeaveTheDocument()
        {
            NppStart.Run();
            IniFile.setBoolParm("formatDocumentWhenNothingSelected.Checked", false);
            ScintillaGateway.Load(Sql);
            Run("Format SQL");
            Assert.Equal(Sql, new ScintillaGateway(PluginBase.GetCurrentScintilla()).GetText());

            IniFile.setBoolParm("formatDocumentWhenNothingSelected.Checked", true);
            IniFile.setBoolParm("formatSelectedCode.Checked", false);
            ScintillaGateway.Load(Sql, 0, 8);
            Run("Format SQL");
            Assert.Equal(Sql, new ScintillaGateway(PluginBase.GetCurrentScintilla()).GetText());

            ScintillaGateway.Load("   \n ");
            Run("Format SQL");
            Assert.Equal("   \n ", new ScintillaGateway(PluginBase.GetCurrentScintilla()).GetText());
        }

        [Fact]
        public void ColoursEachTokenAtItsUtf8BytePosition()
        {
            NppStart.Run();
            ScintillaGateway.Load("select 'Grüße' as g from t");
            Run("Format SQL");
            string text = new ScintillaGateway(PluginBase.GetCurrentScintilla()).GetText();
            byte[] styles = ScintillaGateway.GetStyles();
            int From(string s) => Encoding.UTF8.GetByteCount(text.Substring(0, text.IndexOf(s)));
            Assert.Equal(6, styles[From("select")]);               // MASTERKEYWORD_06
            Assert.Equal(7, styles[From("'Grüße'")]);              // GROUPLITERAL_07, 9 bytes long
            Assert.Equal(7, styles[From("'Grüße'") + 8]);
            Assert.NotEqual(7, styles[From("'Grüße'") + 9]);
            Assert.Equal(8, styles[From("from")]);                 // STRUCTUREKEYWORD_08
            Assert.Equal(System.Drawing.ColorTranslator.FromHtml("#FF0000").ToArgb(), ScintillaGateway.GetStyleColours()[6].ToArgb());
        }

        [Fact]
        public void ColorSqlHandsColouringToNotepadPlusPlus()
        {
            NppStart.Run();
            IniFile.setBoolParm("colourVelvoTecradioButton.Checked", false);
            IniFile.setBoolParm("colourSQLradioButton.Checked", true);
            NotepadPP.Language = LangType.L_TEXT;
            ScintillaGateway.Load(Sql);
            Run("Format SQL");
            Assert.Equal(LangType.L_SQL, NotepadPP.Language);
            Assert.All(ScintillaGateway.GetStyles(), s => Assert.Equal(0, s));
        }
    }
}
