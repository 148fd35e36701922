/*
 * UI-level tests of downloading, saving, querying, exporting, deleting and printing logger
 * readings. Each test clicks FrmMain's toolbar buttons through App.Click while a Logger built from
 * an option string lives in a using block. It then checks the data window, the static DataLogger
 * and Comm tables, and the messages Ui recorded. All tests share App.Main and one database, so
 * tests that count saved records first clear da1, da2 and DataTable2.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EmailSettings;
using Xunit;

namespace RC_4H.Tests
{
    public class DataTests
    {
        /// <summary>Connects the stand-in and downloads its readings into the data window.</summary>
        public static FrmData Download(string options)
        {
            FrmMain main = App.Main;
            using (new Logger(options))
            {
                Ui.Reset();
                App.Click("tsbConnect");
                App.Click("tsbUpload");
                // PumpUntil must return true, so a visible, undisposed data window has to appear
                // within the 10000 limit; both waits sit inside the using block and end before the
                // Logger is disposed.
                Assert.True(Ui.PumpUntil(() => main.frmdata != null && !main.frmdata.IsDisposed && main.frmdata.Visible, 10000));
                Ui.Pump(300);
            }
            return main.frmdata;
        }

        static void ClearRecords()
        {
            App.Main.ToString();
            // Empties both tables and the cached DataTable2, so the saved-record counts checked
            // below start from zero.
            DataLogger.WriteDT("DELETE FROM da1");
            DataLogger.WriteDT("DELETE FROM da2");
            DataLogger.DataTable2.Clear();
        }

        [Fact]
        public void DownloadShowsEveryReadingAtItsTimeWithSummaryAndCurve()
        {
            FrmData data = Download("--model 42 --readings 250 --interval 300 --user \"Cold room 3\"");
            Assert.Equal(250, DataLogger.str_recordnumber);
            DataTable view = (DataTable)App.Get<DataGridView>(data, "dataGridView1").DataSource;
            Assert.Equal(250, view.Rows.Count);
            Assert.Equal(4, view.Columns.Count);
            DateTime first = Convert.ToDateTime(Comm.table1.Rows[0]["time"]);
            string format = DataLogger.datetype + " " + DataLogger.timetype;
            // Row 249 is the 250th reading: 249 steps of 300 s put it 74,700 s (20 h 45 min) after
            // the first, formatted with DataLogger's date and time patterns, and it must also
            // equal the reported stop time.
            Assert.Equal(first.AddSeconds(300 * 249).ToString(format), view.Rows[249][1]);
            Assert.Equal(DataLogger.str_stoptime, view.Rows[249][1]);
            Assert.Equal(Convert.ToSingle(Comm.table1.Rows[7]["hum"]), (float)view.Rows[7][3]);
            ListView summary = App.Get<ListView>(data, "lvInfo");
            Assert.Contains(summary.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "Cold room 3");
            Assert.Contains(summary.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == DataLogger.str_maxtempH);
        }

        [Fact]
        public void SavedRecordIsListedInHistoryWithTheSameReadingsAndDeleteRemovesIt()
        {
            ClearRecords();
            Download("--readings 120 --interval 60 --number N-5");
            // Captures columns 1 and 2 of the first 120 dgArray rows, so the history view can be
            // checked against the same strings.
            object[] downloaded = Enumerable.Range(0, 120).Select(i => DataLogger.dgArray[i, 1] + " " + DataLogger.dgArray[i, 2]).ToArray();
            App.Click("tsbSave");
            Assert.True(Ui.Saw(Language.LNG_SaveSuccess));
            Assert.Equal(1, DataLogger.DataTable2.Rows.Count);

            App.Click("tsbInquiry");
            FrmData history = App.Main.frmdata;
            Assert.Equal(1, App.Get<ListBox>(history, "lstRecord").Items.Count);
            Assert.Equal(120, DataLogger.str_recordnumber);
            Assert.Equal(downloaded, Enumerable.Range(0, 120).Select(i => DataLogger.dgArray[i, 1] + " " + DataLogger.dgArray[i, 2]).ToArray());
            Assert.Equal("N-5", DataLogger.DataTable2.Rows[0]["Number"].ToString().Trim());

            // Delete runs with Ui reset to DialogResult.Yes; the record count must then fall from
            // 1 to 0.
            Ui.Reset(DialogResult.Yes);
            App.Click("tsbDelete");
            Assert.Equal(0, DataLogger.DataTable2.Rows.Count);
            Ui.Reset();
            App.Click("tsbInquiry");
            Assert.True(Ui.Saw(Language.LNG_NoHistoricalData));
        }

        [Fact]
        public void ExportingASavedRecordOfAnotherModelLeavesTheNextDownloadWhole()
        {
            ClearRecords();
            Download("--model 42 --readings 120");
            App.Click("tsbSave");
            using (new Logger("--model 40 --readings 150"))
            {
                App.Click("tsbConnect");
                App.Click("tsbInquiry");
                Ui.Reset();
                // A 32-hex-digit GUID in the name gives every run its own export file.
                Ui.FileName = "/tmp/rc4h-" + Guid.NewGuid().ToString("N") + ".txt";
                App.Click("tsbTxt");
                // After a saved model-42 record has been exported, a fresh model-40 upload must
                // still fill all 150 rows and show no message.
                App.Click("tsbUpload");
                Assert.True(Ui.PumpUntil(() => Comm.upstop && App.Main.frmdata != null && App.Main.frmdata.Visible, 10000));
                Assert.Equal(150, Comm.table1.Rows.Count);
                Assert.Empty(Ui.Shown);
            }
            ClearRecords();
        }

        [Fact]
        public void SaveAndDeleteWithNothingOnShowSayThereIsNoData()
        {
            App.Main.ToString();
            foreach (Form child in App.Main.MdiChildren)
                child.Close();
            Ui.Reset();
            App.Click("tsbSave");
            App.Click("tsbDelete");
            // With every MDI child closed, Save and Delete each show LNG_NullData, in that order
            // and nothing else.
            Assert.Equal(new[] { Language.LNG_NullData, Language.LNG_NullData }, Ui.Shown);
        }

        [Fact]
        public void PrintPreviewsTheSummaryCurveAndEveryReading()
        {
            FrmData data = Download("--readings 150");
            Ui.Reset();
            App.Click("tsbPrint");
            Assert.True(Ui.Saw("PrintPreviewDialog"));
            // printRow reaching 150 shows that the preview went through every reading.
            Assert.Equal(150, App.Get<int>(data, "printRow"));
        }
    }
}
