/*
 * A modal form whose multiline text box fills the window above a bottom bar of OK and Cancel
 * buttons. Each button's DialogResult closes the form and reports the choice, and the caller reads
 * textBox1 afterwards.
 */
using System.Windows.Forms;

namespace lanriZo.DataHawk.Core.TypeEditors
{
    /// <summary>
    /// Modal dialog that TextTypeEditor opens to edit a long text.
    /// </summary>
    public class TextEditor : Form
    {
        public TextBox textBox1;

        public TextEditor()
        {
            // AcceptsReturn and AcceptsTab keep Enter and Tab in the text instead of pressing OK
            // or moving the focus.
            textBox1 = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, AcceptsTab = true, WordWrap = false, Dock = DockStyle.Fill };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Text = "Text Editor";
            ClientSize = new System.Drawing.Size(490, 300);
            // Docking lays out the controls added later first, so the bottom panel takes its strip
            // and the text box fills the rest.
            Controls.Add(textBox1);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
