/*
 * Property-grid type editor that opens a modal open-file dialog. It returns the chosen path on OK
 * and the original value otherwise.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System;

namespace lanriZo.DataHawk.Core.TypeEditors
{
    public class FileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;       
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Only string values get the text-file filter. A non-empty path also sets the
                // starting folder, so C:\data\a.txt opens in C:\data. Other value types open with
                // no filter.
                if (value is string)
                {
                    dlg.Filter = "Text Files (*.txt)|*.txt";
                    if (!string.IsNullOrEmpty(value as string))
                        dlg.InitialDirectory = new FileInfo(value as string).DirectoryName;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.FileName;
                }
                return value;
            }
        }
    }
}
