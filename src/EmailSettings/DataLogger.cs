/*
 * Keeps the data logger program's shared state in static fields and provides the routines around
 * it. These cover a SQL Server Compact database beside the executable, holding settings, the email
 * account, recipients and logger records; unit conversion helpers; SMTP sending of reports; and
 * export of the current records to Excel, Word, text and PDF. ConnDataBase must run first: it
 * opens the single shared connection, creates the file and tables with default rows when missing,
 * and loads settings into static fields and EAlist. All exports read Model, the summary strings,
 * dgArray with str_recordnumber rows and a tmp.bmp chart in the startup folder, so those must be
 * filled beforehand. sendEmail attaches files of fixed names from that folder and finishes in
 * sendCompletedCallback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Net.Mail;
using System.Net;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.rtf;

namespace EmailSettings
{
    /// <summary>
    /// Every member except the constructor is static, so all instances share one connection, one
    /// settings set and one record grid.
    /// </summary>
    class DataLogger
    {
        /// <summary>
        /// The database file sits next to the executable; ConnDataBase, DeleteDB and UpDateCS test
        /// this path, and constr points CreateDB and CEConn at it.
        /// </summary>
        public static string DBName = Application.StartupPath + "\\data.sdf";

        public static int MaxT = 90;
        public static string HumUnit = "%RH";
        /// <summary>
        /// SetTempV rewrites maxT and minT to match the temperature unit; nothing in this class
        /// changes maxH or minH.
        /// </summary>
        public static float maxT = 90, minT = -40;
        public static float maxH = 100, minH = 0;

        public static Comm comm1;//通讯

        public static string Model; //型号
        public static string TemUnit;//温度单位  　
        /// <summary>
        /// Captured once, when the class is first initialized, as milliseconds since system start.
        /// </summary>
        public static int StartTick = Environment.TickCount;


        /// <summary>
        /// Numeric alarm limits; the export methods print the separate string fields str_uplimiT,
        /// str_downlimT, str_uplimiH and str_downlimH instead.
        /// </summary>
        public static float uplimitT;//温度上限
        public static float downlimitT;//温度下限
        public static float uplimitH;//湿度上限
        public static float downlimitH;//湿度下限

        public static string userIfm;//用户信息
        public static string number;//记录仪编号
        public static string delaytime;//延时启动
        public static int Interval;



        /// <summary>
        /// ConnDataBase replaces both defaults with the DateType and TimeType columns of the CS
        /// table, whose default row stores HH:mm:ss, so after loading the time format is 24-hour
        /// unless the table was changed. Every export prints datetype + " " + timetype, and Excel
        /// also uses it as the number format of the time column.
        /// </summary>
        public static string datetype = "yyyy-MM-dd";
        public static string timetype = "hh:mm:ss";

        /// <summary>
        /// Column count of the block written from dgArray into the Excel sheet.
        /// </summary>
        public static int DCCount = 4;


        //是否自动上传
        public static bool synchronous = false;
        /// <summary>
        /// synchronous (declared above) and autoupload are loaded by ReadDT_DR from the Cs_data and
        /// AutoUpLoad bit columns of the CS table.
        /// </summary>
        public static bool autoupload = false;
        public static bool dataBaseError = false;
        public static bool autoUpNum = false;
        public static bool upLoadInterrupt = false;

        /// <summary>
        /// Cleared by sendEmail when validation fails or an exception is caught, and by
        /// sendCompletedCallback on either outcome of the send.
        /// </summary>
        public static bool sending = false;

        /// <summary>
        /// Summary values kept as display text and written unchanged into the Excel and PDF
        /// reports; str_recordnumber is the count of dgArray rows that every export reads.
        /// </summary>
        public static string str_Interval;//采样时间
        public static string str_maxtempT;//最大
        public static string str_mintempT;//最小
        public static string str_maxtempH;//最大
        public static string str_mintempH;//最小
        public static string str_averageTemp;//平均值
        public static string str_averageHum;//平均值
        public static string str_starttime;
        public static string str_stoptime;
        public static int str_recordnumber;//采样值
        public static string str_uplimiT, str_downlimT, str_uplimiH, str_downlimH;

        public static string nowWork;
        public static bool frmdataload;
        /// <summary>
        /// Heading text that saveWord and saveTxt place before their column header line.
        /// </summary>
        public static string strs;

        public static List<List<Object>> dgList = new List<List<Object>>();//表格数据


        /// <summary>
        /// One message shared by sendEmail, which builds it, and sendCompletedCallback, which
        /// disposes it once the asynchronous send ends.
        /// </summary>
        private static MailMessage mailMessage;//创建电子邮件


        //数据库Connection
        public static string constr = "Data Source=" + DBName + ";Password=YOUR_DB_PASSWORD";
        /// <summary>
        /// One connection shared by every database method here; it starts closed, ConnDataBase or
        /// connectionDB opens it, and DisConnectDB or DeleteDB close it.
        /// </summary>
        public static SqlCeConnection CEConn = new SqlCeConnection(constr);
        public static DataTable DataTable1 = new DataTable("da1");
        /// <summary>
        /// ConnDataBase fills DataTable2 with the da2 rows, newest first.
        /// </summary>
        public static DataTable DataTable2 = new DataTable("da2");
        public static SqlCeDataAdapter DbAdapter = new SqlCeDataAdapter();
        public struct KeyBlock
        {
            public string Part1;
            public string Part2;
            public string Part3;
            public string Part4;
        }

        public static string addressee = ""; //收件人

        /// <summary>
        /// Record grid read by every export: column 0 is a row number (used by the PDF), 1 the
        /// time, 2 the temperature and 3 the humidity, read only for the two humidity models; rows
        /// 0 to str_recordnumber - 1 must exist.
        /// </summary>
        public static Object[,] dgArray;

        public static bool closeFrmWait = false;
        public static bool closeMessage = false;
        public static bool closeFrmP = false;

        /// <summary>
        /// Mirrors the single EmailT row; ReadDT_DR copies its columns into these fields in table
        /// order.
        /// </summary>
        public static EmailParameter CurrentEmailSettings;
        /// <summary>
        /// In sendEmail, chk1 appends the current date and time and chk2 appends userIfm to the
        /// subject, while chk3 to chk6 attach Word1.doc, Excel1.xls, Pdf1.pdf and Text1.txt from
        /// the startup folder.
        /// </summary>
        public struct EmailParameter
        {
            public string smtp;
            public string sende;
            public string pwd;
            public string topic;
            public bool chk1, chk2, chk3, chk4, chk5, chk6;
        }
        /// <summary>
        /// Scratch value that ReadDT_DR fills for each ReceiveT row before adding it to EAlist.
        /// </summary>
        public static EmailAdd CurrentRecipient;
        /// <summary>
        /// sendEmail adds only entries whose chk is true as recipients.
        /// </summary>
        public struct EmailAdd
        {
            public string email;
            public bool chk;
        }
        /// <summary>
        /// ReadDT_DR case 3 appends to this list without clearing it, so each call adds the table's
        /// rows again.
        /// </summary>
        public static List<EmailAdd> EAlist = new List<EmailAdd>();

        static FrmData frmdata1;
        /// <summary>
        /// Stores the form in the static frmdata1, so the class holds the form of the most recently
        /// constructed instance.
        /// </summary>
        public DataLogger(FrmData frm)
        {
            frmdata1 = frm;
        }

        /// <summary>
        /// SqlCeConnection.Open throws when the connection is already open, and ConnDataBase also
        /// opens it, so use only one of the two on a closed connection.
        /// </summary>
        public void connectionDB()
        {
            CEConn.Open();
        }
        /// <summary>
        /// Closes only an open connection; a failing Close gives false instead of an exception.
        /// </summary>
        public static bool DisConnectDB()
        {
            try
            {
                if (CEConn.State == ConnectionState.Open)
                {
                    CEConn.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }

        /// <summary>
        /// Turns a byte into a one-decimal string in half steps: the high hex digit becomes the
        /// whole part, a low hex digit of 0 gives .0 and any other gives .5. For example 0x25
        /// formats as "25" and returns "2.5", 0x30 returns "3.0", and 0x3A returns "3.5". Values
        /// above 0x60 return "0.0".
        /// </summary>
        public static string DelayValue(byte V)
        {
            if (V > 0x60) return "0.0";
            // The X2 format always pads to two digits, so s1 is the high nibble and s2 the low
            // nibble, each as one hex character.
            string s = V.ToString("X2");
            string s1, s2;
            if (s.Length == 1)
            {
                s1 = "0"; s2 = s.Substring(0, 1);
            }
            else
            {
                s1 = s.Substring(0, 1);
                s2 = s.Substring(1, 1);
            }

            if (s2 == "0")
            {
                s2 = "0";
            }
            else
            {
                s2 = "5";
            }
            return s1 + "." + s2;
        }

        //摄氏度转换华氏度
        public static float CtoF(float C, string T)
        {
            // T is the unit string such as "°F"; only its second character is tested, so T needs
            // at least two characters or Substring throws here, outside the try. Example: 25
            // becomes 25 * 1.8 + 32 = 77.0, rounded to one decimal; any other unit returns C
            // unchanged.
            if (T.Substring(1, 1) == "F")
            {
                try
                {
                    float f = (float)Math.Round((C * (1.8)) + 32, 1);
                    return f;
                }

                catch
                {
                    // When the arithmetic throws, the input comes back rounded to one decimal
                    // without conversion.
                    float f = (float)Math.Round(C, 1);
                    return f;
                }
            }
            else
                return C;
        }

        //华氏度转摄氏度
        public static float FtoC(float F, string T)
        {
            // Same unit test as CtoF, with the same two-character requirement; 98.6 gives (98.6 -
            // 32) * 5 / 9 = 37.0 after rounding to one decimal, and any other unit returns F
            // unchanged.
            if (T.Substring(1, 1) == "F")
            {
                try
                {
                    float f = (float)Math.Round(((F - 32) * 5) / 9, 1);
                    return f;
                }

                catch
                {
                    return 666;
                }
            }
            else
                return F;

        }

        //设置摄氏度温度值 
        public static void SetTempV(string temp)
        {
            // Only these two exact unit strings change the bounds; any other value keeps the
            // previous maxT and minT. The lower bound is -40 in both cases because -40 °C equals
            // -40 °F.
            switch (temp)
            {
                case "°C":
                    maxT = 90; minT = -40; break;//摄氏度时校验读取的数据
                case "°F":
                    maxT = 194; minT = -40; break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Opens or creates the database and loads settings. Returns 0 on success, 2 when an
        /// existing file cannot be opened or read, and 1 when creating the file or any table fails
        /// or the loads after creation throw. ReadDT_DR reports its own failures as false and that
        /// result is not checked, so 0 depends only on Open and ReadDT_ADP succeeding.
        /// </summary>
        public static int ConnDataBase()
        {

            #region//string
            string strSql = "SELECT * FROM CS";
            string strSql2 = "SELECT * FROM EmailT";
            string strSql3 = "SELECT * FROM ReceiveT";

            // The descending identity order puts the newest da2 row first.
            string strSql4 = "select * from da2 order by num desc";

            // ReadDT_DR reads these tables by column ordinal, skipping num at 0, so adding or
            // reordering columns shifts every GetString and GetBoolean index there.
            string LOG_CS = "CREATE TABLE CS (num INTEGER IDENTITY(1,1) NOT NULL PRIMARY KEY ,Cs_data bit ,AutoUpLoad bit ,DateType nchar(10) ,TimeType nchar(10))";
            string LOG_da1 = "CREATE TABLE da1 (num INTEGER IDENTITY(1,1) NOT NULL PRIMARY KEY ,id INTEGER ,time DATETIME ,temp REAL ,hum REAL,pnum INTEGER)";
            string LOG_da2 = "CREATE TABLE da2 (num INTEGER IDENTITY(1,1) NOT NULL PRIMARY KEY ,model NCHAR(10) ,wsx REAL ,wxx REAL,hsx REAL,hxx REAL,yhxx NCHAR(100) ,da_name NCHAR(50) ,jiange INTEGER DEFAULT 10 ,Number NCHAR(50) ,DelayTime NCHAR(50) ,TemUnit NCHAR(10))";
            string LOG_Receive = "CREATE TABLE ReceiveT (num INTEGER IDENTITY(1,1) NOT NULL PRIMARY KEY ,ReceiveMail NCHAR(100) ,Chk bit)";
            string LOG_Email = "CREATE TABLE EmailT (num INTEGER IDENTITY(1,1) NOT NULL PRIMARY KEY ,smtp NCHAR(50) ,sendemail NCHAR(50) ,pwd NCHAR(20) ,topic NCHAR(100) ,chk1 bit ,chk2 bit ,chk3 bit ,chk4 bit ,chk5 bit ,chk6 bit)";


            // ReadDT_DR expects one CS row and one EmailT row. The EmailT defaults are single
            // spaces, which Trim turns into empty strings, so sendEmail shows the settings error
            // until real values are stored.
            string LOG_csInser = "INSERT INTO CS(Cs_data,AutoUpLoad,DateType,TimeType) VALUES ('0','0','yyyy-MM-dd','HH:mm:ss')";
            string LOG_emailInser = "INSERT INTO EmailT(smtp,sendemail,pwd,topic,chk1,chk2,chk3,chk4,chk5,chk6) VALUES (' ',' ',' ',' ','0','0','0','0','0','0')";
            #endregion

            if (File.Exists(DBName))
            {
                try
                {
                    // Left open on success because every later read and write helper relies on it;
                    // if Open or a read throws, 2 is returned.
                    CEConn.Open();
                    ReadDT_DR(strSql, 1);
                    ReadDT_DR(strSql2, 2);
                    ReadDT_DR(strSql3, 3);
                    ReadDT_ADP(strSql4, DataTable2);
                    return 0;

                }
                catch (Exception)
                {
                    return 2;
                }

            }
            else
            {
                try
                {

                    // Each CreateTable failure returns 1 and leaves the partly built file on disk,
                    // so a later call finds the file and takes the branch above.
                    if (CreateDB())
                    {
                        CEConn.Open();
                        if (CreateTable(LOG_CS))
                        {
                        }
                        else
                        {
                            return 1;
                        }
                        if (CreateTable(LOG_da1))
                        {
                        }
                        else
                        {
                            return 1;
                        }
                        if (CreateTable(LOG_da2))
                        {
                        }
                        else
                        {

                            return 1;
                        }
                        if (CreateTable(LOG_Receive))
                        {

                        }
                        else
                        {
                            return 1;
                        }
                        if (CreateTable(LOG_Email))
                        {

                        }
                        else
                        {
                            return 1;
                        }
                        // The default rows are written before the loads so ReadDT_DR cases 1 and 2
                        // find a row; ReceiveT stays empty, so case 3 adds nothing to EAlist.
                        WriteDT(LOG_csInser);
                        WriteDT(LOG_emailInser);
                        ReadDT_DR(strSql, 1);
                        ReadDT_DR(strSql2, 2);
                        ReadDT_DR(strSql3, 3);
                        ReadDT_ADP(strSql4, DataTable2);
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }

                }
                catch (Exception)
                {
                    return 1;
                }
            }

        }

        /// <summary>
        /// Runs a query on the open connection and copies rows into static state chosen by number:
        /// 1 for CS, 2 for EmailT, 3 for ReceiveT; other numbers only run the query. In cases 1 and
        /// 2 every row is read and the last one wins. Any exception, such as GetString meeting a
        /// null column, closes the reader and returns false.
        /// </summary>
        public static bool ReadDT_DR(string strsql, int number)
        {
            SqlCeDataReader sqlDR = null;
            SqlCeCommand comm = new SqlCeCommand(strsql, CEConn);
            try
            {
                sqlDR = comm.ExecuteReader();

                switch (number)
                {
                    case 1:
                        while (sqlDR.Read())
                        {
                            synchronous = sqlDR.GetBoolean(1);
                            autoupload = sqlDR.GetBoolean(2);

                            datetype = sqlDR.GetString(3).Trim();
                            timetype = sqlDR.GetString(4).Trim();
                        } break;

                    case 2:
                        while (sqlDR.Read())
                        {
                            CurrentEmailSettings.smtp = sqlDR.GetString(1).Trim();
                            CurrentEmailSettings.sende = sqlDR.GetString(2).Trim();
                            CurrentEmailSettings.pwd = sqlDR.GetString(3).Trim();
                            CurrentEmailSettings.topic = sqlDR.GetString(4).Trim();
                            CurrentEmailSettings.chk1 = sqlDR.GetBoolean(5);
                            CurrentEmailSettings.chk2 = sqlDR.GetBoolean(6);
                            CurrentEmailSettings.chk3 = sqlDR.GetBoolean(7);
                            CurrentEmailSettings.chk4 = sqlDR.GetBoolean(8);
                            CurrentEmailSettings.chk5 = sqlDR.GetBoolean(9);
                            CurrentEmailSettings.chk6 = sqlDR.GetBoolean(10);
                        } break;

                    case 3:

                        // The count runs first, while the reader above is still open; with zero
                        // rows the reader is never advanced and EAlist stays unchanged.
                        SqlCeCommand comm2 = new SqlCeCommand("SELECT count(*) FROM ReceiveT", CEConn);
                        object num = comm2.ExecuteScalar();
                        if ((int)num != 0)
                        {


                            while (sqlDR.Read())
                            {
                                // CurrentRecipient is a struct, so Add stores a copy and refilling
                                // the field for the next row leaves earlier entries intact.
                                CurrentRecipient.email = sqlDR.GetString(1).Trim();
                                CurrentRecipient.chk = sqlDR.GetBoolean(2);
                                EAlist.Add(CurrentRecipient);
                            }
                        }

                        break;
                    default:
                        break;
                }

                // The reader is closed on both the success and the failure path before returning.
                sqlDR.Close();
                return true;
            }
            catch (Exception)
            {
                if (sqlDR != null)
                    sqlDR.Close();
                return false;
            }


        }

        /// <summary>
        /// Fill adds the query's rows to DT, creating its columns on the first fill. There is no
        /// try here, so errors reach the caller; ConnDataBase catches them and returns its error
        /// code.
        /// </summary>
        public static void ReadDT_ADP(string sqlstr, DataTable DT)
        {
            SqlCeCommand comm = new SqlCeCommand(sqlstr, CEConn);

            SqlCeDataAdapter sqldapter = new SqlCeDataAdapter(comm);
            sqldapter.Fill(DT);
        }

        /// <summary>
        /// Creates an empty database file at DBName from constr; any exception, for instance
        /// because the file already exists, gives false.
        /// </summary>
        public static bool CreateDB()
        {
            try
            {
                SqlCeEngine NewDB = new SqlCeEngine(constr);
                NewDB.CreateDatabase();
                NewDB.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// DDL statements make ExecuteNonQuery return -1, so only -1 counts as success; any other
        /// count or an exception gives false.
        /// </summary>
        public static bool CreateTable(string sqlstr)
        {
            SqlCeCommand comm = new SqlCeCommand(sqlstr, CEConn);
            try
            {
                if (comm.ExecuteNonQuery() == -1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }


        }

        /// <summary>
        /// Runs one statement on the shared connection, which must be open; on failure the full
        /// exception text is shown in a message box and false is returned.
        /// </summary>
        public static bool WriteDT(string sqlstr)
        {

            try
            {
                SqlCeCommand comm1 = new SqlCeCommand(sqlstr, CEConn);
                comm1.ExecuteNonQuery();
                return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show("WriteDateTable" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Closes the connection, keeps a copy named DBName followed by the current time as
        /// yyyyMMddHHmmss, clears a read-only attribute and deletes the original, so the next
        /// ConnDataBase builds a fresh database. Returns true when no file exists; a copy or delete
        /// failure returns false with the connection already closed.
        /// </summary>
        public static bool DeleteDB()
        {
            try
            {
                if (CEConn.State == ConnectionState.Open)
                {
                    CEConn.Close();
                }
                if (File.Exists(DBName))
                {
                    File.Copy(DBName, DBName + DateTime.Now.ToString("yyyyMMddHHmmss"));
                    FileInfo attributes = new FileInfo(DBName);
                    // The read-only test matches the attribute names as text; File.Delete needs
                    // the attribute cleared to succeed.
                    if (attributes.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    {
                        attributes.Attributes = FileAttributes.Normal;
                    }
                    File.Delete(DBName);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the statement only when the database file exists and the shared connection is open;
        /// gives false when the file is missing, and false with a message box when the statement
        /// throws.
        /// </summary>
        public static bool UpDateCS(string sqlstr)
        {
            try
            {
                if (File.Exists(DBName))
                {
                    SqlCeCommand comm = new SqlCeCommand(sqlstr, CEConn);

                    comm.ExecuteNonQuery();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("UpdataCS" + ex.ToString());
                return false;
            }
        }

        //istest是否发送测试邮件
        public static void sendEmail(string[] emailArray, EmailParameter ep, List<EmailAdd> aList, bool istest)
        {
            // Builds a message and starts an asynchronous send. With istest, server, sender and
            // password come from emailArray[0], [1] and [2] and the subject is fixed; otherwise
            // they come from ep, which needs non-empty smtp, sender and password plus at least one
            // checked recipient. Exceptions before SendAsync returns are handled in the catch
            // here; the outcome of the send itself is reported by sendCompletedCallback.
            Attachment mailAttachment;
            SmtpClient MailClient = new SmtpClient();
            mailMessage = new MailMessage();
            mailMessage.Body = "";//Mono's SmtpClient fails on a null body
            try
            {
                if (istest)
                {
                    MailClient.Host = emailArray[0];//设置邮箱域名
                    MailClient.UseDefaultCredentials = false;
                    MailClient.Credentials = new NetworkCredential(emailArray[1], emailArray[2]);
                    MailClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                    mailMessage.From = new MailAddress(emailArray[1]);//设置发送人 
                    foreach (EmailAdd e in aList)
                    {
                        if (e.chk)
                        {
                            mailMessage.To.Add(e.email);//设置接收人 
                        }
                    }
                    mailMessage.Subject = "TestEmail";//设置邮件主题 
                    mailMessage.SubjectEncoding = System.Text.Encoding.UTF8;//设置邮件编码 
                }
                else
                {
                    // Values loaded from the default EmailT row are empty after Trim, so this
                    // check catches an account that was never configured.
                    if ((ep.smtp == string.Empty) | (ep.sende == string.Empty) | (ep.pwd == string.Empty))
                    {
                        sending = false;
                        MessageBox.Show(Language.LNG_EmailSetError);
                        return;
                    }

                    MailClient.Host = ep.smtp.Trim();//设置邮箱域名
                    MailClient.UseDefaultCredentials = false;
                    MailClient.Credentials = new NetworkCredential(ep.sende.Trim(), ep.pwd.Trim());
                    MailClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                    mailMessage.From = new MailAddress(ep.sende.Trim());//设置发送人 
                    foreach (EmailAdd e in aList)
                    {
                        if (e.chk)
                        {
                            mailMessage.To.Add(e.email.Trim());//设置接收人 
                        }
                    }
                    // This check exists only on the non-test path and returns before any
                    // attachment file is opened.
                    if (mailMessage.To.Count == 0)
                    {
                        MessageBox.Show(Language.LNG_NoRecipient);
                        sending = false;
                        return;
                    }
                    // Parts are joined with no separator: topic "Report" with chk1 and chk2 set
                    // and userIfm "Lab" gives "Report", then the current date-time text, then
                    // "Lab".
                    string s = "";
                    s = ep.topic.Trim();
                    if (ep.chk1)
                        s = s + DateTime.Now.ToString().Trim();
                    if (ep.chk2)
                        s = s + userIfm.Trim();
                    mailMessage.Subject = s;//设置邮件主题 
                    mailMessage.SubjectEncoding = System.Text.Encoding.UTF8;//设置邮件编码 
                    // Each attachment path is fixed in the startup folder; a missing file makes
                    // the Attachment constructor throw, which the catch below reports as a failed
                    // send, so the matching export must have written the file before sending.
                    if (ep.chk3)
                    {
                        mailAttachment = new Attachment(Application.StartupPath + "\\Word1.doc");
                        mailMessage.Attachments.Add(mailAttachment);
                    }
                    if (ep.chk4)
                    {
                        mailAttachment = new Attachment(Application.StartupPath + "\\Excel1.xls");
                        mailMessage.Attachments.Add(mailAttachment);
                    }
                    if (ep.chk5)
                    {
                        mailAttachment = new Attachment(Application.StartupPath + "\\Pdf1.pdf");
                        mailMessage.Attachments.Add(mailAttachment);
                    }
                    if (ep.chk6)
                    {
                        mailAttachment = new Attachment(Application.StartupPath + "\\Text1.txt");
                        mailMessage.Attachments.Add(mailAttachment);
                    }
                }
                // The handler is attached to this new client only, so each send gets one callback;
                // SendAsync returns at once, and sending is cleared in the callback rather than
                // here.
                MailClient.SendCompleted += new SendCompletedEventHandler(sendCompletedCallback);
                string userState = "message1";
                // userState reaches the callback as e.UserState.
                MailClient.SendAsync(mailMessage, userState);
            }
            catch (Exception)
            {
                // Closes the wait form if it is still showing, reports failure and releases the
                // attachment file handles.
                sending = false;
                if ((FrmMessage.FrmMessageShow != null) && (!FrmMessage.FrmMessageShow.IsDisposed))
                {
                    FrmMessage.close();
                }
                MessageBox.Show(Language.LNG_EmailFailed);
                if (mailMessage != null)
                {
                    mailMessage.Attachments.Dispose();//Mono's MailMessage.Dispose leaves the files open
                    mailMessage.Dispose();
                }
            }


        }

        /// <summary>
        /// Runs when SendAsync finishes. Disposes the shared mailMessage first so the attachment
        /// files are released, then clears sending, closes the wait form if open, and shows success
        /// or failure according to e.Error.
        /// </summary>
        public static void sendCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            String token = (string)e.UserState;

            if (mailMessage != null)
            {
                mailMessage.Attachments.Dispose();//Mono's MailMessage.Dispose leaves the files open
                mailMessage.Dispose();
            }
            if (e.Error != null)
            {
                sending = false;
                if ((FrmMessage.FrmMessageShow != null) && (!FrmMessage.FrmMessageShow.IsDisposed))
                {
                    FrmMessage.close();
                }
                MessageBox.Show(Language.LNG_EmailFailed);
            }

            else
            {
                sending = false;
                if ((FrmMessage.FrmMessageShow != null) && (!FrmMessage.FrmMessageShow.IsDisposed))
                {
                    FrmMessage.close();
                }
                MessageBox.Show(Language.LNG_EmailSuccess);
                GC.Collect();
            }
        }


        #region//EXCEL
        //导出Excel
        public static bool saveExcel(string pathName)
        {
            // The current culture is saved first because the retry below switches the thread to
            // en-US, and every exit path restores it.
            CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;
            try
            {
                Encoding gb = Encoding.GetEncoding(936);

                var excel = new Microsoft.Office.Interop.Excel.Application();
                Excel.Workbook xBk;
                try
                {
                    // When Workbooks.Add fails under the current culture it is retried once under
                    // en-US; a second failure shows the export error and returns false.
                    xBk = excel.Workbooks.Add(Missing.Value);
                }
                catch (Exception)
                {
                    try
                    {
                        CultureInfo ci = new CultureInfo("en-US");
                        Thread.CurrentThread.CurrentCulture = ci;

                        xBk = excel.Workbooks.Add(Missing.Value);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("EXCEL" + Language.LNG_ExportError);
                        Thread.CurrentThread.CurrentCulture = oldCI;
                        return false;
                    }


                }

                // The new workbook must have at least two sheets: sheet 1 receives the summary and
                // records, sheet 2 the chart picture.
                Excel.Worksheet xSt = xBk.Worksheets[1];
                Excel.Worksheet st2 = xBk.Worksheets[2];


                xSt.Name = Language.LNG_DataTable;
                st2.Name = Language.LNG_CurveGraph;

                excel.Visible = false;
                excel.DisplayAlerts = false;

                Excel.Pictures pic = st2.Pictures(Type.Missing);
                // tmp.bmp in the startup folder must exist before export; the Word and PDF exports
                // read it too.
                pic.Insert(Application.StartupPath + "\\tmp.bmp", Type.Missing);

                //设置单元格样式 
                //左对齐 
                xSt.Columns.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                //设置指定列的宽 
                ((Excel.Range)xSt.Columns[1]).ColumnWidth = 15;

                ((Excel.Range)xSt.Columns[2]).ColumnWidth = 20;

                ((Excel.Range)xSt.Columns[2]).NumberFormat = datetype + " " + timetype;

                ((Excel.Range)xSt.Columns[3]).NumberFormatLocal = "0.0_ ";
                ((Excel.Range)xSt.Columns[4]).NumberFormatLocal = "0.0_ ";

                //9行 
                xSt.Range["B1"].NumberFormat = "";
                // Together with B1 above, rows 1 to 9 of column B drop the date-time format set on
                // the whole column so the summary values are not shown as dates; B10 onward keep
                // it.
                xSt.Range["B2"].NumberFormat = "";
                xSt.Range["B3"].NumberFormat = "";
                xSt.Range["B4"].NumberFormat = "";
                xSt.Range["B5"].NumberFormat = "";
                xSt.Range["B6"].NumberFormat = "";
                xSt.Range["B7"].NumberFormat = "";
                xSt.Range["B8"].NumberFormat = "";
                xSt.Range["B9"].NumberFormat = "";
                string Log_Name;
                // For the two models compared here the title uses the humidity logger name, and
                // every export adds humidity fields for those same two models.
                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    Log_Name = Model + Language.LNG_LoggerNameH;
                }
                else
                {
                    Log_Name = Model + Language.LNG_LoggerNameT;
                }

                xSt.Range["a1"].set_Value(Type.Missing, Language.LNG_Model);
                xSt.Range["b1"].set_Value(Type.Missing, Log_Name);
                xSt.Range["a2"].set_Value(Type.Missing, Language.LNG_UserInformation);
                xSt.Range["b2"].set_Value(Type.Missing, userIfm);
                xSt.Range["a3"].set_Value(Type.Missing, Language.LNG_Number);
                xSt.Range["b3"].set_Value(Type.Missing, number);
                xSt.Range["a4"].set_Value(Type.Missing, Language.LNG_Interval);
                xSt.Range["b4"].set_Value(Type.Missing, str_Interval);
                xSt.Range["a5"].set_Value(Type.Missing, Language.LNG_DelayTime);
                xSt.Range["b5"].set_Value(Type.Missing, delaytime);
                xSt.Range["a6"].set_Value(Type.Missing, Language.LNG_DataSum);
                xSt.Range["b6"].set_Value(Type.Missing, str_recordnumber);
                xSt.Range["a7"].set_Value(Type.Missing, Language.LNG_Temperature + Language.LNG_MaximumC);
                xSt.Range["b7"].set_Value(Type.Missing, str_maxtempT);
                xSt.Range["a8"].set_Value(Type.Missing, Language.LNG_Temperature + Language.LNG_MinimumC);
                xSt.Range["b8"].set_Value(Type.Missing, str_mintempT);
                xSt.Range["a9"].set_Value(Type.Missing, Language.LNG_Temperature + Language.LNG_Average);
                xSt.Range["b9"].set_Value(Type.Missing, str_averageTemp);

                xSt.Range["a10"].set_Value(Type.Missing, Language.LNG_Temperature + Language.LNG_AlarmUpperLimit);
                xSt.Range["b10"].set_Value(Type.Missing, str_uplimiT);
                xSt.Range["a11"].set_Value(Type.Missing, Language.LNG_Temperature + Language.LNG_AlarmLowerLimit);
                xSt.Range["b11"].set_Value(Type.Missing, str_downlimT);

                // ri moves every later row down by the five humidity summary rows. Temperature
                // only: start time on row 12, column headers on 16, data from A17; with humidity:
                // start time on 17, headers on 21, data from A22.
                int ri = 0;
                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    ri = 5;
                    xSt.Range["a12"].set_Value(Type.Missing, Language.LNG_Humidity + Language.LNG_MaximumC);
                    xSt.Range["b12"].set_Value(Type.Missing, str_maxtempH);
                    xSt.Range["a13"].set_Value(Type.Missing, Language.LNG_Humidity + Language.LNG_MinimumC);
                    xSt.Range["b13"].set_Value(Type.Missing, str_mintempH);
                    xSt.Range["a14"].set_Value(Type.Missing, Language.LNG_Humidity + Language.LNG_Average);
                    xSt.Range["b14"].set_Value(Type.Missing, str_averageHum);
                    xSt.Range["a15"].set_Value(Type.Missing, Language.LNG_Humidity + Language.LNG_AlarmUpperLimit);
                    xSt.Range["b15"].set_Value(Type.Missing, str_uplimiH);
                    xSt.Range["a16"].set_Value(Type.Missing, Language.LNG_Humidity + Language.LNG_AlarmLowerLimit);
                    xSt.Range["b16"].set_Value(Type.Missing, str_downlimH);
                }
                else
                {
                    ri = 0;
                }

                xSt.Range["a" + (12 + ri).ToString()].set_Value(Type.Missing, Language.LNG_BeginTime);
                xSt.Range["b" + (12 + ri).ToString()].set_Value(Type.Missing, str_starttime);
                xSt.Range["a" + (13 + ri).ToString()].set_Value(Type.Missing, Language.LNG_EndTime);
                xSt.Range["b" + (13 + ri).ToString()].set_Value(Type.Missing, str_stoptime);
                xSt.Range["a" + (14 + ri).ToString()].set_Value(Type.Missing, Language.LNG_DateType);
                xSt.Range["b" + (14 + ri).ToString()].set_Value(Type.Missing, datetype + " " + timetype);
                xSt.Range["a" + (15 + ri).ToString()].set_Value(Type.Missing, Language.LNG_TemUnit);
                xSt.Range["b" + (15 + ri).ToString()].set_Value(Type.Missing, TemUnit);

                xSt.Range["a" + (16 + ri).ToString()].set_Value(Type.Missing, Language.LNG_Number);
                xSt.Range["b" + (16 + ri).ToString()].set_Value(Type.Missing, Language.LNG_Time);
                xSt.Range["c" + (16 + ri).ToString()].set_Value(Type.Missing, Language.LNG_Temperature + TemUnit);
                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    xSt.Range["d" + (16 + ri).ToString()].set_Value(Type.Missing, Language.LNG_Humidity + HumUnit);
                }

                Excel.Worksheet xSt2 = (Excel.Worksheet)xBk.ActiveSheet;
                // Writes dgArray in one call as a block of str_recordnumber rows by DCCount
                // columns starting under the header row, in the workbook's active sheet. Example:
                // 500 records with ri = 5 fill A22:D521.
                xSt2.get_Range("A" + (17 + ri).ToString(), Type.Missing).get_Resize(str_recordnumber, DCCount).set_Value(Type.Missing, dgArray);

                // With DisplayAlerts off, SaveAs and Close run without prompts; Excel is then quit
                // and the culture restored.
                xBk.SaveAs(pathName, 17, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                xBk.Close(Missing.Value, Missing.Value, Missing.Value);
                excel.Quit();
                Thread.CurrentThread.CurrentCulture = oldCI;
                GC.Collect();


                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("EXCEL" + Language.LNG_ExportError);
                Thread.CurrentThread.CurrentCulture = oldCI;
                GC.Collect();
                return false;
            }
        }
        #endregion

        //保存word格式文档
        public static bool saveWord(string pathName)
        {
            // Builds the records as tab-separated text, inserts it into a new Word document, adds
            // the chart picture and saves to pathName. Row numbers are generated as i + 1 instead
            // of read from dgArray column 0; columns 1 and 2 are printed, plus 3 for the two
            // humidity models.
            try
            {
                Word._Application oWord;
                Word._Document oDoc;

                oWord = new Word.Application();


                object oMissing = System.Reflection.Missing.Value;
                oWord.Documents.Add(ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                oDoc = oWord.ActiveDocument;

                string RC_name = strs + "\r" + System.Environment.NewLine + Language.LNG_Number + "\t\t\t" + Language.LNG_Time + "\t\t\t\t" + Language.LNG_Temperature + TemUnit ;
                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    RC_name = RC_name + "\t\t" + Language.LNG_Humidity + "%RH";
                }
                for (int i = 0; i < str_recordnumber; i++)
                {
                    RC_name = RC_name + "\r" + (i + 1)
                               + "\t\t\t" + dgArray[i, 1] + "\t\t\t" + dgArray[i, 2];
                    if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                    {
                        RC_name = RC_name + "\t\t\t" + dgArray[i, 3];
                    }

                    // Text is inserted in batches: at i = 0 (heading plus first row), at i = 100,
                    // 200 and so on, and at the last row. For 250 records the batches hold rows 1,
                    // 2-101, 102-201 and 202-250. With zero records nothing is inserted and only
                    // the picture is added.
                    if ((i % (100) == 0) | (i == (str_recordnumber - 1)))
                    {
                        object mst2 = "0";
                        object mssing1 = System.Reflection.Missing.Value;

                        // Each batch goes in through a range that starts at position 0 of the
                        // document.
                        oDoc.Range(ref mst2, ref mssing1).InsertAfter(RC_name);
                        RC_name = "";
                    }

                }

                #region Tupian
                //--图片

                object oRangeFive = System.Reflection.Missing.Value;//定位到任意位置
                object oRangeSix = System.Reflection.Missing.Value;
                object oRangeSeven = System.Reflection.Missing.Value;

                // The picture is placed at the current selection.
                oDoc.Application.Selection.InlineShapes.AddPicture(Application.StartupPath + "\\tmp.bmp", ref oRangeFive, ref oRangeSix, ref  oRangeSeven);
                #endregion

                // Word's interop SaveAs takes every argument by reference, which is why each
                // Missing value needs its own object variable.
                object fileDirectory = pathName;
                object oMissings = System.Reflection.Missing.Value;//当保存格式不发生改变时，可以直接赋参数为 Missing.Value ~~~
                object oMissingp = System.Reflection.Missing.Value;
                object oMissingss = System.Reflection.Missing.Value;
                object oMissinggh = System.Reflection.Missing.Value;
                object oMissingbs = System.Reflection.Missing.Value;
                object oMissingsd = System.Reflection.Missing.Value;
                object oMissingfs = System.Reflection.Missing.Value;
                object oMissingfa = System.Reflection.Missing.Value;
                object oMissingfd = System.Reflection.Missing.Value;
                object oMissings1 = System.Reflection.Missing.Value;
                object oMissings2 = System.Reflection.Missing.Value;
                object oMissings3 = System.Reflection.Missing.Value;
                object oMissings4 = System.Reflection.Missing.Value;
                object oMissings5 = System.Reflection.Missing.Value;
                object oMissings6 = System.Reflection.Missing.Value;

                oDoc.SaveAs(ref fileDirectory, ref oMissings,
ref oMissingp, ref oMissingss, ref oMissinggh, ref oMissingbs,
ref oMissingsd, ref oMissingfs, ref oMissingfa, ref oMissingfd,
ref oMissings1, ref oMissings2, ref oMissings3, ref oMissings4, ref oMissings5, ref oMissings6);


                // Marking the document saved before Quit keeps Word from prompting about unsaved
                // changes.
                oDoc.Saved = true;

                object oMissingr = System.Reflection.Missing.Value;
                object oMissingwq = System.Reflection.Missing.Value;
                object oMissingef = System.Reflection.Missing.Value;
                oWord.Quit(ref oMissingr, ref oMissingwq, ref oMissingef);

                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("WORD" + Language.LNG_ExportError);
                return false;
            }
        }

        //保存text格式文档 
        public static bool saveTxt(string pathName)
        {
            StreamWriter writelog = null;//保存文件
            string RC_name;

            try
            {
                // CreateText creates the file or overwrites an existing one.
                writelog = File.CreateText(pathName);

                RC_name = strs + System.Environment.NewLine + System.Environment.NewLine + Language.LNG_Number + "\t\t\t" + Language.LNG_Time + "\t\t\t" + Language.LNG_Temperature + TemUnit ;
                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    RC_name = RC_name + "\t\t" + Language.LNG_Humidity + "%RH";
                }
                RC_name = RC_name + System.Environment.NewLine;

                for (int i = 0; i < str_recordnumber; i++)
                {
                    RC_name = RC_name + (i + 1) + "\t\t"
                        + dgArray[i, 1] + "\t\t" + dgArray[i, 2];
                    if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                    {
                        RC_name = RC_name + "\t\t" + dgArray[i, 3];
                    }
                    RC_name = RC_name + System.Environment.NewLine;

                    // Same batching as saveWord: writes at i = 0, at every hundredth index and at
                    // the last row. With zero records the loop never runs, so even the heading is
                    // never written and the file stays empty.
                    if ((i % (100) == 0) | (i == (str_recordnumber - 1)))
                    {
                        writelog.Write(RC_name);
                        RC_name = "";

                    }
                }
                writelog.Close();
                return true;
            }

            catch (Exception)
            {
                // The writer is closed on failure too, so the partly written file is not left
                // open.
                if (writelog != null)
                    writelog.Close();
                MessageBox.Show("TXT" + Language.LNG_ExportError);
                return false;
            }
        }

        //保存pdf格式文档
        public static bool savePdf(string pdfFile, string fontPath, float fontSize)
        {
            // Lays out an A4 page with a summary table and the chart, then the record table from
            // page two. fontPath must name a font usable with Identity-H encoding; if it cannot be
            // loaded, Helvetica with CP1252 is used, which covers only that character set.
            // fontSize applies only to the record table; summary text uses 12 and the title 20.
            FileStream pdfStream = null;
            try
            {
                // 实例化Document 
                iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 10, 10, 20, 20);

                // 注册编码页,以支持中文
                // 解决中文问题
                BaseFont basefont;
                try
                {
                    basefont =
                   iTextSharp.text.pdf.BaseFont.CreateFont(fontPath,
                   iTextSharp.text.pdf.BaseFont.IDENTITY_H,
                   iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
                }
                catch (Exception)
                {
                    basefont = iTextSharp.text.pdf.BaseFont.CreateFont("Helvetica",
      iTextSharp.text.pdf.BaseFont.CP1252,
      iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
                }

                iTextSharp.text.Font font = new iTextSharp.text.Font(basefont, fontSize);
                iTextSharp.text.Font fontTitle = new iTextSharp.text.Font(basefont, 12);
                iTextSharp.text.Font fontModel = new iTextSharp.text.Font(basefont, 20);
                // 实例化图片 
                iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(Application.StartupPath + "\\tmp.bmp");

                iTextSharp.text.pdf.PdfWriter.GetInstance(document, pdfStream = new FileStream(pdfFile, FileMode.Create));
                // The empty phrase with numbering on makes each page footer show its page number,
                // centred and without a border.
                iTextSharp.text.HeaderFooter footer = new iTextSharp.text.HeaderFooter(new iTextSharp.text.Phrase("", font), true);
                footer.Border = iTextSharp.text.Rectangle.NO_BORDER;
                footer.Alignment = iTextSharp.text.Rectangle.ALIGN_CENTER;
                document.Footer = footer;

                document.Open();

                // et and em are column width ratios for the 6- and 8-column record tables; ets is
                // the number of fields per record, 3 or 4 with humidity, and each table row holds
                // two records side by side.
                int[] et = new int[6];
                int[] em = new int[8];
                int ets = 3;
                // The summary table's two columns get equal width.
                int[] EtmAryWidth = new int[2] { 7, 7 };
                PdfPTable TableS = new PdfPTable(2);
                TableS.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;

                string RC_name;
                PdfPTable TableE;
                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    ets = 4;
                    em = new int[] { 5, 11, 6, 6, 5, 11, 6, 6 };
                    RC_name = Language.LNG_LoggerNameH;
                    TableE = new PdfPTable(8);
                }
                else
                {
                    ets = 3;
                    et = new int[] { 7, 10, 7, 7, 10, 7 };
                    RC_name = Language.LNG_LoggerNameT;
                    TableE = new PdfPTable(6);
                }
                //header
                TableS.DefaultCell.Colspan = 2;
                // The title cell spans both columns on a grey background; the defaults are then
                // reset to single-column white cells for the label and value pairs.
                TableS.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
                TableS.DefaultCell.BackgroundColor = new iTextSharp.text.BaseColor(0xC0, 0xC0, 0xC0);
                TableS.AddCell(new Paragraph(Model + RC_name, fontModel));

                TableS.DefaultCell.Colspan = 1;
                TableS.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
                TableS.DefaultCell.BackgroundColor = new iTextSharp.text.BaseColor(0xFF, 0xFF, 0xFF);
                TableS.AddCell(new Paragraph(Language.LNG_UserInformation, fontTitle));
                TableS.AddCell(new Paragraph(userIfm, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_Number, fontTitle));
                TableS.AddCell(new Paragraph(number, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_Interval, fontTitle));
                TableS.AddCell(new Paragraph(str_Interval, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_DelayTime, fontTitle));
                TableS.AddCell(new Paragraph(delaytime, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_DataSum, fontTitle));
                TableS.AddCell(new Paragraph(Convert.ToString(str_recordnumber), fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_Temperature + Language.LNG_MaximumC, fontTitle));
                TableS.AddCell(new Paragraph(str_maxtempT, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_Temperature + Language.LNG_MinimumC, fontTitle));
                TableS.AddCell(new Paragraph(str_mintempT, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_Temperature + Language.LNG_Average, fontTitle));
                TableS.AddCell(new Paragraph(str_averageTemp, fontTitle));

                TableS.AddCell(new Paragraph(Language.LNG_Temperature + Language.LNG_AlarmUpperLimit, fontTitle));
                TableS.AddCell(new Paragraph(str_uplimiT, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_Temperature + Language.LNG_AlarmLowerLimit, fontTitle));
                TableS.AddCell(new Paragraph(str_downlimT, fontTitle));

                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    TableS.AddCell(new Paragraph(Language.LNG_Humidity + Language.LNG_MaximumC, fontTitle));
                    TableS.AddCell(new Paragraph(str_maxtempH, fontTitle));
                    TableS.AddCell(new Paragraph(Language.LNG_Humidity + Language.LNG_MinimumC, fontTitle));
                    TableS.AddCell(new Paragraph(str_mintempH, fontTitle));
                    TableS.AddCell(new Paragraph(Language.LNG_Humidity + Language.LNG_Average, fontTitle));
                    TableS.AddCell(new Paragraph(str_averageHum, fontTitle));
                    TableS.AddCell(new Paragraph(Language.LNG_Humidity + Language.LNG_AlarmUpperLimit, fontTitle));
                    TableS.AddCell(new Paragraph(str_uplimiH, fontTitle));
                    TableS.AddCell(new Paragraph(Language.LNG_Humidity + Language.LNG_AlarmLowerLimit, fontTitle));
                    TableS.AddCell(new Paragraph(str_downlimH, fontTitle));
                }
                TableS.AddCell(new Paragraph(Language.LNG_BeginTime, fontTitle));
                TableS.AddCell(new Paragraph(str_starttime, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_EndTime, fontTitle));
                TableS.AddCell(new Paragraph(str_stoptime, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_DateType, fontTitle));
                TableS.AddCell(new Paragraph(datetype + " " + timetype, fontTitle));
                TableS.AddCell(new Paragraph(Language.LNG_Temperature + Language.LNG_Unit, fontTitle));
                TableS.AddCell(new Paragraph(TemUnit, fontTitle));

                //数据列表
                TableE.AddCell(new Paragraph(Language.LNG_Number, font));
                // The header row lists the fields twice, once for the left record and once for the
                // right.
                TableE.AddCell(new Paragraph(Language.LNG_Time, font));
                TableE.AddCell(new Paragraph(Language.LNG_Temperature + TemUnit, font));

                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    TableE.AddCell(new Paragraph(Language.LNG_Humidity + HumUnit, font));
                }
                TableE.AddCell(new Paragraph(Language.LNG_Number, font));
                TableE.AddCell(new Paragraph(Language.LNG_Time, font));
                TableE.AddCell(new Paragraph(Language.LNG_Temperature + TemUnit, font));

                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    TableE.AddCell(new Paragraph(Language.LNG_Humidity + HumUnit, font));
                }
                //headers
                TableE.HeaderRows = 1;
                // Records are laid out in chunks of 2 * ml: in a chunk starting at i, row j holds
                // record i + j on the left and i + j + ml on the right, or blank cells when that
                // index is past the end. For 150 records: rows 0-61 pair records 0-61 with 62-123;
                // then i = 124, last becomes 150 - 124 - 1 = 25, so rows 0-25 show records 124-149
                // beside blanks.
                int ml = 62;
                int last = ml - 1;
                // With no records the loop body never runs and the table holds only its header
                // row.
                for (int i = 0; i < str_recordnumber; )
                {
                    // Only the final chunk can be shorter than ml rows, so last is reduced at most
                    // once.
                    if (i + ml > str_recordnumber)
                    {
                        last = str_recordnumber - i - 1;
                    }
                    for (int j1 = 0; j1 <= last; j1++)
                    {
                        for (int k1 = 0; k1 <= ets - 1; k1++)
                        {

                            // Cells come from dgArray columns 0 to ets - 1, so the PDF prints
                            // column 0 as the row number, unlike the Word and text exports.
                            TableE.AddCell(new Paragraph(dgArray[i + j1, k1].ToString(), font));
                        }

                        if (((i + j1 + ml) < str_recordnumber))
                        {
                            for (int k1 = 0; k1 <= ets - 1; k1++)
                            {
                                TableE.AddCell(new Paragraph(dgArray[i + j1 + ml, k1].ToString(), font));
                            }
                        }
                        else
                        {
                            for (int k1 = 0; k1 <= ets - 1; k1++)
                            {
                                TableE.AddCell(new Paragraph(" ", font));
                            }
                        }
                    }
                    // Skips past both halves of the chunk just written.
                    i = i + (ml * 2);
                }
                // 定义图片尺寸 
                img.ScaleAbsolute(465, 300);

                // Each width array must have as many entries as its table has columns (2, 6 or 8),
                // or SetWidths throws.
                TableS.SetWidths(EtmAryWidth);
                if ((Model == "RC-4HA") || (Model == "RC-4HC"))
                {
                    TableE.SetWidths(em);
                }
                else
                {
                    TableE.SetWidths(et);
                }
                // Order matters: the summary table and the absolutely positioned chart go on the
                // first page, then the page break puts the record table on page two, whose single
                // header row repeats on every page.
                document.Add(TableS);
                img.SetAbsolutePosition(65, 180); // 处理器默认处理的是图象的左下角,移动图片 

                document.Add(img);
                document.NewPage();
                document.Add(TableE);


                // Closing the document finishes writing the file.
                document.Close();
                return true;
            }
            catch (Exception)
            {
                // On error the stream is closed so the partly written file is not left open.
                if (pdfStream != null)
                    pdfStream.Close();
                MessageBox.Show("PDF" + Language.LNG_ExportError);
                return false;
            }
        }
    }
}
