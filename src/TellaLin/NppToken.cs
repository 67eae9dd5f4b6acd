/*
 * Keeps per-token display data for formatted SQL, and ties profile buttons to the colors and texts
 * shown on the options form. NppToken holds a token's text and color, plus its length and position
 * in two encodings; the caller picks the encoding by passing a buffer-encoding number, where 0
 * selects ANSI and any other value selects UTF-8. Three flags record whether alignment spaces,
 * indent spaces or a line break were added to the token. ProfileButton wraps one form button: it
 * takes its profile color from the button's ForeColor and can repaint the form's controls with
 * that color. It also writes the button text into the matching copy-to-profile menu entry.
 */
using System.Drawing;
using System.Windows.Forms;
using Kbg.NppPluginNET.PluginInfrastructure;
using com.velvotec.api.options;
using com.velvotec.api;
using com.velvotec.api.beautifier;
using com.velvotec.api.enums;
using com.velvotec.api.tokens;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.debug;
using com.velvotec.utilities.java;
using TellaLin.Dialoge;
using TellaLin.Dialoge.Classes;
using TellaLin.Dictionaries;
using System.Runtime.ExceptionServices;
using System.Timers;
using System.Reflection.Emit;


namespace TellaLin
{
    public class NppToken
    {
        private string text;
        private int color;
        private int lengthANSI;
        private int lengthUTF8;
        private int positionUTF8;
        private int positionANSI;
        private bool addedAlignmnetSpaces;
        private bool addedIndentSpaces;
        private bool addedLinebreak;

        /// <summary>
        /// Only text and color are set here, so lengths and positions start at 0 and all three
        /// flags start false until their setters are called.
        /// </summary>
        public NppToken(string t, int c)
        {
            text = t;
            color = c;
        }

        public virtual string getText()
        {
            return text;
        }
        public virtual void setText(string s)
        {
            text = s;
        }
        public virtual int getColor()
        {
            return color;
        }
        /// <summary>
        /// The sbyte argument widens to int, so this setter can only store values from -128 to 127,
        /// while the constructor accepts any int.
        /// </summary>
        public virtual void setColor(sbyte b)
        {
            color = b;
        }

        private int getLengthANSI()
        {
            return lengthANSI;
        }

        /// <summary>
        /// Any nonzero encoding falls through to UTF-8: getLength(0) returns lengthANSI, while
        /// getLength(1) or getLength(65001) returns lengthUTF8.
        /// </summary>
        public virtual int getLength(int bufferEncoding)
        {
            if (bufferEncoding == 0)
            {
                return lengthANSI;
            }
            return lengthUTF8;
        }
        /// <summary>
        /// Uses the same encoding rule as getLength, so a token's position and length should both
        /// be set for the encoding the caller will later pass in.
        /// </summary>
        public virtual int getPosition(int bufferEncoding)
        {
            if (bufferEncoding == 0)
            {
                return positionANSI;
            }
            return positionUTF8;
        }

        public virtual void setLengthANSI(int i)
        {
            lengthANSI = i;
        }

        private int getLengthUTF8()
        {
            return lengthUTF8;
        }
        public virtual void setLengthUTF8(int i)
        {
            lengthUTF8 = i;
        }

        private int getPositionUTF8()
        {
            return positionUTF8;
        }
        public virtual void setPositionUTF8(int i)
        {
            positionUTF8 = i;
        }

        private int getPositionANSI()
        {
            return positionANSI;
        }
        public virtual void setPositionANSI(int i)
        {
            positionANSI = i;
        }

        public virtual bool isAddedAlignmnetSpaces()
        {
            return addedAlignmnetSpaces;
        }
        public virtual void setAddedAlignmnetSpaces(bool b)
        {
            addedAlignmnetSpaces = b;
        }

        public virtual bool isAddedIndentSpaces()
        {
            return addedIndentSpaces;
        }
        public virtual void setAddedIndentSpaces(bool b)
        {
            addedIndentSpaces = b;
        }

        public virtual bool isAddedLinebreak()
        {
            return addedLinebreak;
        }
        public virtual void setAddedLinebreak(bool b)
        {
            addedLinebreak = b;
        }
    }

