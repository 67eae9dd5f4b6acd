using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.velvotec.api;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.utilities.java;
using DBeaver;
using TellaLin.Dialoge.SubDialoge;
using TellaLin.Dictionaries;
using TellaLin.Forms;
using VelvoTec;

namespace TellaLin.Dialoge
{
    /// <summary>
    /// The main dialog: input SQL -> Format / Minify -> output with the active one of the five profiles,
    /// the profile's options on tabs with their example SQL, presets, undo, search, settings and tools.
    /// </summary>
    public partial class frmMyDlg : Form
    {
        // option areas: tab text, name prefixes of its options (the first tab takes all others), example SQL,
        // then the tree's sub-nodes of the area with their example SQL
        private static readonly object[][] areas =
        {
            new object[] { "General", "", Util.pGeneral, "Comments", Util.pComments, "DDL CREATE", Util.pDDLCreate },
            new object[] { "Upper/lower case", "CASE", Util.pUpperLower },
            new object[] { "Line breaks", "LB LBB LBA", Util.pSQL, "SELECT", Util.pSQLSelect, "Conditions", Util.pSQLCond, "CASE", Util.pSQLCase,
                "Lists", Util.pSQLLists, "Own function lists", Util.pMySQLLists, "Analytic", Util.pSQLAnalytic, "MERGE", Util.pSQLMerge, "INSERT/UPDATE/DELETE", Util.pSQLInsUpdDel },
            new object[] { "Indent", "IND", Util.pSQLSelect },
            new object[] { "Alignment", "ALI", Util.pAlignment, "SQL alignment", Util.pSQLAlignment },
            new object[] { "Spaces", "WHSP", Util.pWhiteSpaces },
            new object[] { "Stored procedures", "SP", Util.pSPPArms, "Variables", Util.pSPVars, "Statements", Util.pSPStatements, "Conditions", Util.pSPCond },
            new object[] { "Colors", "COLOR", Util.Colors },
            new object[] { "Output", "OUTPUT DELIMITER1 DELIMITER2 DELIMITER3 FIRSTLINEPREFIX FIRSTLINESUFFIX BODYLINEPREFIX BODYLINESUFFIX LASTLINEPREFIX LASTLINESUFFIX",
                Util.pOutputFormat, "Generated code", Util.pSQLOutputGenerate },
        };

        // compact sets these options False (fewer line breaks), expand sets them True
        private static readonly Option[] selectOptions = { Option.LBA_SELECT, Option.LBA_COMMA };
        private static readonly Option[] condOptions = { Option.LBB_AND, Option.LBB_WHERE_AND, Option.LBB_HAVING_AND, Option.LBB_JOINON_AND, Option.LBA_CONDITIONBRACKET, Option.LBB_CLOSECONDITIONBRACKET };
        private static readonly Option[] caseOptions = { Option.LBA_CASE, Option.LBB_CASE_WHEN, Option.LBA_CASE_WHEN, Option.LBB_CASE_THEN, Option.LBA_CASE_THEN, Option.LBB_CASE_ELSE, Option.LBA_CASE_ELSE, Option.LBB_CASE_END, Option.LBB_CASE_ANDOR };

        public RadioButton localRadioButton, teamRadioButton;
        public FlowLayoutPanel DBNumSpacesflowLayoutPanel, inputSQLflowLayoutPanel, outputSQLflowLayoutPanel;
        public Label DBlabel, GeneralIndentLabel, inputSQLLabel, outputSQLLabel2, statusLabel;
        public CheckBox pinPreviewSQLCheckBox, OnlyFormatPreviewcheckBox;
        public Button formatSQLButton, minifySQLButton, compactSELECTbutton, expandSELECTbutton, compactCondbutton, expandedCondbutton, compactCASEbutton, expandCASEbutton;
        public Button searchButton, searchResetButton, undoButton1;
        public TextBox inputSQLTextBox, outputSQLTextBox, searchTextBox;
        public TabControl optionTabControl;
        public TreeView optionTreeView;
        public SplitContainer sqlSplitContainer;
        public ToolStripMenuItem profileManageToolStripMenuItem, teamStripMenuItem, toolsStripMenuItem, settingsMenuToolStripMenuItem;
        public ToolStripMenuItem copytoProfile1ToolStripMenuItem, copytoProfile2ToolStripMenuItem, copytoProfile3ToolStripMenuItem, copytoProfile4ToolStripMenuItem, copytoProfile5ToolStripMenuItem;

