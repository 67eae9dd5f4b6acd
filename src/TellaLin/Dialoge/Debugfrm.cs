/*
 * Displays text in a form filled by one non-wrapping, fixed-width rich text box; each setDebugText
 * call replaces the box's whole content.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TellaLin.Dialoge
{
    public class Debugfrm : Form
    {
        private IContainer components;
        private RichTextBox debugText;

        public Debugfrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the builder's text at call time, so later appends show only after another call.
        /// </summary>
        public void setDebugText(StringBuilder sb)
        {
            debugText.Text = sb.ToString();
        }

        public void setDebugText(string s)
        {
            debugText.Text = s;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Debugfrm));
            debugText = new RichTextBox();
            SuspendLayout();
            // 
            // debugText
            // 
            debugText.Dock = DockStyle.Fill;
            debugText.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            debugText.Location = new Point(0, 0);
            debugText.Margin = new Padding(4, 5, 4, 5);
            debugText.Name = "debugText";
            debugText.Size = new Size(1200, 1034);
            debugText.TabIndex = 0;
            debugText.Text = "";
            debugText.WordWrap = false;
            // 
            // Debugfrm
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1200, 1034);
            Controls.Add(debugText);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 5, 4, 5);
            Name = "Debugfrm";
            Text = "Debugfrm";
            ResumeLayout(false);
        }
    }
}
