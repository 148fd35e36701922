/*
 * Tests the email and system settings form. Values entered there are saved to data.sdf. Restart
 * clears the in-memory copies and reconnects, so only stored values come back. Reset writes the
 * default system settings and empties the recipient table before restarting. Tests that save data
 * call Reset in finally, so later tests start from the defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EmailSettings;
using Mono.Data.Sqlite;
using Xunit;

namespace RC_4H.Tests
{
    public class SettingsTests
    {
        static frmEmailSet Open()
        {
            App.Click("tsbEmailSet");
            frmEmailSet set = Application.OpenForms.OfType<frmEmailSet>().Last();
            // Last picks the form just opened, and the second tab is selected before use.
            set.TabControl1.SelectedTab = set.TabPage2;
            return set;
        }

        /// <summary>What the program reads from data.sdf when it starts again.</summary>
        static void Restart()
        {
            // The connection is closed first, so ConnDataBase opens it again and rereads the
            // settings.
            DataLogger.DisConnectDB();
            DataLogger.EAlist.Clear();
            DataLogger.DataTable2.Clear();
            DataLogger.autoupload = DataLogger.synchronous = false;
            // Nulling these fields means any value seen after the reload came from the database.
            DataLogger.datetype = DataLogger.timetype = DataLogger.CurrentEmailSettings.smtp = null;
            // A successful reconnect is expected to return 0.
            Assert.Equal(0, DataLogger.ConnDataBase());
        }

        static void Reset()
        {
            // Puts the CS row back to the defaults the start-up test expects and removes all
            // stored recipients.
            DataLogger.UpDateCS("UPDATE CS SET AutoUpLoad=0, Cs_data=0, DateType='yyyy-MM-dd', TimeType='HH:mm:ss'");
            DataLogger.WriteDT("DELETE FROM ReceiveT");
            Restart();
        }

        [Fact]
        public void SystemAndEmailSettingsAreSavedAndReadBackAfterARestart()
        {
            App.Main.ToString();
            try
            {
                frmEmailSet set = Open();
                set.chkUpload.Checked = true;
                set.chkClock.Checked = true;
                set.rbtnDDefine.Checked = true;
                set.txtDDdfine.Text = "dd/MM/yyyy";
                Ui.Reset();
                // button1_Click saves the system settings and btnok the email settings, so two
                // success messages are expected.
                App.Call(set, "button1_Click", null, EventArgs.Empty);
                set.txtSmtp.Text = "127.0.0.1";
                set.txtEmail.Text = "logger@example.com";
                set.txtPassword.Text = set.txtReWrite.Text = "secret";
                set.txtTopic.Text = "Report";
                // Only attachment item 2 is checked; after the reload the asserts expect it as
                // chk5, with chk4 off.
                set.clstAttachment.SetItemChecked(2, true);
                set.btnok.PerformClick();
                Assert.Equal(2, Ui.Shown.Count(t => t == Language.LNG_SaveSuccess));
                set.Close();

                Restart();
                Assert.True(DataLogger.autoupload);
                Assert.True(DataLogger.synchronous);
                Assert.Equal("dd/MM/yyyy", DataLogger.datetype);
                Assert.Equal("127.0.0.1", DataLogger.CurrentEmailSettings.smtp);
                Assert.True(DataLogger.CurrentEmailSettings.chk5);
                Assert.False(DataLogger.CurrentEmailSettings.chk4);
                set = Open();
                Assert.Equal("dd/MM/yyyy", set.txtDDdfine.Text);
                Assert.True(set.chkUpload.Checked);
                set.Close();
            }
            finally
            {
                Reset();
            }
        }

        [Fact]
        public void BadFormatsAndMismatchedPasswordsAreRefused()
        {
            App.Main.ToString();
            frmEmailSet set = Open();
            set.rbtnTDefine.Checked = true;
            set.txtTDefine.Text = "qq";
            Ui.Reset();
            App.Call(set, "button1_Click", null, EventArgs.Empty);
            Assert.True(Ui.Saw(Language.LNG_DateFormatErr));
            // The time format goes back to the default, so only the date format is judged next.
            set.rbtnTDefault.Checked = true;
            set.rbtnDDefine.Checked = true;
            // This date format with a stray quote is expected to fail with the save error, not the
            // format message.
            set.txtDDdfine.Text = "yyyy'";
            Ui.Reset();
            App.Call(set, "button1_Click", null, EventArgs.Empty);
            Assert.True(Ui.Saw(Language.LNG_SaveError));
            set.txtSmtp.Text = "127.0.0.1";
            set.txtEmail.Text = "logger@example.com";
            set.txtPassword.Text = "one";
            set.txtReWrite.Text = "two";
            set.btnok.PerformClick();
            Assert.True(Ui.Saw(Language.LNG_PasswordError));
            set.Close();
            // Nothing was saved, so after the reload the time format is the default and smtp is
            // empty; this test needs no Reset.
            Restart();
            Assert.Equal("HH:mm:ss", DataLogger.timetype);
            Assert.Equal("", DataLogger.CurrentEmailSettings.smtp);
        }

        [Fact]
        public void RecipientsAreAddedOnceWithValidAddressesAndAtMostThreeChecked()
        {
            App.Main.ToString();
            try
            {
                frmEmailSet set = Open();
                Ui.Reset();
                // Two Add clicks use up these four inputs. The prompt comes back after the invalid
                // and the duplicate address, and the null cancels it, so one address is added.
                foreach (string input in new[] { "a@example.com", "not an address", "a@example.com", null })
                    Ui.Inputs.Enqueue(input);
                set.btnAdd.PerformClick();
                set.btnAdd.PerformClick();
                Assert.True(Ui.Saw(Language.LNG_EAddressError));
                Assert.True(Ui.Saw(Language.LNG_Rename));
                foreach (string address in new[] { "b@example.com", "c@example.com", "d@example.com" })
                {
                    Ui.Inputs.Enqueue(address);
                    set.btnAdd.PerformClick();
                }
                // Checking a fourth item is refused with a message, leaving three checked.
                for (int i = 0; i < 4; i++)
                    set.clstReceive.SetItemChecked(i, true);
                Assert.True(Ui.Saw(Language.LNG_MaximumAddress));
                Assert.Equal(3, set.clstReceive.CheckedItems.Count);
                set.Close();

                Restart();
                // Recipients come back in the order added, with their checked state.
                Assert.Equal(new[] { "a@example.com", "b@example.com", "c@example.com", "d@example.com" }, DataLogger.EAlist.Select(e => e.email));
                Assert.Equal(3, DataLogger.EAlist.Count(e => e.chk));
            }
            finally
            {
                Reset();
            }
        }

        [Fact]
        public void BackupWritesACopyAndRestoreBringsItBack()
        {
            App.Main.ToString();
            // A new file name on each run means no earlier backup sits at this path.
            string backup = "/tmp/rc4h-backup-" + Guid.NewGuid().ToString("N") + ".sdf";
            Ui.Reset();
            Ui.FileName = backup;
            App.Click("backupToolStripMenuItem");
            Assert.True(Ui.PumpUntil(() => Ui.Saw(Language.LNG_Backup + Language.LNG_Success), 5000));
            using (var db = new SqliteConnection("Data Source=" + backup))
            {
                db.Open();
                Assert.Equal("yyyy-MM-dd", new SqliteCommand("SELECT DateType FROM CS", db).ExecuteScalar().ToString().Trim());
            }
            Ui.Reset();
            Ui.FileName = backup;
            // Backing up again over the same file must also succeed.
            App.Click("backupToolStripMenuItem");
            Assert.True(Ui.PumpUntil(() => Ui.Saw(Language.LNG_Backup + Language.LNG_Success), 5000), string.Join("|", Ui.Shown));
            try
            {
                // Changes the live date format so the restore has something to undo.
                Assert.True(DataLogger.UpDateCS("UPDATE CS SET DateType='yyyy.MM.dd' where num=1"));
                // No answers the restore question, so nothing may be restored.
                Ui.Reset(DialogResult.No);
                Ui.FileName = backup;
                App.Click("returnToolStripMenuItem");
                Assert.True(Ui.PumpUntil(() => Ui.Saw(Language.LNG_BackPrompt), 5000));
                Ui.Pump(500);
                Assert.False(Ui.Saw(Language.LNG_Return + Language.LNG_Success));
                Ui.Reset(DialogResult.Yes);
                Ui.FileName = backup;
                App.Click("returnToolStripMenuItem");
                // Yes restores, bringing back the date format saved in the backup.
                Assert.True(Ui.PumpUntil(() => Ui.Saw(Language.LNG_Return + Language.LNG_Success), 5000));
                Assert.Equal("yyyy-MM-dd", DataLogger.datetype);
            }
            finally
            {
                Reset();
            }
        }
    }
}