        public readonly Dictionary<int, Profile> profiles = new Dictionary<int, Profile>();
        public readonly Dictionary<int, ProfileButton> profileButtons = new Dictionary<int, ProfileButton>();
        private readonly List<Button> profileButtonControls = new List<Button>();
        private readonly List<KeyValuePair<Option, Control>> editors = new List<KeyValuePair<Option, Control>>();
        private readonly Dictionary<Option, Control> nameControls = new Dictionary<Option, Control>();
        private readonly Dictionary<Option, TabPage> optionTabs = new Dictionary<Option, TabPage>();
        private readonly TreeViewDictionary treeViewDictionary = new TreeViewDictionary();
        private readonly Stack<List<KeyValuePair<Option, string>>> undoStack = new Stack<List<KeyValuePair<Option, string>>>();
        private int activeProfileId = 1;
        private bool loading;
        private bool licenceOK;
        private string lastFormattedSQL = "";
        private SQLFormatter formatter;

        public frmMyDlg()
        {
            loading = true;
            InitializeComponent();
            bool team = IniFile.IsUseTeamProfile();
            IniFile.EnsureProfileNamesExist(IniFile.getProfilePath(), team);
            for (int i = 1; i <= 5; i++)
            {
                profiles[i] = new Profile(i);
                profileButtons[i] = new ProfileButton(i, IniFile.getProfileName(i), profileButtonControls[i - 1], this);
            }
            teamRadioButton.Checked = team;
            localRadioButton.Checked = !team;
            loading = false;

            License lic = new License(IniFile.SharedLicensePath, "Notepad");
            string readMessage = lic.getCheckMessage();
            licenceOK = lic.checklicenseKeyOK();
            statusLabel.Text = readMessage.Length > 0 ? readMessage : lic.getCheckMessage();
            Shown += (s, e) =>
            {
                if (IniFile.PendingMigrationMessage == null) return;
                MessageBox.Show(this, IniFile.PendingMigrationMessage, "VelvoTec profiles", MessageBoxButtons.OK, MessageBoxIcon.Information);
                IniFile.PendingMigrationMessage = null;
            };
            activateProfile(1);
        }

        public Profile getActiveProfile()
        {
            return profiles[activeProfileId];
        }

        public string getLastFormattedSQL()
        {
            return lastFormattedSQL;
        }

        public bool isLicenceOK()
        {
            return licenceOK;
        }

        public void activateProfile(int id)
        {
            activeProfileId = id;
            profiles[id].load();
            foreach (ProfileButton b in profileButtons.Values)
            {
                b.Button.FlatAppearance.BorderSize = b.Id == id ? 3 : 1;
            }
            profileButtons[id].activateProfileColorsAndTexts();
            undoStack.Clear();
            showOptions(null);
            formatPreview();
        }

        public void copyActiveProfileTo(int id)
        {
            getActiveProfile().copyTo(profiles[id]);
            statusLabel.Text = profileButtons[activeProfileId].ButtonText + " copied to " + profileButtons[id].ButtonText;
        }

        public void renameActiveProfile(string name)
        {
            IniFile.updateProfileName(name, activeProfileId);
            profileButtons[activeProfileId].updateButtonText(name);
        }

        public void setTeamProfileFolder(string dir)
        {
            IniFile.SetTeamProfilesPath(dir);
            if (teamRadioButton.Checked) switchProfileFolder(true);
        }

        private void switchProfileFolder(bool team)
        {
            if (team && !IniFile.IsTeamProfileDirectoryAvailable()) chooseTeamFolder();
            if (team && !IniFile.IsTeamProfileDirectoryAvailable())
            {
                localRadioButton.Checked = true;
                statusLabel.Text = "No team profile folder set.";
                return;
            }
            IniFile.SetUseTeamProfile(team);
            IniFile.EnsureProfileNamesExist(IniFile.getProfilePath(), team);
            for (int i = 1; i <= 5; i++)
            {
                profileButtons[i].updateButtonText(IniFile.getProfileName(i));
            }
            activateProfile(activeProfileId);
            statusLabel.Text = "Profiles: " + IniFile.getProfilePath();
        }

        private void chooseTeamFolder()
        {
            using (FolderBrowserDialog d = new FolderBrowserDialog { SelectedPath = IniFile.GetTeamProfilesPath() ?? "" })
            {
                if (d.ShowDialog(this) == DialogResult.OK) IniFile.SetTeamProfilesPath(d.SelectedPath);
            }
        }

