/*
 * Shows one logger record, either the one just downloaded or one picked from the saved records, as
 * a summary list, a read-only grid and a drawn curve. It also carries out the save, delete, export
 * and print that the static dataEvent routes to the last-created window. FrmData_Load picks the
 * mode. In history mode, FillRecords selects the first list entry, and the selection handler loads
 * that record's readings; in live mode, Load copies the DataLogger fields after ReadProperty. Both
 * paths end in ShowRecord, which fills the arrays, DataLogger.dgArray, the DataLogger summary
 * strings and info. Save, Export, the print pages and DrawCurve all read these afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EmailSettings
{
    /// <summary>
    /// The data window: the downloaded record (Comm.table1) or the saved ones (da2, readings in da1)
    /// as a summary, a table and a curve. dataEvent does FrmMain's save, delete, export and print.
    /// Readings are kept in °C as the logger gives them; limits in the record's unit.
    /// </summary>
    public class FrmData : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the constructor, so dataEvent always acts on the most recently created window,
        /// and only while that window is not disposed.
        /// </summary>
        private static FrmData frmdata1;
        /// <summary>
        /// True when the window was opened for the saved records; it decides whether the record
        /// list shows and where the readings come from.
        /// </summary>
        private bool history;
        /// <summary>
        /// Set by ShowRecord from the model; it adds the humidity column, summary rows, print
        /// column, humidity axis and blue curve.
        /// </summary>
        private bool humid;
        /// <summary>
        /// The da2 num of the selected saved record, used as pnum for its readings and by Delete;
        /// it is only set in history mode.
        /// </summary>
        private int recordNum;
        /// <summary>
        /// Describe the record on show: copied from DataLogger in live mode or from the selected
        /// da2 row, then read by ShowRecord, Save and Export.
        /// </summary>
        private string model, unit, user, devNumber, delay, strInterval;
        // The connected logger's model, which Export replaces by the record's; put back on closing
        private string loggerModel;
        /// <summary>
        /// Alarm limits in the record's unit; DrawCurve puts them on the same scale as temps.
        /// </summary>
        private float upT, downT, upH, downH;
        /// <summary>
        /// times, temps and hums are parallel and of equal length after ShowRecord; they start
        /// empty so DrawCurve draws nothing before a record is shown.
        /// </summary>
        private DateTime[] times = new DateTime[0];
        /// <summary>
        /// temps is in the record's unit; hums stays all zero for temperature-only models.
        /// </summary>
        private float[] temps = new float[0], hums = new float[0];
        /// <summary>
        /// Label/value pairs in display order: listed in lvInfo, joined into DataLogger.strs by
        /// Export and drawn on the first print page.
        /// </summary>
        private List<string[]> info = new List<string[]>();
        /// <summary>
        /// -1 while the summary page is still to print, otherwise the index of the next reading to
        /// print.
        /// </summary>
        private int printRow;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpRecord;
        private System.Windows.Forms.ListBox lstRecord;
        private System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.ListView lvInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.PictureBox pictureBox1;

        public FrmData()
        {
            InitializeComponent();
            frmdata1 = this;
        }

        /// <summary>
        /// FrmMain's saveEvent: 1 save, 2 delete, 3 prepare an export, 4 print.
        /// </summary>
        public static void dataEvent(int x)
        {
            // With no window, or a closed one, the user gets a message instead of the action.
            if (frmdata1 == null || frmdata1.IsDisposed)
            {
                MessageBox.Show(Language.LNG_NullData);
                return;
            }
            // Codes other than 1 to 4 do nothing.
            switch (x)
            {
                case 1: frmdata1.Save(); break;
                case 2: frmdata1.Delete(); break;
                case 3: frmdata1.Export(); break;
                case 4: frmdata1.Print(); break;
            }
        }

        private void FrmData_Load(object sender, EventArgs e)
        {
            // The mode is decided by comparing the window's work text with the localized
            // historical-record text.
            history = DataLogger.nowWork == Language.LNG_HistoricalRecord;
            this.Text = DataLogger.nowWork;
            tabPage1.Text = Language.LNG_DataTable;
            tabPage2.Text = Language.LNG_CurveGraph;
            grpRecord.Text = Language.LNG_Records;
            grpInfo.Text = Language.LNG_Summary;
            grpRecord.Visible = history;
            // The list's selection change loads and shows the first record, so nothing more is
            // needed here.
            if (history)
            {
                FillRecords();
                return;
            }
            // Refreshes the DataLogger fields from the device information before they are copied,
            // so the limits arrive in the logger's unit.
            FrmParameter.ReadProperty();
            model = DataLogger.Model;
            unit = DataLogger.TemUnit;
            user = DataLogger.userIfm;
            devNumber = DataLogger.number;
            delay = DataLogger.delaytime;
            strInterval = DataLogger.str_Interval;
            upT = DataLogger.uplimitT;
            downT = DataLogger.downlimitT;
            upH = DataLogger.uplimitH;
            downH = DataLogger.downlimitH;
            ShowRecord(Comm.table1);
        }

        private void FillRecords()
        {
            // Entries are added in DataTable2 row order, so a list index is also a row index in
            // lstRecord_SelectedIndexChanged.
            lstRecord.Items.Clear();
            foreach (DataRow r in DataLogger.DataTable2.Rows)
            {
                lstRecord.Items.Add(r["num"] + "  " + r["model"].ToString().Trim() + "  " + r["Number"].ToString().Trim() + "  " + r["da_name"].ToString().Trim());
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which loads that record; an empty
            // table leaves nothing shown.
            if (lstRecord.Items.Count > 0)
                lstRecord.SelectedIndex = 0;
        }

        private void lstRecord_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 occurs when the list is cleared or nothing is selected.
            if (lstRecord.SelectedIndex < 0)
                return;
            DataRow r = DataLogger.DataTable2.Rows[lstRecord.SelectedIndex];
            recordNum = Convert.ToInt32(r["num"]);
            model = r["model"].ToString().Trim();
            unit = r["TemUnit"].ToString().Trim();
            user = r["yhxx"].ToString().Trim();
            devNumber = r["Number"].ToString().Trim();
            delay = r["DelayTime"].ToString().Trim();
            int interval = Convert.ToInt32(r["jiange"]);
            // The interval in seconds is split into hours, minutes and seconds without padding,
            // e.g. 3725 gives 3725/3600 = 1, 125/60 = 2 and 5, so "1:2:5 H:M:S".
            strInterval = (interval / 3600) + ":" + (interval % 3600 / 60) + ":" + (interval % 60) + " H:M:S";
            upT = Convert.ToSingle(r["wsx"]);
            downT = Convert.ToSingle(r["wxx"]);
            upH = Convert.ToSingle(r["hsx"]);
            downH = Convert.ToSingle(r["hxx"]);
            // Cleared first so the previous record's readings are not appended to.
            DataLogger.DataTable1.Clear();
            // The record's readings are found by pnum = its num and ordered by id, so they come
            // back in stored order.
            DataLogger.ReadDT_ADP("select * from da1 where pnum = " + recordNum + " order by id", DataLogger.DataTable1);
            ShowRecord(DataLogger.DataTable1);
        }

        /// <summary>
        /// Shows the readings of t (columns time, temp in °C, hum) and sets the summary fields the
        /// exports read.
        /// </summary>
        private void ShowRecord(DataTable t)
        {
            // Only these two models get humidity handling, here and in DrawCurve, printing and the
            // summary.
            humid = (model == "RC-4HA") || (model == "RC-4HC");
            int n = t.Rows.Count;
            // The same format is used for the grid times, the start and stop strings, and the
            // date-type summary row.
            string fmt = DataLogger.datetype + " " + DataLogger.timetype;
            times = new DateTime[n];
            temps = new float[n];
            hums = new float[n];
            // One row per reading: index, formatted time, temperature and humidity, or "" for
            // temperature-only records; the print pages read it.
            DataLogger.dgArray = new object[n, DataLogger.DCCount];
            DataTable view = new DataTable();
            view.Columns.Add(Language.LNG_Number, typeof(int));
            view.Columns.Add(Language.LNG_Time);
            view.Columns.Add(Language.LNG_Temperature + unit, typeof(float));
            if (humid)
                view.Columns.Add(Language.LNG_Humidity + DataLogger.HumUnit, typeof(float));
            for (int i = 0; i < n; i++)
            {
                DataRow r = t.Rows[i];
                times[i] = Convert.ToDateTime(r["time"]);
                // CtoF with the record's unit turns the stored °C reading into the unit of the
                // limits, so both share one scale.
                temps[i] = DataLogger.CtoF(Convert.ToSingle(r["temp"]), unit);
                DataLogger.dgArray[i, 0] = i + 1;
                DataLogger.dgArray[i, 1] = times[i].ToString(fmt);
                DataLogger.dgArray[i, 2] = temps[i];
                DataLogger.dgArray[i, 3] = "";
                if (humid)
                {
                    // A missing humidity value is read as 0.
                    hums[i] = r["hum"] == DBNull.Value ? 0 : Convert.ToSingle(r["hum"]);
                    DataLogger.dgArray[i, 3] = hums[i];
                    view.Rows.Add(i + 1, DataLogger.dgArray[i, 1], temps[i], hums[i]);
                }
                else
                    view.Rows.Add(i + 1, DataLogger.dgArray[i, 1], temps[i]);
            }

            DataLogger.str_recordnumber = n;
            // The statistics are computed on the converted temperatures and rounded to one decimal
            // for the exports.
            DataLogger.str_maxtempT = temps.Max().ToString("0.0") + unit;
            DataLogger.str_mintempT = temps.Min().ToString("0.0") + unit;
            DataLogger.str_averageTemp = temps.Average().ToString("0.0") + unit;
            DataLogger.str_uplimiT = upT.ToString("0.0") + unit;
            DataLogger.str_downlimT = downT.ToString("0.0") + unit;
            // Computed even for temperature-only models, where hums is all zero and gives "0.0",
            // although those rows are then not listed.
            DataLogger.str_maxtempH = hums.Max().ToString("0.0") + DataLogger.HumUnit;
            DataLogger.str_mintempH = hums.Min().ToString("0.0") + DataLogger.HumUnit;
            DataLogger.str_averageHum = hums.Average().ToString("0.0") + DataLogger.HumUnit;
            DataLogger.str_uplimiH = upH.ToString("0.0") + DataLogger.HumUnit;
            DataLogger.str_downlimH = downH.ToString("0.0") + DataLogger.HumUnit;
            // First and last readings; Save uses the start time as the record's name.
            DataLogger.str_starttime = times[0].ToString(fmt);
            DataLogger.str_stoptime = times[n - 1].ToString(fmt);

            // Rebuilt on every call, so switching records never mixes summaries.
            info.Clear();
            info.Add(new string[] { Language.LNG_Model, model + (humid ? Language.LNG_LoggerNameH : Language.LNG_LoggerNameT) });
            info.Add(new string[] { Language.LNG_UserInformation, user });
            info.Add(new string[] { Language.LNG_Number, devNumber });
            info.Add(new string[] { Language.LNG_Interval, strInterval });
            info.Add(new string[] { Language.LNG_DelayTime, delay });
            info.Add(new string[] { Language.LNG_DataSum, n.ToString() });
            info.Add(new string[] { Language.LNG_Temperature + Language.LNG_MaximumC, DataLogger.str_maxtempT });
            info.Add(new string[] { Language.LNG_Temperature + Language.LNG_MinimumC, DataLogger.str_mintempT });
            info.Add(new string[] { Language.LNG_Temperature + Language.LNG_Average, DataLogger.str_averageTemp });
            info.Add(new string[] { Language.LNG_Temperature + Language.LNG_AlarmUpperLimit, DataLogger.str_uplimiT });
            info.Add(new string[] { Language.LNG_Temperature + Language.LNG_AlarmLowerLimit, DataLogger.str_downlimT });
            if (humid)
            {
                info.Add(new string[] { Language.LNG_Humidity + Language.LNG_MaximumC, DataLogger.str_maxtempH });
                info.Add(new string[] { Language.LNG_Humidity + Language.LNG_MinimumC, DataLogger.str_mintempH });
                info.Add(new string[] { Language.LNG_Humidity + Language.LNG_Average, DataLogger.str_averageHum });
                info.Add(new string[] { Language.LNG_Humidity + Language.LNG_AlarmUpperLimit, DataLogger.str_uplimiH });
                info.Add(new string[] { Language.LNG_Humidity + Language.LNG_AlarmLowerLimit, DataLogger.str_downlimH });
            }
            info.Add(new string[] { Language.LNG_BeginTime, DataLogger.str_starttime });
            info.Add(new string[] { Language.LNG_EndTime, DataLogger.str_stoptime });
            info.Add(new string[] { Language.LNG_DateType, fmt });
            info.Add(new string[] { Language.LNG_TemUnit, unit });
            lvInfo.Items.Clear();
            foreach (string[] s in info)
                lvInfo.Items.Add(new ListViewItem(s));

            // Binding the new table replaces whatever the grid showed before.
            dataGridView1.DataSource = view;
            // Columns from index 2 on are the temperature and, if present, humidity, shown with
            // one decimal.
            for (int k = 2; k < view.Columns.Count; k++)
                dataGridView1.Columns[k].DefaultCellStyle.Format = "0.0";
            // Invalidating repaints the curve from the new arrays.
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Stores the downloaded record: one da2 row and its readings in da1 with pnum = its num.
        /// </summary>
        private void Save()
        {
            try
            {
                // Writes the record's header into da2, with the limits in the record's unit and
                // the interval taken from DataLogger.Interval in seconds.
                SqlCeCommand cmd = new SqlCeCommand("INSERT INTO da2(model,wsx,wxx,hsx,hxx,yhxx,da_name,jiange,Number,DelayTime,TemUnit) VALUES (@model,@wsx,@wxx,@hsx,@hxx,@yhxx,@name,@jiange,@number,@delay,@unit)", DataLogger.CEConn);
                cmd.Parameters.AddWithValue("@model", model);
                cmd.Parameters.AddWithValue("@wsx", upT);
                cmd.Parameters.AddWithValue("@wxx", downT);
                cmd.Parameters.AddWithValue("@hsx", upH);
                cmd.Parameters.AddWithValue("@hxx", downH);
                cmd.Parameters.AddWithValue("@yhxx", user);
                cmd.Parameters.AddWithValue("@name", DataLogger.str_starttime);
                cmd.Parameters.AddWithValue("@jiange", DataLogger.Interval);
                cmd.Parameters.AddWithValue("@number", devNumber);
                cmd.Parameters.AddWithValue("@delay", delay);
                cmd.Parameters.AddWithValue("@unit", unit);
                cmd.ExecuteNonQuery();
                // The new row's num is read back as the largest num in da2 and stamped on each
                // reading as pnum.
                int pnum = (int)new SqlCeCommand("SELECT max(num) FROM da2", DataLogger.CEConn).ExecuteScalar();
                // The raw downloaded rows are stored, not temps, so the readings keep the °C
                // values the logger gave.
                foreach (DataRow r in Comm.table1.Rows)
                {
                    cmd = new SqlCeCommand("INSERT INTO da1(id,time,temp,hum,pnum) VALUES (@id,@time,@temp,@hum,@pnum)", DataLogger.CEConn);
                    cmd.Parameters.AddWithValue("@id", r["id"]);
                    cmd.Parameters.AddWithValue("@time", r["time"]);
                    cmd.Parameters.AddWithValue("@temp", r["temp"]);
                    cmd.Parameters.AddWithValue("@hum", r["hum"]);
                    cmd.Parameters.AddWithValue("@pnum", pnum);
                    cmd.ExecuteNonQuery();
                }
                // Reloaded newest first, the order in which FillRecords lists them.
                DataLogger.DataTable2.Clear();
                DataLogger.ReadDT_ADP("select * from da2 order by num desc", DataLogger.DataTable2);
                MessageBox.Show(Language.LNG_SaveSuccess);
            }
            catch (Exception)
            {
                // Any exception from the inserts or the reload ends in the same save-error
                // message.
                MessageBox.Show(Language.LNG_SaveError);
            }
        }

        /// <summary>
        /// Deletes the historical record on show, after asking; closes the window when none is left.
        /// </summary>
        private void Delete()
        {
            // Any answer but Yes leaves the record untouched.
            if (MessageBox.Show(Language.LNG_DeleteSure, Language.LNG_Prompts, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // The readings are deleted before their header row, both by the same num.
            SqlCeCommand cmd = new SqlCeCommand("DELETE FROM da1 WHERE pnum = @num", DataLogger.CEConn);
            cmd.Parameters.AddWithValue("@num", recordNum);
            cmd.ExecuteNonQuery();
            cmd = new SqlCeCommand("DELETE FROM da2 WHERE num = @num", DataLogger.CEConn);
            cmd.Parameters.AddWithValue("@num", recordNum);
            cmd.ExecuteNonQuery();
            DataLogger.DataTable2.Clear();
            DataLogger.ReadDT_ADP("select * from da2 order by num desc", DataLogger.DataTable2);
            MessageBox.Show(Language.LNG_Delete + Language.LNG_Success);
            // When the last record is gone, the count is reset and the window closes; otherwise
            // the list is refilled and its first record selected.
            if (DataLogger.DataTable2.Rows.Count == 0)
            {
                DataLogger.str_recordnumber = 0;
                this.Close();
            }
            else
                FillRecords();
        }

        /// <summary>
        /// Fills the rest of what the exports read, and writes the curve to tmp.bmp beside the exe.
        /// </summary>
        private void Export()
        {
            // Kept only on the first export, so later exports do not take the record's model for
            // the logger's.
            if (loggerModel == null)
                loggerModel = DataLogger.Model;
            // The exports read these DataLogger fields, so they are pointed at the record on show.
            DataLogger.Model = model;
            DataLogger.TemUnit = unit;
            DataLogger.userIfm = user;
            DataLogger.number = devNumber;
            DataLogger.delaytime = delay;
            DataLogger.str_Interval = strInterval;
            StringBuilder sb = new StringBuilder();
            foreach (string[] s in info)
                sb.Append(s[0] + ":\t" + s[1] + System.Environment.NewLine);
            DataLogger.strs = sb.ToString().TrimEnd();
            // The curve is drawn off screen at 800×520, and the file is replaced on each export.
            using (Bitmap bmp = new Bitmap(800, 520))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    DrawCurve(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
                using (FileStream fs = new FileStream(Application.StartupPath + "\\tmp.bmp", FileMode.Create))
                    bmp.Save(fs, ImageFormat.Bmp);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Puts the logger's model back only if an export replaced it.
            if (loggerModel != null)
                DataLogger.Model = loggerModel;
            base.OnFormClosed(e);
        }

        private void Print()
        {
            // The preview dialog drives the document; BeginPrint resets printRow on each run, so
            // every run starts again at the summary page.
            PrintDocument pd = new PrintDocument();
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = pd;
            dlg.WindowState = FormWindowState.Maximized;
            dlg.ShowDialog();
        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Sets the state back so the first page of each run prints the summary.
            printRow = -1;
        }

        /// <summary>
        /// Page 1: the summary and the curve; then the readings, as many rows as a page holds.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle m = e.MarginBounds;
            // One text line is the font height plus 2.
            float h = this.Font.GetHeight(g) + 2;
            float y = m.Top;
            // Left edges of the number, time, temperature and humidity columns on reading pages.
            int[] x = { m.Left, m.Left + 80, m.Left + 300, m.Left + 440 };
            if (printRow < 0)
            {
                foreach (string[] s in info)
                {
                    g.DrawString(s[0], this.Font, Brushes.Black, m.Left, y);
                    g.DrawString(s[1], this.Font, Brushes.Black, m.Left + 260, y);
                    y += h;
                }
                y += 20;
                // The curve is 0.65 of the margin width high but never past the bottom margin;
                // DrawCurve leaves it blank when that height is under 150.
                DrawCurve(g, new Rectangle(m.Left, (int)y, m.Width, (int)Math.Min(m.Width * 0.65f, m.Bottom - y)));
                // 0 makes the next page start with the first reading.
                printRow = 0;
            }
            else
            {
                string[] head = { Language.LNG_Number, Language.LNG_Time, Language.LNG_Temperature + unit, Language.LNG_Humidity + DataLogger.HumUnit };
                // Temperature-only records print just the first three columns, matching the
                // columns dgArray fills for them.
                for (int k = 0; k < (humid ? 4 : 3); k++)
                    g.DrawString(head[k], this.Font, Brushes.Black, x[k], y);
                y += h;
                g.DrawLine(Pens.Black, m.Left, y, m.Right, y);
                // Rows stop once fewer than two line heights remain above the bottom margin; the
                // next page resumes at printRow.
                for (; printRow < temps.Length && y + 2 * h <= m.Bottom; printRow++)
                {
                    y += h;
                    for (int k = 0; k < (humid ? 4 : 3); k++)
                    {
                        object v = DataLogger.dgArray[printRow, k];
                        // Floats are printed with one decimal; the index and the preformatted time
                        // are printed as they are.
                        g.DrawString(v is float ? ((float)v).ToString("0.0") : v.ToString(), this.Font, Brushes.Black, x[k], y);
                    }
                }
            }
            // Pages continue while readings remain, so a record with no readings prints only the
            // summary page.
            e.HasMorePages = printRow < temps.Length;
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // The same drawing is reused by Export and by printing with their own rectangles.
            DrawCurve(e.Graphics, pictureBox1.ClientRectangle);
        }

        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            // Resizing does not repaint the whole control by itself, so the curve is redrawn to
            // fit the new size.
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Temperature (left axis, red) and humidity (right axis 0-100, blue) against time, with
        /// the alarm limits as dashed lines.
        /// </summary>
        private void DrawCurve(Graphics g, Rectangle r)
        {
            // The background is filled before the size check, so an area that is too small is left
            // plain white.
            g.FillRectangle(Brushes.White, r);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int n = temps.Length;
            if (n == 0 || r.Width < 200 || r.Height < 150)
                return;
            Font font = this.Font;
            // The plot area leaves 60 pixels left and right for the axis values, 40 at the top for
            // titles and 45 at the bottom for the time labels.
            Rectangle p = new Rectangle(r.Left + 60, r.Top + 40, r.Width - 120, r.Height - 85);
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;
            StringFormat right = new StringFormat();
            right.Alignment = StringAlignment.Far;
            g.DrawString(model + (humid ? Language.LNG_LoggerNameH : Language.LNG_LoggerNameT), new Font(font, FontStyle.Bold), Brushes.Black, r.Left + r.Width / 2, r.Top + 6, center);
            g.DrawString(Language.LNG_Temperature + unit, font, Brushes.Red, r.Left + 4, p.Top - 20);
            if (humid)
                g.DrawString(Language.LNG_Humidity + DataLogger.HumUnit, font, Brushes.Blue, r.Right - 4, p.Top - 20, right);

            // The limits are included in the scale so their dashed lines fall inside the plot. For
            // example, readings of 20 to 30 with limits of 25 and 10 give 10 to 30, and pad =
            // 20/10 + 1 = 3, so the scale is 7 to 33; the +1 keeps the range above zero when all
            // values are equal.
            float tMax = Math.Max(temps.Max(), upT), tMin = Math.Min(temps.Min(), downT);
            float pad = (tMax - tMin) / 10 + 1;
            tMax += pad;
            tMin -= pad;
            // The elapsed time from the first reading to the last; the axis splits it into fifths.
            long span = (times[n - 1] - times[0]).Ticks;
            Pen grid = new Pen(Color.LightGray);
            // Six grid lines each way, labelled at fifths: temperature on the left, humidity 0, 20
            // … 100 on the right, and date and time below.
            for (int i = 0; i <= 5; i++)
            {
                float yi = p.Bottom - p.Height * i / 5f;
                float xi = p.Left + p.Width * i / 5f;
                g.DrawLine(grid, p.Left, yi, p.Right, yi);
                g.DrawLine(grid, xi, p.Top, xi, p.Bottom);
                g.DrawString((tMin + (tMax - tMin) * i / 5).ToString("0.0"), font, Brushes.Red, p.Left - 4, yi - 7, right);
                if (humid)
                    g.DrawString((20 * i).ToString(), font, Brushes.Blue, p.Right + 4, yi - 7);
                DateTime ti = times[0].AddTicks(span * i / 5);
                g.DrawString(ti.ToString(DataLogger.datetype) + "\n" + ti.ToString(DataLogger.timetype), font, Brushes.Black, xi, p.Bottom + 4, center);
            }
            g.DrawRectangle(Pens.Black, p);

            Pen penT = new Pen(Color.Red, 1.5f);
            Pen penH = new Pen(Color.Blue, 1.5f);
            Pen limT = new Pen(Color.Red);
            limT.DashStyle = DashStyle.Dash;
            Pen limH = new Pen(Color.Blue);
            limH.DashStyle = DashStyle.Dash;
            // yT maps tMin to the plot's bottom and tMax to its top; yH maps humidity 0 to 100 the
            // same way.
            Func<float, float> yT = v => p.Bottom - p.Height * (v - tMin) / (tMax - tMin);
            Func<float, float> yH = v => p.Bottom - p.Height * v / 100f;
            PointF[] pt = new PointF[n], ph = new PointF[n];
            for (int i = 0; i < n; i++)
            {
                // x grows with elapsed time; if every reading has the same time, span is 0 and the
                // points sit mid-width.
                float xi = p.Left + (span > 0 ? p.Width * (float)((times[i] - times[0]).Ticks / (double)span) : p.Width / 2f);
                pt[i] = new PointF(xi, yT(temps[i]));
                ph[i] = new PointF(xi, yH(hums[i]));
            }
            // Clipping keeps limit lines and humidity values outside 0 to 100 from drawing over
            // the axis labels.
            g.SetClip(p);
            g.DrawLine(limT, p.Left, yT(upT), p.Right, yT(upT));
            g.DrawLine(limT, p.Left, yT(downT), p.Right, yT(downT));
            if (humid)
            {
                g.DrawLine(limH, p.Left, yH(upH), p.Right, yH(upH));
                g.DrawLine(limH, p.Left, yH(downH), p.Right, yH(downH));
            }
            // DrawLines needs at least two points, so a single reading shows only the limit lines.
            if (n > 1)
            {
                g.DrawLines(penT, pt);
                if (humid)
                    g.DrawLines(penH, ph);
            }
            // Cleared so later drawing on a print page is not clipped to the plot.
            g.ResetClip();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.lvInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.grpRecord = new System.Windows.Forms.GroupBox();
            this.lstRecord = new System.Windows.Forms.ListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.grpInfo.SuspendLayout();
            this.grpRecord.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpInfo);
            this.panel1.Controls.Add(this.grpRecord);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(390, 560);
            this.panel1.TabIndex = 0;
            // 
            // grpInfo
            // 
            this.grpInfo.Controls.Add(this.lvInfo);
            this.grpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.TabIndex = 1;
            // 
            // lvInfo
            // 
            this.lvInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvInfo.FullRowSelect = true;
            this.lvInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvInfo.Name = "lvInfo";
            this.lvInfo.TabIndex = 0;
            this.lvInfo.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Width = 190;
            this.columnHeader2.Width = 240;
            // 
            // grpRecord
            // 
            this.grpRecord.Controls.Add(this.lstRecord);
            this.grpRecord.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpRecord.Name = "grpRecord";
            this.grpRecord.Size = new System.Drawing.Size(390, 180);
            this.grpRecord.TabIndex = 0;
            // 
            // lstRecord
            // 
            this.lstRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRecord.IntegralHeight = false;
            this.lstRecord.Name = "lstRecord";
            this.lstRecord.TabIndex = 0;
            this.lstRecord.SelectedIndexChanged += new System.EventHandler(this.lstRecord_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
            // 
            // FrmData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Name = "FrmData";
            this.Load += new System.EventHandler(this.FrmData_Load);
            this.panel1.ResumeLayout(false);
            this.grpInfo.ResumeLayout(false);
            this.grpRecord.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
