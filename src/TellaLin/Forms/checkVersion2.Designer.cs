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
            this.check32BitVersionButton = new System.Windows.Forms.Button();
            this.downloadButton = new System.Windows.Forms.Button();
            this.currentVersionlabel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.seeHistorybutton = new System.Windows.Forms.Button();
            this.server32bitVersionTextBox = new System.Windows.Forms.TextBox();
            this.currentVersionTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.progbar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // check32BitVersionButton
            // 
            this.check32BitVersionButton.AutoSize = true;
            this.check32BitVersionButton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.check32BitVersionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.check32BitVersionButton.Location = new System.Drawing.Point(87, 277);
            this.check32BitVersionButton.Margin = new System.Windows.Forms.Padding(6);
            this.check32BitVersionButton.Name = "check32BitVersionButton";
            this.check32BitVersionButton.Padding = new System.Windows.Forms.Padding(4);
            this.check32BitVersionButton.Size = new System.Drawing.Size(300, 60);
            this.check32BitVersionButton.TabIndex = 13;
            this.check32BitVersionButton.Text = "Check Server Version";
            this.check32BitVersionButton.UseVisualStyleBackColor = false;
            this.check32BitVersionButton.Click += new System.EventHandler(this.check32BitVersionButton_Click);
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
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click_1);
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
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.BackColor = System.Drawing.Color.Beige;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Location = new System.Drawing.Point(87, 516);
            this.button1.Margin = new System.Windows.Forms.Padding(6);
            this.button1.Name = "button1";
            this.button1.Padding = new System.Windows.Forms.Padding(4);
            this.button1.Size = new System.Drawing.Size(300, 60);
            this.button1.TabIndex = 23;
            this.button1.Text = "Install Instructions";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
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
            this.seeHistorybutton.Click += new System.EventHandler(this.button1_Click);
            // 
            // server32bitVersionTextBox
            // 
            this.server32bitVersionTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.server32bitVersionTextBox.Enabled = false;
            this.server32bitVersionTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.server32bitVersionTextBox.Location = new System.Drawing.Point(436, 200);
            this.server32bitVersionTextBox.Margin = new System.Windows.Forms.Padding(20, 6, 6, 6);
            this.server32bitVersionTextBox.Name = "server32bitVersionTextBox";
            this.server32bitVersionTextBox.Size = new System.Drawing.Size(271, 39);
            this.server32bitVersionTextBox.TabIndex = 16;
            this.server32bitVersionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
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
            this.Controls.Add(this.button1);
            this.Controls.Add(this.currentVersionlabel);
            this.Controls.Add(this.check32BitVersionButton);
            this.Controls.Add(this.currentVersionTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.server32bitVersionTextBox);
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

        private System.Windows.Forms.Button check32BitVersionButton;
        private System.Windows.Forms.Button downloadButton;
        private System.Windows.Forms.Label currentVersionlabel;
        private System.Windows.Forms.TextBox server32bitVersionTextBox;
        private System.Windows.Forms.TextBox currentVersionTextBox;
        private System.Windows.Forms.Button seeHistorybutton;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progbar;
        private System.Windows.Forms.Label label1;
    }
}
