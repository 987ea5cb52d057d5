using System.Windows.Forms;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace ATW_System
{
    /// <summary>
    /// Label that shows the user's unit of its preference kind.
    /// </summary>
    public class UnitLabel : Label
    {
        public enm_Preference Preference { get; set; }
        public int messageSubIndex { get; set; }

        /// <summary>
        /// Setting any value redraws the unit text from the preference row.
        /// </summary>
        public int reflesh
        {
            set
            {
                int li_Unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)Preference]].ToString());
                Text = Utils.Get_stringUnit((int)Preference, li_Unit, messageSubIndex);
            }
        }
    }
}
