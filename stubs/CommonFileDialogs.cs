// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (the Windows API Code Pack's file dialogs),
// which no registry serves. It hands on to Windows Forms' OpenFileDialog, SaveFileDialog and
// FolderBrowserDialog.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>
    /// Each dialog's ShowDialog builds the matching Windows Forms dialog, turns OK into Ok and
    /// every other result into Cancel, and copies the chosen path or paths into FileName and
    /// FileNames. Filters become a Windows Forms filter string: a filter made as ("Audio", "*.mp3,
    /// .wav") keeps the extensions mp3 and wav and gives "Audio|*.mp3;*.wav".
    /// </summary>
    public enum CommonFileDialogResult { None, Ok, Cancel }

    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            Extensions = extensionList.Split(',', ';').Select(e => e.Trim().TrimStart('*', '.')).ToList();
        }

        public string DisplayName { get; }

        public List<string> Extensions { get; }

        internal string ToFilter()
        {
            string patterns = string.Join(";", Extensions.Select(e => "*." + e));
            return DisplayName + "|" + patterns;
        }
    }

    public abstract class CommonFileDialog
    {
        public bool AddToMostRecentlyUsedList { get; set; }

        public string FileName { get; protected set; }

        public List<CommonFileDialogFilter> Filters { get; } = new List<CommonFileDialogFilter>();

        protected string Filter
        {
            get { return string.Join("|", Filters.Select(f => f.ToFilter())); }
        }

        protected static CommonFileDialogResult Result(DialogResult result)
        {
            return result == DialogResult.OK ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
        }

        public abstract CommonFileDialogResult ShowDialog();
    }

    public class CommonOpenFileDialog : CommonFileDialog
    {
        public bool Multiselect { get; set; }

        public bool IsFolderPicker { get; set; }

        public IEnumerable<string> FileNames { get; private set; } = new string[0];

        public override CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                // Like the shell's dialog, it opens at the current folder.
                using (var dialog = new FolderBrowserDialog { SelectedPath = Environment.CurrentDirectory })
                {
                    var result = Result(dialog.ShowDialog());
                    FileName = dialog.SelectedPath;
                    FileNames = new[] { FileName };
                    return result;
                }
            }
            using (var dialog = new OpenFileDialog { Multiselect = Multiselect, Filter = Filter })
            {
                var result = Result(dialog.ShowDialog());
                FileName = dialog.FileName;
                FileNames = dialog.FileNames;
                return result;
            }
        }
    }

    public class CommonSaveFileDialog : CommonFileDialog
    {
        public string DefaultFileName { get; set; }

        public string DefaultExtension { get; set; }

        public bool AlwaysAppendDefaultExtension { get; set; }

        public override CommonFileDialogResult ShowDialog()
        {
            using (var dialog = new SaveFileDialog { FileName = DefaultFileName, Filter = Filter, DefaultExt = (DefaultExtension ?? "").TrimStart('.'), AddExtension = true })
            {
                var result = Result(dialog.ShowDialog());
                FileName = dialog.FileName;
                return result;
            }
        }
    }
}
