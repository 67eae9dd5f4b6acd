/*
 * Collects user feedback, saves it as a plain-text report in an Export folder under
 * IniFile.SharedBasePath, then opens the default mail client with a prefilled subject and short
 * body; the report must be attached by hand. The constructor trims the SQL and profile text it
 * receives and uses them to enable or disable the two attach checkboxes. It also puts a gray hint
 * in the description box that focus events swap in and out. On Send, BuildReport reads the type,
 * description and checkbox states, the file is written, Explorer can select it, the mailto link is
 * launched and the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TellaLin.Dialoge.SubDialoge
{
    public class FeedbackForm : Form
    {
        /// <summary>
        /// Trimmed in the constructor, with null stored as an empty string, so later blank checks
        /// need no null test.
        /// </summary>
        private readonly string _formattedSql;
        private readonly string _profileJson;
        private readonly int    _profileId;
        private readonly bool   _isPro;

        private const string PlaceholderText =
            "Please describe your feedback, issue, or idea...\r\n\r\n" +
            "For formatting issues, please include:\r\n" +
            "- What SQL did you format?\r\n" +
            "- What did you expect?\r\n" +
            "- What happened instead?";

        /// <summary>
        /// True while the description box holds the hint rather than user text; GetDescription
        /// relies on it to keep the hint out of the report and the mail body.
        /// </summary>
        private bool _isPlaceholder = false;

        private IContainer components;

        public FeedbackForm(string formattedSql, string profileJson, int profileId, bool isPro = false)
        {
            // Must run first, because SetupCheckboxes and SetupPlaceholder write to controls that
            // InitializeComponent creates.
            InitializeComponent();

            _formattedSql = formattedSql?.Trim() ?? "";
            _profileJson  = profileJson?.Trim()  ?? "";
            _profileId    = profileId;
            _isPro        = isPro;

            SetupCheckboxes();
            SetupPlaceholder();
        }

        // =========================================================
        // SETUP
        // =========================================================

        private void SetupCheckboxes()
        {
            // Overrides the designer default of both boxes checked: a box is enabled and checked
            // only when its text is non-blank, so the user cannot pick an empty SQL or profile.
            if (string.IsNullOrWhiteSpace(_formattedSql))
            {
                chkAttachSql.Enabled  = false;
                chkAttachSql.Checked  = false;
                chkAttachSql.Text     = "No formatted SQL available";
            }
            else
            {
                chkAttachSql.Enabled  = true;
                chkAttachSql.Checked  = true;
                chkAttachSql.Text     = "Include formatted SQL";
            }

            if (string.IsNullOrWhiteSpace(_profileJson))
            {
                chkAttachProfile.Enabled = false;
                chkAttachProfile.Checked = false;
                chkAttachProfile.Text    = "No profile available";
            }
            else
            {
                chkAttachProfile.Enabled = true;
                chkAttachProfile.Checked = true;
                chkAttachProfile.Text    = $"Include current profile (Profile {_profileId})";
            }
        }

        private void SetupPlaceholder()
        {
            ShowPlaceholder();

            // Entering the box clears the hint; leaving it restores the hint only if the box is
            // blank or whitespace, so typed text survives focus changes.
            txtDescription.GotFocus  += (s, e) => HidePlaceholder();
            txtDescription.LostFocus += (s, e) => ShowPlaceholder();
        }

        private void ShowPlaceholder()
        {
            // Whitespace-only input counts as blank and is replaced by the hint, which
            // GetDescription then reports as empty.
            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                _isPlaceholder        = true;
                txtDescription.Text   = PlaceholderText;
                txtDescription.ForeColor = Color.Gray;
            }
        }

        private void HidePlaceholder()
        {
            if (_isPlaceholder)
            {
                _isPlaceholder           = false;
                txtDescription.Text      = "";
                txtDescription.ForeColor = Color.Black;
            }
        }

        // =========================================================
        // HELPERS
        // =========================================================

        private string GetDescription()
        {
            // Returns the trimmed text, or an empty string while the hint is shown or Text is
            // null.
            return _isPlaceholder ? "" : txtDescription.Text?.Trim() ?? "";
        }

        private string GetFeedbackType()
        {
            // The radio buttons share one group with Bug Report checked by default; the last line
            // covers Other or none checked.
            if (rbBug.Checked)        return "Bug Report";
            if (rbFormatting.Checked) return "Formatting Issue";
            if (rbIdea.Checked)       return "Idea / Feature Request";
            return "Other Feedback";
        }

        private string BuildReport()
        {
            // Sections are framed by 60-character rules: a header with type, timestamp, assembly
            // version, OS and runtime, then the description or a no-description note, then SQL and
            // profile sections only when their box is checked and their text non-blank.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(new string('=', 60));
            sb.AppendLine("VelvoTec Feedback Report");
            sb.AppendLine(new string('=', 60));
            sb.AppendLine();
            sb.AppendLine("Type:           " + GetFeedbackType());
            sb.AppendLine($"Date:           {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
            sb.AppendLine("Plugin Version: " + GetPluginVersion());
            sb.AppendLine($"Windows:        {Environment.OSVersion}");
            sb.AppendLine($".NET Runtime:   {Environment.Version}");
            sb.AppendLine();

            sb.AppendLine(new string('-', 60));
            sb.AppendLine("DESCRIPTION");
            sb.AppendLine(new string('-', 60));
            string desc = GetDescription();
            sb.AppendLine(string.IsNullOrWhiteSpace(desc) ? "(no description provided)" : desc);
            sb.AppendLine();

            if (chkAttachSql.Checked && !string.IsNullOrWhiteSpace(_formattedSql))
            {
                sb.AppendLine(new string('-', 60));
                sb.AppendLine($"FORMATTED SQL  (Profile {_profileId})");
                sb.AppendLine(new string('-', 60));
                sb.AppendLine(_formattedSql);
                sb.AppendLine();
            }

            if (chkAttachProfile.Checked && !string.IsNullOrWhiteSpace(_profileJson))
            {
                sb.AppendLine(new string('-', 60));
                sb.AppendLine($"PROFILE SETTINGS  (Profile {_profileId})");
                sb.AppendLine(new string('-', 60));
                sb.AppendLine(_profileJson);
                sb.AppendLine();
            }

            sb.AppendLine(new string('=', 60));
            sb.AppendLine(_isPro ? "End of Report  Pro" : "End of Report");
            sb.AppendLine(new string('=', 60));

            return sb.ToString();
        }

        private static string GetPluginVersion()
        {
            // Reads the version of the assembly holding this code; a missing version or any
            // exception yields Unknown.
            try
            {
                return Assembly.GetExecutingAssembly()
                               .GetName()
                               .Version?.ToString() ?? "Unknown";
            }
            catch { return "Unknown"; }
        }

        private static string GetExportFolder()
        {
            // Creation errors are swallowed here; if the folder is still missing, the file write
            // in btnSend_Click throws and its error box is shown.
            string folder = Path.Combine(IniFile.SharedBasePath, "Export");
            if (!Directory.Exists(folder))
            {
                try { Directory.CreateDirectory(folder); }
                catch { }
            }
            return folder;
        }

        // =========================================================
        // EVENTS
        // =========================================================

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                string report       = BuildReport();
                string type         = GetFeedbackType();
                // The yyyyMMdd-HHmmss pattern gives a 15-character stamp with seconds resolution
                // in the file name.
                string filename     = $"velvotec-feedback-{DateTime.Now:yyyyMMdd-HHmmss}.txt";
                string exportFolder = GetExportFolder();
                string filePath     = Path.Combine(exportFolder, filename);

                File.WriteAllText(filePath, report, Encoding.UTF8);

                // Shown before the mail client starts; either answer still goes on to the mailto
                // step.
                DialogResult open = MessageBox.Show(
                    "Your mail client will open.\r\n" +
                    "You need to attach the report manually.\r\n\r\n" +
                    "It is stored in:\r\n" + filePath + "\r\n\r\n" +
                    "Would you like to open the folder?",
                    "VelvoTec – Send Feedback",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information);

                // The /select switch opens Explorer with the new file highlighted.
                if (open == DialogResult.Yes)
                    Process.Start("explorer.exe", "/select,\"" + filePath + "\"");

                // Escaping keeps spaces, line breaks, & and ? in the type or description from
                // breaking the mailto query.
                string subject = Uri.EscapeDataString("VelvoTec " + type);
                string body    = Uri.EscapeDataString(
                    "Please find the VelvoTec feedback report attached.\r\n\r\n" +
                    "Type: "        + type + "\r\n" +
                    "Description: " + GetDescription());

                // UseShellExecute hands the mailto URI to whatever handler the system registers
                // for it.
                Process.Start(new ProcessStartInfo
                {
                    FileName        = "mailto:feedback@support.example?subject=" + subject + "&body=" + body,
                    UseShellExecute = true
                });

                // Reached only if every earlier step succeeded; an exception leaves the form open
                // with its text intact.
                Close();
            }
            catch (Exception ex)
            {
                // Any exception from the try block lands here, including a failed file write or
                // Explorer start.
                MessageBox.Show(
                    "Error opening mail client:\r\n" + ex.Message +
                    "\r\n\r\nPlease send your feedback manually to:\r\nfeedback@support.example",
                    "VelvoTec",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // =========================================================
        // FORM LAYOUT
        // =========================================================

        private void InitializeComponent()
        {
            this.grpType       = new GroupBox();
            this.rbOther       = new RadioButton();
            this.rbIdea        = new RadioButton();
            this.rbFormatting  = new RadioButton();
            this.rbBug         = new RadioButton();
            this.lblDescription  = new Label();
            this.txtDescription  = new TextBox();
            this.chkAttachSql    = new CheckBox();
            this.chkAttachProfile = new CheckBox();
            this.btnSend         = new Button();
            this.btnCancel       = new Button();

            this.grpType.SuspendLayout();
            this.SuspendLayout();

            // grpType
            this.grpType.Controls.Add(this.rbOther);
            this.grpType.Controls.Add(this.rbIdea);
            this.grpType.Controls.Add(this.rbFormatting);
            this.grpType.Controls.Add(this.rbBug);
            this.grpType.Location = new Point(12, 12);
            this.grpType.Name     = "grpType";
            this.grpType.Size     = new Size(560, 54);
            this.grpType.TabIndex = 0;
            this.grpType.TabStop  = false;
            this.grpType.Text     = "Feedback Type";

            // rbBug
            this.rbBug.AutoSize  = true;
            this.rbBug.Checked   = true;
            this.rbBug.Location  = new Point(10, 24);
            this.rbBug.Name      = "rbBug";
            this.rbBug.TabIndex  = 0;
            this.rbBug.TabStop   = true;
            this.rbBug.Text      = "Bug Report";

            // rbFormatting
            this.rbFormatting.AutoSize  = true;
            this.rbFormatting.Location  = new Point(110, 24);
            this.rbFormatting.Name      = "rbFormatting";
            this.rbFormatting.TabIndex  = 1;
            this.rbFormatting.Text      = "Formatting Issue";

            // rbIdea
            this.rbIdea.AutoSize  = true;
            this.rbIdea.Location  = new Point(255, 24);
            this.rbIdea.Name      = "rbIdea";
            this.rbIdea.TabIndex  = 2;
            this.rbIdea.Text      = "Idea / Feature Request";

            // rbOther
            this.rbOther.AutoSize  = true;
            this.rbOther.Location  = new Point(420, 24);
            this.rbOther.Name      = "rbOther";
            this.rbOther.TabIndex  = 3;
            this.rbOther.Text      = "Other";

            // lblDescription
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 78);
            this.lblDescription.Name     = "lblDescription";
            this.lblDescription.Text     = "Description:";

            // txtDescription
            this.txtDescription.Location = new Point(12, 96);
            this.txtDescription.Multiline = true;
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.Name      = "txtDescription";
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size      = new Size(560, 180);
            this.txtDescription.TabIndex  = 1;

            // chkAttachSql
            this.chkAttachSql.AutoSize  = true;
            this.chkAttachSql.Checked   = true;
            this.chkAttachSql.CheckState = CheckState.Checked;
            this.chkAttachSql.Location  = new Point(12, 290);
            this.chkAttachSql.Name      = "chkAttachSql";
            this.chkAttachSql.TabIndex  = 2;
            this.chkAttachSql.Text      = "Include formatted SQL";

            // chkAttachProfile
            this.chkAttachProfile.AutoSize  = true;
            this.chkAttachProfile.Checked   = true;
            this.chkAttachProfile.CheckState = CheckState.Checked;
            this.chkAttachProfile.Location  = new Point(12, 316);
            this.chkAttachProfile.Name      = "chkAttachProfile";
            this.chkAttachProfile.TabIndex  = 3;
            this.chkAttachProfile.Text      = "Include current profile";

            // btnSend
            this.btnSend.Location = new Point(408, 350);
            this.btnSend.Name     = "btnSend";
            this.btnSend.Size     = new Size(164, 30);
            this.btnSend.TabIndex = 4;
            this.btnSend.Text     = "Send Mail";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click   += new EventHandler(this.btnSend_Click);

            // btnCancel
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location     = new Point(308, 350);
            this.btnCancel.Name         = "btnCancel";
            this.btnCancel.Size         = new Size(90, 30);
            this.btnCancel.TabIndex     = 5;
            this.btnCancel.Text         = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click       += new EventHandler(this.btnCancel_Click);

            // FeedbackForm
            this.AcceptButton          = this.btnSend;
            this.CancelButton          = this.btnCancel;
            this.AutoScaleDimensions   = new SizeF(7F, 15F);
            this.AutoScaleMode         = AutoScaleMode.Font;
            this.ClientSize            = new Size(586, 394);
            this.Controls.Add(this.grpType);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.chkAttachSql);
            this.Controls.Add(this.chkAttachProfile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle       = FormBorderStyle.FixedDialog;
            this.MaximizeBox           = false;
            this.MinimizeBox           = false;
            this.Name                  = "FeedbackForm";
            this.StartPosition         = FormStartPosition.CenterScreen;
            this.Text                  = "VelvoTec – Report Idea / Issue";

            this.grpType.ResumeLayout(false);
            this.grpType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // =========================================================
        // CONTROLS
        // =========================================================

        private GroupBox      grpType;
        private RadioButton   rbBug;
        private RadioButton   rbFormatting;
        private RadioButton   rbIdea;
        private RadioButton   rbOther;
        private Label         lblDescription;
        private TextBox       txtDescription;
        private CheckBox      chkAttachSql;
        private CheckBox      chkAttachProfile;
        private Button        btnSend;
        private Button        btnCancel;
    }
}