    public class ProfileButton
    {
        public Button Button { get; set; }
        public int Id { get; set; }
        public string ButtonText { get; set; }
        /// <summary>
        /// The constructor always overwrites this Red initializer with the button's ForeColor, so
        /// Red is never the color once an instance exists.
        /// </summary>
        public Color GuiColor { get; set; } = Color.Red;
        frmMyDlg frm;

        /// <summary>
        /// p_button must not be null, because the constructor reads and writes its properties
        /// immediately.
        /// </summary>
        public ProfileButton(int p_id, string p_text, Button p_button, frmMyDlg p_frm)
        {
            Id = p_id;
            frm = p_frm;
            Button = p_button;
            ButtonText = p_text;

            Button.Text = p_text;
            // The border is drawn in the same color as the text, so a button's outline matches its
            // profile color.
            GuiColor = Button.ForeColor;
            Button.FlatAppearance.BorderColor = GuiColor;

            updateMenuItemProfileTexts();
        }


        /// <summary>
        /// Re-applies the border color and menu text so that a rename shows up on both the button
        /// and its menu entry.
        /// </summary>
        public void updateButtonText(string p_text)
        {
            ButtonText = p_text;
            Button.Text = ButtonText;
            Button.FlatAppearance.BorderColor = GuiColor;

            updateMenuItemProfileTexts();
        }

        /// <summary>
        /// Most controls take GuiColor, but the three flow-layout panels are set to a fixed
        /// Gainsboro whichever profile is active.
        /// </summary>
        public void activateProfileColorsAndTexts()
        {
            frm.localRadioButton.ForeColor = GuiColor;
            frm.teamRadioButton.ForeColor = GuiColor;
            frm.DBNumSpacesflowLayoutPanel.BackColor = Color.Gainsboro;

            frm.pinPreviewSQLCheckBox.ForeColor = GuiColor;
            frm.OnlyFormatPreviewcheckBox.ForeColor = GuiColor;
            frm.formatSQLButton.BackColor = GuiColor;
            frm.minifySQLButton.BackColor = GuiColor;

            frm.compactSELECTbutton.BackColor = GuiColor;
            frm.expandSELECTbutton.BackColor = GuiColor;
            frm.compactCondbutton.BackColor = GuiColor;
            frm.expandedCondbutton.BackColor = GuiColor;
            frm.compactCASEbutton.BackColor = GuiColor;
            frm.expandCASEbutton.BackColor = GuiColor;
            frm.DBlabel.ForeColor = GuiColor;
            frm.GeneralIndentLabel.ForeColor = GuiColor;
            frm.inputSQLLabel.ForeColor = GuiColor;
            frm.outputSQLLabel2.ForeColor = GuiColor;
            frm.searchButton.ForeColor = GuiColor;
            frm.searchResetButton.ForeColor = GuiColor;
            frm.inputSQLflowLayoutPanel.BackColor = Color.Gainsboro;
            frm.outputSQLflowLayoutPanel.BackColor = Color.Gainsboro;
            frm.profileManageToolStripMenuItem.ForeColor = GuiColor;
            frm.teamStripMenuItem.ForeColor = GuiColor;
            frm.toolsStripMenuItem.ForeColor = GuiColor;
            frm.undoButton1.ForeColor = GuiColor;
            frm.settingsMenuToolStripMenuItem.ForeColor = GuiColor;
            // Requests a redraw of the tab control after the color changes.
            frm.optionTabControl.Invalidate();

            updateMenuItemProfileTexts();
        }

        /// <summary>
        /// Ids 1 to 5 each map to one copy-to-profile menu item. Any other Id falls through the
        /// switch and leaves every menu text unchanged.
        /// </summary>
        private void updateMenuItemProfileTexts()
        {
            switch (Id)
            {
                case 1:
                    frm.copytoProfile1ToolStripMenuItem.Text = ButtonText;
                    break;
                case 2:
                    frm.copytoProfile2ToolStripMenuItem.Text = ButtonText;
                    break;
                case 3:
                    frm.copytoProfile3ToolStripMenuItem.Text = ButtonText;
                    break;
                case 4:
                    frm.copytoProfile4ToolStripMenuItem.Text = ButtonText;
                    break;
                case 5:
                    frm.copytoProfile5ToolStripMenuItem.Text = ButtonText;
                    break;
            }
        }
    }
}
