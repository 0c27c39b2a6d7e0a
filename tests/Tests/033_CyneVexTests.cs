/*
 * Drives the library's file and folder dialogs through real Windows Forms windows. A timer started
 * before the blocking call finds the modal dialog once it opens, fills its file name box and
 * presses a button by its caption. The tests run only when an X display is set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RenbeTro;
using Xunit;

namespace Tests
{
    /// <summary>Runs only with an X display (for example under xvfb-run); skipped otherwise.</summary>
    public sealed class DisplayFactAttribute : FactAttribute
    {
        public DisplayFactAttribute()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                Skip = "needs an X display (run under xvfb-run)";
        }
    }

    public class CyneVexTests
    {
        // Answers the next dialog that opens: types fileName into its file name box (when given)
        // and clicks the named button.
        private static Timer Answer(string fileName, string button)
        {
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Only a modal form counts as the dialog; the timer stops on the first one, so
                    // it answers just once.
                    if (!form.Modal)
                        continue;
                    timer.Stop();
                    foreach (Control c in form.Controls)
                        if (fileName != null && c is ComboBox box && box.DropDownStyle != ComboBoxStyle.DropDownList && box.Text == "")
                            box.Text = fileName;
                    foreach (Control c in form.Controls)
                        if (c is Button b && b.Text == button)
                            b.PerformClick();
                    return;
                }
            };
            timer.Start();
            return timer;
        }

        [DisplayFact]
        public void OpenMultipleFilesDlgColl_ReturnsCountAndPickedFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cynevex-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "roads.shp"), "");
            string[] files = new string[4];

            // The timer starts before the dialog call because that call blocks until the dialog
            // closes; disposing it afterwards stops it if it never fired.
            using (Answer("roads.shp", "Open"))
            {
                int count = CyneVex.OpenMultipleFilesDlgColl(dir, "Shapefiles (*.shp)|*.shp", "Pick", true, files);
                Assert.Equal(1, count);
            }
            Assert.Equal(Path.Combine(dir, "roads.shp"), files[0]);
            // Four slots are passed, and one picked file fills only the first.
            Assert.Null(files[1]);
        }

        [DisplayFact]
        public void OpenBrowserForFolderDlg_CancelGivesEmptyNotRootFolder()
        {
            // Cancelling must give an empty string, not the starting folder.
            using (Answer(null, "Cancel"))
                Assert.Equal("", CyneVex.OpenBrowserForFolderDlg("Pick a folder", Path.GetTempPath()));
        }
    }
}
