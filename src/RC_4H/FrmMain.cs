/*
 * Runs the main MDI window of a desktop tool for a serial data logger: it finds the logger's
 * serial port from a registry name, connects and reads its settings, uploads recorded data, and
 * hands the results to child forms for viewing, saving, exporting, printing and emailing. The
 * constructor pairs each toolbar button with a menu item so both call one handler, and most
 * handlers disable both strips while they work and re-enable them at the end. State is shared
 * through static members of Comm and DataLogger (connection flags, the property array read from
 * the logger, the work mode in DataLogger.nowWork) and through saveEvent, whose integer code tells
 * FrmData which operation to run. A 500 ms timer polls the hardware: with no handshake it may
 * start an automatic connect and upload, and with one it checks that the port still exists and
 * resets the session if it has gone. Upload runs on a worker thread while the UI thread polls a
 * stop flag and feeds a progress dialog that runs on its own thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using Microsoft.Win32;
using EmailSettings;

namespace RC_4H
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Raised with an operation code for the static FrmData.dataEvent handler subscribed in the
        /// constructor; the call sites here use 1 from SaveDB, 2 from Delete, 3 to refresh the grid
        /// into the table used by exports and email, and 4 from print.
        /// </summary>
        public delegate void saveEventHandler(int x); 
        public  event saveEventHandler saveEvent;
        /// <summary>
        /// Progress callback raised by refreshFrmProControl with Comm.UploadIndex, Comm.upsum and
        /// Comm.datasum; showProccess subscribes the progress form's handler to it.
        /// </summary>
        public delegate void delProcess(int  nowvalue,int total1,int total2);
        public event delProcess processEvent;
        /// <summary>
        /// Parameterless delegate that closeprocess and closeFrmWait wrap themselves in so they can
        /// run again on the thread that owns the dialog being closed.
        /// </summary>
        private delegate void delClosePro();
        /// <summary>
        /// Lets showFrmData invoke itself again on the UI thread when it is called from the thread
        /// started in UpFunction.
        /// </summary>
        private delegate void frmdataHandler();

        public int ComNumber;
        /// <summary>
        /// Serial port for the logger, set to 115200 baud, 8 data bits, no parity and one stop bit;
        /// Load, connectDataLogger and the timer each build comm1 from the instance right after
        /// setting it up, so the two stay paired.
        /// </summary>
        public SerialPort sPort1 = new SerialPort();
        StringBuilder builder = new StringBuilder();
        /// <summary>
        /// Protocol object over sPort1; every handshake, connection, upload, stop and parameter
        /// call in this form goes through it.
        /// </summary>
        private Comm comm1;

        /// <summary>
        /// Child forms are kept in fields so later handlers can test them with null and IsDisposed
        /// before closing them or sending them events.
        /// </summary>
        public FrmData frmdata;
        public FrmParameter frmP;
        public FrmMessage frmmessage;
        public FrmWait frmwait;
        public FrmProgress frmPro;
        
        public  long received_count = 0;//接收计数
        /// <summary>
        /// Per-format results of the email attachment threads (Word, Excel, PDF, text); sendEmail
        /// resets them to true before starting the threads, so a format that is not selected counts
        /// as success.
        /// </summary>
        bool W=true,EX=true,P=true,T=true;

        /// <summary>
        /// 实例化窗体对象，注册需要用到的委托方法
        /// </summary>
        public FrmMain()
        {
            // Must run before the subscriptions below, since it creates the buttons and menu items
            // they attach to.
            InitializeComponent();//构造

            //A:注册保存的事件
            saveEvent += new saveEventHandler(FrmData.dataEvent);

            //B:菜单和工具条目按钮加载独立事件
            tsbEmail.Click += new EventHandler(sendEmail);
            // Each toolbar button and its menu item share one handler, so a command's behaviour
            // lives in one place; the designer itself wires only print, backup, restore, help,
            // about and exit.
            emailToolStripMenuItem.Click += new EventHandler(sendEmail);

            tsbConnect.Click += new EventHandler(connectDataLogger);
            connectionToolStripMenuItem.Click += new EventHandler(connectDataLogger);

            tsbUpload.Click += new EventHandler(upLoad);
            upLoadToolStripMenuItem.Click += new EventHandler(upLoad);

            // parameteSet and connect both end by showing FrmParameter wired to comm1.
            tsbSetParameter.Click += new EventHandler(parameteSet);
            parameterSetToolStripMenuItem.Click += new EventHandler(parameteSet);

            // The system-settings button and menu item both open the email settings window.
            tsbEmailSet.Click += new EventHandler(emailSet);
            systemSetToolStripMenuItem.Click += new EventHandler(emailSet);

            tsbInquiry.Click += new EventHandler(inquiry);
            researchToolStripMenuItem.Click += new EventHandler(inquiry);

            tsbSave.Click += new EventHandler(SaveDB);
            saveDataToolStripMenuItem.Click += new EventHandler(SaveDB);

            tsbExcel.Click += new EventHandler(Excel);
            eXCELToolStripMenuItem.Click += new EventHandler(Excel);

            tsbPDF.Click += new EventHandler(PDF);
            pDFToolStripMenuItem.Click += new EventHandler(PDF);

            tsbWord.Click += new EventHandler(Word);
            wORDToolStripMenuItem.Click += new EventHandler(Word);

            tsbTxt.Click += new EventHandler(Txt);
            tXTToolStripMenuItem.Click += new EventHandler(Txt);

            tsbDelete.Click += new EventHandler(Delete);
            deleteDataToolStripMenuItem.Click += new EventHandler(Delete);

            tsbStop.Click += new EventHandler(Stop);
            stopToolStripMenuItem.Click += new EventHandler(Stop);
        }

        /// <summary>
        /// 加载时初始化界面、数据库和串口
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            //易容菜单
            foreach (Control c in this.Controls)
            {
                // Only the MDI client area, which exists because the designer sets IsMdiContainer,
                // survives this cast; every other control throws InvalidCastException, which the
                // empty catch discards.
                try
                {
                    MdiClient client = (MdiClient)c;//类型转换
                    // Gives the MDI background the form's WhiteSmoke colour instead of the system
                    // default.
                    client.BackColor = this.BackColor;//菜单栏颜色改变
                }
                catch (Exception)
                {
                }
            }
            Language Lng = new Language();

            // Overwrites the designer's menu and toolbar texts with strings from Language and
            // picks the icon set for the current language.
            initializeFrm();

            // The database open result decides whether the program goes on: 0 continues, 1 and 2
            // show the same error and ask the application to exit, and 1 also calls DeleteDB
            // first.
            switch (DataLogger.ConnDataBase())
            { 
                case 0:
                    break;
                case 1:
                    MessageBox.Show(Language.LNG_OpenDateError);
                    DataLogger.DeleteDB();
                    DataLogger.dataBaseError = true;
                    // Application.Exit returns to this method, so after a failed open execution
                    // still reaches the serial setup below.
                    Application.Exit();
                    break;
                case 2:
                    MessageBox.Show(Language.LNG_OpenDateError);
                    DataLogger.dataBaseError = true;
                    Application.Exit();
                    break;
            }

            //创建串口实例
            sPort1.BaudRate = 115200;
            sPort1.StopBits = StopBits.One;
            sPort1.DataBits = 8;
            sPort1.Parity = Parity.None; 
            // comm1 is built from this port instance, so it has to be rebuilt whenever sPort1 is
            // replaced.
            comm1 = new Comm(sPort1);

            // Creates the table that uploads fill; UpFunction opens the data view only when it
            // holds rows after an upload.
            Comm.table1 = Comm.CreateTable();//上载数据临时表格
        }

        /// <summary>
        /// Shows FrmMessage modally and waits until it is closed.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            FrmMessage f = new FrmMessage();
            f.ShowDialog();
        }

        /// <summary>
        /// Raises save code 1 without the work-mode and open-form checks that SaveDB applies.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (saveEvent != null) { saveEvent(1); }
        }

        #region==============================查询===============================
        /// <summary>
        /// 打开过往的记录
        /// </summary>
        private void inquiry(object sender, EventArgs e)
        {
            // Both strips are disabled first, and DoEvents lets that state paint before the table
            // check and form creation.
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            Application.DoEvents();
            // An empty DataTable2 is treated as no historical data; the command stops here after
            // re-enabling the strips.
            if (DataLogger.DataTable2.Rows.Count==0)
            {
                MessageBox.Show(Language.LNG_NoHistoricalData, Language.LNG_Prompts, MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
                return;
            }

            // Only one data view exists at a time: an open FrmData is closed and disposed before a
            // new one is made.
            if (frmdata != null && !frmdata.IsDisposed)
            {
                frmdata.Close();
                frmdata.Dispose();
            }
            // nowWork acts as a mode flag: Delete proceeds only in this historical mode, while
            // SaveDB requires the upload mode that UpFunction sets.
            DataLogger.nowWork = Language.LNG_HistoricalRecord;//"历史记录";
            this.frmdata = new FrmData();
            this.frmdata.MdiParent = this;
            this.frmdata.WindowState = FormWindowState.Maximized;
            this.frmdata.Show();
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }
        #endregion

        /// <summary>
        /// 删除数据
        /// </summary>
        private void Delete(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // & binds tighter than &&, so this reads (mode is historical & frmdata is not null) &&
            // frmdata is not disposed; && still skips IsDisposed when the left part is false.
            if (DataLogger.nowWork == Language.LNG_HistoricalRecord & frmdata != null && !frmdata.IsDisposed)
            {
                // Code 2 asks FrmData to delete.
                if (saveEvent != null) { saveEvent(2); }
            }
            else
            {
                // Shown when the mode is not historical or no data view is open.
                MessageBox.Show(Language.LNG_NullData);
            }
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }
        
        /// <summary>
        /// 保存数据库
        /// </summary>
        private void SaveDB(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // Saving is offered only for freshly uploaded data: the mode must be the upload text
            // that UpFunction sets before it opens the view.
            if (DataLogger.nowWork == Language.LNG_UploadData & frmdata != null && !frmdata.IsDisposed)
            {
                if (saveEvent != null) { saveEvent(1); }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// 设定窗体的可用性
        /// </summary>
        private void setFormEnable()
        {
            // Re-enables both strips, the same pair that the command handlers disable while they
            // work.
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        private void parameteSet(object sender, EventArgs e)
        {
                // Parameter setting needs an existing connection; the timer clears
                // Comm.isconnection when the port disappears.
                if (Comm.isconnection)
                {
                    DataLogger.nowWork = Language.LNG_ParameterSet;//"参数设定";
                    // Every slot of the shared property array is zeroed, so no value from an
                    // earlier session is left in it before comm1.Connection runs again.
                    if (Comm.property!= null && Comm.property.Length>0)
                    {
                        for (int i = 0; i <= Comm.property.Length - 1; i++)
                        {
                            Comm.property[i] = 0;
                        }
                    }

                    // Only when the connection call succeeds are the child forms closed and a new
                    // parameter form shown; on failure nothing changes and no message appears.
                    if (comm1.Connection())
                    {
                        foreach (Form frm in this.MdiChildren)
                        {
                            frm.Close();
                        }
                        this.frmP = new FrmParameter();
                        // FrmParameter raises these events for its actions, and each is routed to
                        // the matching comm1 method.
                        frmP.eSetID += new dSetID(comm1.SetId);
                        frmP.eSetUser += new dSetUser(comm1.SetUser);
                        frmP.eClock += new dClock(comm1.WriteClock);
                        frmP.ePar += new dPar(comm1.SetParameter);
                        frmP.eConn += new dConn(comm1.Connection);
                        this.frmP.MdiParent = this;
                        this.frmP.WindowState = FormWindowState.Maximized;
                        this.frmP.Show();
                    }
                }
                else
                {
                    MessageBox.Show(Language.LNG_ConnectDLFirst);
                }
        }

        /// <summary>
        /// 连接数据记录仪
        /// </summary>
        private void connect()
        {
            // Shared by connectDataLogger and Stop; setting the mode to Connect takes SaveDB and
            // Delete out of the modes they require.
            DataLogger.nowWork = Language.LNG_Connect;
            if (frmdata != null && !frmdata.IsDisposed)
            {
                frmdata.Close();
                frmdata.Dispose();
            }

            // search picks the port from the registry and sets sPort1.PortName; with no match only
            // the not-found message is shown.
            if (search())
            {
                // A failed handshake ends the method with no message, as does a failed connection
                // below.
                if (comm1.ShakeHands())
                {
                    foreach (Form frm in this.MdiChildren)
                    {
                        frm.Close();
                    }
                    // After a successful connection the code reads slots of Comm.property: 12 to
                    // 18 for one date and time, 31 to 37 for another, with each year split over
                    // two slots as high*256+low.
                    if (comm1.Connection())
                    {
                        // Parsing the slot 12 to 18 date only tests it; if Convert.ToDateTime
                        // rejects the built string, the catch writes fixed values into those
                        // slots.
                        try
                        {
                            //数据采集仪的时间
                            DateTime now2 = Convert.ToDateTime(Comm.property[12] * 256 + Comm.property[13] + "-" + Comm.property[14] + "-" + Comm.property[15] + " " + Comm.property[16] + ":" + Comm.property[17] + ":" + Comm.property[18]);
                        }
                        catch (Exception)
                        { 
                            //如果数据记录仪时间错误，则进行设置
                            Comm.property[12] = 7;
                            Comm.property[13] = 218;
                            Comm.property[14] = 10;
                            Comm.property[15] = 1;
                            Comm.property[16] = 0;
                            Comm.property[17] = 0;
                            Comm.property[18] = 0;
                        }

                        // Current PC time as a TimeSpan of ticks, so it can be compared with the
                        // logger date converted the same way.
                        System.TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
                        double c = 0;
                        // Example: slot values 7, 220, 3, 5, 14, 2, 9 give year 7*256+220 = 2012
                        // and the string "2012-3-5 14:2:9"; c becomes the gap to now in seconds,
                        // unsigned because Duration drops the sign.
                        try
                        {
                            //数据采集仪采集状态时开始时间
                            DateTime now1 = Convert.ToDateTime(Comm.property[31] * 256 + Comm.property[32] + "-" + Comm.property[33] + "-" + Comm.property[34] + " " + Comm.property[35] + ":" + Comm.property[36] + ":" + Comm.property[37]);
                            System.TimeSpan StartTime = new TimeSpan(now1.Ticks);//数据采集仪采集状态时开始时间
                            System.TimeSpan b = now.Subtract(StartTime).Duration();
                            c = b.TotalSeconds;
                        }
                        catch (Exception)
                        {
                            // A slot 31 to 37 date that cannot be parsed forces a clock write.
                            Comm.SetClock = true;
                        }

                        // Over 120 seconds apart: with DataLogger.synchronous set the clock is
                        // written without asking, otherwise the user decides; a gap of 120 seconds
                        // or less keeps the logger clock.
                        if (c > 120)
                        {
                            if (DataLogger.synchronous)
                            {
                                Comm.SetClock = true;
                            }
                            else if (MessageBox.Show(Language.LNG_InconsistentTime, Language.LNG_Prompts, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                Comm.SetClock = true;
                            }
                            else
                            {
                                Comm.SetClock = false;
                            }
                        }
                        else if (c > 0)//c stays 0 when the logger's clock can't be read: the flag set above stands
                        {
                            Comm.SetClock = false;
                        }

                        // The clock is written before the block below closes sPort1, so that order
                        // has to be kept.
                        if (Comm.SetClock)
                        {
                            comm1.WriteClock();//设定正确的时间
                        }
                        try
                        {
                            // The port is closed once the connection work is done; a close that
                            // throws is ignored.
                            if (sPort1.IsOpen)
                            {
                                sPort1.Close();
                            }
                        }
                        catch (System.Exception)
                        { }

                        // Same event wiring as parameteSet, so the parameter form opens right
                        // after a successful connect.
                        this.frmP = new FrmParameter();
                        frmP.eSetID += new dSetID(comm1.SetId);
                        frmP.eSetUser += new dSetUser(comm1.SetUser);
                        frmP.eClock += new dClock(comm1.WriteClock);
                        frmP.ePar += new dPar(comm1.SetParameter);
                        frmP.eConn += new dConn(comm1.Connection);
                        this.frmP.MdiParent = this;
                        this.frmP.WindowState = FormWindowState.Maximized;
                        this.frmP.Show();
                    }
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NoFind);
            }
        }
        
        /// <summary>
        /// 连接下载数据
        /// </summary>
        private void upLoad(object sender, EventArgs e)
        {
            // The whole command sits inside try so that any exception still re-enables the strips.
            try
            { 
                toolStrip1.Enabled = false;
                menuStrip1.Enabled = false;
                // Upload needs a prior connect; all child forms are closed first so UpFunction
                // starts with none open.
                if (Comm.isconnection)
                     {
                     foreach (Form frm in this.MdiChildren)
                         {
                         frm.Close();
                         }
                         // UpFunction re-enables the strips on each of its own paths.
                         UpFunction();
                     }
                     else
                     {
                         toolStrip1.Enabled = true;
                         menuStrip1.Enabled = true;
                         MessageBox.Show(Language.LNG_ConnectDLFirst);
                     }
            }
            catch (Exception)
            {
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
            }
        }

        /// <summary>
        /// Shared by the manual upload and the timer's automatic upload. uprequest must succeed and
        /// report Comm.upsum above zero; then comm1.upload runs on a worker thread, a progress
        /// dialog runs on a second background thread, and this UI thread polls Comm.upstop every
        /// 200 ms, pumping messages and pushing progress until the flag is set.
        /// </summary>
        private void UpFunction()
        {
            try
            { 
                if (comm1.uprequest())
                {
                    if (Comm.upsum > 0)
                    {
                        // UploadIndex is reset before the thread starts and passed to it as the
                        // start value; refreshFrmProControl reads it as the current position.
                        Comm.UploadIndex = 0;
                        //开启新线程,下载数据
                        Thread t = new Thread(comm1.upload);
                        // comm1.upload receives the index boxed as an object through the
                        // parameterized thread start.
                        t.Start(Comm.UploadIndex);//新线程t

                        //开启新线程,显示下载过程
                        Thread tshow = new Thread(new ThreadStart(showProccess));
                        // A background thread cannot keep the process alive on its own.
                        tshow.IsBackground = true;
                        tshow.Start();

                        // The loop holds this method until Comm.upstop is true; DoEvents keeps the
                        // window painting and lets timer ticks and other messages run in the
                        // meantime.
                        while (!Comm.upstop)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            System.Threading.Thread.Sleep(200);
                            // Each pass pushes UploadIndex, upsum and datasum to the progress
                            // form.
                            refreshFrmProControl();
                        }
                        toolStrip1.Enabled = true;
                        menuStrip1.Enabled = true;
                        if (Comm.upstop)
                        {
                            // The progress dialog belongs to its own thread, so closeprocess
                            // invokes onto that thread to close it.
                            closeprocess();
                            // Only a non-empty result table opens the data view; an empty upload
                            // just closes the progress dialog.
                            if (Comm.table1.Rows.Count > 0)
                            {
                                // Any earlier data view is removed, with a short pause before the
                                // new one is created.
                                if (frmdata != null)
                                {
                                    frmdata.Close();
                                    frmdata.Dispose();
                                    System.Threading.Thread.Sleep(100);
                                }
                                // The mode switches to upload so SaveDB will accept the new view.
                                Comm.isFrmdataShow = true;
                                DataLogger.nowWork = Language.LNG_UploadData;
                                // showFrmData starts on a new thread but marshals itself back
                                // through Invoke, since the child form has to belong to the UI
                                // thread that owns this MDI parent.
                                Thread showDataThread = new Thread(new ThreadStart(showFrmData));
                                showDataThread.Start();
                            }
                        }
                    }
                    else
                    {
                        // uprequest succeeded but the logger reported nothing to upload.
                        MessageBox.Show(Language.LNG_NoData);
                        toolStrip1.Enabled = true;
                        menuStrip1.Enabled = true;
                    }
                }
                else
                {
                    MessageBox.Show(Language.LNG_UploadFaild);
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                }
            }
            catch (Exception)
            {
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
            }
        }

        /// <summary>
        /// 连接数据记录仪
        /// </summary>
        private void connectDataLogger(object sender, EventArgs e)
        {
            // Manual connect: both strips stay disabled until connect returns.
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // Clears the flags that the timer tests before an automatic upload.
            DataLogger.upLoadInterrupt = false;
            DataLogger.autoUpNum = false;

            // A new port and Comm pair is built for each manual connect, with the same settings as
            // in FrmMain_Load, so no port object from an earlier session is reused.
            sPort1 = null;
            sPort1 = new SerialPort();
            sPort1.BaudRate = 115200;
            sPort1.StopBits = StopBits.One;
            sPort1.DataBits = 8;
            sPort1.Parity = Parity.None;
            comm1 = new Comm(sPort1);

            // connect shows its own messages; this method only restores the strips afterwards.
            connect();
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

        #region================================显示下载过程========================================
        /// <summary>
        /// 执行显示下载过程显示窗体.
        /// </summary>
        public void showProccess()
        {
            // Runs on the background thread from UpFunction; ShowDialog gives that thread a
            // message loop and blocks it until closeprocess closes the form.
            try
            {
                frmPro = new FrmProgress();
                // Subscribes the new form so the events raised by refreshFrmProControl reach it.
                processEvent += new delProcess(frmPro.frmProgress_MyEvent);
                frmPro.ShowDialog();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 刷新窗体显示下载进度
        /// </summary>
        public void refreshFrmProControl()
        {
            try
            {
                // frmPro is created on another thread and may not exist yet on the first polls;
                // the check and the empty catch turn those passes into no-ops.
                if (frmPro != null && !frmPro.IsDisposed)
                {
                    // The handler runs on this UI thread even though the form belongs to the
                    // dialog thread.
                    this.processEvent(Comm.UploadIndex, Comm.upsum, Comm.datasum);
                }
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// 关闭显示下载的窗体
        /// </summary>
        public void closeprocess()
        {
            try
            {
                // Called from the UI thread, so InvokeRequired is true and the method re-enters
                // itself on the dialog thread, where it closes the form if its handle exists; a
                // null frmPro throws and is swallowed.
                if (frmPro.InvokeRequired)
                {
                    delClosePro d = new delClosePro(closeprocess);
                    frmPro.Invoke(d, new object[] { });
                }
                else
                {
                    if (frmPro.IsHandleCreated)
                    {
                        frmPro.Close();
                    }
                }
            }
            catch (System.Exception)
            { 
            }
        }
        private void closeFrmWait()
        {
            try
            {
                // Same pattern as closeprocess for the connecting dialog from showFrmWait, which
                // is also disposed once closed.
                if (frmwait.InvokeRequired)
                {
                    delClosePro d = new delClosePro(closeFrmWait);
                    frmwait.Invoke(d, new object[] { });
                }
                else
                {
                    if (frmwait.IsHandleCreated)
                    {
                        frmwait.Close();
                        frmwait.Dispose();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        #endregion
        /// <summary>
        /// 执行显示下载数据窗体
        /// </summary>
        public void showFrmData()
        {
            try
            { 
                // Called from showDataThread, so the first pass only invokes itself on the UI
                // thread and waits; the second pass creates the form.
                if (this.InvokeRequired)
                {
                    frmdataHandler method = new frmdataHandler(showFrmData);
                    this.Invoke(method);
                }
                else
                {
                    this.frmdata = new FrmData();
                    this.frmdata.MdiParent = this;
                    this.frmdata.WindowState = FormWindowState.Maximized;
                    this.frmdata.TopMost = true;
                    this.frmdata.Show();
                }
            }
            catch (System.Exception)
            { 
            }
        }
        /// <summary>
        /// 打开email设置窗口
        /// </summary>
        private void emailSet(object sender, EventArgs e)
        {
            // Opened modeless and outside the MDI area.
            frmEmailSet set = new frmEmailSet();
            set.Show();
        }

        /// <summary>
        /// 发送Email
        /// </summary>
        private void sendEmail(object sender, EventArgs e)
        {
            // DataLogger.sending blocks a second send while one is under way.
            if (DataLogger.sending)
            {
                MessageBox.Show(Language.LNG_EmailSending);
                return;
            }

            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;
            try
            {
                // Needs an open data view with at least one record; once frmdata is non-null, &
                // evaluates both IsDisposed and the record count.
                if (frmdata != null && !frmdata.IsDisposed & DataLogger.str_recordnumber > 0)
                {
                    if (saveEvent != null) { saveEvent(3); }//把dataGridView1转成临时表格
                    // A short pause after the code 3 refresh, before the confirmation dialog.
                    Thread.Sleep(200);
                    if (MessageBox.Show(Language.LNG_SendEmailSure, "Prompted", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Application.DoEvents();
                        DataLogger.sending = true;//启动发邮件标志
                        W=true;EX=true;P=true;T=true;//初始化异步线程变量

                        // One thread per attachment format, each running threadEmail with a number
                        // that picks the format: 1 Word, 2 Excel, 3 PDF, 4 text.
                        Thread tWord = new Thread(this.threadEmail);
                        Thread tExcel = new Thread(this.threadEmail);
                        Thread tPdf = new Thread(this.threadEmail);
                        Thread tText = new Thread(this.threadEmail);
                        // chk3 to chk6 in the current email settings choose the formats; a thread
                        // for an unchosen format is never started.
                        if (DataLogger.CurrentEmailSettings.chk3) { tWord.Start(1); }//建立异步线程
                        if (DataLogger.CurrentEmailSettings.chk4) { tExcel.Start(2); }
                        if (DataLogger.CurrentEmailSettings.chk5) { tPdf.Start(3); }
                        if (DataLogger.CurrentEmailSettings.chk6) { tText.Start(4); }

                        //==========等待线程结束===========
                        if (DataLogger.CurrentEmailSettings.chk6) { tText.Join(); }//由改为主线程等待后台线程完成
                        // Join blocks the UI thread until each thread finishes; only started
                        // threads are joined, since joining an unstarted thread throws.
                        if (DataLogger.CurrentEmailSettings.chk3) { tWord.Join(); }//栈Join使阻塞的线程恢复到就绪状态
                        if (DataLogger.CurrentEmailSettings.chk4) { tExcel.Join(); }
                        if (DataLogger.CurrentEmailSettings.chk5) { tPdf.Join(); }
                    }
                    else
                    {
                        toolStrip1.Enabled = true;
                        menuStrip1.Enabled = true;
                        return;
                    }

                    // Any format whose save returned false fails the whole send; | evaluates every
                    // flag.
                    if (!W | !P | !EX | !T)
                    {
                        MessageBox.Show(Language.LNG_EmailFailed);
                        DataLogger.sending = false;
                    }
                    else
                    {
                        // Builds the recipient string from each checked entry in EAlist, trimmed
                        // and followed by a comma, so entries A and B give "A,B,".
                        DataLogger.addressee = "";
                        foreach (DataLogger.EmailAdd em in DataLogger.EAlist)
                        {
                            if (em.chk)
                            {
                                DataLogger.addressee = DataLogger.addressee + em.email.Trim() + ",";
                            }
                        }
                        // An empty string means no entry was checked.
                        if (DataLogger.addressee != "")
                        {
                            this.frmmessage = new FrmMessage();
                            // Shows the form held in FrmMessage.FrmMessageShow; DoEvents lets it
                            // paint before sendEmail is called.
                            FrmMessage.FrmMessageShow.Show();
                            Application.DoEvents();
                            // A one-element array holding null is passed along with the settings
                            // and the address list.
                            string[] filenames = new string[1];
                            // On this path DataLogger.sending is still true when the method
                            // returns; here it is cleared only on failure, with no recipient and
                            // in the catch.
                            DataLogger.sendEmail(filenames, DataLogger.CurrentEmailSettings, DataLogger.EAlist, false);
                        }
                        else
                        {
                            MessageBox.Show(Language.LNG_NoRecipient);
                            DataLogger.sending = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Language.LNG_NullData);
                }
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
            }
            catch (Exception)
            {
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
                DataLogger.sending = false;
                MessageBox.Show(Language.LNG_NullData);
            }
        }

        /// <summary>
        /// 线程的具体操作
        /// </summary>
        public void threadEmail(object a)
        {
            // The switch keys on the text of the boxed argument, so the int 1 given to Start
            // matches "1"; each case stores its save result in the flag that sendEmail reads.
            switch (a.ToString())
            {
                case "1":
                    // Each format goes to a fixed file name in the program folder.
                    W = DataLogger.saveWord(Application.StartupPath+"\\Word1.doc");
                    break;
                case "2":
                    EX = DataLogger.saveExcel(Application.StartupPath + "\\Excel1.xls");
                    break;
                case "3":
                    // The PDF writer receives a font path and a font size of 8.
                    P = DataLogger.savePdf(Application.StartupPath + "\\Pdf1.pdf", "C:\\WINDOWS\\FONTS\\SIMSUN.TTC,1", 8f);
                    break;
                case "4":
                    T = DataLogger.saveTxt(Application.StartupPath + "\\Text1.txt");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 把数据表格保存为excel格式文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Excel(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;

            // Same precondition as sendEmail: an open data view with records.
            if (frmdata != null && !frmdata.IsDisposed & DataLogger.str_recordnumber>0)
            {
                if (saveEvent != null) { saveEvent(3); }//刷新DataGridView1控件

                System.Windows.Forms.SaveFileDialog saveFileDlg = new SaveFileDialog();//首次使用需要初始化控件
                saveFileDlg.DefaultExt = "xls";
                saveFileDlg.Filter = "Excel Files (*.xls)|*.xls";
                saveFileDlg.FilterIndex = 1;
                saveFileDlg.RestoreDirectory = true;

                // A cancelled dialog skips the export; the cursor and strips are reset below
                // either way.
                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    DataLogger.saveExcel(saveFileDlg.FileName);
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            this.Cursor = Cursors.Default;
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// 把数据表格保存为pdf格式文件
        /// </summary>
        private void PDF(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // PDF sets the wait cursor before the dialog as well, unlike Excel and Word.
            this.Cursor = Cursors.WaitCursor;
            if (frmdata != null && !frmdata.IsDisposed & DataLogger.str_recordnumber > 0)
            {
                if (saveEvent != null) { saveEvent(3); }//刷新DataGridView1控件

                System.Windows.Forms.SaveFileDialog saveFileDlg = new SaveFileDialog();//首次使用需要初始化控件
                saveFileDlg.DefaultExt = "pdf";
                saveFileDlg.Filter = "Pdf Files (*.pdf)|*.pdf";
                saveFileDlg.FilterIndex = 1;
                saveFileDlg.RestoreDirectory = true;

                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    
                    Application.DoEvents();
                    this.Cursor = Cursors.WaitCursor;
                    // Same font path and size as the emailed PDF in threadEmail.
                    DataLogger.savePdf(saveFileDlg.FileName, "C:\\WINDOWS\\FONTS\\SIMSUN.TTC,1", 8f);
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            this.Cursor = Cursors.Default;
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }
        
        /// <summary>
        /// 把数据表格保存为word格式文件
        /// </summary>
        private void Word(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // Same flow as Excel with the .doc filter and saveWord.
            if (frmdata != null && !frmdata.IsDisposed & DataLogger.str_recordnumber > 0)
            {
                if (saveEvent != null) { saveEvent(3); }//刷新DataGridView1控件

                System.Windows.Forms.SaveFileDialog saveFileDlg = new SaveFileDialog();//首次使用需要初始化控件
                saveFileDlg.DefaultExt = "doc";
                saveFileDlg.Filter = "Word files (*.doc)|*.doc";
                saveFileDlg.FilterIndex = 1;
                saveFileDlg.RestoreDirectory = true;

                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    DataLogger.saveWord(saveFileDlg.FileName);
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            this.Cursor = Cursors.Default;
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// 把数据表格保存为txt格式文件
        /// </summary>
        private void Txt(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // Same flow with the .txt filter and saveTxt.
            if (frmdata != null && !frmdata.IsDisposed & DataLogger.str_recordnumber > 0)
            {
                if (saveEvent != null) { saveEvent(3); }//刷新DataGridView1控件

                System.Windows.Forms.SaveFileDialog saveFileDlg = new SaveFileDialog();//首次使用需要初始化控件
                saveFileDlg.DefaultExt = "txt";
                saveFileDlg.Filter = "Text files (*.txt)|*.txt";
                saveFileDlg.FilterIndex = 1;
                saveFileDlg.RestoreDirectory = true;

                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();
                    this.Cursor = Cursors.WaitCursor;
                    DataLogger.saveTxt(saveFileDlg.FileName);
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            this.Cursor = Cursors.Default;
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

#region==============================按钮===============================
        /// <summary>
        /// Writes the two booleans to the console as False and True.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool raining = (false);
            bool busLate = (true);
            Console.WriteLine("raining.ToString() returns {0}", raining);
            Console.WriteLine("busLate.ToString() returns {0}", busLate);
        }
        #endregion

        #region 初始化Form
        /// <summary>
        /// 初始化窗体信息
        /// </summary>
        private void initializeFrm()
        {
            // Menu texts come from Language and overwrite designer texts such as "Fiel".
            toolStripMenuItem1.Text = Language.LNG_Fiel;
            toolStripMenuItem2.Text = Language.LNG_Tool;
            connectionToolStripMenuItem.Text = Language.LNG_Connect;
            toolStripMenuItem3.Text = Language.LNG_Setting;
            parameterSetToolStripMenuItem.Text = Language.LNG_ParameterSet;
            toolStripMenuItem4.Text = Language.LNG_Help;

            researchToolStripMenuItem.Text = Language.LNG_HistoricalRecord;
            saveDataToolStripMenuItem.Text = Language.LNG_SaveToDB;
            stopToolStripMenuItem.Text = Language.LNG_StopRecording;
            helpToolStripMenuItem.Text = Language.LNG_HelpTopic;
            aboutToolStripMenuItem.Text = Language.LNG_About;
            toolStripMenuItem5.Text = Language.LNG_Exit;

            pDFToolStripMenuItem.Text = Language.LNG_SPdf;
            eXCELToolStripMenuItem.Text = Language.LNG_SExcel;
            wORDToolStripMenuItem.Text = Language.LNG_SWord;
            tXTToolStripMenuItem.Text = Language.LNG_SText;
            exportDataToolStripMenuItem.Text = Language.LNG_ExportData;
            deleteDataToolStripMenuItem.Text = Language.LNG_DataDelete;
            emailToolStripMenuItem.Text = Language.LNG_SendE;
            upLoadToolStripMenuItem.Text = Language.LNG_UploadData;
            systemSetToolStripMenuItem.Text = Language.LNG_SystemSet;
            backupToolStripMenuItem.Text = Language.LNG_Backup;
            returnToolStripMenuItem.Text= Language.LNG_Return;

            // The buttons use image-only display, so these texts are not drawn on the buttons.
            tsbConnect.Text = Language.LNG_Connect;
            tsbUpload.Text = Language.LNG_UploadData;
            tsbSetParameter.Text = Language.LNG_ParameterSet;
            tsbEmailSet.Text = Language.LNG_SystemSet;
            tsbInquiry.Text = Language.LNG_HistoricalRecord;
            tsbSave.Text = Language.LNG_SaveToDB;
            tsbExcel.Text = Language.LNG_SExcel;
            tsbPDF.Text = Language.LNG_SPdf;
            tsbWord.Text = Language.LNG_SWord;
            tsbTxt.Text = Language.LNG_SText;
            tsbPrint.Text = Language.LNG_Print;
            tsbDelete.Text = Language.LNG_Delete;
            tsbEmail.Text = Language.LNG_SendE;
            tsbStop.Text = Language.LNG_Stop;

            // Only the exact value "CN" picks the C_ icons; any other value uses the E_ set. Keys
            // must match the names given to imageList1 in the designer, otherwise the lookup
            // returns null and the button shows no image.
            if (Language.LNG_Language=="CN")
            {
                tsbConnect.Image = imageList1.Images["C_Connect.png"];
                tsbUpload.Image = imageList1.Images["C_UpLoad.png"];
                tsbSetParameter.Image = imageList1.Images["C_PSet.png"];
                tsbEmailSet.Image = imageList1.Images["C_SystemSet.png"];
                tsbInquiry.Image = imageList1.Images["C_Select.png"];
                tsbSave.Image = imageList1.Images["C_SaveDate.png"];
                tsbExcel.Image = imageList1.Images["C_Excel.png"];
                tsbPDF.Image = imageList1.Images["C_Pdf.png"];
                tsbWord.Image = imageList1.Images["C_Word.png"];
                tsbTxt.Image = imageList1.Images["C_Text.png"];
                tsbPrint.Image = imageList1.Images["C_Print.png"];
                tsbDelete.Image = imageList1.Images["C_Delete.png"];
                tsbEmail.Image = imageList1.Images["C_Email.png"];
                tsbStop.Image = imageList1.Images["C_Stop.png"];
            }
            else
            {
                tsbConnect.Image = imageList1.Images["E_Connect.png"];
                tsbUpload.Image = imageList1.Images["E_UpLoad.png"];
                tsbSetParameter.Image = imageList1.Images["E_PSet.png"];
                tsbEmailSet.Image = imageList1.Images["E_SystemSet.png"];
                tsbInquiry.Image = imageList1.Images["E_Select.png"];
                tsbSave.Image = imageList1.Images["E_SaveDate.png"];
                tsbExcel.Image = imageList1.Images["E_Excel.png"];
                tsbPDF.Image = imageList1.Images["E_Pdf.png"];
                tsbWord.Image = imageList1.Images["E_Word.png"];
                tsbTxt.Image = imageList1.Images["E_Text.png"];
                tsbPrint.Image = imageList1.Images["E_Print.png"];
                tsbDelete.Image = imageList1.Images["E_Delete.png"];
                tsbEmail.Image = imageList1.Images["E_Email.png"];
                tsbStop.Image = imageList1.Images["E_Stop.png"];
            }
        }
        #endregion

        /// <summary>
        /// 计时器1
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The title bar shows DataLogger.Model on every tick, replacing the designer text.
            this.Text = DataLogger.Model;
            try
            { 
                // IsHands is the shared handshake flag: false lets this tick try an automatic
                // connect, true makes it check that the session's port still exists.
                if (!Comm.IsHands)
                { 
                    // & does not short-circuit, so searchHardware reads the registry on every tick
                    // whatever the other flags hold. The automatic path also needs autoupload on,
                    // no earlier automatic attempt (autoUpNum) and no interrupted upload.
                    if (searchHardware() & DataLogger.autoupload & !DataLogger.autoUpNum & !DataLogger.upLoadInterrupt)
                    {
                        sPort1 = null;
                        sPort1 = new SerialPort();
                        sPort1.BaudRate = 115200;
                        sPort1.StopBits = StopBits.One;
                        sPort1.DataBits = 8;
                        sPort1.Parity = Parity.None;
                        comm1 = new Comm(sPort1);

                        // Set before search, so even a failed search blocks further automatic
                        // attempts until connectDataLogger or a lost port clears autoUpNum.
                        DataLogger.autoUpNum = true;
                        if (!search())
                        {
                            return;
                        }
                        toolStrip1.Enabled = false;
                        menuStrip1.Enabled = false;
                        // A disconnect notice from an earlier tick is closed before reconnecting.
                        if (frmmessage != null && !frmmessage.IsDisposed)
                        {
                            frmmessage.Close();
                            frmmessage.Dispose();
                        }

                        if (comm1.ShakeHands())
                        {
                            DataLogger.nowWork = Language.LNG_Connect;
                            // The connecting dialog runs modally on its own thread while this tick
                            // continues with the connection.
                            Thread waitThread = new Thread(new ThreadStart(showFrmWait));
                            waitThread.Start();

                            if (comm1.Connection())
                            {
                                #region ...
                                try
                                {
                                    // Interval in seconds from hours, minutes and seconds in slots
                                    // 5 to 7: 1, 30, 15 give 5415, shown as 5415/3600 = 1,
                                    // 5415%3600/60 = 30 and 5415%3600%60 = 15, so "1:30:15 H:M:S".
                                    DataLogger.Interval = Comm.property[5] * 3600 + Comm.property[6] * 60 + Comm.property[7];
                                    DataLogger.str_Interval = (DataLogger.Interval / 3600) + ":" + (DataLogger.Interval % 3600 / 60) + ":" + (DataLogger.Interval % 3600 % 60) + " H:M:S";
                                }
                                catch (Exception)
                                {
                                    // Any exception leaves the interval at zero.
                                    DataLogger.Interval = 0;
                                    DataLogger.str_Interval = "0 H:M:S";
                                }
                                #endregion

                                // Stored record count as high*256+low from slots 29 and 30, for
                                // example 1 and 4 give 260; any count above zero starts the upload
                                // at once.
                                if (Comm.property[29] * 256 + Comm.property[30] > 0)//如果设备有保存的数据，下载
                                {
                                    DataLogger.nowWork = Language.LNG_UploadData;
                                    // closeFrmP and closeFrmWait are flags for other code to read;
                                    // the wait dialog is also closed directly through closeFrmWait
                                    // when it exists.
                                    DataLogger.closeFrmP = true;
                                    DataLogger.closeFrmWait = true;
                                    foreach (Form frm in this.MdiChildren)
                                    {
                                        frm.Close();
                                    }
                                    if (frmwait != null && !frmwait.IsDisposed)
                                    {
                                        closeFrmWait();
                                    }
                                    // UpFunction then holds this tick in its polling loop until
                                    // the upload ends.
                                    UpFunction();
                                }
                                else//如果没有需要下载的数据
                                {
                                    // Only the flag is set here; the wait dialog is not closed
                                    // directly on this path.
                                    if (frmwait != null && !frmwait.IsDisposed)
                                    {
                                        DataLogger.closeFrmWait = true;
                                    }
                                    toolStrip1.Enabled = true;
                                    menuStrip1.Enabled = true;
                                    // The port is released when nothing needs uploading.
                                    try
                                    {
                                        if (sPort1.IsOpen)
                                        {
                                            sPort1.Close();
                                        }
                                    }
                                    catch (System.Exception)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // Connection failure: same clean-up as the no-data case.
                                if (frmwait != null && !frmwait.IsDisposed)
                                {
                                    DataLogger.closeFrmWait = true;
                                }
                                toolStrip1.Enabled = true;
                                menuStrip1.Enabled = true;
                                try
                                {
                                    if (sPort1.IsOpen)
                                    {
                                        sPort1.Close();
                                    }
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            // Failed handshake: strips back on and the port closed; autoUpNum
                            // stays set, so no further automatic attempt follows.
                            toolStrip1.Enabled = true;
                            menuStrip1.Enabled = true;
                            try
                            {
                                if (sPort1.IsOpen)
                                {
                                    sPort1.Close();
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                }
                else//如果 Comm.IsHands==true 已与数据记录仪连接
                {
                    // The session counts as lost when the port name stored by search no longer
                    // appears among the system's serial ports, for example after the device is
                    // unplugged.
                    bool found = false;
                    foreach (string s in SerialPort.GetPortNames())
                    {
                        if (s == Comm.ComName)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    { 
                        try
                        {
                            if (sPort1.IsOpen)
                            {
                                sPort1.Close();
                            }
                        }
                        catch (System.Exception)
                        {
                            // DataLogger.comm1 is cleared only when closing the port throws.
                            DataLogger.comm1 = null;
                        }

                        // Session flags are reset so commands ask for a new connect and a later
                        // tick may try an automatic one.
                        Comm.IsHands = false;
                        Comm.isconnection = false;
                        DataLogger.autoUpNum = false;
                        if (DataLogger.nowWork == Language.LNG_UploadData)//如果正在下载数据，则停止
                        {
                            // Setting upstop ends UpFunction's polling loop.
                            Comm.upstop = true;
                        }
                        if (frmP != null && !frmP.IsDisposed)//如果参数设置窗体已打开,则关闭
                        {
                            frmP.Close();
                            frmP.Dispose();
                        }
                        // A new FrmMessage is shown modelessly as the disconnect notice; the
                        // automatic path closes it before its next attempt.
                        frmmessage = new FrmMessage();
                        frmmessage.Show();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // Print uses the same precondition as the exports and sends code 4.
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            if (frmdata != null && !frmdata.IsDisposed & DataLogger.str_recordnumber > 0)
            {
                if (saveEvent != null) { saveEvent(4); }//打印
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// 显示正在连接的对话框
        /// </summary>
        private void showFrmWait()
        {
            // Runs on waitThread; ShowDialog blocks that thread until closeFrmWait or the form
            // itself closes it.
            frmwait = new FrmWait();
            frmwait.ShowDialog();
        }
        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        { 
                // Backup copies the database file to a chosen .sdf path.
                SaveFileDialog saveFileDlg = new SaveFileDialog();//首次使用需要初始化控件
                saveFileDlg.DefaultExt = "sdf";
                saveFileDlg.Filter = "sdf files (*.sdf)|*.sdf";
                saveFileDlg.FilterIndex = 1;
                saveFileDlg.RestoreDirectory = true;

                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The database connection is closed before copying and reopened on every
                        // path after the dialog, including errors and the same-file case.
                        DataLogger.DisConnectDB();

                        // Choosing the live database file itself copies nothing.
                        if (saveFileDlg.FileName == DataLogger.DBName)
                        {
                            DataLogger.CEConn.Open();
                            return;
                        }
                        // true lets the copy overwrite an existing file at the target path.
                        File.Copy(DataLogger.DBName, saveFileDlg.FileName, true);
                        DataLogger.CEConn.Open();
                        MessageBox.Show(Language.LNG_Backup + Language.LNG_Success);
                    }
                    catch (Exception)
                    {
                        DataLogger.CEConn.Open();
                        MessageBox.Show(Language.LNG_Backup + Language.LNG_Fail);
                    }
                }
        }

        private void returnToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            // Restore replaces the live database with a chosen .sdf file after the user confirms.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.DefaultExt = "sdf";
            openFileDlg.Filter = "sdf files (*.sdf)|*.sdf";
            openFileDlg.FilterIndex = 1;
            openFileDlg.RestoreDirectory = true;

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (openFileDlg.FileName == DataLogger.DBName)
                    {
                        return;
                    }
                    if (MessageBox.Show(Language.LNG_BackPrompt, Language.LNG_Prompts, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Order matters: the connection and the child forms are closed before the
                        // in-memory tables and address list are cleared and the file is
                        // overwritten, then ConnDataBase opens the database again.
                        DataLogger.DisConnectDB();
                        foreach (Form frm in this.MdiChildren)
                        {
                                frm.Close();
                        }

                        DataLogger.DataTable1.Clear();
                        DataLogger.DataTable2.Clear();
                        DataLogger.EAlist.Clear();
                        File.Copy(openFileDlg.FileName, DataLogger.DBName, true);
                        DataLogger.ConnDataBase();
                        MessageBox.Show(Language.LNG_Return + Language.LNG_Success);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(Language.LNG_Return + Language.LNG_Fail);
                }
            }
        }
        
        /// <summary>
        /// 停止记录仪记录
        /// </summary>
        private void Stop(object sender, EventArgs e)
        {
            // Stop needs a connection; the logger state in slot 19 decides the action.
            if (Comm.isconnection)
            {
                toolStrip1.Enabled = false;
                menuStrip1.Enabled = false;
                // Values 0 and 3 both report not started, and 2 reports already stopped.
                if (Comm.property[19] == 0)
                {
                    MessageBox.Show(Language.LNG_NotStarted);
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                    return;
                }
                else if (Comm.property[19] == 3)
                {
                    MessageBox.Show(Language.LNG_NotStarted);
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                    return;
                }
                else if (Comm.property[19] == 2)
                {
                    MessageBox.Show(Language.LNG_Stopped);
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                    return;
                }
                else if (Comm.property[19] == 1)
                {
                    // Value 1: if stopLogger succeeds, connect runs again, which rereads the
                    // logger and reopens the parameter form.
                    if (comm1.stopLogger())
                    {
                        connect();
                    }
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                    return;
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_ConnectDLFirst);
            }
        }


        /// <summary>
        /// 显示软件的版本
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAbout ab = new FrmAbout();
            ab.Show();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // Goes through FrmMain_FormClosing and its confirmation.
            this.Close();//关闭窗体
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Confirming closes the database connection and then ends the process with Kill, so no
            // code after this handler runs, FormClosed included; Cancel keeps the window open.
            if (MessageBox.Show(Language.LNG_ExitSaveWarm, Language.LNG_Prompts, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
            {
                try
                {
                    if (DataLogger.CEConn.State== System.Data.ConnectionState.Open)
                    {
                        DataLogger.CEConn.Close();
                    }
                    Process.GetCurrentProcess().Kill();
                }
                catch (Exception)
                { }
            }
            else
            { //不退出
                e.Cancel = true;
            }
        } 
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Mono on Linux does not hand a document to xdg-open itself
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", Path.Combine(Application.StartupPath, "Help.chm"));
                else
                Process.Start(Application.StartupPath + "\\Help.chm");
            }
            catch (Exception ex)
            {
                // Errors from starting the help viewer are rethrown to the caller.
                throw ex;
            }
        }
    
        /// <summary>
        /// 寻找硬件
        /// </summary>
        /// <returns></returns>
        private bool searchHardware()
        {
            // Reports whether any value name under HKLM\Hardware\DeviceMap\SerialComm, minus its
            // last character, ends with one of the three strings; a name ending "Silabser0"
            // becomes "...Silabser" and matches. Unlike search, it changes no port settings.
            int a = 0;
            try
            {
                // A missing key makes OpenSubKey return null and the loop throw, and an empty
                // value name throws in Substring; both end in the catch and return false.
                RegistryKey SerialCommKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
                foreach (string Name in SerialCommKey.GetValueNames())
                {
                    if (Name.Substring(0, Name.Length - 1).EndsWith("Silabser") | Name.Substring(0, Name.Length - 1).EndsWith("Slabser") | Name.Substring(0, Name.Length - 1).EndsWith("slabser"))
                    {
                        a++;
                        break;
                    }
                }
                SerialCommKey.Close();
                if (a > 0)
                {
                    return true;
                }
                else 
                {
                    return false;
                }
            }
            catch (Exception)
            {
               return false;
            }
        }
        /// <summary>
        /// Picks the first registry entry that matches the same rule as searchHardware and stores
        /// its value, the port name, in Comm.ComName and sPort1.PortName; the timer later compares
        /// ComName with the live port list.
        /// </summary>
        public bool search()
        {
            int a = 0;
            try
            {
                // The port is closed first because SerialPort does not allow PortName to change
                // while it is open; a close that throws is ignored.
                try
                {
                    if (sPort1.IsOpen)
                    {
                        sPort1.Close();
                    }
                }
                catch (System.Exception)
                { }
                RegistryKey SerialCommKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
                
                foreach (string Name in SerialCommKey.GetValueNames())
                {
                    if (Name.Substring(0, Name.Length - 1).EndsWith("Silabser") | Name.Substring(0, Name.Length - 1).EndsWith("Slabser") | Name.Substring(0, Name.Length - 1).EndsWith("slabser") )
                    {
                        // The value data of the matching entry, such as "COM3", is the port name.
                        Comm.ComName = (string)SerialCommKey.GetValue(Name);
                        sPort1.PortName = (string)SerialCommKey.GetValue(Name);
                        a = 1;
                        break;
                    }
                }
                SerialCommKey.Close();
                if (a > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
