using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ATW_System;

namespace ClsSTC_GLB
{
    /// <summary>
    /// Objects and conversions shared by every screen: the one database access object, the
    /// loaded settings and the parsing helpers.
    /// </summary>
    public static class STC_GLB
    {
        #region "共有オブジェクト"
        public static MDB_Access mgo_Dba = new MDB_Access();
        public static ClsIni mgo_Ini = new ClsIni();
        #endregion

        #region "変換"
        /// <summary>
        /// Parses an integer in invariant culture. Unparsable text gives the default.
        /// </summary>
        public static int Cnvrt_int(int pi_Default, string ps_Value)
        {
            int li_Val;
            if (ps_Value != null && int.TryParse(ps_Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out li_Val))
                return li_Val;
            return pi_Default;
        }

        /// <summary>
        /// Parses a number in invariant culture. Unparsable text gives 0.
        /// </summary>
        public static double Cnvrt_Double(string ps_Value)
        {
            double ld_Val;
            if (ps_Value != null && double.TryParse(ps_Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out ld_Val))
                return ld_Val;
            return 0;
        }

        public static bool Isnumeric(string ps_Value)
        {
            double ld_Val;
            return ps_Value != null && double.TryParse(ps_Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out ld_Val);
        }

        /// <summary>
        /// Value at x on the straight line through (x0, y0) and (x1, y1). Equal x0 and x1 give y0.
        /// </summary>
        public static double LineApproximation(double pd_x0, double pd_x1, double pd_y0, double pd_y1, double pd_x)
        {
            if (pd_x0 == pd_x1)
                return pd_y0;
            return pd_y0 + (pd_y1 - pd_y0) * (pd_x - pd_x0) / (pd_x1 - pd_x0);
        }
        #endregion

        #region "ステータスストリップ"
        /// <summary>
        /// Shows an error message in red in the strip's first label.
        /// </summary>
        public static void StsStrp_NG(StatusStrip p_sts, string ps_Message)
        {
            ToolStripItem l_item = get_StsLabel(p_sts);
            l_item.ForeColor = Color.Red;
            l_item.Text = ps_Message;
        }

        public static void initStsStrp(StatusStrip p_sts)
        {
            ToolStripItem l_item = get_StsLabel(p_sts);
            l_item.ForeColor = SystemColors.ControlText;
            l_item.Text = "";
        }

        private static ToolStripItem get_StsLabel(StatusStrip p_sts)
        {
            if (p_sts.Items.Count == 0)
                p_sts.Items.Add(new ToolStripStatusLabel());
            return p_sts.Items[0];
        }
        #endregion
    }

    /// <summary>
    /// The settings file (ATW_System.ini beside the exe): key=value lines under [Database] and
    /// [Update]. Read reads it into this object and the update fields of Utils.
    /// </summary>
    public class ClsIni
    {
        public const string FileName = "ATW_System.ini";

        public string mgs_Access = "";
        public string mgs_Password = "";

        public void Read(string ps_Folder)
        {
            foreach (string ls_Line in File.ReadAllLines(Path.Combine(ps_Folder, FileName)))
            {
                int li_Pos = ls_Line.IndexOf('=');
                if (li_Pos <= 0 || ls_Line.TrimStart().StartsWith(";"))
                    continue;
                string ls_Val = ls_Line.Substring(li_Pos + 1).Trim();
                switch (ls_Line.Substring(0, li_Pos).Trim())
                {
                    case "Access":
                        // A relative database path is taken from the exe's folder.
                        mgs_Access = Path.Combine(ps_Folder, ls_Val);
                        break;
                    case "Password": mgs_Password = ls_Val; break;
                    case "Server": Utils._Server = ls_Val; break;
                    case "Userid": Utils._Userid = ls_Val; break;
                    case "Pass": Utils._Pass = ls_Val; break;
                    case "HostPath": Utils._HostPath = ls_Val; break;
                }
            }
        }
    }

    public static class LTE_Message
    {
        public enum Level { Information = 0, FatalError = 1 }
    }
}
