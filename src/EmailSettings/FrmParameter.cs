/*
 * Shows and edits the settings of the connected logger. The static ReadProperty decodes
 * Comm.property into DataLogger fields and is also used by the data window. ShowProperty calls it,
 * then fills the labels and boxes, turning stored bytes into combo indexes through the code
 * arrays. The four buttons raise this form's events, after checks for all but the clock button;
 * when a handler returns true, Reread raises eConn and, if that succeeds, shows the device
 * information again. Temperatures are edited in the chosen unit and converted to °C before ePar,
 * and a timer closes the window once DataLogger.closeFrmP is set.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace EmailSettings
{
    /// <summary>
    /// Each handler returns true on success, which makes the form read the device again.
    /// </summary>
    public delegate bool dSetID(string userid);
    public delegate bool dSetUser(string strUser);
    public delegate bool dClock();
    /// <summary>
    /// The interval arrives as the time of day on 2000-01-01; the temperature limits and
    /// calibration arrive in °C, and the option codes as ints taken from the code arrays.
    /// </summary>
    public delegate bool dPar(DateTime pinterval, float plimitupT, float plimitdownT, int pdelay, int paddress, int pstop, int palarm, int pvoice, int punit, float pregulateT, float pLimitUpH, float plimitDownH, float pRegulateH);
    public delegate bool dConn();

    /// <summary>
    /// Shows the connected logger's device information (Comm.property) and sends what the user
    /// changes through its events; after a set it reads the device again. Closes when
    /// DataLogger.closeFrmP is set.
    /// </summary>
    public class FrmParameter : System.Windows.Forms.Form
    {
        public event dSetID eSetID;
        public event dSetUser eSetUser;
        public event dClock eClock;
        public event dPar ePar;
        public event dConn eConn;

        // Byte codes of the choices, in the order of the combo boxes' items.
        private static readonly byte[] delayCodes = { 0x00, 0x05, 0x10, 0x15, 0x20, 0x25, 0x30, 0x35, 0x40, 0x45, 0x50, 0x55, 0x60 };
        /// <summary>
        /// Index 0 is the first item, On, and index 1 is Off, for both the tone and stop-button
        /// boxes.
        /// </summary>
        private static readonly byte[] onOffCodes = { 0x13, 0x31 };
        /// <summary>
        /// In the order Off, 3 times, 10 times, as cboAlarm lists them.
        /// </summary>
        private static readonly byte[] alarmCodes = { 0x00, 0x03, 0x0A };
        /// <summary>
        /// °C then °F, as cboUnit lists them; 0x13 is also the value ReadProperty reads as °F.
        /// </summary>
        private static readonly byte[] unitCodes = { 0x31, 0x13 };
        // A calibration is one signed byte of tenths of °C.
        private const float calMax = 12.7f;
        /// <summary>
        /// The unit the temperature boxes are currently written in, so a unit change knows what to
        /// convert from.
        /// </summary>
        private string shownUnit;
        /// <summary>
        /// True for the two humidity models; it shows the humidity panel and adds the humidity
        /// checks.
        /// </summary>
        private bool hum;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox grpState;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblModelV;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatusV;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblStartV;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblCountV;
        private System.Windows.Forms.Label lblClock;
        private System.Windows.Forms.Label lblClockV;
        private System.Windows.Forms.Button btnClock;
        private System.Windows.Forms.GroupBox grpUser;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.Button btnNumber;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Button btnUser;
        private System.Windows.Forms.GroupBox grpPar;
        private System.Windows.Forms.Label lblStation;
        private System.Windows.Forms.TextBox txtStation;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.ComboBox cboUnit;
        private System.Windows.Forms.Label lblUpT;
        private System.Windows.Forms.TextBox txtUpT;
        private System.Windows.Forms.Label lblDownT;
        private System.Windows.Forms.TextBox txtDownT;
        private System.Windows.Forms.Label lblCalT;
        private System.Windows.Forms.TextBox txtCalT;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.ComboBox cboDelay;
        private System.Windows.Forms.Label lblTone;
        private System.Windows.Forms.ComboBox cboTone;
        private System.Windows.Forms.Label lblAlarm;
        private System.Windows.Forms.ComboBox cboAlarm;
        private System.Windows.Forms.Label lblStop;
        private System.Windows.Forms.ComboBox cboStop;
        private System.Windows.Forms.Panel pnlHum;
        private System.Windows.Forms.Label lblUpH;
        private System.Windows.Forms.TextBox txtUpH;
        private System.Windows.Forms.Label lblDownH;
        private System.Windows.Forms.TextBox txtDownH;
        private System.Windows.Forms.Label lblCalH;
        private System.Windows.Forms.TextBox txtCalH;
        private System.Windows.Forms.Button btnPar;

        public FrmParameter()
        {
            InitializeComponent();
            // Clears any close request left over from an earlier window, so the first timer tick
            // does not close this one.
            DataLogger.closeFrmP = false;
            // Items follow delayCodes' order, so SelectedIndex indexes delayCodes; their text
            // comes from DelayValue, as DataLogger.delaytime does, so IndexOf can find it.
            foreach (byte c in delayCodes)
                cboDelay.Items.Add(DataLogger.DelayValue(c));
        }

        /// <summary>
        /// Decodes Comm.property (the device information) into the DataLogger fields that the data
        /// window and the exports read. Limits are kept in the logger's unit (CtoF for °F).
        /// </summary>
        public static void ReadProperty()
        {
            byte[] p = Comm.property;
            // Only 0x13 gives °F; any other byte is taken as °C.
            DataLogger.TemUnit = p[151] == 0x13 ? "°F" : "°C";
            // E.g. bytes 1, 30, 0 give 5400 seconds and "1:30:0 H:M:S".
            DataLogger.Interval = p[5] * 3600 + p[6] * 60 + p[7];
            DataLogger.str_Interval = (DataLogger.Interval / 3600) + ":" + (DataLogger.Interval % 3600 / 60) + ":" + (DataLogger.Interval % 3600 % 60) + " H:M:S";
            // Two bytes high first, cast to short so values above 32767 turn negative, e.g. 255,
            // 56 gives 65336, then -200, then -20.0 °C, before CtoF with the logger's unit.
            DataLogger.uplimitT = DataLogger.CtoF((short)(p[8] * 256 + p[9]) / 10f, DataLogger.TemUnit);
            DataLogger.downlimitT = DataLogger.CtoF((short)(p[10] * 256 + p[11]) / 10f, DataLogger.TemUnit);
            // A shorter array leaves the humidity limits at their previous values.
            if (p.Length >= 160)
            {
                // Unsigned tenths with no unit conversion.
                DataLogger.uplimitH = (p[153] * 256 + p[154]) / 10f;
                DataLogger.downlimitH = (p[155] * 256 + p[156]) / 10f;
            }
            // Fixed fields of 100 and 10 bytes with NUL padding trimmed, the same sizes btnUser
            // and btnNumber check against.
            DataLogger.userIfm = System.Text.Encoding.Default.GetString(p, 38, 100).TrimEnd('\0').Trim();
            DataLogger.number = System.Text.Encoding.Default.GetString(p, 138, 10).TrimEnd('\0').Trim();
            DataLogger.delaytime = DataLogger.DelayValue(p[148]);
        }

        private void FrmParameter_Load(object sender, EventArgs e)
        {
            ShowProperty();
        }

        private void ShowProperty()
        {
            ReadProperty();
            byte[] p = Comm.property;
            hum = DataLogger.Model == "RC-4HA" || DataLogger.Model == "RC-4HC";
            grpState.Text = DataLogger.Model + (hum ? Language.LNG_LoggerNameH : Language.LNG_LoggerNameT);
            lblModelV.Text = DataLogger.Model;
            string[] status = { Language.LNG_NotStarted, Language.LNG_Recording, Language.LNG_Stopped, Language.LNG_Waiting };
            // A status value past the four known texts is shown as its number.
            lblStatusV.Text = p[19] < status.Length ? status[p[19]] : p[19].ToString();
            lblStartV.Text = DateText(p, 20);
            lblCountV.Text = (p[29] * 256 + p[30]).ToString();
            lblClockV.Text = DateText(p, 31);
            txtStation.Text = p[1].ToString();
            // Minutes and seconds are padded, e.g. "1:05:00", a form TimeSpan.TryParse in btnPar
            // reads back.
            txtInterval.Text = p[5] + ":" + p[6].ToString("00") + ":" + p[7].ToString("00");
            // Set before the combo index, so its change handler sees no unit change; the
            // temperature boxes are filled afterwards anyway.
            shownUnit = DataLogger.TemUnit;
            cboUnit.SelectedIndex = Pick(unitCodes, p[151]);
            txtUpT.Text = DataLogger.uplimitT.ToString();
            txtDownT.Text = DataLogger.downlimitT.ToString();
            // The calibration is signed tenths of °C; in °F it is scaled as a difference with no
            // offset, e.g. -10 gives -1.0 °C or -1.8 °F.
            txtCalT.Text = (shownUnit == "°F" ? Math.Round((sbyte)p[152] * 0.18, 1) : (sbyte)p[152] / 10.0).ToString();
            // No matching text gives -1, which leaves no delay selected.
            cboDelay.SelectedIndex = cboDelay.Items.IndexOf(DataLogger.delaytime);
            cboTone.SelectedIndex = Pick(onOffCodes, p[149]);
            cboAlarm.SelectedIndex = Pick(alarmCodes, p[150]);
            cboStop.SelectedIndex = Pick(onOffCodes, p[27]);
            pnlHum.Visible = hum;
            if (hum)
            {
                txtUpH.Text = DataLogger.uplimitH.ToString();
                txtDownH.Text = DataLogger.downlimitH.ToString();
                txtCalH.Text = ((sbyte)p[158] / 10.0).ToString();
            }
            txtNumber.Text = DataLogger.number;
            txtUser.Text = DataLogger.userIfm;
        }

        private static int Pick(byte[] codes, byte v)
        {
            // An unknown code selects the first item, so the combo is never left empty.
            int i = Array.IndexOf(codes, v);
            return i < 0 ? 0 : i;
        }

        private static string DateText(byte[] p, int i)
        {
            try
            {
                // The year is two bytes high first, then month, day, hour, minute and second;
                // values that make no valid date throw and give "".
                return new DateTime(p[i] * 256 + p[i + 1], p[i + 2], p[i + 3], p[i + 4], p[i + 5], p[i + 6]).ToString(DataLogger.datetype + " " + DataLogger.timetype);
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static bool Check(string text, float min, float max, string name, out float v)
        {
            // The range is inclusive, and the message gets the field's name, minimum and maximum.
            if (float.TryParse(text, out v) && v >= min && v <= max)
                return true;
            MessageBox.Show(string.Format(Language.LNG_OutOfRange, name, min, max));
            return false;
        }

        private void Reread()
        {
            // The screen is only refreshed when reconnecting succeeds.
            if (eConn())
                ShowProperty();
        }

        /// <summary>
        /// Converts the temperature boxes to the newly chosen unit.
        /// </summary>
        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            string u = cboUnit.Text;
            // Also returns when ShowProperty sets the index to the unit already shown.
            if (u == shownUnit)
                return;
            float v;
            foreach (TextBox t in new TextBox[] { txtUpT, txtDownT })
                if (float.TryParse(t.Text, out v))
                    t.Text = (u == "°F" ? DataLogger.CtoF(v, u) : DataLogger.FtoC(v, shownUnit)).ToString();
            if (float.TryParse(txtCalT.Text, out v))
                txtCalT.Text = Math.Round(u == "°F" ? v * 1.8 : v / 1.8, 1).ToString();
            shownUnit = u;
        }

        private void btnPar_Click(object sender, EventArgs e)
        {
            string unit = cboUnit.Text;
            // Given the chosen unit before the range checks read DataLogger.minT and maxT.
            DataLogger.SetTempV(unit);
            // 12.7 × 1.8 = 22.86, rounded to 22.9 for °F.
            float calMaxT = unit == "°F" ? (float)Math.Round(calMax * 1.8, 1) : calMax;
            float station, upT, downT, calT, upH = 0, downH = 0, calH = 0;
            TimeSpan ts;
            // Accepts 0:00:01 up to just under one day, e.g. "1:30:00".
            if (!TimeSpan.TryParse(txtInterval.Text, out ts) || ts.TotalSeconds < 1 || ts.TotalDays >= 1)
            {
                MessageBox.Show(string.Format(Language.LNG_OutOfRange, Language.LNG_Interval, "0:00:01", "23:59:59"));
                return;
            }
            // The checks stop at the first failure, whose message is shown; humidity is only
            // checked when hum is true, and otherwise its values go out as 0.
            if (!Check(txtStation.Text, 0, 255, Language.LNG_StationNumber, out station)
                || !Check(txtUpT.Text, DataLogger.minT, DataLogger.maxT, Language.LNG_Temperature + Language.LNG_AlarmUpperLimit, out upT)
                || !Check(txtDownT.Text, DataLogger.minT, DataLogger.maxT, Language.LNG_Temperature + Language.LNG_AlarmLowerLimit, out downT)
                || !Check(txtCalT.Text, -calMaxT, calMaxT, Language.LNG_Temperature + Language.LNG_Calibration, out calT)
                || hum && (!Check(txtUpH.Text, DataLogger.minH, DataLogger.maxH, Language.LNG_Humidity + Language.LNG_AlarmUpperLimit, out upH)
                    || !Check(txtDownH.Text, DataLogger.minH, DataLogger.maxH, Language.LNG_Humidity + Language.LNG_AlarmLowerLimit, out downH)
                    || !Check(txtCalH.Text, -calMax, calMax, Language.LNG_Humidity + Language.LNG_Calibration, out calH)))
                return;
            // The calibration goes back to °C, e.g. 1.8 °F becomes 1.0.
            if (unit == "°F")
                calT = (float)Math.Round(calT / 1.8, 1);
            // Limits are converted with the chosen unit, and each code is picked by its combo
            // index.
            if (ePar(new DateTime(2000, 1, 1).Add(ts), DataLogger.FtoC(upT, unit), DataLogger.FtoC(downT, unit), delayCodes[cboDelay.SelectedIndex], (int)station,
                onOffCodes[cboStop.SelectedIndex], alarmCodes[cboAlarm.SelectedIndex], onOffCodes[cboTone.SelectedIndex], unitCodes[cboUnit.SelectedIndex], calT, upH, downH, calH))
                Reread();
        }

        private void btnNumber_Click(object sender, EventArgs e)
        {
            // Counted in Encoding.Default bytes, matching the 10-byte field ReadProperty reads.
            if (Encoding.Default.GetByteCount(txtNumber.Text) > 10)
                MessageBox.Show(string.Format(Language.LNG_TooLong, Language.LNG_Number, 10));
            else if (eSetID(txtNumber.Text))
                Reread();
        }

        private void btnUser_Click(object sender, EventArgs e)
        {
            // Counted in Encoding.Default bytes, matching the 100-byte field ReadProperty reads.
            if (Encoding.Default.GetByteCount(txtUser.Text) > 100)
                MessageBox.Show(string.Format(Language.LNG_TooLong, Language.LNG_UserInformation, 100));
            else if (eSetUser(txtUser.Text))
                Reread();
        }

        private void btnClock_Click(object sender, EventArgs e)
        {
            if (eClock())
                Reread();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The flag is reset before closing so the request is not seen again by another window.
            if (DataLogger.closeFrmP)
            {
                DataLogger.closeFrmP = false;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grpState = new System.Windows.Forms.GroupBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblModelV = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusV = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblStartV = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblCountV = new System.Windows.Forms.Label();
            this.lblClock = new System.Windows.Forms.Label();
            this.lblClockV = new System.Windows.Forms.Label();
            this.btnClock = new System.Windows.Forms.Button();
            this.grpUser = new System.Windows.Forms.GroupBox();
            this.lblNumber = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.btnNumber = new System.Windows.Forms.Button();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.btnUser = new System.Windows.Forms.Button();
            this.grpPar = new System.Windows.Forms.GroupBox();
            this.lblStation = new System.Windows.Forms.Label();
            this.txtStation = new System.Windows.Forms.TextBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cboUnit = new System.Windows.Forms.ComboBox();
            this.lblUpT = new System.Windows.Forms.Label();
            this.txtUpT = new System.Windows.Forms.TextBox();
            this.lblDownT = new System.Windows.Forms.Label();
            this.txtDownT = new System.Windows.Forms.TextBox();
            this.lblCalT = new System.Windows.Forms.Label();
            this.txtCalT = new System.Windows.Forms.TextBox();
            this.lblDelay = new System.Windows.Forms.Label();
            this.cboDelay = new System.Windows.Forms.ComboBox();
            this.lblTone = new System.Windows.Forms.Label();
            this.cboTone = new System.Windows.Forms.ComboBox();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.cboAlarm = new System.Windows.Forms.ComboBox();
            this.lblStop = new System.Windows.Forms.Label();
            this.cboStop = new System.Windows.Forms.ComboBox();
            this.pnlHum = new System.Windows.Forms.Panel();
            this.lblUpH = new System.Windows.Forms.Label();
            this.txtUpH = new System.Windows.Forms.TextBox();
            this.lblDownH = new System.Windows.Forms.Label();
            this.txtDownH = new System.Windows.Forms.TextBox();
            this.lblCalH = new System.Windows.Forms.Label();
            this.txtCalH = new System.Windows.Forms.TextBox();
            this.btnPar = new System.Windows.Forms.Button();
            this.grpState.SuspendLayout();
            this.grpUser.SuspendLayout();
            this.grpPar.SuspendLayout();
            this.pnlHum.SuspendLayout();
            this.SuspendLayout();
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // grpState
            this.grpState.Controls.Add(this.lblModel);
            this.grpState.Controls.Add(this.lblModelV);
            this.grpState.Controls.Add(this.lblStatus);
            this.grpState.Controls.Add(this.lblStatusV);
            this.grpState.Controls.Add(this.lblStart);
            this.grpState.Controls.Add(this.lblStartV);
            this.grpState.Controls.Add(this.lblCount);
            this.grpState.Controls.Add(this.lblCountV);
            this.grpState.Controls.Add(this.lblClock);
            this.grpState.Controls.Add(this.lblClockV);
            this.grpState.Controls.Add(this.btnClock);
            this.grpState.Location = new System.Drawing.Point(12, 12);
            this.grpState.Size = new System.Drawing.Size(460, 170);
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(15, 27);
            this.lblModel.Text = Language.LNG_Model;
            this.lblModelV.AutoSize = true;
            this.lblModelV.Location = new System.Drawing.Point(170, 27);
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(15, 55);
            this.lblStatus.Text = Language.LNG_Status;
            this.lblStatusV.AutoSize = true;
            this.lblStatusV.Location = new System.Drawing.Point(170, 55);
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(15, 83);
            this.lblStart.Text = Language.LNG_BeginTime;
            this.lblStartV.AutoSize = true;
            this.lblStartV.Location = new System.Drawing.Point(170, 83);
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(15, 111);
            this.lblCount.Text = Language.LNG_DataSum;
            this.lblCountV.AutoSize = true;
            this.lblCountV.Location = new System.Drawing.Point(170, 111);
            this.lblClock.AutoSize = true;
            this.lblClock.Location = new System.Drawing.Point(15, 139);
            this.lblClock.Text = Language.LNG_Clock;
            this.lblClockV.AutoSize = true;
            this.lblClockV.Location = new System.Drawing.Point(170, 139);
            this.btnClock.Location = new System.Drawing.Point(320, 133);
            this.btnClock.Size = new System.Drawing.Size(125, 25);
            this.btnClock.Text = Language.LNG_SyncClock;
            this.btnClock.Click += new System.EventHandler(this.btnClock_Click);
            // grpUser
            this.grpUser.Controls.Add(this.lblNumber);
            this.grpUser.Controls.Add(this.txtNumber);
            this.grpUser.Controls.Add(this.btnNumber);
            this.grpUser.Controls.Add(this.lblUser);
            this.grpUser.Controls.Add(this.txtUser);
            this.grpUser.Controls.Add(this.btnUser);
            this.grpUser.Location = new System.Drawing.Point(12, 192);
            this.grpUser.Size = new System.Drawing.Size(460, 260);
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(15, 27);
            this.lblNumber.Text = Language.LNG_Number;
            this.txtNumber.Location = new System.Drawing.Point(170, 24);
            this.txtNumber.Size = new System.Drawing.Size(140, 21);
            this.btnNumber.Location = new System.Drawing.Point(320, 22);
            this.btnNumber.Size = new System.Drawing.Size(125, 25);
            this.btnNumber.Text = Language.LNG_Set;
            this.btnNumber.Click += new System.EventHandler(this.btnNumber_Click);
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(15, 58);
            this.lblUser.Text = Language.LNG_UserInformation;
            this.txtUser.Location = new System.Drawing.Point(15, 78);
            this.txtUser.Multiline = true;
            this.txtUser.Size = new System.Drawing.Size(295, 165);
            this.btnUser.Location = new System.Drawing.Point(320, 78);
            this.btnUser.Size = new System.Drawing.Size(125, 25);
            this.btnUser.Text = Language.LNG_Set;
            this.btnUser.Click += new System.EventHandler(this.btnUser_Click);
            // grpPar
            this.grpPar.Controls.Add(this.lblStation);
            this.grpPar.Controls.Add(this.txtStation);
            this.grpPar.Controls.Add(this.lblInterval);
            this.grpPar.Controls.Add(this.txtInterval);
            this.grpPar.Controls.Add(this.lblUnit);
            this.grpPar.Controls.Add(this.cboUnit);
            this.grpPar.Controls.Add(this.lblUpT);
            this.grpPar.Controls.Add(this.txtUpT);
            this.grpPar.Controls.Add(this.lblDownT);
            this.grpPar.Controls.Add(this.txtDownT);
            this.grpPar.Controls.Add(this.lblCalT);
            this.grpPar.Controls.Add(this.txtCalT);
            this.grpPar.Controls.Add(this.lblDelay);
            this.grpPar.Controls.Add(this.cboDelay);
            this.grpPar.Controls.Add(this.lblTone);
            this.grpPar.Controls.Add(this.cboTone);
            this.grpPar.Controls.Add(this.lblAlarm);
            this.grpPar.Controls.Add(this.cboAlarm);
            this.grpPar.Controls.Add(this.lblStop);
            this.grpPar.Controls.Add(this.cboStop);
            this.grpPar.Controls.Add(this.pnlHum);
            this.grpPar.Controls.Add(this.btnPar);
            this.grpPar.Location = new System.Drawing.Point(490, 12);
            this.grpPar.Size = new System.Drawing.Size(420, 440);
            this.grpPar.Text = Language.LNG_ParameterSet;
            this.lblStation.AutoSize = true;
            this.lblStation.Location = new System.Drawing.Point(15, 27);
            this.lblStation.Text = Language.LNG_StationNumber;
            this.txtStation.Location = new System.Drawing.Point(250, 24);
            this.txtStation.Size = new System.Drawing.Size(150, 21);
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(15, 55);
            this.lblInterval.Text = Language.LNG_Interval + " (H:M:S)";
            this.txtInterval.Location = new System.Drawing.Point(250, 52);
            this.txtInterval.Size = new System.Drawing.Size(150, 21);
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(15, 83);
            this.lblUnit.Text = Language.LNG_TemUnit;
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.Items.AddRange(new object[] { "°C", "°F" });
            this.cboUnit.Location = new System.Drawing.Point(250, 80);
            this.cboUnit.Size = new System.Drawing.Size(150, 20);
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            this.lblUpT.AutoSize = true;
            this.lblUpT.Location = new System.Drawing.Point(15, 111);
            this.lblUpT.Text = Language.LNG_Temperature + Language.LNG_AlarmUpperLimit;
            this.txtUpT.Location = new System.Drawing.Point(250, 108);
            this.txtUpT.Size = new System.Drawing.Size(150, 21);
            this.lblDownT.AutoSize = true;
            this.lblDownT.Location = new System.Drawing.Point(15, 139);
            this.lblDownT.Text = Language.LNG_Temperature + Language.LNG_AlarmLowerLimit;
            this.txtDownT.Location = new System.Drawing.Point(250, 136);
            this.txtDownT.Size = new System.Drawing.Size(150, 21);
            this.lblCalT.AutoSize = true;
            this.lblCalT.Location = new System.Drawing.Point(15, 167);
            this.lblCalT.Text = Language.LNG_Temperature + Language.LNG_Calibration;
            this.txtCalT.Location = new System.Drawing.Point(250, 164);
            this.txtCalT.Size = new System.Drawing.Size(150, 21);
            this.lblDelay.AutoSize = true;
            this.lblDelay.Location = new System.Drawing.Point(15, 195);
            this.lblDelay.Text = Language.LNG_DelayTime;
            this.cboDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDelay.Location = new System.Drawing.Point(250, 192);
            this.cboDelay.Size = new System.Drawing.Size(150, 20);
            this.lblTone.AutoSize = true;
            this.lblTone.Location = new System.Drawing.Point(15, 223);
            this.lblTone.Text = Language.LNG_Tone;
            this.cboTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTone.Items.AddRange(new object[] { Language.LNG_On, Language.LNG_Off });
            this.cboTone.Location = new System.Drawing.Point(250, 220);
            this.cboTone.Size = new System.Drawing.Size(150, 20);
            this.lblAlarm.AutoSize = true;
            this.lblAlarm.Location = new System.Drawing.Point(15, 251);
            this.lblAlarm.Text = Language.LNG_Alarm;
            this.cboAlarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAlarm.Items.AddRange(new object[] { Language.LNG_Off, "3" + Language.LNG_Times, "10" + Language.LNG_Times });
            this.cboAlarm.Location = new System.Drawing.Point(250, 248);
            this.cboAlarm.Size = new System.Drawing.Size(150, 20);
            this.lblStop.AutoSize = true;
            this.lblStop.Location = new System.Drawing.Point(15, 279);
            this.lblStop.Text = Language.LNG_StopButton;
            this.cboStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStop.Items.AddRange(new object[] { Language.LNG_On, Language.LNG_Off });
            this.cboStop.Location = new System.Drawing.Point(250, 276);
            this.cboStop.Size = new System.Drawing.Size(150, 20);
            // pnlHum
            this.pnlHum.Controls.Add(this.lblUpH);
            this.pnlHum.Controls.Add(this.txtUpH);
            this.pnlHum.Controls.Add(this.lblDownH);
            this.pnlHum.Controls.Add(this.txtDownH);
            this.pnlHum.Controls.Add(this.lblCalH);
            this.pnlHum.Controls.Add(this.txtCalH);
            this.pnlHum.Location = new System.Drawing.Point(3, 300);
            this.pnlHum.Size = new System.Drawing.Size(410, 84);
            this.lblUpH.AutoSize = true;
            this.lblUpH.Location = new System.Drawing.Point(12, 7);
            this.lblUpH.Text = Language.LNG_Humidity + Language.LNG_AlarmUpperLimit;
            this.txtUpH.Location = new System.Drawing.Point(247, 4);
            this.txtUpH.Size = new System.Drawing.Size(150, 21);
            this.lblDownH.AutoSize = true;
            this.lblDownH.Location = new System.Drawing.Point(12, 35);
            this.lblDownH.Text = Language.LNG_Humidity + Language.LNG_AlarmLowerLimit;
            this.txtDownH.Location = new System.Drawing.Point(247, 32);
            this.txtDownH.Size = new System.Drawing.Size(150, 21);
            this.lblCalH.AutoSize = true;
            this.lblCalH.Location = new System.Drawing.Point(12, 63);
            this.lblCalH.Text = Language.LNG_Humidity + Language.LNG_Calibration;
            this.txtCalH.Location = new System.Drawing.Point(247, 60);
            this.txtCalH.Size = new System.Drawing.Size(150, 21);
            this.btnPar.Location = new System.Drawing.Point(250, 397);
            this.btnPar.Size = new System.Drawing.Size(150, 28);
            this.btnPar.Text = Language.LNG_ParameterSet;
            this.btnPar.Click += new System.EventHandler(this.btnPar_Click);
            // FrmParameter
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(930, 470);
            this.Controls.Add(this.grpState);
            this.Controls.Add(this.grpUser);
            this.Controls.Add(this.grpPar);
            this.Name = "FrmParameter";
            this.Text = Language.LNG_ParameterSet;
            this.Load += new System.EventHandler(this.FrmParameter_Load);
            this.grpState.ResumeLayout(false);
            this.grpState.PerformLayout();
            this.grpUser.ResumeLayout(false);
            this.grpUser.PerformLayout();
            this.pnlHum.ResumeLayout(false);
            this.pnlHum.PerformLayout();
            this.grpPar.ResumeLayout(false);
            this.grpPar.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
