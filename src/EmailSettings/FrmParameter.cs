using System;
using System.Windows.Forms;

namespace EmailSettings
{
    public delegate bool dSetID(string userid);
    public delegate bool dSetUser(string strUser);
    public delegate bool dClock();
    public delegate bool dPar(DateTime pinterval, float plimitupT, float plimitdownT, int pdelay, int paddress, int pstop, int palarm, int pvoice, int punit, float pregulateT, float pLimitUpH, float plimitDownH, float pRegulateH);
    public delegate bool dConn();

    public class FrmParameter : System.Windows.Forms.Form
    {
        public event dSetID eSetID;
        public event dSetUser eSetUser;
        public event dClock eClock;
        public event dPar ePar;
        public event dConn eConn;

        /// <summary>
        /// Decodes Comm.property (the device information) into the DataLogger fields that the data
        /// window and the exports read. Limits are kept in the logger's unit (CtoF for °F).
        /// </summary>
        public static void ReadProperty()
        {
            byte[] p = Comm.property;
            DataLogger.TemUnit = p[151] == 0x13 ? "°F" : "°C";
            DataLogger.Interval = p[5] * 3600 + p[6] * 60 + p[7];
            DataLogger.str_Interval = (DataLogger.Interval / 3600) + ":" + (DataLogger.Interval % 3600 / 60) + ":" + (DataLogger.Interval % 3600 % 60) + " H:M:S";
            DataLogger.uplimitT = DataLogger.CtoF((short)(p[8] * 256 + p[9]) / 10f, DataLogger.TemUnit);
            DataLogger.downlimitT = DataLogger.CtoF((short)(p[10] * 256 + p[11]) / 10f, DataLogger.TemUnit);
            if (p.Length >= 160)
            {
                DataLogger.uplimitH = (p[153] * 256 + p[154]) / 10f;
                DataLogger.downlimitH = (p[155] * 256 + p[156]) / 10f;
            }
            DataLogger.userIfm = System.Text.Encoding.Default.GetString(p, 38, 100).TrimEnd('\0').Trim();
            DataLogger.number = System.Text.Encoding.Default.GetString(p, 138, 10).TrimEnd('\0').Trim();
            DataLogger.delaytime = DataLogger.DelayValue(p[148]);
        }
    }
}
