using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace ATW_System
{
    /// <summary>
    /// Numeric input box: accepts what its kind allows and checks its range when validated.
    /// </summary>
    public class NmTextBox : TextBox
    {
        public enum InputCheckedKind { Integer, Decimal }
        public enum InputCheckedTiming { Validating }

        public event EventHandler AfterInput;

        public int CurrencyValue { get; set; }
        public int DecimalPlace { get; set; }
        public bool isModified { get; set; }
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
        public bool UsedLimit { get; set; }
        public bool AllowMinus { get; set; }
        public InputCheckedKind CheckedKind { get; set; }
        public InputCheckedTiming CheckedTiming { get; set; }

        #region "入力制御"
        /// <summary>
        /// Digits always pass; a point only for the decimal kind and once; a minus sign only when
        /// allowed and at the start.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char lc_Key = e.KeyChar;
            if (!char.IsControl(lc_Key) && !char.IsDigit(lc_Key))
            {
                bool lb_Ok = false;
                if (lc_Key == '.')
                    lb_Ok = CheckedKind == InputCheckedKind.Decimal && !Text.Contains(".");
                else if (lc_Key == '-')
                    lb_Ok = AllowMinus && SelectionStart == 0 && !Text.Contains("-");
                e.Handled = !lb_Ok;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            isModified = true;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// An empty box passes. Outside MinValue..MaxValue the range message is left in
        /// Utils._errorMessage; the value is kept.
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            base.OnValidating(e);
            Utils._errorMessage = "";
            if (UsedLimit && Text.Trim() != "")
            {
                decimal ld_Val = (decimal)STC_GLB.Cnvrt_Double(Text);
                if (ld_Val < MinValue || ld_Val > MaxValue)
                    Utils._errorMessage = string.Format(STC_GLB.mgo_Dba.Get_Language(902),
                        MinValue.ToString(CultureInfo.InvariantCulture), MaxValue.ToString(CultureInfo.InvariantCulture));
            }
            if (AfterInput != null)
                AfterInput(this, EventArgs.Empty);
        }
        #endregion
    }

    /// <summary>
    /// Length, decimals and range of a numeric box, from M_Digit and M_Digit_MaxMin.
    /// </summary>
    public class NmTxtDigit
    {
        public int MaxLength;
        public int decimalDigit;
        public decimal maxVal;
        public decimal minVal;

        private DataTable gdt_MaxMin;

        public NmTxtDigit(int pi_DispNo, int pi_GroupNo)
        {
            gdt_MaxMin = STC_GLB.mgo_Dba.Get_DigitTable(pi_DispNo, pi_GroupNo);
        }

        /// <summary>
        /// Length and decimals of the user's unit of pm_prf; the range of box pi_Index for that
        /// unit and device. Values without a row stay as they were.
        /// </summary>
        public void Do_DigitFormat(enm_Preference pm_prf, int pi_Devices, int pi_Index)
        {
            int li_Unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)pm_prf]].ToString());
            DataRow ldr_Digit = STC_GLB.mgo_Dba.Get_DigitTable(pm_prf, li_Unit);
            if (ldr_Digit != null)
            {
                MaxLength = STC_GLB.Cnvrt_int(0, ldr_Digit["xLength"].ToString());
                decimalDigit = STC_GLB.Cnvrt_int(0, ldr_Digit["DecimalDigit"].ToString());
            }
            foreach (DataRow ldr in gdt_MaxMin.Select(string.Format("xIndex = {0} And Unit_CD = {1} And SubUnit_CD = {2}", pi_Index, li_Unit, pi_Devices)))
            {
                maxVal = (decimal)STC_GLB.Cnvrt_Double(ldr["MaxValue"].ToString());
                minVal = (decimal)STC_GLB.Cnvrt_Double(ldr["MinValue"].ToString());
            }
        }
    }
}
