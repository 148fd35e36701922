/*
 * Tests the parameter window against a connected Python logger. Values typed into its boxes are
 * sent by calling the form's button handlers through reflection. A fresh connect then reads them
 * back into DataLogger. Open resets Ui before clicking, so each test sees only its own message
 * boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EmailSettings;
using Xunit;

namespace RC_4H.Tests
{
    public class ParameterTests
    {
        static FrmParameter Open()
        {
            Ui.Reset();
            App.Click("tsbSetParameter");
            // The window opened by the click is reached through the main window's frmP field.
            return App.Main.frmP;
        }

        static void Set(FrmParameter form, string box, string text)
        {
            // Sets a private control's text by field name; typing it as Control covers text and
            // combo boxes alike.
            App.Get<Control>(form, box).Text = text;
        }

        [Fact]
        public void ParameterSetSendsWhatTheUserChangedAndAFreshConnectShowsIt()
        {
            App.Main.ToString();
            using (new Logger("--interval 60 --high 30 --low -10"))
            {
                App.Click("tsbConnect");
                FrmParameter form = Open();
                // The logger's 60-second interval is shown as h:mm:ss.
                Assert.Equal("0:01:00", App.Get<TextBox>(form, "txtInterval").Text);
                Assert.Equal("30", App.Get<TextBox>(form, "txtUpT").Text);
                Set(form, "txtInterval", "0:05:00");
                App.Get<ComboBox>(form, "cboUnit").Text = "°F";
                Set(form, "txtUpT", "95");
                Set(form, "txtDownT", "23");
                // Each handler sends one group: the interval and limits, then the number, then the
                // user text. Each group has its own success message.
                App.Call(form, "btnPar_Click", null, EventArgs.Empty);
                Set(form, "txtNumber", "DEV-7");
                App.Call(form, "btnNumber_Click", null, EventArgs.Empty);
                Set(form, "txtUser", "Cold store B");
                App.Call(form, "btnUser_Click", null, EventArgs.Empty);
                Assert.True(Ui.Saw(Language.LNG_SetParameterSuccessful));
                Assert.True(Ui.Saw(Language.LNG_IDSetSuccess));
                Assert.True(Ui.Saw(Language.LNG_InformationSuccess));

                // Connecting again reads the values from the logger, not from the form.
                App.Click("tsbConnect");
                // 0:05:00 is five minutes, read back as 300 seconds.
                Assert.Equal(300, DataLogger.Interval);
                Assert.Equal("°F", DataLogger.TemUnit);
                // The limits come back as typed, in the °F unit chosen above.
                Assert.Equal(95f, DataLogger.uplimitT);
                Assert.Equal(23f, DataLogger.downlimitT);
                Assert.Equal("DEV-7", DataLogger.number);
                Assert.Equal("Cold store B", DataLogger.userIfm);
                Assert.Equal("Cold store B", App.Get<TextBox>(App.Main.frmP, "txtUser").Text);
            }
        }

        [Fact]
        public void ValuesOutOfRangeOrTooLongGetAMessageAndAreNotSent()
        {
            App.Main.ToString();
            using (new Logger("--model 42 --high 30 --hhigh 80"))
            {
                App.Click("tsbConnect");
                FrmParameter form = Open();
                // Model 42 has humidity, so the humidity panel is shown.
                Assert.True(App.Get<Panel>(form, "pnlHum").Visible);
                // 91 is above the 90 that RulesTests expects as the °C maximum.
                Set(form, "txtUpT", "91");
                App.Call(form, "btnPar_Click", null, EventArgs.Empty);
                Set(form, "txtUpT", "30");
                Set(form, "txtUpH", "120");
                App.Call(form, "btnPar_Click", null, EventArgs.Empty);
                // Eleven characters here and 101 for the user text are both refused lengths.
                Set(form, "txtNumber", "ABCDEFGHIJK");
                App.Call(form, "btnNumber_Click", null, EventArgs.Empty);
                Set(form, "txtUser", new string('u', 101));
                App.Call(form, "btnUser_Click", null, EventArgs.Empty);
                // Each of the four refused sends shows exactly one message.
                Assert.Equal(4, Ui.Shown.Count);
                Assert.DoesNotContain(Language.LNG_SetParameterSuccessful, Ui.Shown);

                // With humidity back in range the limits are sent. The reconnect shows 85, the
                // earlier 30, and an empty number, since no number was ever accepted.
                Set(form, "txtUpH", "85");
                App.Call(form, "btnPar_Click", null, EventArgs.Empty);
                App.Click("tsbConnect");
                Assert.Equal(85f, DataLogger.uplimitH);
                Assert.Equal(30f, DataLogger.uplimitT);
                Assert.Equal("", DataLogger.number);
            }
        }

        [Fact]
        public void ParameterSetNeedsAConnection()
        {
            App.Main.ToString();
            // Clears the shared flag directly, so the result does not depend on what earlier tests
            // left.
            Comm.isconnection = false;
            Ui.Reset();
            App.Click("tsbSetParameter");
            Assert.True(Ui.Saw(Language.LNG_ConnectDLFirst));
        }
    }
}
