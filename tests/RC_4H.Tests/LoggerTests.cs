/*
 * Drives connect, stop, auto upload and unplug against the Python logger script, given options for
 * its clock, station, status and readings. Each test plugs a logger in with a using block and
 * clicks the shared main window's toolbar buttons. It then checks the static Comm and DataLogger
 * state and the message texts Ui recorded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EmailSettings;
using Xunit;

namespace RC_4H.Tests
{
    public class LoggerTests
    {
        /// <summary>
        /// Rebuilds the logger's clock from Comm.property: bytes 31 and 32 form the year, high byte
        /// first, then month, day, hour, minute and second.
        /// </summary>
        static DateTime LoggerClock()
        {
            byte[] p = Comm.property;
            return new DateTime(p[31] * 256 + p[32], p[33], p[34], p[35], p[36], p[37]);
        }

        [Fact]
        public void ConnectReadsTheLoggerAndSetsItsClockWhenAsked()
        {
            FrmMain main = App.Main;
            // The logger's clock is off by the given offset, so connecting finds it inconsistent.
            using (new Logger("--clock-offset 600 --station 3"))
            {
                // Yes answers the inconsistent-time question, so the program sets the clock.
                Ui.Reset(DialogResult.Yes);
                App.Click("tsbConnect");
                Assert.True(Comm.isconnection);
                Assert.Equal(3, Comm.property[1]);
                Assert.True(Ui.Saw(Language.LNG_InconsistentTime));
                Assert.True(Ui.Saw(Language.LNG_ClockSuccess));
                Assert.NotNull(main.frmP);
                Ui.Reset(DialogResult.Yes);
                // A second connect must find the clock already corrected, within a minute of the
                // test machine's time.
                App.Click("tsbConnect");
                Assert.False(Ui.Saw(Language.LNG_InconsistentTime));
                Assert.True(Math.Abs((LoggerClock() - DateTime.Now).TotalSeconds) < 60);
            }
            using (new Logger("--clock-lost"))
            {
                // Even when No is answered, the asserts expect the clock-lost logger to have its
                // clock set.
                Ui.Reset(DialogResult.No);
                App.Click("tsbConnect");
                Assert.True(Ui.Saw(Language.LNG_ClockSuccess));
            }
        }

        [Fact]
        public void ConnectWithoutLoggerSaysNoneIsFound()
        {
            // No logger is running here, so connect finds no device.
            App.Main.ToString();
            Ui.Reset();
            App.Click("tsbConnect");
            Assert.True(Ui.Saw(Language.LNG_NoFind));
        }

        [Fact]
        public void StopStopsARecordingLoggerAndThenSaysItIsStopped()
        {
            App.Main.ToString();
            using (new Logger("--status 1"))
            {
                Ui.Reset();
                App.Click("tsbConnect");
                App.Click("tsbStop");
                Assert.True(Ui.Saw(Language.LNG_StopSuccess));
                Assert.Equal(2, Comm.property[19]);
                Ui.Reset();
                // A second stop on the now stopped logger gets its own message.
                App.Click("tsbStop");
                Assert.True(Ui.Saw(Language.LNG_Stopped));
            }
        }

        [Fact]
        public void StopOnALoggerNotStartedSaysSo()
        {
            App.Main.ToString();
            using (new Logger("--status 0"))
            {
                Ui.Reset();
                App.Click("tsbConnect");
                App.Click("tsbStop");
                Assert.True(Ui.Saw(Language.LNG_NotStarted));
            }
        }

        [Fact]
        public void AutoUploadDownloadsAPluggedInLoggerWithoutAClick()
        {
            App.Main.ToString();
            // This static flag is shared by all tests, so finally turns it off again.
            DataLogger.autoupload = true;
            try
            {
                using (new Logger("--readings 120 --interval 30"))
                {
                    Ui.Reset();
                    // Nothing is clicked; the test only pumps, for up to 20 seconds. It waits
                    // until all 120 readings are in the table, the upload has stopped and the data
                    // window is visible.
                    Assert.True(Ui.PumpUntil(() => Comm.table1.Rows.Count == 120 && Comm.upstop && App.Main.frmdata != null && App.Main.frmdata.Visible, 20000));
                    Assert.Equal(30, DataLogger.Interval);
                }
            }
            finally
            {
                DataLogger.autoupload = false;
            }
        }

        [Fact]
        public void UnplugDropsTheConnectionAndShowsTheMessage()
        {
            App.Main.ToString();
            using (new Logger())
            {
                App.Click("tsbConnect");
                Assert.True(Comm.isconnection);
            }
            // Leaving the using block unplugged the logger, and the program must then show its
            // FrmMessage window.
            Assert.True(Ui.PumpUntil(() => FrmMessage.FrmMessageShow != null && FrmMessage.FrmMessageShow.Visible, 5000));
            Assert.False(Comm.isconnection);
            // Reading IsDisposed needs frmP to be set, so this passes only when frmP refers to a
            // disposed form.
            Assert.Null(App.Main.frmP.IsDisposed ? null : App.Main.frmP);
            // Closes the message so later tests do not find it open.
            FrmMessage.close();
        }
    }
}
