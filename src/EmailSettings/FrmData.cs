using System;
using System.Windows.Forms;

namespace EmailSettings
{
    public class FrmData : System.Windows.Forms.Form
    {
        public static void dataEvent(int x)
        {
        }
    }
}
