/*
 * Modal type editor that shows the value in a TextEditor dialog centred on its parent. It returns
 * the edited text on OK and the original value otherwise.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanriZo.DataHawk.Core.TypeEditors
{
    public class TextTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;       
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (TextEditor dlg = new TextEditor())
            {
                dlg.StartPosition = FormStartPosition.CenterParent;

                // The cast throws InvalidCastException for values that are not strings. A null
                // value shows as empty text.
                dlg.textBox1.Text = (string)value;

                if (dlg.ShowDialog() == DialogResult.OK )
                {
                    return dlg.textBox1.Text;
                }
                return value;
            }
        }
    }
}
