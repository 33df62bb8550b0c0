// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (not served; its dialogs are Windows shell
// COM): the folder picker that GarleRel calls, handed on to WinForms' FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public class CommonOpenFileDialog : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        // Only folder picking is stood in for.
        public bool IsFolderPicker { get; set; }

        public string Title { get; set; }

        public string FileName
        {
            get { return dialog.SelectedPath; }
        }

        public CommonFileDialogResult ShowDialog()
        {
            dialog.Description = Title;
            return dialog.ShowDialog() == DialogResult.OK ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
