using System;
using System.IO;
using System.Windows.Forms;

/// The RenbeTro namespace provides access to File and Folder handling dialog boxes
namespace RenbeTro
{
    /// <summary>
    /// Stateless static helpers; each call builds and shows a new modal dialog, so calls should
    /// come from the UI thread.
    /// </summary>
    public class CyneVex
    {
        // FILES - return multiple values within a Collection (an Array and a count)
        /** 
         * <summary> 
         * The OpenMultipleFilesDlgColl method opens a browser window of type: sFileType (which can specify multiple
         * file types, e.g., "Shapefiles (*.shp)|*.shp|All Files (*.*)|*.*" with a Prompt: sPrompt where multiple selects,
         * if allowed by: mSelect, are determined by the Shift and Control keys
         * 
         * <para /> 
         * Returns value: int <para />
         * Values: String[] <para />
         * 
         * <para /> 
         * Requires: <para />
         * using System;<para />
         * using System.Collections.Generic; <para />
         * using System.IO; <para />
         * using System.Windows.Forms;
         * 
         * <para /> 
         * AuthTags: #ExtensionsDlgs #Dialogs #File #Folder #MultipleFiles #B10.1:CS
         * 
         * <para /> 
         * </summary>
         * <https://msdn.microsoft.com/en-us/library/system.windows.forms.openfiledialog.aspx
         * https://msdn.microsoft.com/en-us/library/system.windows.forms.dialogresult.aspx /> 
         */
        public static int OpenMultipleFilesDlgColl(string sPath, string sFileType, string sPrompt, bool mSelect, string[] filesArr)
        {
            // The dialog is not disposed after use, and it is built afresh on every call, so no
            // filter or title carries over between calls.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = sPath;
            openFileDialog1.Filter = sFileType;
            openFileDialog1.Title = sPrompt;
            openFileDialog1.Multiselect = mSelect;  // Only select single input (if not mSelect)

            int i = 0;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)  // result=DialogResult.OK refers to System.Windows.Forms.DialogResult
            {
                foreach (String file in openFileDialog1.FileNames)
                { 
                    // filesArr is written from index 0 with no bounds check, so the caller must
                    // size it for every file the user may pick; one slot is enough when mSelect is
                    // false, otherwise a larger selection throws IndexOutOfRangeException.
                    filesArr[i] = file;
                    i = i + 1;
                }
            }
            // The count of names written into filesArr, and 0 when the dialog is cancelled, so
            // entries at or past this index are left as they were and must be ignored.
            return i; 
        }

        /// <summary> 
        /// The OpenMultipleFilesDlg method opens a browser window of type: sFileType (which can specify multiple
        /// file types, e.g., "Shapefiles (*.shp)|*.shp|All Files (*.*)|*.*" with a Prompt: sPrompt where multiple selects,
        /// if allowed by: mSelect, are determined by the Shift and Control keys
        /// 
        /// <para /> 
        /// Returns value: string
        /// Values: String of Selected Multiple Files delimited by sepChar
        /// 
        /// <para /> 
        /// Requires:
        /// using System;
        /// using System.Collections.Generic;
        /// using System.IO;
        /// using System.Windows.Forms;
        /// 
        /// <para /> 
        /// AuthTags: #ExtensionsDlgs #Dialogs #File #Folder #MultipleFiles #B10.1:CS
        /// 
        /// <para /> 
        /// </summary>
        ///  <https://msdn.microsoft.com/en-us/library/system.windows.forms.openfiledialog.aspx
        ///  https://msdn.microsoft.com/en-us/library/system.windows.forms.dialogresult.aspx /> 
        public static string OpenMultipleFilesDlg(string sPath, string sFileType, string sPrompt, bool mSelect, String sepChar)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            String files = ""; 
            openFileDialog1.InitialDirectory = sPath;
            openFileDialog1.Filter = sFileType;
            openFileDialog1.Title = sPrompt;
            openFileDialog1.Multiselect = mSelect;  // Only select single input (if not mSelect)

            if (openFileDialog1.ShowDialog() == DialogResult.OK) 
            {
                foreach (String file in openFileDialog1.FileNames)  // Foreach, then delimit appropriately
                { 
                    // Put all the file names in files, separated by separator character of choice
                    if (files == "") 
                    {
                        files = file;
                    }
                    else
                    { 
                        // The separator is inserted unchanged, so a separator that can occur
                        // inside a path will make the joined string impossible to split back into
                        // the same names.
                        files = files + sepChar + file;
                    }
                }
            }
            // Empty when the dialog is cancelled, so callers can test for "" to detect no
            // selection.
            return files;  // return delimited files
        }

        // FOLDERS - return single value & note the use of the Folder-Browser dialog
        /** 
         * <summary> 
         * The OpenBrowserForFolderDlg method opens a Folder browser window with Description: sDescription that defaults to: sRootFolder
         * 
         * <para /> 
         * Returns value: string
         * Values: path of the Selected Folder
         * 
         * <para /> 
         * Requires:
         * using System;
         * using System.Collections.Generic;
         * using System.IO;
         * using System.Windows.Forms;
         * 
         * <para /> 
         * AuthTags: #ExtensionsDlgs #Dialogs #File #Folder #MultipleFiles #B10.1:CS
         * 
         * <para /> 
         * </summary>
         * <https://msdn.microsoft.com/en-us/library/system.windows.forms.folderbrowserdialog(v=vs.100).aspx /> 
         */
        public static string OpenBrowserForFolderDlg(string sDescription, string sRootFolder)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            String folderName = ""; 
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = sDescription;  // The dialog box displays this text above the tree view control in the dialog box
            // Setting SelectedPath before ShowDialog preselects sRootFolder; it is not a root
            // limit, so the user can still browse above it.
            folderBrowserDialog1.SelectedPath = sRootFolder;  // Folder selected when the dialog opens
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)  // result=DialogResult.OK refers to System.Windows.Forms.DialogResult
            {
                folderName = folderBrowserDialog1.SelectedPath;
            }
            // Empty when the user cancels, never sRootFolder, even though the dialog opened on
            // that folder.
            return folderName;  // return selected folder
        }
    }
}
