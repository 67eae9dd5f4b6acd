using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.velvotec.api;
using com.velvotec.api.options;
using DBeaver;
using Kbg.NppPluginNET.PluginInfrastructure;
using TellaLin.Dialoge;
using TellaLin.Dialoge.SubDialoge;
using Xunit;

namespace TellaLin.Tests
{
    public class DialogTests
    {
        // Opens the dialog through the plug-in's menu command, as Notepad++ does.
        private static frmMyDlg Open()
        {
            PluginBase._funcItems.Single(f => f._itemName == "VelvoTec")._pFunc();
            return Application.OpenForms.OfType<frmMyDlg>().Single();
        }

        // Closes the message boxes and the common dialogs (cancelled) a form shows while the test drives it.
        private static void AnswerMessageBoxes(Action action)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") || f.GetType().Name == "DialogForm").ToList()) f.Close();
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
        }

        [Fact]
        public void ProfilesSaveLoadAndCopy()
        {
            NppStart.Run();
            frmMyDlg dlg = Open();
            dlg.activateProfile(2);
            dlg.getActiveProfile().set(Option.CASE_KEYWORDS, "UPPER");
            dlg.getActiveProfile().save();
            Assert.Equal("UPPER", new Profile(2).get(Option.CASE_KEYWORDS));
            Assert.Equal(Option.CASE_KEYWORDS.getDefault(), new Profile(3).get(Option.CASE_KEYWORDS));
            dlg.copyActiveProfileTo(3);
            Assert.Equal("UPPER", new Profile(3).get(Option.CASE_KEYWORDS));
            dlg.renameActiveProfile("Mine");
            Assert.Equal("Mine", IniFile.getProfileName(2));
            Assert.Equal("Mine", dlg.copytoProfile2ToolStripMenuItem.Text);
            // A comma, quote or backslash in a name survives the next save of profileNames.json.
            dlg.renameActiveProfile("Oracle, \"C:\\sql\"");
            dlg.activateProfile(3);
            dlg.renameActiveProfile("Other");
            Assert.Equal("Oracle, \"C:\\sql\"", IniFile.getProfileName(2));
        }

        [Fact]
        public void FormatAndMinifyUseTheActiveProfile()
        {
            NppStart.Run();
            Profile upper = new Profile(4);
            upper.set(Option.CASE_KEYWORDS, "UPPER");
            upper.save();
            frmMyDlg dlg = Open();
            dlg.activateProfile(4);
            dlg.OnlyFormatPreviewcheckBox.Checked = true;
            string sql = "select a, b from t where x = 1";
            dlg.inputSQLTextBox.Text = sql;
            dlg.formatSQLButton.PerformClick();
            Assert.Equal(Fmt.Run(new Profile(4), sql), dlg.outputSQLTextBox.Text);
            Assert.Contains("SELECT", dlg.outputSQLTextBox.Text);

            dlg.minifySQLButton.PerformClick();
            Assert.DoesNotContain("\n", dlg.outputSQLTextBox.Text.Trim());
            Assert.False(dlg.getActiveProfile().ist(Option.LB_ONELINESQL));
        }

        [Fact]
        public void FormatAlsoFormatsTheDocumentUnlessOnlyPreview()
        {
            NppStart.Run();
            frmMyDlg dlg = Open();
            dlg.inputSQLTextBox.Text = "select 1 from t";
            ScintillaGateway.Load("select a from b");
            dlg.OnlyFormatPreviewcheckBox.Checked = true;
            dlg.formatSQLButton.PerformClick();
            Assert.Equal("select a from b", new ScintillaGateway(IntPtr.Zero).GetText());
            dlg.OnlyFormatPreviewcheckBox.Checked = false;
            dlg.formatSQLButton.PerformClick();
            Assert.Equal(Fmt.Run(dlg.getActiveProfile(), "select a from b"), new ScintillaGateway(IntPtr.Zero).GetText());
        }

        [Fact]
        public void LocalAndTeamSwitchTheProfileFolder()
        {
            string dir = NppStart.Run();
            string team = Path.Combine(dir, "team");
            Directory.CreateDirectory(team);
            frmMyDlg dlg = Open();
            // Team chosen without a folder, and the folder picker cancelled: the dialog stays local and says so.
            AnswerMessageBoxes(() => dlg.teamRadioButton.Checked = true);
            Assert.True(dlg.localRadioButton.Checked);
            Assert.Equal("No team profile folder set.", dlg.statusLabel.Text);
            dlg.setTeamProfileFolder(team);
            dlg.teamRadioButton.Checked = true;
            Assert.True(IniFile.IsUseTeamProfile());
            Assert.Equal(team, IniFile.getProfilePath());
            Assert.Equal("Team 1", dlg.profileButtons[1].ButtonText);
            Assert.True(File.Exists(Path.Combine(team, "profileNames.json")));
            dlg.localRadioButton.Checked = true;
            Assert.False(IniFile.IsUseTeamProfile());
            Assert.Equal("Profile 1", dlg.profileButtons[1].ButtonText);
        }

