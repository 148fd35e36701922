/*
 * Checks what the shared main window sets up and does from its own menus: the database file with
 * its tables and default rows, the about box, opening the help file in a viewer, and that
 * cancelling exit keeps the window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EmailSettings;
using Mono.Data.Sqlite;
using Xunit;

namespace RC_4H.Tests
{
    public class MainTests
    {
        [Fact]
        public void StartCreatesTheDatabaseWithItsTablesAndDefaultRows()
        {
            FrmMain main = App.Main;
            Assert.Equal(Language.LNG_Connect, App.Get<ToolStripItem>(main, "tsbConnect").Text);
            Assert.Equal("File", App.Get<ToolStripMenuItem>(main, "toolStripMenuItem1").Text);
            using (var db = new SqliteConnection("Data Source=" + App.StartupFile("data.sdf")))
            {
                db.Open();
                var tables = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table' ORDER BY name", db).ExecuteReader();
                string names = "";
                while (tables.Read()) names += tables.GetString(0) + " ";
                foreach (string table in new[] { "CS", "da1", "da2", "ReceiveT", "EmailT" })
                    Assert.Contains(table + " ", names);
                // Trimmed because the stored text may be padded.
                Assert.Equal("yyyy-MM-dd", new SqliteCommand("SELECT DateType FROM CS", db).ExecuteScalar().ToString().Trim());
                // SQLite returns the count as a 64-bit integer, hence 1L.
                Assert.Equal(1L, new SqliteCommand("SELECT count(*) FROM EmailT", db).ExecuteScalar());
            }
            Assert.Equal("HH:mm:ss", DataLogger.timetype);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            App.Click("aboutToolStripMenuItem");
            Form about = Application.OpenForms.OfType<FrmAbout>().Single();
            // Name and version are expected in the form's single label, on two lines.
            Assert.Equal("RC_4H" + Environment.NewLine + "1.0.0", about.Controls.OfType<Label>().Single().Text);
            about.Close();
        }

        [Fact]
        public void HelpOpensTheCompiledHelpFileInAViewer()
        {
            App.Main.ToString();
            // Copies the help file from the program's build folder into the startup folder,
            // overwriting any earlier copy.
            File.Copy(Path.Combine(Application.StartupPath, "../../../../src/RC_4H/bin/Debug/Help.chm"), App.StartupFile("Help.chm"), true);
            App.Click("helpToolStripMenuItem");
            // ProcessName can throw for a process that ends or cannot be read during the scan;
            // such a process counts as no match.
            Func<Process> viewer = () => Process.GetProcesses().FirstOrDefault(p => { try { return p.ProcessName == "xchm"; } catch (Exception) { return false; } });
            Assert.True(Ui.PumpUntil(() => viewer() != null, 10000));
            // Kills the viewer so it does not outlive the test.
            viewer().Kill();
            // The first four bytes must spell ITSF, the signature of a compiled help file.
            Assert.Equal("ITSF", new string(File.ReadAllBytes(App.StartupFile("Help.chm")).Take(4).Select(b => (char)b).ToArray()));
        }

        [Fact]
        public void ExitAsksAndCancelKeepsTheProgram()
        {
            FrmMain main = App.Main;
            // Cancel answers the exit question, so the program must stay open.
            Ui.Reset(DialogResult.Cancel);
            App.Click("toolStripMenuItem5");
            Assert.True(Ui.Saw(Language.LNG_ExitSaveWarm));
            Assert.False(main.IsDisposed);
            Assert.True(main.Visible);
        }
    }
}
