/*
 * A "connecting" box closed by a shared flag, not by its caller: every 200 ms the timer reads the
 * static DataLogger.closeFrmWait and closes the form once it is true. On closing, the flag is set
 * back to false.
 */
using System;
using System.Windows.Forms;
using EmailSettings;

namespace RC_4H
{
    /// <summary>
    /// The "connecting" box FrmMain shows on its own thread; it closes itself once
    /// DataLogger.closeFrmWait is set.
    /// </summary>
    public class FrmWait : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;

        public FrmWait()
        {
            InitializeComponent();
            label1.Text = Language.LNG_Connect + " ...";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (DataLogger.closeFrmWait)
                this.Close();
        }

        private void FrmWait_FormClosed(object sender, FormClosedEventArgs e)
        {
            // If the flag stayed true, the next wait box would close on its first tick.
            DataLogger.closeFrmWait = false;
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
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(240, 60);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmWait";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmWait_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
