using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace ATW_System
{
    /// <summary>
    /// Unit kinds of the preference row: the index of Utils._strPref and M_Digit.PrefKind.
    /// </summary>
    public enum enm_Preference
    {
        enm_Language = 1,
        enm_Temperature = 3,
        enm_Surface = 4,
        enm_Volume = 5,
        enm_Capacity = 6,
    }

    /// <summary>
    /// One name per control type on the forms. The language map's Kind is the value + 1; types
    /// without a caption have values from 49 on.
    /// </summary>
    public enum enm_Control
    {
        Label = 0,
        DataGridViewEx = 1,
        Button = 2,
        GroupBox = 3,
        RadioButton = 4,
        CheckBox = 5,
        TabPage = 6,
        Panel = 49,
        ComboBox,
        NmTextBox,
        UnitLabel,
        PictureBox,
        TableLayoutPanel,
        TabControl,
        C1Chart,
        StatusStrip,
        TextBox,
        ToolStrip,
        HScrollBar,
        VScrollBar,
    }

    public enum enm_Extension { eee, ddd, mmm, zzz }

    /// <summary>
    /// The value is the M_Language number of the message text.
    /// </summary>
    public enum ErrorMessageType
    {
        CheckInputData = 900,
        ProgramNotExist = 901,
    }

    public static class Utils
    {
        #region "共有値"
        public static int _PrjKind = 0;
        public static int _Status = 0;
        public static string _Debug = "";
        public static DataTable _dtATWInfo = null;
        public static DataTable _dtPrefernce = null;
        public static DataTable _dtStdUnit = null;
        public static DataTable _dtHeatingLoad = null;
        public static DataTable _dtCoolingLoad = null;
        public static DataRow _dtRowTotalCapa = null;
        public static double[] _BalanceVal = new double[2];
        public static Image _Chart_H = null;
        public static Image _Chart_C = null;
        // One entry per menu screen: 1 enabled, 0 disabled.
        public static int[] _displayStatus = new int[] { 1, 1, 1, 0, 0, 0 };
        public static string _errorMessage = "";
        // Preference column of each unit kind.
        public static string[] _strPref = new string[] { "", "Language", "", "Temperature", "Surface", "Volume", "Capacity", "", "Energy", "", "", "", "", "LCID" };
        public static string _Series = "ATW";
        public static int _AddRow = 3;
        public static string _BasicInfo = "BasicInfo";
        public static string[] _MDBName = new string[] { "EU", "UK" };
        public static string _MDB_Prefix = "ATW_";
        public static string _TmpMdb = "TmpMdb";
        public static string _HistoryXML = "History.xml";
        public static string _LatestHistoryXML = "LatestHistory.xml";
        public static string _LocalHistoryXML = "LocalHistory.xml";
        public static string _ATWArg = "ATWArg.xml";
        public static string _ATW_FTP = "ATW_FTP.exe";
        public static string _MenteFile = "Maintenance.txt";
        // Update server: read from the settings file.
        public static string _Server = "";
        public static string _Userid = "";
        public static string _Pass = "";
        public static string _HostPath = "";
        #endregion

        // Unit texts by unit kind and unit code.
        private static readonly Dictionary<int, string[]> gdic_Unit = new Dictionary<int, string[]>
        {
            { 3, new string[] { "°C", "°F" } },
            { 4, new string[] { "m2", "ft2" } },
            { 5, new string[] { "L", "gal" } },
            { 6, new string[] { "kW", "kBtu/h" } },
            { 8, new string[] { "kWh", "kBtu" } },
        };

        #region "メッセージ"
        public static void ShowExceptionMessage(Exception ex)
        {
            ShowErrorMessage(ex.Message);
        }

        public static void ShowErrorMessage(ErrorMessageType pe_Type, string[] ps_Args)
        {
            ShowErrorMessage(string.Format(STC_GLB.mgo_Dba.Get_Language((int)pe_Type), ps_Args));
        }

        public static void ShowErrorMessage(string ps_Message)
        {
            MessageBox.Show(ps_Message, Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region "コントロール"
        /// <summary>
        /// How many controls named like p_first (its name without the trailing number, then
        /// 1, 2, ...) exist on the form, counting up from 1 until one is missing.
        /// </summary>
        public static int GetControlsNos(Control p_form, Control p_first)
        {
            string ls_Prefix = p_first.Name.TrimEnd("0123456789".ToCharArray());
            int li_Nos = 0;
            while (p_form.Controls.Find(ls_Prefix + (li_Nos + 1), true).Length > 0)
                li_Nos++;
            return li_Nos;
        }

        public static List<Control> GetAllControls(Control p_top)
        {
            List<Control> l_Buf = new List<Control>();
            foreach (Control c in p_top.Controls)
            {
                l_Buf.Add(c);
                l_Buf.AddRange(GetAllControls(c));
            }
            return l_Buf;
        }

        /// <summary>
        /// The digits of a name, e.g. "nmTextBox12" gives "12"; a name without digits gives "".
        /// </summary>
        public static string getNumeric(string ps_Name)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in ps_Name)
                if (ch >= '0' && ch <= '9')
                    sb.Append(ch);
            return sb.ToString();
        }

        public static Cursor WaitCursol(bool pb_Wait)
        {
            return pb_Wait ? Cursors.WaitCursor : Cursors.Default;
        }
        #endregion

        #region "文字列と数値"
        /// <summary>
        /// Unit text of a unit kind (3 temperature, 4 surface, 5 volume, 6 capacity, 8 energy,
        /// 13 currency of an LCID). Unknown kinds and codes give "".
        /// </summary>
        public static string Get_stringUnit(int pi_Kind, int pi_Unit, int pi_Sub)
        {
            if (pi_Kind == 13)
                return new CommonModule().get_CurrencySymbol(pi_Unit);
            string[] ls_Units;
            if (gdic_Unit.TryGetValue(pi_Kind, out ls_Units) && pi_Unit >= 0 && pi_Unit < ls_Units.Length)
                return ls_Units[pi_Unit];
            return "";
        }

        public static string PathCombine(params string[] ps_Paths)
        {
            return Path.Combine(ps_Paths);
        }

        public static double RoundNumber(double pd_Val, int pi_Digits)
        {
            return (double)Math.Round((decimal)pd_Val, pi_Digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>Rounds toward zero at pi_Digits places.</summary>
        public static double ToRoundDown(double pd_Val, int pi_Digits)
        {
            decimal ld_Pow = (decimal)Math.Pow(10, pi_Digits);
            return (double)(Math.Truncate((decimal)pd_Val * ld_Pow) / ld_Pow);
        }

        /// <summary>Rounds away from zero at pi_Digits places.</summary>
        public static double ToRoundUp(double pd_Val, int pi_Digits)
        {
            decimal ld_Pow = (decimal)Math.Pow(10, pi_Digits);
            decimal ld_Val = (decimal)pd_Val * ld_Pow;
            ld_Val = ld_Val < 0 ? Math.Floor(ld_Val) : Math.Ceiling(ld_Val);
            return (double)(ld_Val / ld_Pow);
        }

        /// <summary>Quoted literal, as MDB_Access.StringAdd builds it.</summary>
        public static string StringAdd(string ps_Data)
        {
            return STC_GLB.mgo_Dba.StringAdd(ps_Data);
        }

        /// <summary>Number text with '.' as decimal separator, whatever the culture.</summary>
        public static string ConvertDecimalSeparator(double pd_Val)
        {
            return pd_Val.ToString(CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