        // formats the input SQL with the options into the output box
        private void formatInput(OptionsApi options, bool debug)
        {
            try
            {
                formatter = new SQLFormatter(options);
                formatter.formatSQL(inputSQLTextBox.Text, debug);
                lastFormattedSQL = formatter.getFormattedSQLinString();
                outputSQLTextBox.Text = lastFormattedSQL;
            }
            catch (Exception ex)
            {
                statusLabel.Text = "Format failed: " + ex.Message;
            }
        }

        private void formatPreview()
        {
            formatInput(getActiveProfile(), false);
        }

        private void formatSQL()
        {
            formatPreview();
            if (!OnlyFormatPreviewcheckBox.Checked) Main.formatSQL();
        }

        private void minifySQL()
        {
            OptionsApi options = new OptionsApi();
            foreach (Option o in Option.values())
            {
                options.set(o, getActiveProfile().get(o));
            }
            options.set(Option.LB_ONELINESQL, true);
            formatInput(options, false);
        }

        private void showDebug()
        {
            formatInput(getActiveProfile(), true);
            TokenDebug.setDebugOff();
            Debugfrm d = new Debugfrm();
            d.setDebugText(com.velvotec.utilities.debug.Debug.outputDebugInfo(formatter));
            d.Show();
        }

        // sets option values in the active profile, records them for undo, saves and re-formats the preview
        private void changeOptions(IEnumerable<KeyValuePair<Option, string>> changes, Control source, bool reformat)
        {
            List<KeyValuePair<Option, string>> previous = new List<KeyValuePair<Option, string>>();
            foreach (KeyValuePair<Option, string> c in changes.Where(c => c.Value != getActiveProfile().get(c.Key)))
            {
                previous.Add(new KeyValuePair<Option, string>(c.Key, getActiveProfile().get(c.Key)));
                getActiveProfile().set(c.Key, c.Value);
            }
            if (previous.Count == 0) return;
            undoStack.Push(previous);
            afterChange(source, reformat);
        }

        private void afterChange(Control source, bool reformat)
        {
            getActiveProfile().save();
            showOptions(source);
            if (reformat || IniFile.LivePreviewON == 1) formatPreview();
        }

        private void applyPreset(Option[] options, bool expand)
        {
            changeOptions(options.Select(o => new KeyValuePair<Option, string>(o, expand.ToString())), null, true);
        }

        public void undo()
        {
            if (undoStack.Count == 0) return;
            foreach (KeyValuePair<Option, string> c in undoStack.Pop())
            {
                getActiveProfile().set(c.Key, c.Value);
            }
            afterChange(null, false);
        }

