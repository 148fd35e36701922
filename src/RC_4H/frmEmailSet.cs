/*
 * Lets the user edit program-wide settings held in static DataLogger fields and saves them through
 * SQL statements. The first tab covers auto upload, clock sync and the date and time formats, and
 * button1_Click saves them in a fixed order. The second tab covers the SMTP server, sender,
 * password, subject and attachment flags, and btnok_Click saves them. Recipient changes are
 * different: each check, add or delete is written at once to ReceiveT and to DataLogger.EAlist,
 * and EAlist is kept index-aligned with clstReceive. Load fills the controls first and only then
 * raises RBTrue, firstOpen and autoUpNum, so the handlers act only on user changes; closing the
 * form clears the open flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EmailSettings;

namespace RC_4H
{
    public class frmEmailSet : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays false until Load has set the date and time radio buttons, so during startup the
        /// four radio handlers leave the text boxes' Enabled state and focus to Load.
        /// </summary>
        private bool RBTrue = false;
        /// <summary>
        /// Holds "1" or "0" for the auto-upload box. chkUpload_CheckedChanged keeps it in step,
        /// including the change raised when Load sets chkUpload, and button1_Click writes it to the
        /// AutoUpLoad column.
        /// </summary>
        private string upCheckV = "0";
        /// <summary>
        /// Same "1"/"0" mirror for chkClock, written unquoted into cs_data. When the box starts
        /// unchecked no event fires, and the initial "0" already matches.
        /// </summary>
        private string clockChenckV = "0";
        /// <summary>
        /// Set true once the recipient list is filled and false on close; clstReceive_ItemCheck
        /// writes to ReceiveT and EAlist only while it is true.
        /// </summary>
        public bool firstOpen = false;
        /// <summary>
        /// Invariant format info keeps the sample formatting in button1_Click independent of the
        /// user's culture.
        /// </summary>
        private System.Globalization.DateTimeFormatInfo dtfi = System.Globalization.DateTimeFormatInfo.InvariantInfo;

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.GroupBox GroupBox4;
        internal System.Windows.Forms.GroupBox grpTime;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.TextBox txtTDefine;
        internal System.Windows.Forms.RadioButton rbtnTDefine;
        internal System.Windows.Forms.RadioButton rbtnTDefault;
        internal System.Windows.Forms.GroupBox grpDate;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox txtDDdfine;
        internal System.Windows.Forms.RadioButton rbtnDDefine;
        internal System.Windows.Forms.RadioButton rbtnDDefault;
        internal System.Windows.Forms.GroupBox GroupBox7;
        internal System.Windows.Forms.CheckBox chkClock;
        internal System.Windows.Forms.CheckBox chkUpload;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.TextBox TextBox6;
        internal System.Windows.Forms.GroupBox grpAttachment;
        internal System.Windows.Forms.CheckedListBox clstAttachment;
        internal System.Windows.Forms.Button btntest;
        internal System.Windows.Forms.GroupBox grpTopic;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox txtTopic;
        internal System.Windows.Forms.CheckedListBox clstTopic;
        internal System.Windows.Forms.GroupBox grpReceive;
        internal System.Windows.Forms.CheckedListBox clstReceive;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnAdd;
        internal System.Windows.Forms.Label lblREnter;
        internal System.Windows.Forms.TextBox txtReWrite;
        internal System.Windows.Forms.Button btnok;
        internal System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.Label lblSendEmail;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.TextBox txtEmail;
        internal System.Windows.Forms.TextBox txtSmtp;
        private System.Windows.Forms.Button btnSave;

        public frmEmailSet()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Fills every control from DataLogger's current values. Order matters here: the topic
        /// items must exist before SetItemChecked(0) and (1), and the guarding flags are raised
        /// only after the controls they guard are set.
        /// </summary>
        private void frmEmailSet_Load(object sender, EventArgs e)
        {
            this.Text = Language.LNG_SystemSet;

            // The designer leaves clstTopic empty, so these two items supply indexes 0 and 1,
            // which map to chk1 and chk2 and to s[0] and s[1] in btnok_Click.
            this.clstTopic.Items.Add(Language.LNG_Time);
            this.clstTopic.Items.Add(Language.LNG_UserInformation);

            
            // 对界面文字进行翻译
            TabPage1.Text = Language.LNG_SystemSet;
            TabPage2.Text = Language.LNG_EmailParameterSet;
            chkClock.Text = Language.LNG_SelfSynchronizingClock;
            chkUpload.Text = Language.LNG_AutoSet;
            grpDate.Text = Language.LNG_DateFormat;
            grpTime.Text = Language.LNG_TimeFormat;
            rbtnDDefault.Text = Language.LNG_Default;
            rbtnDDefine.Text = Language.LNG_Define;
            rbtnTDefault.Text = Language.LNG_Default;
            rbtnTDefine.Text = Language.LNG_Define;

            lblSendEmail.Text = Language.LNG_SendEmail;
            lblPassword.Text = Language.LNG_Password;
            lblREnter.Text = Language.LNG_ReEnter;
            grpTopic.Text = Language.LNG_Topic;
            grpAttachment.Text = Language.LNG_Attachment;
            grpReceive.Text = Language.LNG_ReceiverAddress;
            btnAdd.Text = Language.LNG_ADD;
            btnDelete.Text = Language.LNG_Delete;
            btnok.Text = Language.LNG_SaveE;
            btnSave.Text = Language.LNG_Save;
            btntest.Text = Language.LNG_Test;
            TextBox6.Text = Language.LNG_SMTP;

            Label2.Text = Language.LNG_Define;
            Label5.Text = Language.LNG_Select;



            // If this changes the box, chkUpload_CheckedChanged runs and brings upCheckV to "1".
            chkUpload.Checked = DataLogger.autoupload;
            txtSmtp.Text = DataLogger.CurrentEmailSettings.smtp.Trim();
            txtEmail.Text = DataLogger.CurrentEmailSettings.sende.Trim();
            txtPassword.Text = DataLogger.CurrentEmailSettings.pwd.Trim();
            txtTopic.Text = DataLogger.CurrentEmailSettings.topic.Trim();
            
            this.clstTopic.SetItemChecked(0, DataLogger.CurrentEmailSettings.chk1);
            this.clstTopic.SetItemChecked(1, DataLogger.CurrentEmailSettings.chk2);
            // The attachment items come from the designer in the order WORD, EXCEL, PDF, TEXT, and
            // map to chk3 through chk6.
            this.clstAttachment.SetItemChecked(0, DataLogger.CurrentEmailSettings.chk3);
            this.clstAttachment.SetItemChecked(1, DataLogger.CurrentEmailSettings.chk4);
            this.clstAttachment.SetItemChecked(2, DataLogger.CurrentEmailSettings.chk5);
            this.clstAttachment.SetItemChecked(3, DataLogger.CurrentEmailSettings.chk6);
            // Items are added in EAlist order, so an index in clstReceive names the same recipient
            // in EAlist; the ItemCheck and delete handlers rely on this.
            foreach (DataLogger.EmailAdd ea in DataLogger.EAlist)
            {
                this.clstReceive.Items.Add(ea.email, ea.chk);
            }

            firstOpen = true;   //  窗口已经加载完毕

            //如果日期，时间为默认值     默认值          
            if (DataLogger.datetype  == "yyyy-MM-dd")
            {
                // Only the exact text yyyy-MM-dd counts as the default; any other stored pattern,
                // such as dd/MM/yyyy, selects the custom button and is shown in txtDDdfine.
                rbtnDDefault.Checked = true;
                txtDDdfine.Enabled = false;
            }
            else
            {
                //自定义日期
                txtDDdfine.Text = DataLogger.datetype;
                rbtnDDefine.Checked = true;
                txtDDdfine.Enabled = true;
            }
            // Likewise, only the exact text HH:mm:ss selects the default time button.
            if (DataLogger.timetype == "HH:mm:ss")
            {
                rbtnTDefault.Checked = true;
                txtTDefine.Enabled = false;
            }
            else
            {
                //自定义时间                  
                txtTDefine.Text = DataLogger.timetype;
                rbtnTDefine.Checked = true;
                txtTDefine.Enabled = true;
            }
            // The radio handlers take effect only from here, after Enabled has been set directly
            // above.
            RBTrue = true;

            // An unchecked start changes nothing, so no CheckedChanged fires and clockChenckV
            // keeps its "0"; a checked start fires it and sets "1".
            switch (DataLogger.synchronous)
            {
                case true:
                    chkClock.CheckState = CheckState.Checked;
                    break;
                case false:
                    chkClock.CheckState = CheckState.Unchecked;
                    break;
            }

            // Shared flag marking the form as open; frmEmailSet_FormClosed clears it.
            DataLogger.autoUpNum = true;        //  窗口已经加载完毕
        }

        /// <summary>
        /// Only the Checked and Unchecked states change upCheckV.
        /// </summary>
        private void chkUpload_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUpload.CheckState == CheckState.Checked)
                upCheckV = "1";
            else if(chkUpload.CheckState == CheckState.Unchecked)
                upCheckV = "0";
        }
        
        /// <summary>
        /// Saves the system tab. It validates any custom format, then writes auto upload, clock
        /// sync, date format and time format in that order. Each DataLogger value changes only
        /// after its own UPDATE reports success. The first failure shows a message and returns, so
        /// earlier steps stay saved. Any exception shows the save error.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                //系统设置
                string tSql = null;
                //判断时间日期输入是否合法
                DateTime curTime = new DateTime(2001,1,1,1,1,1);
                DateTime dt;
                string stringDate = "yyyy-MM-dd";
                string stringTime = "hh:mm:ss";
                // Validation runs only when a custom format is chosen; the other part keeps its
                // built-in pattern.
                if (rbtnDDefine.Checked || rbtnTDefine.Checked)
                {
                    if (rbtnDDefine.Checked)
                    {
                        stringDate = txtDDdfine.Text.Trim();
                    }
                    if (rbtnTDefine.Checked)
                    {
                        stringTime = txtTDefine.Text.Trim();
                    }
                    // A fixed sample date is formatted with the combined pattern and must parse
                    // back. curTime.Date drops the time, so the sample is at midnight. For
                    // example, the default date with custom HH:mm gives "2001-01-01 00:00", which
                    // parses, and the save goes on. Text that TryParse rejects stops the save
                    // before any database write.
                    string str = curTime.Date.ToString(stringDate + " " + stringTime, dtfi);
                    if (!DateTime.TryParse( str, out dt))
                    {
                        MessageBox.Show(Language.LNG_DateFormatErr);
                        return;
                    }
                }

                //自动上传
                tSql = "UPDATE CS SET AutoUpLoad= '" + upCheckV + "'where num=1";
                // UpDateCS returns a bool, and the in-memory flag changes only on true, so memory
                // follows the stored row.
                if (DataLogger.UpDateCS(tSql))
                {
                    if (upCheckV == "1")
                    {
                        DataLogger.autoupload = true;
                    }
                    else
                    {
                        DataLogger.autoupload = false;
                    }
                }
                else
                {
                    MessageBox.Show(Language.LNG_AutoSetError);
                    return;
                }
                //自动同步
                tSql = "UPDATE CS SET cs_data= " + clockChenckV + " where num=1";
                if (DataLogger.UpDateCS(tSql))
                {
                    // Read from the box itself, which clockChenckV mirrors.
                    DataLogger.synchronous = chkClock.CheckState == CheckState.Checked ? true : false;
                }
                else
                {
                    MessageBox.Show(Language.LNG_Synchronous);
                    return;
                }

                //设置日期格式
                if (rbtnDDefault.Checked)
                {
                    //默认格式
                    tSql = "UPDATE CS SET DateType='yyyy-MM-dd' where num=1";
                    if (DataLogger.UpDateCS(tSql))
                    {
                        DataLogger.datetype = "yyyy-MM-dd";
                    }
                    else
                    {
                        MessageBox.Show(Language.LNG_DateSetError);
                        return;
                    }
                }
                else if (rbtnDDefine.Checked && txtDDdfine.Text.Trim() != "")
                {
                    //自定义格式
                    tSql = "UPDATE CS SET DateType='" + txtDDdfine.Text.Trim().Replace("'", "''") + "' where num=1";
                    // Single quotes in the custom text are doubled before it is placed in the
                    // quoted SQL literal, so dd'x' is sent as dd''x''. A custom choice with an
                    // empty box skips this branch and keeps the stored format.
                    if (DataLogger.UpDateCS(tSql))
                    {
                        DataLogger.datetype = txtDDdfine.Text.Trim();
                    }
                    else
                    {
                        MessageBox.Show(Language.LNG_DateSetError);
                        return;
                    }
                }

                //设置时间格式
                if (rbtnTDefault.Checked)
                {
                    //默认格式
                    tSql = "UPDATE CS SET TimeType='HH:mm:ss' where num=1";
                    if (DataLogger.UpDateCS(tSql))
                    {
                        DataLogger.timetype = "HH:mm:ss";
                    }
                    else
                    {
                        MessageBox.Show(Language.LNG_DateSetError);
                        return;
                    }
                }
                else if (rbtnTDefine.Checked && txtTDefine.Text.Trim() != "")
                {
                    //自定义格式
                    tSql = "UPDATE CS SET TimeType='" + txtTDefine.Text.Trim().Replace("'", "''") + "' where num=1";
                    // As with the date, an empty custom time box leaves TimeType unchanged.
                    if (DataLogger.UpDateCS(tSql))
                    {
                        DataLogger.timetype = txtTDefine.Text.Trim();
                    }
                    else
                    {
                        MessageBox.Show(Language.LNG_DateSetError);
                        return;
                    }
                }
                MessageBox.Show(Language.LNG_SaveSuccess);  
            }
            catch (Exception) { MessageBox.Show(Language.LNG_SaveError); } 
        }

        private void chkClock_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors chkClock into clockChenckV; only Checked and Unchecked change it.
            if (chkClock.CheckState == CheckState.Checked)
                clockChenckV = "1";
            else if (chkClock.CheckState == CheckState.Unchecked)
                clockChenckV = "0";
        }

        /// <summary>
        /// Each radio handler acts only when its own button becomes checked; the partner's handler
        /// also fires for the button being unchecked and does nothing.
        /// </summary>
        private void rbtnDDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (RBTrue)
            {
                if (rbtnDDefault.Checked)
                {
                    txtDDdfine.Enabled = false;
                }
            }
        }

        private void rbtnDDefine_CheckedChanged(object sender, EventArgs e)
        {
            if (RBTrue)
            {
                if (rbtnDDefine.Checked)
                {
                    // Choosing the custom format enables the box and moves focus to it so the
                    // pattern can be typed.
                    txtDDdfine.Enabled = true;
                    txtDDdfine.Focus();
                }
            }
        }

        private void rbtnTDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (RBTrue)
            {
                if (rbtnTDefault.Checked)
                {
                    txtTDefine.Enabled = false;
                }
            }
        }

        private void rbtnTDefine_CheckedChanged(object sender, EventArgs e)
        {
            if (RBTrue)
            {
                if (rbtnTDefine.Checked)
                {
                    txtTDefine.Enabled = true;
                    txtTDefine.Focus();
                }
            }
        }

        //  为Email收件人设定（通过、不通过）特征
        private void clstReceive_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the change, so CheckedItems.Count still holds the old count.
            // With three already checked, checking a fourth is turned back to Unchecked and
            // nothing is written. i becomes the 1/0 value for the Chk column.
            int i=0;
            if (e.NewValue == CheckState.Checked)
            {
                i = 1;
                if (clstReceive.CheckedItems.Count >= 3)
                {
                    MessageBox.Show(Language.LNG_MaximumAddress);
                    e.NewValue = CheckState.Unchecked;
                    return;
                }
            }
            else if (e.NewValue == CheckState.Unchecked)
                i = 0;
            // After loading, the ReceiveT row is updated by its address text. The EAlist entry at
            // the same index is then replaced, which keeps the two lists aligned.
            if (firstOpen)
            {   //  表示窗口已经完全打开，加载完毕
                DataLogger.WriteDT("Update ReceiveT Set Chk=" 
                    + i + " where ReceiveMail='" 
                    + clstReceive.Items[e.Index].ToString().Replace("'", "''") + "'");
                // The shared DataLogger.CurrentRecipient is filled here, and then inserted at
                // e.Index in place of the removed entry.
                DataLogger.CurrentRecipient.email = clstReceive.Items[e.Index].ToString();
                switch (e.NewValue)
                {
                    case CheckState.Checked:
                        DataLogger.CurrentRecipient.chk = true;
                        break;
                    case CheckState.Unchecked:
                        DataLogger.CurrentRecipient.chk = false;
                        break;
                }
                DataLogger.EAlist.RemoveAt(e.Index);
                DataLogger.EAlist.Insert(e.Index, DataLogger.CurrentRecipient);
            }
        }

        //  增加
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Prompts until the user gives an empty string, which returns without adding, or an
            // address that matches the pattern and is not yet listed. Bad or duplicate input shows
            // a message and asks again.
            string em = null;
            while (true)
            {
                em = Microsoft.VisualBasic.Interaction.InputBox(Language.LNG_EmailPrompt,"Prompts","",-1,-1);
                if (em == "")
                    return;
                else if (System.Text.RegularExpressions.Regex.IsMatch(em, "^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$"))
                {
                    bool duplicate = false;
                    // The comparison is exact and case-sensitive against each item's text.
                    for (int i = 0; i <= clstReceive.Items.Count - 1; i++)
                    {
                        if (clstReceive.Items[i].ToString() == em)
                        {
                            MessageBox.Show(Language.LNG_Rename);
                            duplicate = true;
                            break;
                        }
                    }
                    if (!duplicate)
                        break;
                }
                else 
                {
                    MessageBox.Show(Language.LNG_EAddressError);
                }
            }

            // A new recipient starts unchecked, both in ReceiveT (chk '0') and in EAlist. It is
            // appended to both lists so their indexes stay equal.
            DataLogger.WriteDT("INSERT INTO ReceiveT(ReceiveMail,chk) VALUES ('" + em.Trim().Replace("'", "''") + "','0')");
            clstReceive.Items.Add(em);

            DataLogger.CurrentRecipient.email = em.Trim();
            DataLogger.CurrentRecipient.chk = false;
            DataLogger.EAlist.Add(DataLogger.CurrentRecipient);
        }
        
        /// <summary>
        /// After OK, removes every checked recipient from ReceiveT, the list and EAlist. The loop
        /// walks CheckedItems from the end because each removal shrinks it. With items 1 and 4
        /// checked, 4 goes first, so item 1 is still at CheckedItems[0]. IndexOf gives its position
        /// in Items, and EAlist drops the same index.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Language.LNG_DeleteSure, "prompt", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {   
                //  删除
                for (int i = clstReceive.CheckedItems.Count-1; i >= 0; i--)
                {
                    int index = clstReceive.Items.IndexOf(clstReceive.CheckedItems[i]);
                    DataLogger.WriteDT("Delete From ReceiveT Where ReceiveMail='" + 
                        clstReceive.CheckedItems[i].ToString().Replace("'", "''") + "'");
                    clstReceive.Items.RemoveAt(index);
                    DataLogger.EAlist.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Saves the email tab. It requires SMTP, sender and password, a matching re-entry and a
        /// valid sender address, then writes all fields and six check flags in one UPDATE. The
        /// values are copied into CurrentEmailSettings only when WriteDT returns true.
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            try
            {
                //  保存设置
                string[] s = new string[6];

                // The single | evaluates all three tests; any empty field stops the save and
                // focuses the SMTP box.
                if ((txtSmtp.Text.Trim()=="") | (txtEmail.Text.Trim()=="") | (txtPassword.Text.Trim()==""))
                {
                    MessageBox.Show(Language.LNG_ParameterMiss, "prompt", MessageBoxButtons.OK);
                    txtSmtp.Focus();
                    return;
                }
 
                //检查密码输入是否一致
                if (txtPassword.Text.Trim() != string.Empty)
                {
                    // Object.Equals compares the two trimmed strings by value.
                    if (!Object.Equals(txtPassword.Text.Trim(), txtReWrite.Text.Trim()))
                    {
                        MessageBox.Show(Language.LNG_PasswordError);
                        txtPassword.Focus();
                        return;
                    }
                }

                //检查邮件传送地址
                if (txtEmail.Text.Trim() != string.Empty)
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(txtEmail.Text.Trim(), "^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$"))
                    {
                        MessageBox.Show(Language.LNG_EAddressError);
                        txtEmail.Focus();
                        return;
                    }
                }

                // s holds six "1"/"0" flags: indexes 0 and 1 come from the two topic items and 2
                // to 5 from the four attachment items. With Time checked and only PDF ticked, s is
                // 1,0,0,0,1,0. The array size ties these lists to two and four items.
                int i;
                for (i = 0; i <= clstTopic.Items.Count - 1; i++)
                {
                    if (this.clstTopic.GetItemChecked(i))
                    {
                        s[i] = "1";
                    }
                    else
                    {
                        s[i] = "0";
                    }
                }
                for (i = 0; i <= clstAttachment.Items.Count - 1; i++)
                {
                    if (this.clstAttachment.GetItemChecked(i))
                    {
                        s[i + 2] = "1";
                    }
                    else
                    {
                        s[i + 2] = "0";
                    }
                }

                string sql = "Update EmailT Set smtp='" + txtSmtp.Text.Trim().Replace("'", "''") + "',"+
                    "sendemail='" + txtEmail.Text.Trim().Replace("'", "''") + "',"+
                    "pwd='" + txtPassword.Text.Trim().Replace("'", "''") + "',"+
                "topic='" + txtTopic.Text.Trim().Replace("'", "''")  + "',"+
                "chk1=" + s[0]  + ","+
                "chk2=" + s[1]  + ","+
                "chk3="  + s[2] + ","+
                "chk4=" + s[3]  + ","+
                "chk5=" + s[4]  + ","+
                "chk6=" + s[5] ;
                
                if (DataLogger.WriteDT(sql))
                {
                    DataLogger.CurrentEmailSettings.smtp = txtSmtp.Text.Trim();
                    DataLogger.CurrentEmailSettings.sende = txtEmail.Text.Trim();
                    DataLogger.CurrentEmailSettings.pwd = txtPassword.Text.Trim();
                    DataLogger.CurrentEmailSettings.topic = txtTopic.Text.Trim();
                    // Each flag goes back through Int16 to bool, so "1" becomes true and "0"
                    // becomes false.
                    DataLogger.CurrentEmailSettings.chk1 = Convert.ToBoolean(Convert.ToInt16(s[0]));
                    DataLogger.CurrentEmailSettings.chk2 = Convert.ToBoolean(Convert.ToInt16(s[1]));
                    DataLogger.CurrentEmailSettings.chk3 = Convert.ToBoolean(Convert.ToInt16(s[2]));
                    DataLogger.CurrentEmailSettings.chk4 = Convert.ToBoolean(Convert.ToInt16(s[3]));
                    DataLogger.CurrentEmailSettings.chk5 = Convert.ToBoolean(Convert.ToInt16(s[4]));
                    DataLogger.CurrentEmailSettings.chk6 = Convert.ToBoolean(Convert.ToInt16(s[5]));

                    MessageBox.Show(Language.LNG_SaveSuccess);
                }
                else
                {
                    MessageBox.Show(Language.LNG_SaveError);
                }     
            }
            catch (Exception)
            {
                MessageBox.Show(Language.LNG_SaveError);
            }
        }

        /// <summary>
        /// Clears both open flags raised at the end of Load.
        /// </summary>
        private void frmEmailSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            firstOpen = false;   //  表示窗口已经关闭
            DataLogger.autoUpNum = false;
        }

        //  发送测试邮件
        private void btntest_Click(object sender, EventArgs e)
        {
            // Sends a test mail using the values currently typed, not the saved settings. The
            // checks run in order (SMTP, sender, password present, re-entry match, at least one
            // checked recipient), and the first failure returns. s carries the SMTP host, sender
            // and password in that order.
            string[] s = new string[3];

            if (txtSmtp.Text.Trim() == string.Empty )
            {
                MessageBox.Show(Language.LNG_SmtpNull);
                txtSmtp.Focus();
                return;
            }

            //检查邮件传送地址
            if (txtEmail.Text.Trim() == string.Empty)
            {
                MessageBox.Show(Language.LNG_SendAddressNull);
                txtEmail.Focus();
                return;
            }

            //检查密码是否输入
            if (txtPassword.Text.Trim() == string.Empty)
            {
                MessageBox.Show(Language.LNG_PasswordError);
                txtPassword.Focus();
                return;
            }

            //检查密码输入是否一致
            if (!Object.Equals(txtPassword.Text.Trim(), txtReWrite.Text.Trim()))
            {
                MessageBox.Show(Language.LNG_PasswordError);
                txtPassword.Focus();
                return;
            }

            //检查收件人是否选择
            if (clstReceive.CheckedItems.Count == 0)
            {
                MessageBox.Show(Language.LNG_NoRecipient);
                return;
            }
            s[0] = txtSmtp.Text.Trim();
            s[1] = txtEmail.Text.Trim();
            s[2] = txtPassword.Text.Trim();
            // A default EmailParameter is passed, along with the whole EAlist, not only its
            // checked entries, and true.
            DataLogger.EmailParameter ep = default(DataLogger.EmailParameter);
            DataLogger.sendEmail(s, ep, DataLogger.EAlist, true);
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out both tabs and wires every handler here, including btnSave to
        /// button1_Click. The placeholder and Chinese texts set here are replaced by Language
        /// strings in Load; the attachment list gets its four items here.
        /// </summary>
        private void InitializeComponent()
        {
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.btnSave = new System.Windows.Forms.Button();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.grpTime = new System.Windows.Forms.GroupBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtTDefine = new System.Windows.Forms.TextBox();
            this.rbtnTDefine = new System.Windows.Forms.RadioButton();
            this.rbtnTDefault = new System.Windows.Forms.RadioButton();
            this.grpDate = new System.Windows.Forms.GroupBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtDDdfine = new System.Windows.Forms.TextBox();
            this.rbtnDDefine = new System.Windows.Forms.RadioButton();
            this.rbtnDDefault = new System.Windows.Forms.RadioButton();
            this.GroupBox7 = new System.Windows.Forms.GroupBox();
            this.chkClock = new System.Windows.Forms.CheckBox();
            this.chkUpload = new System.Windows.Forms.CheckBox();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.TextBox6 = new System.Windows.Forms.TextBox();
            this.grpAttachment = new System.Windows.Forms.GroupBox();
            this.clstAttachment = new System.Windows.Forms.CheckedListBox();
            this.btntest = new System.Windows.Forms.Button();
            this.grpTopic = new System.Windows.Forms.GroupBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtTopic = new System.Windows.Forms.TextBox();
            this.clstTopic = new System.Windows.Forms.CheckedListBox();
            this.grpReceive = new System.Windows.Forms.GroupBox();
            this.clstReceive = new System.Windows.Forms.CheckedListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblREnter = new System.Windows.Forms.Label();
            this.txtReWrite = new System.Windows.Forms.TextBox();
            this.btnok = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblSendEmail = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtSmtp = new System.Windows.Forms.TextBox();
            this.TabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            this.grpTime.SuspendLayout();
            this.grpDate.SuspendLayout();
            this.GroupBox7.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.grpAttachment.SuspendLayout();
            this.grpTopic.SuspendLayout();
            this.grpReceive.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Location = new System.Drawing.Point(6, 6);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(496, 589);
            this.TabControl1.TabIndex = 67;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.btnSave);
            this.TabPage1.Controls.Add(this.GroupBox4);
            this.TabPage1.Controls.Add(this.GroupBox7);
            this.TabPage1.Location = new System.Drawing.Point(4, 21);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(488, 564);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "TabPage1";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(172, 438);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 43);
            this.btnSave.TabIndex = 54;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.button1_Click);
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.grpTime);
            this.GroupBox4.Controls.Add(this.grpDate);
            this.GroupBox4.Location = new System.Drawing.Point(73, 166);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(304, 256);
            this.GroupBox4.TabIndex = 53;
            this.GroupBox4.TabStop = false;
            // 
            // grpTime
            // 
            this.grpTime.Controls.Add(this.Label7);
            this.grpTime.Controls.Add(this.txtTDefine);
            this.grpTime.Controls.Add(this.rbtnTDefine);
            this.grpTime.Controls.Add(this.rbtnTDefault);
            this.grpTime.Location = new System.Drawing.Point(8, 137);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new System.Drawing.Size(292, 113);
            this.grpTime.TabIndex = 20;
            this.grpTime.TabStop = false;
            this.grpTime.Text = "时间格式设置";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(137, 33);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(65, 12);
            this.Label7.TabIndex = 12;
            this.Label7.Text = "(HH:mm:ss)";
            // 
            // txtTDefine
            // 
            this.txtTDefine.Location = new System.Drawing.Point(135, 70);
            this.txtTDefine.Name = "txtTDefine";
            this.txtTDefine.Size = new System.Drawing.Size(100, 21);
            this.txtTDefine.TabIndex = 11;
            // 
            // rbtnTDefine
            // 
            this.rbtnTDefine.AutoSize = true;
            this.rbtnTDefine.Location = new System.Drawing.Point(6, 71);
            this.rbtnTDefine.Name = "rbtnTDefine";
            this.rbtnTDefine.Size = new System.Drawing.Size(83, 16);
            this.rbtnTDefine.TabIndex = 10;
            this.rbtnTDefine.Text = "自定义格式";
            this.rbtnTDefine.UseVisualStyleBackColor = true;
            this.rbtnTDefine.CheckedChanged += new System.EventHandler(this.rbtnTDefine_CheckedChanged);
            // 
            // rbtnTDefault
            // 
            this.rbtnTDefault.AutoSize = true;
            this.rbtnTDefault.Location = new System.Drawing.Point(6, 32);
            this.rbtnTDefault.Name = "rbtnTDefault";
            this.rbtnTDefault.Size = new System.Drawing.Size(71, 16);
            this.rbtnTDefault.TabIndex = 9;
            this.rbtnTDefault.Text = "默认格式";
            this.rbtnTDefault.UseVisualStyleBackColor = true;
            this.rbtnTDefault.CheckedChanged += new System.EventHandler(this.rbtnTDefault_CheckedChanged);
            // 
            // grpDate
            // 
            this.grpDate.Controls.Add(this.Label6);
            this.grpDate.Controls.Add(this.txtDDdfine);
            this.grpDate.Controls.Add(this.rbtnDDefine);
            this.grpDate.Controls.Add(this.rbtnDDefault);
            this.grpDate.Location = new System.Drawing.Point(8, 14);
            this.grpDate.Name = "grpDate";
            this.grpDate.Size = new System.Drawing.Size(290, 115);
            this.grpDate.TabIndex = 19;
            this.grpDate.TabStop = false;
            this.grpDate.Text = "日期格式设置";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(135, 34);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(77, 12);
            this.Label6.TabIndex = 7;
            this.Label6.Text = "(yyyy-MM-dd)";
            // 
            // txtDDdfine
            // 
            this.txtDDdfine.Location = new System.Drawing.Point(137, 60);
            this.txtDDdfine.Name = "txtDDdfine";
            this.txtDDdfine.Size = new System.Drawing.Size(100, 21);
            this.txtDDdfine.TabIndex = 6;
            // 
            // rbtnDDefine
            // 
            this.rbtnDDefine.AutoSize = true;
            this.rbtnDDefine.Location = new System.Drawing.Point(6, 63);
            this.rbtnDDefine.Name = "rbtnDDefine";
            this.rbtnDDefine.Size = new System.Drawing.Size(83, 16);
            this.rbtnDDefine.TabIndex = 5;
            this.rbtnDDefine.Text = "自定义格式";
            this.rbtnDDefine.UseVisualStyleBackColor = true;
            this.rbtnDDefine.CheckedChanged += new System.EventHandler(this.rbtnDDefine_CheckedChanged);
            // 
            // rbtnDDefault
            // 
            this.rbtnDDefault.AutoSize = true;
            this.rbtnDDefault.Location = new System.Drawing.Point(6, 31);
            this.rbtnDDefault.Name = "rbtnDDefault";
            this.rbtnDDefault.Size = new System.Drawing.Size(71, 16);
            this.rbtnDDefault.TabIndex = 4;
            this.rbtnDDefault.Text = "默认格式";
            this.rbtnDDefault.UseVisualStyleBackColor = true;
            this.rbtnDDefault.CheckedChanged += new System.EventHandler(this.rbtnDDefault_CheckedChanged);
            // 
            // GroupBox7
            // 
            this.GroupBox7.Controls.Add(this.chkClock);
            this.GroupBox7.Controls.Add(this.chkUpload);
            this.GroupBox7.Location = new System.Drawing.Point(73, 32);
            this.GroupBox7.Name = "GroupBox7";
            this.GroupBox7.Size = new System.Drawing.Size(304, 114);
            this.GroupBox7.TabIndex = 51;
            this.GroupBox7.TabStop = false;
            // 
            // chkClock
            // 
            this.chkClock.AutoSize = true;
            this.chkClock.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.chkClock.Location = new System.Drawing.Point(65, 65);
            this.chkClock.MaximumSize = new System.Drawing.Size(200, 0);
            this.chkClock.Name = "chkClock";
            this.chkClock.Size = new System.Drawing.Size(110, 0);
            this.chkClock.TabIndex = 52;
            this.chkClock.Text = "自动同步时钟";
            this.chkClock.UseVisualStyleBackColor = true;
            this.chkClock.CheckedChanged += new System.EventHandler(this.chkClock_CheckedChanged);
            // 
            // chkUpload
            // 
            this.chkUpload.AutoSize = true;
            this.chkUpload.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.chkUpload.Location = new System.Drawing.Point(65, 20);
            this.chkUpload.Name = "chkUpload";
            this.chkUpload.Size = new System.Drawing.Size(82, 18);
            this.chkUpload.TabIndex = 0;
            this.chkUpload.Text = "自动上传";
            this.chkUpload.UseVisualStyleBackColor = true;
            this.chkUpload.CheckedChanged += new System.EventHandler(this.chkUpload_CheckedChanged);
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.GroupBox3);
            this.TabPage2.Location = new System.Drawing.Point(4, 21);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage2.Size = new System.Drawing.Size(488, 564);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "TabPage2";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.TextBox6);
            this.GroupBox3.Controls.Add(this.grpAttachment);
            this.GroupBox3.Controls.Add(this.btntest);
            this.GroupBox3.Controls.Add(this.grpTopic);
            this.GroupBox3.Controls.Add(this.grpReceive);
            this.GroupBox3.Controls.Add(this.lblREnter);
            this.GroupBox3.Controls.Add(this.txtReWrite);
            this.GroupBox3.Controls.Add(this.btnok);
            this.GroupBox3.Controls.Add(this.lblPassword);
            this.GroupBox3.Controls.Add(this.lblSendEmail);
            this.GroupBox3.Controls.Add(this.Label1);
            this.GroupBox3.Controls.Add(this.txtPassword);
            this.GroupBox3.Controls.Add(this.txtEmail);
            this.GroupBox3.Controls.Add(this.txtSmtp);
            this.GroupBox3.Location = new System.Drawing.Point(6, 6);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(459, 552);
            this.GroupBox3.TabIndex = 66;
            this.GroupBox3.TabStop = false;
            // 
            // TextBox6
            // 
            this.TextBox6.Location = new System.Drawing.Point(249, 20);
            this.TextBox6.Multiline = true;
            this.TextBox6.Name = "TextBox6";
            this.TextBox6.ReadOnly = true;
            this.TextBox6.Size = new System.Drawing.Size(204, 39);
            this.TextBox6.TabIndex = 85;
            // 
            // grpAttachment
            // 
            this.grpAttachment.Controls.Add(this.clstAttachment);
            this.grpAttachment.Location = new System.Drawing.Point(6, 273);
            this.grpAttachment.Name = "grpAttachment";
            this.grpAttachment.Size = new System.Drawing.Size(447, 47);
            this.grpAttachment.TabIndex = 72;
            this.grpAttachment.TabStop = false;
            // 
            // clstAttachment
            // 
            this.clstAttachment.ColumnWidth = 100;
            this.clstAttachment.FormattingEnabled = true;
            this.clstAttachment.Items.AddRange(new object[] {
            "WORD",
            "EXCEL",
            "PDF",
            "TEXT"});
            this.clstAttachment.Location = new System.Drawing.Point(12, 20);
            this.clstAttachment.MultiColumn = true;
            this.clstAttachment.Name = "clstAttachment";
            this.clstAttachment.Size = new System.Drawing.Size(409, 20);
            this.clstAttachment.TabIndex = 82;
            // 
            // btntest
            // 
            this.btntest.Location = new System.Drawing.Point(233, 497);
            this.btntest.Name = "btntest";
            this.btntest.Size = new System.Drawing.Size(101, 38);
            this.btntest.TabIndex = 78;
            this.btntest.Text = "Test";
            this.btntest.UseVisualStyleBackColor = true;
            this.btntest.Click += new System.EventHandler(this.btntest_Click);
            // 
            // grpTopic
            // 
            this.grpTopic.Controls.Add(this.Label5);
            this.grpTopic.Controls.Add(this.Label2);
            this.grpTopic.Controls.Add(this.txtTopic);
            this.grpTopic.Controls.Add(this.clstTopic);
            this.grpTopic.Location = new System.Drawing.Point(6, 186);
            this.grpTopic.Name = "grpTopic";
            this.grpTopic.Size = new System.Drawing.Size(447, 81);
            this.grpTopic.TabIndex = 69;
            this.grpTopic.TabStop = false;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(6, 57);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(41, 12);
            this.Label5.TabIndex = 77;
            this.Label5.Text = "select";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(6, 23);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(35, 12);
            this.Label2.TabIndex = 76;
            this.Label2.Text = "write";
            // 
            // txtTopic
            // 
            this.txtTopic.Location = new System.Drawing.Point(94, 20);
            this.txtTopic.Name = "txtTopic";
            this.txtTopic.Size = new System.Drawing.Size(292, 21);
            this.txtTopic.TabIndex = 70;
            // 
            // clstTopic
            // 
            this.clstTopic.ColumnWidth = 130;
            this.clstTopic.FormattingEnabled = true;
            this.clstTopic.Location = new System.Drawing.Point(94, 55);
            this.clstTopic.MultiColumn = true;
            this.clstTopic.Name = "clstTopic";
            this.clstTopic.Size = new System.Drawing.Size(292, 20);
            this.clstTopic.TabIndex = 71;
            // 
            // grpReceive
            // 
            this.grpReceive.Controls.Add(this.clstReceive);
            this.grpReceive.Controls.Add(this.btnDelete);
            this.grpReceive.Controls.Add(this.btnAdd);
            this.grpReceive.Location = new System.Drawing.Point(6, 326);
            this.grpReceive.Name = "grpReceive";
            this.grpReceive.Size = new System.Drawing.Size(447, 165);
            this.grpReceive.TabIndex = 73;
            this.grpReceive.TabStop = false;
            this.grpReceive.Text = "GroupBox1";
            // 
            // clstReceive
            // 
            this.clstReceive.FormattingEnabled = true;
            this.clstReceive.Location = new System.Drawing.Point(6, 20);
            this.clstReceive.Name = "clstReceive";
            this.clstReceive.Size = new System.Drawing.Size(307, 132);
            this.clstReceive.TabIndex = 4;
            this.clstReceive.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clstReceive_ItemCheck);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(346, 100);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 38);
            this.btnDelete.TabIndex = 76;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(346, 31);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 36);
            this.btnAdd.TabIndex = 74;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblREnter
            // 
            this.lblREnter.AutoSize = true;
            this.lblREnter.Location = new System.Drawing.Point(10, 153);
            this.lblREnter.Name = "lblREnter";
            this.lblREnter.Size = new System.Drawing.Size(47, 12);
            this.lblREnter.TabIndex = 73;
            this.lblREnter.Text = "rewrite";
            // 
            // txtReWrite
            // 
            this.txtReWrite.Location = new System.Drawing.Point(108, 150);
            this.txtReWrite.Name = "txtReWrite";
            this.txtReWrite.PasswordChar = '*';
            this.txtReWrite.Size = new System.Drawing.Size(135, 21);
            this.txtReWrite.TabIndex = 68;
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(84, 497);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(102, 38);
            this.btnok.TabIndex = 77;
            this.btnok.Text = "Save";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(10, 117);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 12);
            this.lblPassword.TabIndex = 71;
            this.lblPassword.Text = "Password";
            // 
            // lblSendEmail
            // 
            this.lblSendEmail.AutoSize = true;
            this.lblSendEmail.Location = new System.Drawing.Point(10, 80);
            this.lblSendEmail.Name = "lblSendEmail";
            this.lblSendEmail.Size = new System.Drawing.Size(41, 12);
            this.lblSendEmail.TabIndex = 70;
            this.lblSendEmail.Text = "SEmail";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(10, 33);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(29, 12);
            this.Label1.TabIndex = 69;
            this.Label1.Text = "SMTP";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(108, 114);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(135, 21);
            this.txtPassword.TabIndex = 67;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(108, 77);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(135, 21);
            this.txtEmail.TabIndex = 66;
            // 
            // txtSmtp
            // 
            this.txtSmtp.Location = new System.Drawing.Point(111, 30);
            this.txtSmtp.Name = "txtSmtp";
            this.txtSmtp.Size = new System.Drawing.Size(132, 21);
            this.txtSmtp.TabIndex = 65;
            // 
            // frmEmailSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(509, 596);
            this.Controls.Add(this.TabControl1);
            this.Name = "frmEmailSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmEmailSet";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEmailSet_FormClosed);
            this.Load += new System.EventHandler(this.frmEmailSet_Load);
            this.TabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.GroupBox4.ResumeLayout(false);
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            this.grpDate.ResumeLayout(false);
            this.grpDate.PerformLayout();
            this.GroupBox7.ResumeLayout(false);
            this.GroupBox7.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            this.grpAttachment.ResumeLayout(false);
            this.grpTopic.ResumeLayout(false);
            this.grpTopic.PerformLayout();
            this.grpReceive.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