        [Fact]
        public void CompactPresetChangesTheProfileAndUndoTakesItBack()
        {
            NppStart.Run();
            frmMyDlg dlg = Open();
            string before = dlg.getActiveProfile().get(Option.LBA_SELECT);
            dlg.compactSELECTbutton.PerformClick();
            Assert.False(new Profile(dlg.getActiveProfile().Id).ist(Option.LBA_SELECT));
            dlg.undoButton1.PerformClick();
            Assert.Equal(before, new Profile(dlg.getActiveProfile().Id).get(Option.LBA_SELECT));
        }

        [Fact]
        public void OptionEditorStopsAtZeroForCountsAndWidths()
        {
            NppStart.Run();
            frmMyDlg dlg = Open();
            var editors = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Option, Control>>)typeof(frmMyDlg)
                .GetField("editors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
            NumericUpDown initialIndent = (NumericUpDown)editors.Single(e => e.Key == Option.IND_INITIALVALUE).Value;
            initialIndent.DownButton();
            Assert.Equal("0", new Profile(dlg.getActiveProfile().Id).get(Option.IND_INITIALVALUE));
            dlg.inputSQLTextBox.Text = "select a from t";
            dlg.formatSQLButton.PerformClick();
            Assert.Equal(Fmt.Run(dlg.getActiveProfile(), "select a from t"), dlg.outputSQLTextBox.Text);
        }

        [Fact]
        public void DialogStartRefusesLicence()
        {
            NppStart.Run();
            frmMyDlg dlg = Open();
            Assert.False(dlg.isLicenceOK());
            Assert.Equal("License File not found.", dlg.statusLabel.Text);
            dlg.Close();
            File.WriteAllText(Path.Combine(IniFile.SharedLicensePath, "license_npp.cfg"), "Ann|Smith|PRO|WRONG|2099-12-31|\n");
            dlg = Open();
            Assert.False(dlg.isLicenceOK());
            Assert.Equal("License Info not OK", dlg.statusLabel.Text);
        }

        [Fact]
        public void CheckVersionShowsTheReleaseAsInstalledVersion()
        {
            NppStart.Run();
            frmMyDlg dlg = Open();
            dlg.toolsStripMenuItem.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Check version").PerformClick();
            Form check = Application.OpenForms.OfType<TellaLin.Forms.checkVersion2>().Single();
            TextBox installed = (TextBox)check.Controls.Find("currentVersionTextBox", true).Single();
            Assert.Equal(SQLFormatter.RELEASE, installed.Text);
        }

        [Fact]
        public void FeedbackWritesReportToExportFolder()
        {
            NppStart.Run();
            FeedbackForm form = new FeedbackForm("SELECT 1", new Profile(2).toJson(), 2, false);
            form.Show();
            // Enter in the description starts a new line; it does not send the report.
            TextBox description = (TextBox)typeof(FeedbackForm).GetField("txtDescription", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Message enter = Message.Create(description.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
            AnswerMessageBoxes(() => Assert.False(description.PreProcessMessage(ref enter)));
            AnswerMessageBoxes(() => typeof(FeedbackForm).GetMethod("btnSend_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));
            string report = File.ReadAllText(Directory.GetFiles(Path.Combine(IniFile.SharedBasePath, "Export")).Single());
            Assert.Contains("SELECT 1", report);
            Assert.Contains("\"CASE_KEYWORDS\"", report);
            Assert.Contains("Plugin Version: " + SQLFormatter.RELEASE, report);
        }

        [Fact]
        public void HotkeySettingsAreSavedAndReadBack()
        {
            NppStart.Run();
            frmMyDlg dlg = Open();
            HotkeyForm form = HotkeyForm.GetInstance(IniFile.SharedSettingsPath, dlg.profiles, dlg.profileButtons);
            ToolStripMenuItem Item(HotkeyForm f) => (ToolStripMenuItem)typeof(HotkeyForm).GetField("startApplicationMinimizedToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Item(form).Checked = true;
            typeof(HotkeyForm).GetMethod("startApplicationMinimizedToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            Assert.Contains("startmin=True", File.ReadAllText(Path.Combine(IniFile.SharedSettingsPath, "velvotechkhenvironment.cfg")));
            form.Close();
            Assert.True(Item(HotkeyForm.GetInstance(IniFile.SharedSettingsPath, dlg.profiles, dlg.profileButtons)).Checked);
        }

        [Fact]
        public void HotkeyFormatsTheClipboardWithTheChosenProfile()
        {
            NppStart.Run();
            frmMyDlg dlg = Open();
            HotkeyForm form = HotkeyForm.GetInstance(IniFile.SharedSettingsPath, dlg.profiles, dlg.profileButtons);
            MethodInfo pressed = typeof(HotkeyForm).GetMethod("HotKeyPressed", BindingFlags.NonPublic | BindingFlags.Instance);
            // Copy and paste are Windows' SendInput, which fails here; the read, format and write of the clipboard run.
            new SetClipboardHelper(DataFormats.Text, "select a, b from t").Go();
            pressed.Invoke(form, new object[] { null, EventArgs.Empty });
            Assert.Equal(Fmt.Run(dlg.profiles[1], "select a, b from t"), Clipboard.GetText());
            // A clipboard without text is left as it is, and the key press returns.
            Clipboard.Clear();
            Assert.True(System.Threading.Tasks.Task.Run(() => pressed.Invoke(form, new object[] { null, EventArgs.Empty })).Wait(10000));
            Assert.False(Clipboard.ContainsText());
            form.Close();
        }
    }
}
