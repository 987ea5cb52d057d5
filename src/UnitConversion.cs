using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace ATW_System
{
    /// <summary>
    /// Converts between the standard units (deg C, kW, m2, kWh, litre) and the display units of
    /// the preference row. Display texts carry the decimals M_Digit gives for the unit.
    /// </summary>
    public class UnitConversion
    {
        private const int ci_Energy = 8;
        private ProgressBar g_pgb = null;

        public UnitConversion()
        {
        }

        /// <summary>IncreasePGB steps this progress bar.</summary>
        public UnitConversion(ProgressBar p_pgb)
        {
            g_pgb = p_pgb;
        }

        #region "標準 → 表示"
        public string CnvertActTemperature(double pd_Std) { return CnvertAct((int)enm_Preference.enm_Temperature, pd_Std); }
        public string CnvertActCapacity(double pd_Std) { return CnvertAct((int)enm_Preference.enm_Capacity, pd_Std); }
        public string CnvertActSurface(double pd_Std) { return CnvertAct((int)enm_Preference.enm_Surface, pd_Std); }
        public string CnvertActEnergy(double pd_Std) { return CnvertAct(ci_Energy, pd_Std); }
        public string CnvertActVolume(double pd_Std) { return CnvertAct((int)enm_Preference.enm_Volume, pd_Std); }
        #endregion

        #region "表示 → 標準"
        public double CnvertStdTemperature(string ps_Act) { return CnvertStd((int)enm_Preference.enm_Temperature, ps_Act); }
        public double CnvertStdCapacity(string ps_Act) { return CnvertStd((int)enm_Preference.enm_Capacity, ps_Act); }
        public double CnvertStdSurface(string ps_Act) { return CnvertStd((int)enm_Preference.enm_Surface, ps_Act); }
        #endregion

        #region "単位表示"
        public string get_dspUnitTemp() { return Utils.Get_stringUnit((int)enm_Preference.enm_Temperature, get_PrefUnit((int)enm_Preference.enm_Temperature), 0); }
        public string get_dspUnitCapa() { return Utils.Get_stringUnit((int)enm_Preference.enm_Capacity, get_PrefUnit((int)enm_Preference.enm_Capacity), 0); }
        public string get_dspUnitEnergy() { return Utils.Get_stringUnit(ci_Energy, get_PrefUnit(ci_Energy), 0); }
        public string get_dspUnitVolume() { return Utils.Get_stringUnit((int)enm_Preference.enm_Volume, get_PrefUnit((int)enm_Preference.enm_Volume), 0); }

        public string CurrentCurrency()
        {
            return new CommonModule().get_CurrencySymbol(STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["LCID"].ToString()));
        }
        #endregion

        /// <summary>
        /// A standard value rounded to the decimals of the standard unit of its kind.
        /// </summary>
        public double formatstdDegitDouble(enm_Preference pm_prf, double pd_Std)
        {
            int li_Unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)pm_prf]].ToString());
            return Utils.RoundNumber(pd_Std, get_Decimal((int)pm_prf, li_Unit));
        }

        public void IncreasePGB()
        {
            if (g_pgb != null)
                g_pgb.PerformStep();
        }

        #region "内部"
        private int get_PrefUnit(int pi_Kind)
        {
            return STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[pi_Kind]].ToString());
        }

        private int get_Decimal(int pi_Kind, int pi_Unit)
        {
            DataRow dr = STC_GLB.mgo_Dba.Get_DigitTable((enm_Preference)pi_Kind, pi_Unit);
            return dr == null ? 0 : STC_GLB.Cnvrt_int(0, dr["DecimalDigit"].ToString());
        }

        private string CnvertAct(int pi_Kind, double pd_Std)
        {
            int li_Unit = get_PrefUnit(pi_Kind);
            double ld_Val;
            if (pi_Kind == (int)enm_Preference.enm_Temperature && li_Unit == 1)
                ld_Val = pd_Std * 9 / 5 + 32;
            else
                ld_Val = pd_Std * get_Factor(pi_Kind, li_Unit);
            int li_Dec = get_Decimal(pi_Kind, li_Unit);
            return Utils.RoundNumber(ld_Val, li_Dec).ToString("F" + li_Dec, CultureInfo.InvariantCulture);
        }

        private double CnvertStd(int pi_Kind, string ps_Act)
        {
            int li_Unit = get_PrefUnit(pi_Kind);
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Act);
            if (pi_Kind == (int)enm_Preference.enm_Temperature && li_Unit == 1)
                return (ld_Val - 32) * 5 / 9;
            return ld_Val / get_Factor(pi_Kind, li_Unit);
        }

        /// <summary>
        /// Display units per standard unit: ft2 per m2, gal per litre, kBtu per kWh.
        /// </summary>
        private static double get_Factor(int pi_Kind, int pi_Unit)
        {
            if (pi_Unit != 1)
                return 1;
            switch (pi_Kind)
            {
                case (int)enm_Preference.enm_Surface: return 10.7639;
                case (int)enm_Preference.enm_Volume: return 0.264172;
                default: return 3.41214;
            }
        }
        #endregion
    }
}
