using System;
using System.Windows.Forms;

namespace EmailSettings
{
    /// <summary>
    /// A small notice: while an e-mail is being sent it says so (DataLogger.close removes it when the
    /// send ends), otherwise it tells that the data logger is no longer found.
    /// </summary>
    public class FrmMessage : System.Windows.Forms.Form
    {
        public static FrmMessage FrmMessageShow = null;
        private System.Windows.Forms.Label label1;

        public FrmMessage()
        {
            InitializeComponent();
            FrmMessageShow = this;
            this.Text = Language.LNG_Prompts;
            label1.Text = DataLogger.sending ? Language.LNG_EmailSending : Language.LNG_NoFind;
        }

        /// <summary>
        /// Closes the notice from any thread.
        /// </summary>
        public static void close()
        {
            if (FrmMessageShow.InvokeRequired)
                FrmMessageShow.Invoke(new MethodInvoker(close));
            else
                FrmMessageShow.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