        private void showOptions(Control except)
        {
            bool wasLoading = loading;
            loading = true;
            foreach (KeyValuePair<Option, Control> e in editors.Where(e => e.Value != except))
            {
                string v = getActiveProfile().get(e.Key);
                if (e.Value is CheckBox ch) ch.Checked = v.Equals("true", StringComparison.OrdinalIgnoreCase);
                else if (e.Value is NumericUpDown n) n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, int.Parse(v)));
                else if (e.Value is ComboBox cb) cb.SelectedIndex = cb.FindStringExact(v);
                else e.Value.Text = v;
            }
            loading = wasLoading;
        }

        private Control makeEditor(Option o)
        {
            Type c = o.getOptionClass();
            Control e;
            if (c == typeof(bool)) e = new CheckBox { Text = o.ToString(), AutoSize = true };
            else if (c == typeof(int)) e = new NumericUpDown { Minimum = 0, Maximum = 99999, Width = 70 };
            else if (c == typeof(string)) e = new TextBox { Width = 170 };
            else
            {
                ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 170 };
                string text = c == typeof(com.velvotec.api.enums.DB) || c == typeof(FormatLanguage) ? "getGuiText" : "getText";
                foreach (object v in (Array)c.GetMethod("values").Invoke(null, null))
                {
                    cb.Items.Add(c.GetMethod(text).Invoke(v, null));
                }
                e = cb;
            }
            editors.Add(new KeyValuePair<Option, Control>(o, e));
            EventHandler changed = (s, a) =>
            {
                if (loading) return;
                string v = e is CheckBox ch ? ch.Checked.ToString() : e is NumericUpDown n ? ((int)n.Value).ToString() : e.Text;
                changeOptions(new[] { new KeyValuePair<Option, string>(o, v) }, e, false);
            };
            if (e is CheckBox cx) cx.CheckedChanged += changed;
            else if (e is NumericUpDown nx) nx.ValueChanged += changed;
            else if (e is ComboBox cbx) cbx.SelectedIndexChanged += changed;
            else e.TextChanged += changed;
            return e;
        }

        private void showExample(string sql)
        {
            if (!pinPreviewSQLCheckBox.Checked) inputSQLTextBox.Text = sql;
            formatPreview();
        }

        public void search(string text)
        {
            resetSearch();
            searchTextBox.Text = text;
            List<Option> found = nameControls.Keys.Where(o => text.Trim().Length > 0 && o.ToString().IndexOf(text.Trim(), StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            foreach (Option o in found)
            {
                nameControls[o].BackColor = Color.Yellow;
            }
            statusLabel.Text = found.Count + " options found";
            if (found.Count == 0) return;
            optionTabControl.SelectedTab = optionTabs[found[0]];
            ((ScrollableControl)optionTabs[found[0]].Controls[0]).ScrollControlIntoView(nameControls[found[0]]);
        }

        private void resetSearch()
        {
            foreach (Control c in nameControls.Values)
            {
                c.BackColor = Color.Empty;
            }
        }

        private static string prompt(string title, string text)
        {
            using (Form f = new Form { Text = title, Width = 340, Height = 110, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                TextBox t = new TextBox { Text = text, Dock = DockStyle.Top };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                f.Controls.AddRange(new Control[] { t, ok });
                f.AcceptButton = ok;
                return f.ShowDialog() == DialogResult.OK ? t.Text.Trim() : "";
            }
        }

        private static Button button(string text, Action click)
        {
            Button b = new Button { Text = text, AutoSize = true, ForeColor = Color.White };
            b.Click += (s, e) => click();
            return b;
        }

        private static ToolStripMenuItem menuItem(string text, Action click)
        {
            return new ToolStripMenuItem(text, null, (s, e) => click());
        }

        private ToolStripMenuItem copyItem(int id)
        {
            return menuItem("Profile " + id, () => copyActiveProfileTo(id));
        }

        // a settings menu entry stored in IniFile under "<control>.Checked"
        private static ToolStripMenuItem setting(string text, string key, int value, Action<bool> after)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(text) { Checked = value == 1, CheckOnClick = true };
            m.CheckedChanged += (s, e) =>
            {
                IniFile.setBoolParm(key, m.Checked);
                after?.Invoke(m.Checked);
            };
            return m;
        }

        private void InitializeComponent()
        {
            Font mono = new Font(FontFamily.GenericMonospace, 9F);

            // menus
            copytoProfile1ToolStripMenuItem = copyItem(1);
            copytoProfile2ToolStripMenuItem = copyItem(2);
            copytoProfile3ToolStripMenuItem = copyItem(3);
            copytoProfile4ToolStripMenuItem = copyItem(4);
            copytoProfile5ToolStripMenuItem = copyItem(5);
            ToolStripMenuItem copyTo = new ToolStripMenuItem("Copy active profile to", null, copytoProfile1ToolStripMenuItem, copytoProfile2ToolStripMenuItem,
                copytoProfile3ToolStripMenuItem, copytoProfile4ToolStripMenuItem, copytoProfile5ToolStripMenuItem);
            profileManageToolStripMenuItem = new ToolStripMenuItem("Profile", null, menuItem("Rename active profile...", () =>
            {
                string name = prompt("Rename profile", profileButtons[activeProfileId].ButtonText);
                if (name.Length > 0) renameActiveProfile(name);
            }), copyTo);
            teamStripMenuItem = menuItem("Team folder...", () =>
            {
                chooseTeamFolder();
                if (teamRadioButton.Checked) switchProfileFolder(true);
            });
            toolsStripMenuItem = new ToolStripMenuItem("Tools", null,
                menuItem("Check version", () => new checkVersion2().Show()),
                menuItem("Feedback", () => new FeedbackForm(lastFormattedSQL, getActiveProfile().toJson(), activeProfileId, licenceOK).Show()),
                menuItem("Hotkey", () => HotkeyForm.GetInstance(IniFile.SharedSettingsPath, profiles, profileButtons).Show()),
                menuItem("Debug", showDebug));

            string[][] colours = { new[] { "VelvoTec colours", "colourVelvoTecradioButton.Checked" }, new[] { "Notepad++ SQL colours", "colourSQLradioButton.Checked" }, new[] { "Keep colours", "colourKeepradioButton.Checked" } };
            int[] colourOn = { IniFile.ColorVelvoTec, IniFile.ColorSQL, IniFile.ColorKeep };
            List<ToolStripMenuItem> colourItems = new List<ToolStripMenuItem>();
            for (int i = 0; i < 3; i++)
            {
                ToolStripMenuItem m = new ToolStripMenuItem(colours[i][0]) { Checked = colourOn[i] == 1, Tag = colours[i][1] };
                m.Click += (s, e) => colourItems.ForEach(c =>
                {
                    c.Checked = c == s;
                    IniFile.setBoolParm((string)c.Tag, c.Checked);
                });
                colourItems.Add(m);
            }
            settingsMenuToolStripMenuItem = new ToolStripMenuItem("Settings");
            settingsMenuToolStripMenuItem.DropDownItems.AddRange(colourItems.ToArray());
            settingsMenuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                new ToolStripSeparator(),
                setting("Format selected code", "formatSelectedCode.Checked", IniFile.FormatSelectedText, null),
                setting("Format document when nothing is selected", "formatDocumentWhenNothingSelected.Checked", IniFile.FormatDocumentWhenNothingSelected, null),
                setting("Live preview", "livePreviewONcheckBox.Checked", IniFile.LivePreviewON, null),
                setting("Show example SQL box", "showExampleBox.Checked", IniFile.ShowExampleBox, on => sqlSplitContainer.Panel1Collapsed = !on),
            });
            MenuStrip menu = new MenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { profileManageToolStripMenuItem, teamStripMenuItem, toolsStripMenuItem, settingsMenuToolStripMenuItem });

            // profiles, local/team
            FlowLayoutPanel profilePanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            Color[] profileColors = { Color.RoyalBlue, Color.SeaGreen, Color.DarkOrange, Color.Crimson, Color.DarkViolet };
            for (int i = 1; i <= 5; i++)
            {
                int id = i;
                Button b = new Button { FlatStyle = FlatStyle.Flat, ForeColor = profileColors[i - 1], Width = 120 };
                b.Click += (s, e) => activateProfile(id);
                profileButtonControls.Add(b);
            }
            localRadioButton = new RadioButton { Text = "Local", AutoSize = true };
            teamRadioButton = new RadioButton { Text = "Team", AutoSize = true };
            localRadioButton.CheckedChanged += (s, e) => { if (!loading && localRadioButton.Checked) switchProfileFolder(false); };
            teamRadioButton.CheckedChanged += (s, e) => { if (!loading && teamRadioButton.Checked) switchProfileFolder(true); };
            profilePanel.Controls.AddRange(profileButtonControls.ToArray());
            profilePanel.Controls.AddRange(new Control[] { localRadioButton, teamRadioButton });

            // buttons
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            formatSQLButton = button("Format", formatSQL);
            minifySQLButton = button("Minify", minifySQL);
            compactSELECTbutton = button("Compact SELECT", () => applyPreset(selectOptions, false));
            expandSELECTbutton = button("Expand SELECT", () => applyPreset(selectOptions, true));
            compactCondbutton = button("Compact AND/OR", () => applyPreset(condOptions, false));
            expandedCondbutton = button("Expand AND/OR", () => applyPreset(condOptions, true));
            compactCASEbutton = button("Compact CASE", () => applyPreset(caseOptions, false));
            expandCASEbutton = button("Expand CASE", () => applyPreset(caseOptions, true));
            undoButton1 = button("Undo", undo);
            undoButton1.ForeColor = SystemColors.ControlText;
            OnlyFormatPreviewcheckBox = new CheckBox { Text = "Only format preview", AutoSize = true };
            DBlabel = new Label { Text = "DB", AutoSize = true, Anchor = AnchorStyles.Left };
            GeneralIndentLabel = new Label { Text = "Indent", AutoSize = true, Anchor = AnchorStyles.Left };
            DBNumSpacesflowLayoutPanel = new FlowLayoutPanel { AutoSize = true };
            DBNumSpacesflowLayoutPanel.Controls.AddRange(new[] { DBlabel, makeEditor(Option.SRCE_DB), GeneralIndentLabel, makeEditor(Option.GEN_NBR_SPACES_INDENT) });
            buttonPanel.Controls.AddRange(new Control[] { formatSQLButton, minifySQLButton, compactSELECTbutton, expandSELECTbutton, compactCondbutton, expandedCondbutton,
                compactCASEbutton, expandCASEbutton, undoButton1, OnlyFormatPreviewcheckBox, DBNumSpacesflowLayoutPanel });

            // search
            FlowLayoutPanel searchPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            searchTextBox = new TextBox { Width = 200 };
            searchButton = new Button { Text = "Search option", AutoSize = true };
            searchResetButton = new Button { Text = "Reset", AutoSize = true };
            searchButton.Click += (s, e) => search(searchTextBox.Text);
            searchResetButton.Click += (s, e) => { resetSearch(); searchTextBox.Text = ""; };
            searchPanel.Controls.AddRange(new Control[] { searchTextBox, searchButton, searchResetButton });

            // option tree and tabs, one tab per option area
            optionTreeView = new TreeView { Dock = DockStyle.Left, Width = 170, HideSelection = false };
            optionTabControl = new TabControl { Dock = DockStyle.Fill };
            foreach (object[] area in areas)
            {
                TabPage tab = new TabPage((string)area[0]);
                tab.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true });
                optionTabControl.TabPages.Add(tab);
                TreeNode node = optionTreeView.Nodes.Add((string)area[0]);
                treeViewDictionary.Add(node, tab, true, (string)area[2]);
                for (int i = 3; i < area.Length; i += 2)
                {
                    treeViewDictionary.Add(node.Nodes.Add((string)area[i]), tab, true, (string)area[i + 1]);
                }
            }
            foreach (Option o in Option.values())
            {
                string prefix = o.ToString().Split('_')[0];
                TabPage tab = optionTabControl.TabPages[Math.Max(0, Array.FindIndex(areas, a => ((string)a[1]).Split(' ').Contains(prefix)))];
                Control editor = makeEditor(o);
                Control name = editor is CheckBox ? editor : new Label { Text = o.ToString(), Width = 230, TextAlign = ContentAlignment.MiddleLeft };
                Control row = editor;
                if (name != editor)
                {
                    row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
                    row.Controls.AddRange(new[] { name, editor });
                }
                tab.Controls[0].Controls.Add(row);
                nameControls[o] = name;
                optionTabs[o] = tab;
            }
            optionTabControl.SelectedIndexChanged += (s, e) =>
                showExample(treeViewDictionary.Values.First(v => v.Tab == optionTabControl.SelectedTab).sql);
            optionTreeView.AfterSelect += (s, e) =>
            {
                optionTabControl.SelectedTab = treeViewDictionary[e.Node].Tab;
                showExample(treeViewDictionary[e.Node].sql);
            };

            // input and output SQL
            inputSQLLabel = new Label { Text = "Input SQL", AutoSize = true };
            pinPreviewSQLCheckBox = new CheckBox { Text = "Pin my preview SQL", AutoSize = true };
            inputSQLflowLayoutPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            inputSQLflowLayoutPanel.Controls.AddRange(new Control[] { inputSQLLabel, pinPreviewSQLCheckBox });
            inputSQLTextBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = mono, Text = Util.pGeneral };
            outputSQLLabel2 = new Label { Text = "Formatted SQL", AutoSize = true };
            outputSQLflowLayoutPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            outputSQLflowLayoutPanel.Controls.Add(outputSQLLabel2);
            outputSQLTextBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = mono, ReadOnly = true };
            sqlSplitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            sqlSplitContainer.Panel1.Controls.AddRange(new Control[] { inputSQLTextBox, inputSQLflowLayoutPanel });
            sqlSplitContainer.Panel2.Controls.AddRange(new Control[] { outputSQLTextBox, outputSQLflowLayoutPanel });
            sqlSplitContainer.Panel1Collapsed = IniFile.ShowExampleBox != 1;

            SplitContainer mainSplit = new SplitContainer { Dock = DockStyle.Fill, Size = new Size(1200, 700) };
            mainSplit.SplitterDistance = 620;
            mainSplit.Panel1.Controls.AddRange(new Control[] { optionTabControl, optionTreeView });
            mainSplit.Panel2.Controls.Add(sqlSplitContainer);

            statusLabel = new Label { Dock = DockStyle.Bottom, Height = 22, TextAlign = ContentAlignment.MiddleLeft };

            Text = "VelvoTec";
            ClientSize = new Size(1200, 820);
            MainMenuStrip = menu;
            Controls.AddRange(new Control[] { mainSplit, statusLabel, searchPanel, buttonPanel, profilePanel, menu });
        }
    }
}
