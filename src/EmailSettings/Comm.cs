/*
 * Talks to a data logger over a serial port. Each command method sets the static task code, clears
 * the shared receive buffer and writes a frame whose last byte is the low 8 bits of the sum of the
 * bytes before it. It then sleeps while comm_DataReceived appends incoming bytes and, guided by
 * task, sets a success flag or parses data. Connection must run first: its reply fills property,
 * whose byte 1 goes into every later command, and it sets the model and bytes per reading that the
 * parser uses. A download is sized by uprequest and then fetched by a chain of upload threads,
 * each started by the receive handler once the previous packet verifies. FrmProgress is a small
 * form whose refresh methods marshal their updates onto its own thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Data;

namespace EmailSettings
{
    /// <summary>
    /// Nearly all state is static, so every Comm instance shares the flags, buffer, task code and
    /// download bookkeeping; only the port, thread, start time and per-reading sizes belong to an
    /// instance.
    /// </summary>
    class Comm
    {
        /// <summary>
        /// Collects every byte received since the last command. Each sender clears it before
        /// writing, and the handler always parses from index 0, so a reply is recognised only when
        /// it begins at the start of the buffer.
        /// </summary>
        private static List<byte> buffer = new List<byte>(4096);
        private SerialPort sp1;
        public static bool IsHands = false;
        /// <summary>
        /// Selects how comm_DataReceived reads the buffer: 1 handshake, 2 connection, 3 parameters,
        /// 4 clock, 5 user text, 6 reading count, 7 data packet, 8 ID, 9 stop. With any other
        /// value, bytes pile up unparsed.
        /// </summary>
        public static int task;
        public static string ComName;
        public static bool isconnection = false;
        /// <summary>
        /// Copy of the whole connection reply. Byte 1 is echoed as the second byte of every 0x33
        /// command, and bytes 20 to 26 give the recording start time, so it must be filled before
        /// those methods run; otherwise indexing the null array throws.
        /// </summary>
        public static byte[] property;
        public static bool StopRecord = false;
        public static bool SetClock = false;
        public static bool AutoClock = false;
        public static bool IsClock = false;
        public static bool IsId = false;
        public static bool IsUser = false;
        public static bool IsParameter = false;
        public static bool IsDataSum = false;
        /// <summary>
        /// Readings per download packet. It splits datasum into packets; for example, 250 readings
        /// give two full packets and one of 50.
        /// </summary>
        public static int datapacket = 100;
        /// <summary>
        /// upsum is the packet count, rounded up, and singular is the number of readings in the
        /// final short packet, or 0 when the last packet is full.
        /// </summary>
        public static int upsum = 0;
        public static int singular = 0;
        /// <summary>
        /// One flag per packet, set by the handler when that packet verifies; upload polls the
        /// entry for its own index.
        /// </summary>
        public static bool[] upsucess;
        /// <summary>
        /// Ends the download chain: set when the last packet arrives, on any failure and when the
        /// progress form closes, and checked at the start of every upload call.
        /// </summary>
        public static bool upstop = false;
        /// <summary>
        /// Index of the packet the handler expects next; it advances only on a verified packet.
        /// </summary>
        public static int UploadIndex = 0;
        public static DateTime StartTime;
        private long received_count = 0;	//接收计数
        /// <summary>
        /// Total readings reported by the logger in the count reply.
        /// </summary>
        public static int datasum = 0;
        /// <summary>
        /// Receives the downloaded rows; it must be assigned, for example from CreateTable, before
        /// uprequest runs.
        /// </summary>
        public static DataTable table1;
        /// <summary>
        /// Bytes per reading, set during connection: 2 for temperature only, 4 for temperature plus
        /// humidity.
        /// </summary>
        private int dataLen;

        public Thread mythread;
        /// <summary>
        /// Exact byte length of the packet currently awaited.
        /// </summary>
        private int nowlen;
        /// <summary>
        /// Attempt number (1 to 3) of Connection. The handler uses it to choose the expected reply
        /// length and how the model is decided.
        /// </summary>
        private int oldOrNewRC4;
        /// <summary>
        /// Time of the first stored reading, taken from property when the count reply arrives; each
        /// row's time is offset from it.
        /// </summary>
        public DateTime startTime;
        public DateTime lastSampleTime;
        private StringBuilder Builder = new StringBuilder();
        /// <summary>
        /// Created once when the type is first used and shared by all callers.
        /// </summary>
        public static FrmProgress progressForm = new FrmProgress();
        public static bool isFrmdataShow = false;
        public static bool bpro = false;
        public static bool bdata = false;
        private delegate void SetValue(int nowvalue, int total1, int total2);
        private delegate void DataTableHandler(DataTable t1);

        /// <summary>
        /// Subscribes the handler once. The port is opened and closed by each command, so the
        /// subscription outlives any single open.
        /// </summary>
        public Comm(SerialPort sport)
        {
            sp1 = sport;
            sp1.DataReceived += new SerialDataReceivedEventHandler(comm_DataReceived);
        }

        /// <summary>
        /// Builds the table that case 7 of the handler fills. num is an auto-numbered key starting
        /// at 0; id, time, temp and, for humidity models, hum are set per reading.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable table = new DataTable("table1");

            DataColumn col1 = new DataColumn();
            col1.DataType = System.Type.GetType("System.Int32");
            col1.ColumnName = "num";
            // Auto-increment means rows added without a num get 0, 1, 2 and so on, which keeps the
            // primary key unique.
            col1.AutoIncrement = true;
            col1.AutoIncrementSeed = 0;
            col1.AutoIncrementStep = 1;
            table.Columns.Add(col1);

            DataColumn col2 = new DataColumn();
            col2.DataType = System.Type.GetType("System.Int32");
            col2.ColumnName = "id";
            table.Columns.Add(col2);

            DataColumn col3 = new DataColumn();
            col3.DataType = System.Type.GetType("System.DateTime");
            col3.ColumnName = "time";
            table.Columns.Add(col3);

            DataColumn col4 = new DataColumn();
            col4.DataType = System.Type.GetType("System.Single");
            col4.ColumnName = "temp";
            // Nullable because temperature-only models never set hum, and a row could lack either
            // value.
            col4.AllowDBNull = true;
            table.Columns.Add(col4);

            DataColumn col5 = new DataColumn();
            col5.DataType = System.Type.GetType("System.Single");
            col5.ColumnName = "hum";
            col5.AllowDBNull = true;
            table.Columns.Add(col5);

            DataColumn col6 = new DataColumn();
            col6.DataType = System.Type.GetType("System.Single");
            col6.ColumnName = "pnum";
            table.Columns.Add(col6);

            DataColumn[] cols = new DataColumn[1];
            cols[0] = col1;
            table.PrimaryKey = cols;

            return table;
        }

        /// <summary>
        /// Sends a fixed probe and reports whether any reply with byte 1 equal to 0xa5 arrives. The
        /// port is closed on every exit path.
        /// </summary>
        public bool ShakeHands()
        {
            try
            {
                IsHands = false;
                byte[] head = new byte[5];

                // Up to three attempts. The flag is tested before each send, so a reply arriving
                // during one attempt's sleep stops further sends.
                for (int i = 1; i < 4; i++)
                {
                    if (IsHands)
                        break;

                    task = 1;
                    lock (buffer) buffer.Clear();

                    if (!sp1.IsOpen)
                        sp1.Open();

                    // Fixed frame. Its last byte, 0xD6, equals 0xCC + 0x0A, the same byte-sum
                    // checksum the other methods compute at run time.
                    head[0] = 0xCC;
                    head[1] = 0x00;
                    head[2] = 0x0A;
                    head[3] = 0x00;
                    head[4] = 0xD6;

                    // DTR is driven low and then high before each write, the same sequence every
                    // command uses.
                    sp1.DtrEnable = false;
                    sp1.DtrEnable = true;
                    sp1.Write(head, 0, 5);
                    // The handler runs on another thread; only a reply that arrives within this
                    // wait can set IsHands before the next check.
                    Thread.Sleep(500);
                }

                if (IsHands)
                {
                    try { if (sp1.IsOpen) sp1.Close(); }
                    catch (Exception e) { }
                    return true;
                }
                // The failure message appears only when the attempts finish without a reply; an
                // exception goes to the outer catch, which returns false silently.
                MessageBox.Show(Language.LNG_ConncetionFaild);
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception e) { }
                return false;
            }
            catch (Exception e)
            {
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception ee) { }
                return false;
            }
        }

        /// <summary>
        /// Requests the device description and, on a valid reply, the handler stores it in property
        /// and sets DataLogger.Model and dataLen. Returns true if any of three attempts succeeds.
        /// </summary>
        public bool Connection()
        {
            // Zeroes the previous reply in place, so if every attempt fails the array holds zeros
            // instead of an earlier device's bytes.
            if (property != null)
                if (property.Length > 0)
                    for (int i = 0; i <= property.Length - 1; i++)
                        property[i] = 0x00;

            isconnection = false;
            for (int i = 1; i < 4; i++)
            {
                // Set before the send so the handler knows the attempt: attempts 1 and 2 expect a
                // 160-byte reply and read the model code; attempt 3 expects 154 bytes and assumes
                // the RC4 model.
                oldOrNewRC4= i;
                if (isconnection)
                    break;
                
                task = 2;
                lock (buffer) buffer.Clear();
                if (!sp1.IsOpen)
                    sp1.Open();

                byte[] head = new byte[5];
                int sum = 0;

                head[0] = 0xCC;
                head[1] = 0x00;
                head[2] = 0x06;
                head[3] = 0x00;

                sp1.DtrEnable = false;

                // head[4] is still zero here, so the sum covers only the header: 0xCC + 0x06 =
                // 0xD2, which becomes the checksum byte.
                for (int j = 0; j < head.Length; j++)
                    sum += head[j];

                sum = sum & 0xff;

                head[4] = (byte)sum;

                sp1.DtrEnable = true;
                // Discarding both buffers drops stale bytes, and a threshold of 1 makes the
                // handler fire for every arriving byte, so replies are assembled incrementally in
                // buffer.
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();

                sp1.Write(head, 0, 5);
                Thread.Sleep(500);

            }

            if (isconnection)
            {
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception e) { }
                return true;
            }
            MessageBox.Show(Language.LNG_ConncetionFaild);
            try { if (sp1.IsOpen) sp1.Close(); }
            catch (Exception e) { }
            return false;
        }

        /// <summary>
        /// Sends the PC's current local time to the logger and reports success when the reply's
        /// byte 1 equals 0xa3. Unlike most methods, failure returns false without a message.
        /// </summary>
        public bool WriteClock()
        {
            IsClock = false;
            task = 4;
            for (int i = 0; i < 4; i++)
            {
                if (IsClock)
                    break;

                lock (buffer) buffer.Clear();
                if (!sp1.IsOpen)
                    sp1.Open();

                byte[] head = new byte[12];
                int sum = 0;
                int year1;
                int year2;

                // The year is split big-endian across two bytes: high byte year / 256, low byte
                // year % 256. Month through second each take one byte.
                DateTime now = DateTime.Now;
                year1 = now.Year / 256;
                year2 = now.Year % 256;

                head[0] = 0x33;
                head[1] = property[1];
                head[2] = 0x07;
                head[3] = 0x00;
                head[4] = (byte)year1;
                head[5] = (byte)year2;
                head[6] = (byte)(now.Month);
                head[7] = (byte)(now.Day);
                head[8] = (byte)(now.Hour);
                head[9] = (byte)(now.Minute);
                head[10] = (byte)(now.Second);

                sp1.DtrEnable = false;

                for (int j = 0; j < head.Length; j++)
                    sum += head[j];
                sum = sum & 0xff;  //checkcode

                head[11] = (byte)sum;

                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();

                sp1.Write(head, 0, 12);
                Thread.Sleep(500);
            }
            if (IsClock)
            {
                MessageBox.Show(Language.LNG_ClockSuccess);
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception e) { }
                return true;
            }
            try { if (sp1.IsOpen) sp1.Close(); }
            catch (Exception e) { }
            return false;
        }

        /// <summary>
        /// Sends up to 10 ID bytes in head[4..13], with unused positions left zero and the checksum
        /// at head[14]. The string must encode to at most 10 bytes: an 11th byte lands in the
        /// checksum slot, and more throw an index exception out of this method.
        /// </summary>
        public bool SetId(string userid)
        {
            IsId = false;
            task = 8;
            for (int i = 0; i < 4; i++)
            {
                if (IsId)
                    break;

                lock (buffer) buffer.Clear();
                if (!sp1.IsOpen)
                    sp1.Open();

                byte[] head = new byte[15];
                int sum = 0;

                head[0] = 0x33;
                head[1] = property[1];
                head[2] = 11;
                head[3] = 0x00;

                // Code page 0 selects the system's default ANSI encoding, so each byte written
                // depends on that machine's settings.
                Byte[] byte1 = Encoding.GetEncoding(0).GetBytes(userid);
                for (int j = 0; j < byte1.Length; j++)
                {
                    head[j + 4] = byte1[j];
                }

                sp1.DtrEnable = false;

                for (int j = 0; j < head.Length; j++)
                    sum += head[j];
                sum = sum & 0xff;  //checkcode

                head[14] = (byte)sum;

                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();

                sp1.Write(head, 0, 15);
                // This command waits 1000 ms per attempt, twice as long as the others.
                Thread.Sleep(1000);
            }

            if (IsId)
            {
                MessageBox.Show(Language.LNG_IDSetSuccess);
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception e) { }
                return true;
            }
            MessageBox.Show(Language.LNG_IDSetFailed);
            try { if (sp1.IsOpen) sp1.Close(); }
            catch (Exception e) { }
            return false;
        }

        /// <summary>
        /// Sends user text in a 105-byte frame: up to 100 bytes in head[4..103], zero padded, with
        /// the checksum at head[104]. Longer text throws an index exception out of this method.
        /// </summary>
        public bool SetUser(string strUser)
        {
            IsUser = false;
            task = 5;

            for (int i = 0; i < 4; i++)
            {
                if (IsUser)
                    break;

                lock (buffer) buffer.Clear();
                if (!sp1.IsOpen)
                    sp1.Open();

                byte[] head = new byte[105];
                int sum = 0;

                head[0] = 0x33;
                head[1] = property[1];
                head[2] = 9;
                head[3] = 0x00;


                Byte[] byteArray = System.Text.Encoding.Default.GetBytes(strUser);
                for (int j = 0; j < byteArray.Length; j++)
                {
                    head[j + 4] = byteArray[j];
                }

                sp1.DtrEnable = false;

                for (int j = 0; j < head.Length; j++)
                    sum += head[j];
                sum = sum & 0xff;  //checkcode

                head[104] = (byte)sum;

                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();

                sp1.Write(head, 0, 105);
                Thread.Sleep(500);
            }

            if (IsUser)
            {
                MessageBox.Show(Language.LNG_InformationSuccess);
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception e) { }
                return true;
            }
            MessageBox.Show(Language.LNG_SetUserFailed);
            try { if (sp1.IsOpen) sp1.Close(); }
            catch (Exception e) { }
            return false;
        }

        /// <summary>
        /// Sends the fixed stop command and reports success when the reply's byte 1 equals 0xaa.
        /// </summary>
        public bool stopLogger()
        {
            StopRecord = false;
            task = 9;

            for (int i = 0; i < 4; i++)
            {
                if (StopRecord)
                    break;

                lock (buffer) buffer.Clear();
                if (!sp1.IsOpen)
                    sp1.Open();

                byte[] head = new byte[5];
                int sum = 0;

                head[0] = 0x33;
                head[1] = property[1];
                head[2] = 8;
                head[3] = 0x00;

                sp1.DtrEnable = false;

                for (int j = 0; j < head.Length; j++)
                    sum += head[j];
                sum = sum & 0xff;  //checkcode

                head[4] = (byte)sum;

                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();

                sp1.Write(head, 0, 5);
                Thread.Sleep(500);
            }

            if (StopRecord)
            {
                MessageBox.Show(Language.LNG_StopSuccess);
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception e) { }
                return true;
            }
            MessageBox.Show(Language.LNG_StopFailed);
            try { if (sp1.IsOpen) sp1.Close(); }
            catch (Exception e) { }
            return false;
        }

        /// <summary>
        /// Packs the recording settings into one frame. Limits are sent in tenths as 16-bit
        /// big-endian values. The frame is 25 bytes, or 19 for the RC4 model, which has no humidity
        /// fields.
        /// </summary>
        public bool SetParameter(DateTime pinterval, float plimitupT, float plimitdownT, int pdelay, int paddress, int pstop, int palarm, int pvoice, int punit, float pregulateT, float pLimitUpH, float plimitDownH, float pRegulateH)
        {

            try
            {
                IsParameter = false;
                task = 3;

                for (int i = 0; i < 4; i++)
                {
                    if (IsParameter)
                        break;

                    lock (buffer) buffer.Clear();
                    if (!sp1.IsOpen)
                        sp1.Open();

                    int lenth;
                    // The RC4 model uses the shorter frame, where head[18] becomes the checksum;
                    // every other model uses 25 bytes with the checksum at head[24].
                    if (DataLogger.Model=="RC4")
                        lenth = 19;
                    else
                        lenth = 25;
                    byte[] head = new byte[lenth];
                    int sum = 0;
                    float temp;

                    head[0] = 0x33;
                    head[1] = property[1];
                    head[2] = 5;
                    head[3] = 0x00;
                    // Only the time-of-day parts of pinterval are sent; its date is ignored.
                    head[4] = (byte)pinterval.Hour;
                    head[5] = (byte)pinterval.Minute;
                    head[6] = (byte)pinterval.Second;

                    /*1位小数*/
                    temp = plimitupT * 10;

                    // Tenths as a signed 16-bit value, high byte first. For example, 25.5 gives
                    // 255, sent as 0x00 0xFF; -10.0 gives -100, or 0xFF9C, sent as 0xFF 0x9C. The
                    // float-to-short cast truncates, so 25.57 also becomes 255.
                    head[7] = (byte)((short)temp >> 8);
                    head[8] = (byte)((short)temp);

                    temp = plimitdownT * 10;

                    head[9] = (byte)((short)temp >> 8);
                    head[10] = (byte)((short)temp);

                    // Single-byte settings keep only their low 8 bits, so values above 255 wrap.
                    head[11] = (byte)paddress;
                    head[12] = (byte)pstop;
                    head[13] = (byte)pdelay;
                    head[14] = (byte)pvoice;
                    head[15] = (byte)palarm;
                    head[16] = (byte)punit;

                    temp = pregulateT * 10;
                    // The temperature adjustment keeps only the low byte of its tenths value.
                    head[17] = (byte)((short)temp);

                    // Humidity limits and adjustment use the same tenths encoding. RC-4 fills
                    // those slots with zeros, and in the RC4 frame they do not exist.
                    if (DataLogger.Model == "RC-4HA" || DataLogger.Model == "RC-4HC")
                    {

                        temp = pLimitUpH * 10;

                        head[18] = (byte)((short)temp >> 8);
                        head[19] = (byte)((short)temp);

                        temp = plimitDownH * 10;

                        head[20] = (byte)((short)temp >> 8);
                        head[21] = (byte)((short)temp);

                        temp = pRegulateH * 10;

                        head[22] = (byte)((short)temp >> 8);
                        head[23] = (byte)((short)temp);
                    }

                    else if (DataLogger.Model == "RC-4")
                    {
                        head[18] = 0;
                        head[19] = 0;
                        head[20] = 0;
                        head[21] = 0;
                        head[22] = 0;
                        head[23] = 0;
                    }

                    sp1.DtrEnable = false;

                    // The loop includes the last byte, which is still zero, so the checksum equals
                    // the sum of all the bytes before it.
                    for (int j = 0; j <= lenth - 1; j++)
                        sum += head[j];
                    sum = sum & 0xff;  //checkcode

                    head[lenth - 1] = (byte)sum;

                    sp1.DtrEnable = true;
                    sp1.DiscardOutBuffer();
                    sp1.ReceivedBytesThreshold = 1;
                    sp1.DiscardInBuffer();

                    sp1.Write(head, 0, lenth);
                    Thread.Sleep(500);
                }

                if (IsParameter)
                {
                    MessageBox.Show(Language.LNG_SetParameterSuccessful);
                    try { if (sp1.IsOpen) sp1.Close(); }
                    catch (Exception e) { }
                    return true;
                }
                MessageBox.Show(Language.LNG_SetParameterFailed);
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception e) { }
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.LNG_SetParameterFailed);
                return false;
            }

        }

        /// <summary>
        /// Empties table1 and asks for the reading count. On a valid reply, the handler sets the
        /// packet bookkeeping and startTime, which the upload chain then depends on.
        /// </summary>
        public bool uprequest()
        {
            IsDataSum = false;

            // Clearing matters because the handler numbers each id from the table's last row;
            // stale rows would shift both ids and times.
            if (table1.Rows.Count > 0)
                table1.Clear();

            for (int i = 1; i < 4; i++)
            {
                if (IsDataSum)
                    break;

                task = 6;
                lock (buffer) buffer.Clear();

                if (!sp1.IsOpen)
                    sp1.Open();

                byte[] head = new byte[5];
                int sum = 0;

                head[0] = 0x33;
                head[1] = property[1];
                head[2] = 0x01;
                head[3] = 0x00;

                sp1.DtrEnable = false;

                for (int j = 0; j < head.Length; j++)
                    sum += head[j];

                sum = sum & 0xff;

                head[4] = (byte)sum;

                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();

                sp1.Write(head, 0, 5);
                Thread.Sleep(500);
            }

            if (IsDataSum)
            {
                try { if (sp1.IsOpen) sp1.Close(); }
                catch (Exception e) { }
                return true;
            }
            MessageBox.Show(Language.LNG_UploadFaild);
            try { if (sp1.IsOpen) sp1.Close(); }
            catch (Exception e) { }
            return false;
        }

        /// <summary>
        /// Thread entry that requests packet n (passed boxed, as int) up to three times. If the
        /// packet never verifies, it aborts the whole download and closes the port.
        /// </summary>
        public void upload(object n)
        {
            // Also handles the thread started after the last packet, whose index equals upsum;
            // upstop is already set, so the array is never indexed out of range.
            if (upstop)
            {
                Thread.Sleep(1000);
                return;
            }

            // Each upcommand waits about 500 ms, then this loop waits another 500 ms before
            // checking whether the handler has marked packet n.
            for (int i = 0; i <= 2; i++)
            {
                if (upstop | upsucess[(int)n])
                    return;
                upcommand((int)n);
                Thread.Sleep(500);
            }

            // Marks the download interrupted, stops the chain and disposes the port, so no later
            // command can reuse this Comm's port.
            if (!upsucess[(int)n])
            {
                DataLogger.upLoadInterrupt = true;
                upstop = true;
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();

                    sp1.Dispose();
                }
                catch (Exception e)
                {
                    try
                    {
                        sp1.Dispose();
                    }
                    catch (Exception e1) { }
                }
                MessageBox.Show(Language.LNG_UploadFaild);
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Requests one packet. Its index goes in head[3] as a single byte, so only indexes 0 to
        /// 255 are distinct on the wire. Any exception tears the download down.
        /// </summary>
        private void upcommand(int i)
        {
            try
            {
                task = 7;
                lock (buffer) buffer.Clear();
                if (!sp1.IsOpen)
                    sp1.Open();

                byte[] head = new byte[5];
                int sum = 0;

                head[0] = 0x33;
                head[1] = property[1];
                head[2] = 0x02;
                head[3] = (byte)i;

                sp1.DtrEnable = false;

                for (int j = 0; j < head.Length; j++)
                    sum += head[j];
                sum = sum & 0xff;

                head[4] = (byte)sum;

                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();

                sp1.Write(head, 0, 5);
                Thread.Sleep(500);
            }
            catch (Exception e)
            {
                upstop = true;
                isconnection = false;
                DataLogger.upLoadInterrupt = true;
                try
                {
                    if (sp1.IsOpen)
                    {
                        sp1.Close();
                        sp1.Dispose();
                    }
                }
                catch (Exception e1)
                {
                    try { sp1.Dispose(); }
                    catch (Exception e2) { }
                }
                MessageBox.Show(Language.LNG_UpLoadError);
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Runs on a serial-port worker thread, not the UI thread. It appends every available byte
        /// to buffer, then lets task decide whether the whole buffer now forms a complete reply.
        /// Incomplete replies simply wait for the next event.
        /// </summary>
        private void comm_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int toRead = sp1.BytesToRead;
                byte[] temp = new byte[toRead];
                received_count += toRead;
                sp1.Read(temp, 0, toRead);
                // Senders clear buffer on their own threads while a late reply may still arrive,
                // so appending and parsing hold the same lock as every clear.
                lock (buffer)
                {
                buffer.AddRange(temp);

                switch (task)
                {
                    // Short replies (cases 1, 3, 4, 5, 8, 9) need only 3 bytes; the value at index
                    // 1 must match the one expected for that task, and no checksum is checked.
                    case 1:
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xa5)
                            {
                                IsHands = true;
                            }
                        }
                        break;

                    // Attempt 3 uses offset 6, so it expects 154 bytes instead of 160, with the
                    // checksum at index 153 instead of 159.
                    case 2:
                        int offset;
                        if (oldOrNewRC4 < 3)
                            offset = 0;
                        else
                            offset = 6;

                        if (buffer.Count >= (160 - offset))
                        {
                            int sum = 0;
                            for (int i = 0; i <= 158 - offset; i++)
                                sum += buffer[i];
                            // The reply counts only if the byte sum of everything before the
                            // checksum position, mod 256, matches the checksum byte and the first
                            // byte is 0x55.
                            if (buffer[159 - offset] == (sum % 256))
                                if (buffer[0] == 0x55)
                                {
                                    isconnection = true;
                                    // Sized from buffer.Count, so any extra bytes received beyond
                                    // the reply are copied as well.
                                    property = new byte[buffer.Count];
                                    for (int i = 0; i < property.Length; i++)
                                        property[i] = 0x00;
                                    buffer.CopyTo(property);

                                    if (oldOrNewRC4 < 3)
                                    {
                                        // Byte 3 selects the model and reading size: 41 and 42
                                        // carry 4-byte readings with humidity, while 40 and any
                                        // unknown code fall back to RC-4 with 2-byte readings.
                                        switch (property[3])
                                        {
                                            case 40:
                                                DataLogger.Model = "RC-4";
                                                dataLen = 2;
                                                break;
                                            case 41:
                                                DataLogger.Model = "RC-4HA";
                                                dataLen = 4;
                                                break;
                                            case 42:
                                                DataLogger.Model = "RC-4HC";
                                                dataLen = 4;
                                                break;

                                            default:
                                                DataLogger.Model = "RC-4";
                                                dataLen = 2;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        DataLogger.Model = "RC4";
                                        dataLen = 2;
                                    }
                                }
                        }
                        break;


                    case 3:
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xa0)
                            {
                                IsParameter = true;
                            }
                        }
                        break;

                    case 4:
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xa3)
                            {
                                IsClock = true;
                            }
                        }
                        break;

                    case 5:
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xab)
                            {
                                IsUser = true;
                            }
                        }
                        break;

                    case 6:
                        // The count reply is 11 bytes, with a byte-sum checksum over bytes 0 to 9
                        // stored in byte 10.
                        if (buffer.Count >= 11)
                        {
                            int sum = 0;
                            for (int i = 0; i <= 9; i++)
                                sum += buffer[i];
                            if (buffer[10] == (sum % 256))
                            {
                                IsDataSum = true;
                                // The count is big-endian in bytes 1 and 2. For example, bytes
                                // 0x00 0xFA give 250 readings: upsum 2, singular 50, then upsum
                                // becomes 3.
                                datasum = (buffer[1] * 256 + buffer[2]);
                                upsum = (buffer[1] * 256 + buffer[2]) / datapacket;
                                singular = (buffer[1] * 256 + buffer[2]) % datapacket;
                                if (singular > 0)
                                    upsum++;
                                upsucess = new bool[upsum];
                                for (int i = 0; i < upsum; i++)
                                    upsucess[i] = false;
                                UploadIndex = 0;
                                upstop = false;
                                try
                                {
                                    // The text is built from property as year (bytes 20 and 21,
                                    // big-endian), then month, day, hour, minute and second, and
                                    // parsed with the current culture.
                                    startTime = Convert.ToDateTime(
                                        (int)property[20] * 256 + property[21] + "-" + property[22] + "-" + property[23] + " " + property[24] + ":" + property[25] + ":" + property[26]);

                                }
                                catch (Exception e1)
                                {
                                    // Any parse failure, such as zeros left by a failed
                                    // connection, falls back to a fixed start time instead of
                                    // aborting the download.
                                    startTime = new DateTime(2001, 1, 1, 1, 0, 0);
                                }
                            }
                        }
                        break;

                    case 7:
                        // Handles one packet: a leading byte, the readings, then a checksum byte.
                        // A verified packet becomes table rows and starts the thread that requests
                        // the next one.
                        int sum1 = 0;

                        if (UploadIndex < upsum)
                        {
                            // The final packet is shorter only when singular is nonzero. With
                            // dataLen 4, full packets are 100 × 4 + 2 = 402 bytes; a final
                            // 50-reading packet with dataLen 2 is 102 bytes.
                            if (((UploadIndex == (upsum - 1)) & (singular > 0)))
                                nowlen = singular * dataLen + 2;
                            else
                                nowlen = datapacket * dataLen + 2;
                            // Requires an exact length match, so the packet is processed once,
                            // when its last byte arrives; a buffer that overshoots never matches.
                            if (buffer.Count == nowlen)
                            {
                                byte[] bufferc = new byte[nowlen];
                                buffer.CopyTo(bufferc);
                                for (int i = 0; i <= nowlen - 2; i++)
                                    sum1 += bufferc[i];
                                if (bufferc[nowlen - 1] == sum1 % 256)
                                {
                                    DataRow row;
                                    upsucess[UploadIndex] = true;
                                    UploadIndex++;
                                    if (DataLogger.Model == "RC-4HA" || DataLogger.Model == "RC-4HC")
                                    {
                                        // Readings start at index 1 and step by dataLen, so a
                                        // 402-byte packet reads i = 1, 5, ..., 397, and its last
                                        // reading ends at byte 400, just before the checksum.
                                        for (int i = 1; i <= (nowlen - 3); i += dataLen)
                                        {
                                            row = table1.NewRow();
                                            // The raw big-endian value is tenths. Values at or
                                            // above 32767 are treated as negative: 0xFF9C = 65436
                                            // gives 6543.6 - 6553.6 = -10.0.
                                            if (((bufferc[i]) * 256 + bufferc[i + 1]) < 32767)
                                                row["temp"] = ((bufferc[i]) * 256 + bufferc[i + 1]) / 10.0;
                                            else
                                                row["temp"] = ((bufferc[i]) * 256 + bufferc[i + 1]) / 10.0 - 6553.6;
                                            // Any humidity raw value at or above 32767 is stored
                                            // as 888.8 instead of being decoded.
                                            if (((bufferc[i + 2]) * 256 + bufferc[i + 3]) < 32767)
                                                row["hum"] = ((bufferc[i + 2]) * 256 + bufferc[i + 3]) / 10.0;
                                            else
                                                row["hum"] = 888.8;

                                            // ids continue from the last row, so they run 1, 2, 3
                                            // and so on across all packets of one download.
                                            if (table1.Rows.Count == 0)
                                                row["id"] = 1;
                                            else
                                                row["id"] = (int)table1.Rows[table1.Rows.Count - 1]["id"] + 1;
                                            int tempnum = (int)row["id"] - 1;
                                            // Each reading's time is the start time plus (id - 1)
                                            // × DataLogger.Interval seconds; with an interval of
                                            // 60, id 3 lands 120 seconds after startTime. The long
                                            // multiply avoids int overflow on long recordings.
                                            long realSec = (long)tempnum * (long)DataLogger.Interval;
                                            row["time"] = startTime.AddSeconds((double)realSec);

                                            table1.Rows.Add(row);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 1; i <= (nowlen - 3); i += dataLen)
                                        {
                                            row = table1.NewRow();
                                            if (((bufferc[i]) * 256 + bufferc[i + 1]) < 32767)
                                                row["temp"] = ((bufferc[i]) * 256 + bufferc[i + 1]) / 10.0;
                                            else
                                                row["temp"] = ((bufferc[i]) * 256 + bufferc[i + 1]) / 10.0 - 6553.6;

                                            if (table1.Rows.Count == 0)
                                                row["id"] = 1;
                                            else
                                                row["id"] = (int)table1.Rows[table1.Rows.Count - 1]["id"] + 1;
                                            int tempnum = (int)row["id"] - 1;
                                            long realSec = (long)tempnum * (long)DataLogger.Interval;
                                            row["time"] = startTime.AddSeconds((double)realSec);

                                            table1.Rows.Add(row);
                                        }

                                    }

                                    // Must be set before the next thread starts: after the last
                                    // packet, that thread receives index upsum and relies on
                                    // upstop to return without indexing upsucess.
                                    if (UploadIndex >= upsum)
                                        upstop = true;
                                    // The port is closed here, and the next upcommand reopens it.
                                    if (sp1.IsOpen)
                                        sp1.Close();
                                    Thread.Sleep(50);
                                    // Each verified packet starts a fresh thread for the next
                                    // request, so the chain advances from this handler rather than
                                    // from a loop.
                                    mythread = new Thread(new ParameterizedThreadStart(upload));
                                    mythread.SetApartmentState(ApartmentState.MTA);
                                    mythread.Start(UploadIndex);
                                }
                            }
                        }
                        break;

                    case 8:
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xa7)
                            {
                                IsId = true;
                            }
                        }
                        break;

                    case 9:
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xaa)
                            {
                                StopRecord = true;
                            }
                        }
                        break;

                    default:
                        break;
                }
                }
            }
            catch (Exception e1)
            {
                // During a download, any parsing or port error shows the upload failure and stops
                // the chain; in every case the port is closed.
                if (task == 6 || task == 7)
                {
                    MessageBox.Show(Language.LNG_UploadFaild);
                    upstop = true;
                    Thread.Sleep(1000);
                }
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();
                }
                catch (Exception) { }
            }

        }
    }

    /// <summary>
    /// Progress window for the download. Its refresh methods can be called from any thread and
    /// re-invoke themselves on the form's thread.
    /// </summary>
    public class FrmProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the most recently constructed form; the constructor overwrites it.
        /// </summary>
        public static FrmProgress instance = null;
        private delegate void delSetValue(int nowvalue, int total1, int total2);
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Updates are skipped once the download is stopped, so late events from the serial thread
        /// do not touch a form that may be closing.
        /// </summary>
        public void frmProgress_MyEvent(int nowvalue, int total1, int total2)
        {
            if (Comm.upstop)
                return;
            refreshLabel1(nowvalue, total1, total2);
            refreshLabel2(nowvalue, total1, total2);
            refreshProgress(nowvalue, total1, total2);
        }

        public FrmProgress()
        {
            InitializeComponent();
            instance = this;
        }

        public static FrmProgress Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Sets the bar's range to the packet count known when the form loads; refreshProgress
        /// replaces it on every update.
        /// </summary>
        private void progress_Load(object sender, System.EventArgs e)
        {
            progressBar1.Maximum = Comm.upsum;
        }

        /// <summary>
        /// Closing the window stops the download: the next upload call sees upstop and returns
        /// without sending.
        /// </summary>
        private void progress_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Comm.upstop = true;
        }


        private void progress_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// When called off the UI thread, it re-invokes itself synchronously on the form's thread
        /// with the same arguments. Any exception, such as one from a disposed form, is swallowed.
        /// </summary>
        public void refreshLabel1(int nowvalue, int total1, int total2)
        {
            try
            {
                if (this.label1.InvokeRequired)
                {
                    delSetValue ss = new delSetValue(refreshLabel1);
                    this.Invoke(ss, new object[] { nowvalue, total1, total2 });
                }
                else
                {
                    // nowvalue is multiplied by 100 for the count shown. For example, nowvalue 2,
                    // total1 3 and total2 250 show "200/250"; once nowvalue reaches total1, the
                    // label shows "250/250", so the final short packet never overshoots.
                    if (nowvalue >= total1)
                    {
                        this.label1.Text = Language.LNG_UploadingData + total2 + "/" + total2;
                    }
                    else
                    {
                        this.label1.Text = Language.LNG_UploadingData + nowvalue * 100 + "/" + total2;
                        this.label1.Refresh();
                    }
                }
            }
            catch (Exception e) { }
        }

        private void refreshLabel2(int nowvalue, int total1, int total2)
        {
            try
            {
                if (this.label2.InvokeRequired)
                {
                    delSetValue ss = new delSetValue(refreshLabel2);
                    this.Invoke(ss, new object[] { nowvalue, total1, total2 });
                }
                else
                {
                    // Float division, so total1 of 0 yields NaN or infinity text instead of
                    // throwing. For example, 2 of 3 shows "66.7 %".
                    float prog = (float)nowvalue;
                    this.label2.Text = (100 * prog / (float)total1).ToString("0.0") + " %";
                    this.label2.Refresh();
                }
            }
            catch (Exception e) { }
        }

        private void refreshProgress(int nowvalue, int total1, int total2)
        {
            try
            {
                if (this.progressBar1.InvokeRequired)
                {
                    delSetValue ss = new delSetValue(refreshProgress);
                    this.Invoke(ss, new object[] { nowvalue, total1, total2 });
                }
                else
                {
                    // A value outside 0..Maximum makes the bar throw, and the catch below silently
                    // swallows that exception.
                    this.progressBar1.Maximum = total1;
                    this.progressBar1.Value = nowvalue;
                    this.progressBar1.Refresh();
                }
            }
            catch (Exception e) { }
        }


        /// <summary>
        /// Disposes the designer's component container, which owns the timer, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(1, 33);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(291, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(204, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "0";
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            // 
            // FrmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(292, 67);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.progress_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.progress_FormClosed);
            this.Load += new System.EventHandler(this.progress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
