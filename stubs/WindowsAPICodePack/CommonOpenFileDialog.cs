// Stand-in for the WindowsAPICodePack package (not served by the registry): only what the editor's
// MainWindow calls. It hands the work on to WPF's own OpenFolderDialog and OpenFileDialog.
using System;
using Microsoft.Win32;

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
        public bool IsFolderPicker { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// The chosen folder, or file when IsFolderPicker is false.
        /// </summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                var folderDialog = new OpenFolderDialog { Title = Title };
                return Result(folderDialog.ShowDialog(), folderDialog.FolderName);
            }

            var fileDialog = new OpenFileDialog { Title = Title };
            return Result(fileDialog.ShowDialog(), fileDialog.FileName);
        }

        private CommonFileDialogResult Result(bool? shown, string name)
        {
            if (shown != true)
            {
                return CommonFileDialogResult.Cancel;
            }

            FileName = name;
            return CommonFileDialogResult.Ok;
        }

        public void Dispose()
        {
        }
    }
}
