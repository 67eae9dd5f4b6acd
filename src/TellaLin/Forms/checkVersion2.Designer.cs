namespace TellaLin.Forms
{
    partial class checkVersion2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(checkVersion2));
            this.checkServerVersionButton = new System.Windows.Forms.Button();
            this.downloadButton = new System.Windows.Forms.Button();
            this.currentVersionlabel = new System.Windows.Forms.Label();
            this.installInstructionsButton = new System.Windows.Forms.Button();
            this.seeHistorybutton = new System.Windows.Forms.Button();
            this.serverVersionTextBox = new System.Windows.Forms.TextBox();
            this.currentVersionTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.progbar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkServerVersionButton
            // 
            this.checkServerVersionButton.AutoSize = true;
            this.checkServerVersionButton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.checkServerVersionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkServerVersionButton.Location = new System.Drawing.Point(87, 277);
            this.checkServerVersionButton.Margin = new System.Windows.Forms.Padding(6);
            this.checkServerVersionButton.Name = "checkServerVersionButton";
            this.checkServerVersionButton.Padding = new System.Windows.Forms.Padding(4);
            this.checkServerVersionButton.Size = new System.Drawing.Size(300, 60);
            this.checkServerVersionButton.TabIndex = 13;
            this.checkServerVersionButton.Text = "Check Server Version";
            this.checkServerVersionButton.UseVisualStyleBackColor = false;
            this.checkServerVersionButton.Click += new System.EventHandler(this.checkServerVersionButton_Click);
            // 
            // downloadButton
            // 
            this.downloadButton.AutoSize = true;
            this.downloadButton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.downloadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.downloadButton.Location = new System.Drawing.Point(86, 349);
            this.downloadButton.Margin = new System.Windows.Forms.Padding(6);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Padding = new System.Windows.Forms.Padding(4);
            this.downloadButton.Size = new System.Drawing.Size(301, 60);
            this.downloadButton.TabIndex = 11;
            this.downloadButton.Text = "Download Server Version";
            this.downloadButton.UseVisualStyleBackColor = false;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // currentVersionlabel
            // 
            this.currentVersionlabel.AutoSize = true;
            this.currentVersionlabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentVersionlabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.currentVersionlabel.Location = new System.Drawing.Point(430, 49);
            this.currentVersionlabel.Margin = new System.Windows.Forms.Padding(6);
            this.currentVersionlabel.Name = "currentVersionlabel";
            this.currentVersionlabel.Size = new System.Drawing.Size(188, 32);
            this.currentVersionlabel.TabIndex = 14;
            this.currentVersionlabel.Text = "Installed Version";
            this.currentVersionlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // installInstructionsButton
            // 
            this.installInstructionsButton.AutoSize = true;
            this.installInstructionsButton.BackColor = System.Drawing.Color.Beige;
            this.installInstructionsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installInstructionsButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.installInstructionsButton.Location = new System.Drawing.Point(87, 516);
            this.installInstructionsButton.Margin = new System.Windows.Forms.Padding(6);
            this.installInstructionsButton.Name = "installInstructionsButton";
            this.installInstructionsButton.Padding = new System.Windows.Forms.Padding(4);
            this.installInstructionsButton.Size = new System.Drawing.Size(300, 60);
            this.installInstructionsButton.TabIndex = 23;
            this.installInstructionsButton.Text = "Install Instructions";
            this.installInstructionsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.installInstructionsButton.UseVisualStyleBackColor = false;
            this.installInstructionsButton.Click += new System.EventHandler(this.installInstructionsButton_Click);
            // 
            // seeHistorybutton
            // 
            this.seeHistorybutton.AutoSize = true;
            this.seeHistorybutton.BackColor = System.Drawing.Color.Beige;
            this.seeHistorybutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.seeHistorybutton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.seeHistorybutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.seeHistorybutton.Location = new System.Drawing.Point(87, 588);
            this.seeHistorybutton.Margin = new System.Windows.Forms.Padding(6);
            this.seeHistorybutton.Name = "seeHistorybutton";
            this.seeHistorybutton.Padding = new System.Windows.Forms.Padding(4);
            this.seeHistorybutton.Size = new System.Drawing.Size(300, 60);
            this.seeHistorybutton.TabIndex = 22;
            this.seeHistorybutton.Text = "History";
            this.seeHistorybutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.seeHistorybutton.UseVisualStyleBackColor = false;
            this.seeHistorybutton.Click += new System.EventHandler(this.seeHistorybutton_Click);
            // 
            // serverVersionTextBox
            // 
            this.serverVersionTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.serverVersionTextBox.Enabled = false;
            this.serverVersionTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverVersionTextBox.Location = new System.Drawing.Point(436, 200);
            this.serverVersionTextBox.Margin = new System.Windows.Forms.Padding(20, 6, 6, 6);
            this.serverVersionTextBox.Name = "serverVersionTextBox";
            this.serverVersionTextBox.Size = new System.Drawing.Size(271, 39);
            this.serverVersionTextBox.TabIndex = 16;
            this.serverVersionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // currentVersionTextBox
            // 
            this.currentVersionTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.currentVersionTextBox.Enabled = false;
            this.currentVersionTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentVersionTextBox.Location = new System.Drawing.Point(436, 93);
            this.currentVersionTextBox.Margin = new System.Windows.Forms.Padding(6);
            this.currentVersionTextBox.Name = "currentVersionTextBox";
            this.currentVersionTextBox.Size = new System.Drawing.Size(271, 39);
            this.currentVersionTextBox.TabIndex = 15;
            this.currentVersionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Window;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(79, 40);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(277, 41);
            this.label3.TabIndex = 23;
            this.label3.Text = "Check for Updates";
            // 
            // progbar
            // 
            this.progbar.Location = new System.Drawing.Point(436, 277);
            this.progbar.Margin = new System.Windows.Forms.Padding(20, 6, 6, 6);
            this.progbar.Name = "progbar";
            this.progbar.Size = new System.Drawing.Size(271, 60);
            this.progbar.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(430, 156);
            this.label1.Margin = new System.Windows.Forms.Padding(6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 32);
            this.label1.TabIndex = 24;
            this.label1.Text = "Server Version";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkVersion2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(811, 748);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.seeHistorybutton);
            this.Controls.Add(this.installInstructionsButton);
            this.Controls.Add(this.currentVersionlabel);
            this.Controls.Add(this.checkServerVersionButton);
            this.Controls.Add(this.currentVersionTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.serverVersionTextBox);
            this.Controls.Add(this.downloadButton);
            this.Controls.Add(this.progbar);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "checkVersion2";
            this.Text = "VelvoTec Check Version";
            this.Load += new System.EventHandler(this.checkVersion2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button checkServerVersionButton;
        private System.Windows.Forms.Button downloadButton;
        private System.Windows.Forms.Label currentVersionlabel;
        private System.Windows.Forms.TextBox serverVersionTextBox;
        private System.Windows.Forms.TextBox currentVersionTextBox;
        private System.Windows.Forms.Button seeHistorybutton;
        private System.Windows.Forms.Button installInstructionsButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progbar;
        private System.Windows.Forms.Label label1;
    }
}
