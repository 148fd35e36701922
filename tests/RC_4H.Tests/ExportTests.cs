/*
 * Runs the main window's export and email commands end to end. Each export writes a file through
 * the save dialog that Ui answers. The email tests catch mail with a local Python smtpd debugging
 * server and search what it prints. The email tests change static DataLogger settings and
 * recipients that all tests share, so they copy them first and put them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EmailSettings;
using Xunit;

namespace RC_4H.Tests
{
    public class ExportTests
    {
        /// <summary>A local SMTP server (Python's smtpd) that prints every message it receives.</summary>
        class SmtpServer : IDisposable
        {
            /// <summary>
            /// The python3 server process; Dispose kills it, so a server lives only as long as its
            /// using block.
            /// </summary>
            Process process;
            StringBuilder output = new StringBuilder();

            public SmtpServer()
            {
                // -u keeps Python's output unbuffered, so each mail line reaches the handler as
                // soon as it is printed. Both streams are redirected and both are read, so neither
                // pipe can fill and stall the server.
                process = Process.Start(new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:25") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                // Lines arrive on a thread-pool thread, so the appends and the Text getter lock
                // the same builder.
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // Gives the server a second to bind port 25 before any test sends mail.
                System.Threading.Thread.Sleep(1000);
            }

            /// <summary>
            /// Returns a snapshot of everything printed so far; callers pump first so the message
            /// has been printed.
            /// </summary>
            public string Text { get { lock (output) return output.ToString(); } }

            public void Dispose()
            {
                process.Kill();
            }
        }

        static string Read(string file)
        {
            if (!file.EndsWith(".pdf"))
                return File.ReadAllText(file);
            // A PDF is turned into text by pdftotext; the "-" argument sends the text to standard
            // output, which is read to the end.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", file + " -") { UseShellExecute = false, RedirectStandardOutput = true });
            return p.StandardOutput.ReadToEnd();
        }

        [Fact]
        public void EachExportWritesTheSummaryAndEveryReading()
        {
            DataTests.Download("--model 42 --readings 250 --user \"Cold room 3\"");
            // Each pair is the FrmMain field name of a toolbar button and the extension of the
            // file that button writes.
            foreach (string[] export in new[] { new[] { "tsbTxt", "txt" }, new[] { "tsbExcel", "xls" }, new[] { "tsbWord", "doc" }, new[] { "tsbPDF", "pdf" } })
            {
                string file = "/tmp/rc4h-export." + export[1];
                // Deleting first means the File.Exists wait below succeeds only on a file written
                // by this click.
                File.Delete(file);
                Ui.Reset();
                // The watcher types this path into the save dialog and clears FileName, so each
                // click uses it once.
                Ui.FileName = file;
                App.Click(export[0]);
                // The extension is the failure message, naming the export that did not appear
                // within five seconds.
                Assert.True(Ui.PumpUntil(() => File.Exists(file), 5000), export[1]);
                // The file can exist before it is fully written, so the test pumps a little longer
                // before reading it.
                Ui.Pump(500);
                string text = Read(file);
                Assert.Contains("Cold room 3", text);
                Assert.Contains(DataLogger.str_maxtempH, text);
                // Column 1 of each of the 250 readings must appear in the file as its ToString
                // text.
                for (int i = 0; i < 250; i++)
                    Assert.Contains(DataLogger.dgArray[i, 1].ToString(), text);
                // Any message box during an export, such as an error, fails the test.
                Assert.Empty(Ui.Shown);
            }
        }

        [Fact]
        public void EmailSendsOneMessageWithTheChosenAttachmentsToTheCheckedRecipients()
        {
            DataTests.Download("--readings 100 --user Freezer");
            DataLogger.EmailParameter saved = DataLogger.CurrentEmailSettings;
            List<DataLogger.EmailAdd> recipients = DataLogger.EAlist.ToList();
            try
            {
                // Points mail at the local server. With these flags on, the asserts below expect
                // four named attachments.
                DataLogger.CurrentEmailSettings = new DataLogger.EmailParameter { smtp = "127.0.0.1", sende = "logger@example.com", pwd = "x", topic = "Report", chk2 = true, chk3 = true, chk4 = true, chk5 = true, chk6 = true };
                DataLogger.EAlist.Clear();
                DataLogger.EAlist.Add(new DataLogger.EmailAdd { email = "a@example.com", chk = true });
                DataLogger.EAlist.Add(new DataLogger.EmailAdd { email = "b@example.org", chk = true });
                // This recipient is unchecked and must not be addressed.
                DataLogger.EAlist.Add(new DataLogger.EmailAdd { email = "c@example.net", chk = false });
                using (SmtpServer server = new SmtpServer())
                {
                    Ui.Reset();
                    App.Click("tsbEmail");
                    // If success never appears, the texts of all message boxes shown become the
                    // failure message.
                    Assert.True(Ui.PumpUntil(() => Ui.Saw(Language.LNG_EmailSuccess), 15000), string.Join("|", Ui.Shown));
                    Ui.Pump(500);
                    string mail = server.Text;
                    // The subject is expected to be the topic followed by the user text from the
                    // download: Report then Freezer.
                    Assert.Contains("Subject: ReportFreezer", mail);
                    Assert.Contains("To: a@example.com, b@example.org", mail);
                    Assert.DoesNotContain("c@example.net", mail);
                    foreach (string name in new[] { "Word1.doc", "Excel1.xls", "Pdf1.pdf", "Text1.txt" })
                        Assert.Contains("filename=" + name, mail);
                    // The debugging server prints this banner once per message, so splitting gives
                    // one more piece than there are banners. Exactly one banner means both checked
                    // recipients shared a single message.
                    Assert.Equal(1, mail.Split(new[] { "---------- MESSAGE FOLLOWS ----------" }, StringSplitOptions.None).Length - 1);

                    // With no recipients the click must stop at a message and never set the
                    // sending flag.
                    DataLogger.EAlist.Clear();
                    Ui.Reset();
                    App.Click("tsbEmail");
                    Assert.True(Ui.Saw(Language.LNG_NoRecipient));
                    Assert.False(DataLogger.sending);
                }
            }
            finally
            {
                DataLogger.CurrentEmailSettings = saved;
                DataLogger.EAlist.Clear();
                DataLogger.EAlist.AddRange(recipients);
            }
        }

        [Fact]
        public void TestEmailFromSystemSettingsArrives()
        {
            // Reading Main creates and shows the main window on first use; ToString only forces
            // that.
            App.Main.ToString();
            List<DataLogger.EmailAdd> recipients = DataLogger.EAlist.ToList();
            try
            {
                DataLogger.EAlist.Clear();
                DataLogger.EAlist.Add(new DataLogger.EmailAdd { email = "a@example.com", chk = true });
                using (SmtpServer server = new SmtpServer())
                {
                    App.Click("tsbEmailSet");
                    // Last picks the settings form just opened, even if older ones are still
                    // listed.
                    frmEmailSet set = Application.OpenForms.OfType<frmEmailSet>().Last();
                    set.txtSmtp.Text = "127.0.0.1";
                    set.txtEmail.Text = "logger@example.com";
                    set.txtPassword.Text = set.txtReWrite.Text = "x";
                    Ui.Reset();
                    // The test button's handler is invoked by name through reflection, with a null
                    // sender.
                    App.Call(set, "btntest_Click", null, EventArgs.Empty);
                    Assert.True(Ui.PumpUntil(() => Ui.Saw(Language.LNG_EmailSuccess), 15000), string.Join("|", Ui.Shown));
                    Assert.Contains("Subject: TestEmail", server.Text);
                    Assert.Contains("To: a@example.com", server.Text);
                    set.Close();
                }
            }
            finally
            {
                DataLogger.EAlist.Clear();
                DataLogger.EAlist.AddRange(recipients);
            }
        }
    }
}
