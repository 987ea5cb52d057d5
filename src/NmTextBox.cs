using System;
using System.Windows.Forms;

namespace ATW_System
{
    /// <summary>
    /// Numeric input box: accepts what its kind allows and checks its range when validated.
    /// </summary>
    public class NmTextBox : TextBox
    {
        private const string cs_Todo = "NmTextBox is filled by the Solution screen issue.";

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

        public NmTextBox() { throw new NotImplementedException(cs_Todo); }
    }

    /// <summary>
    /// Length, decimals and range of a numeric box, from M_Digit and M_Digit_MaxMin.
    /// </summary>
    public class NmTxtDigit
    {
        private const string cs_Todo = "NmTxtDigit is filled by the Solution screen issue.";

        public int MaxLength;
        public int decimalDigit;
        public decimal maxVal;
        public decimal minVal;

        public NmTxtDigit(int pi_DispNo, int pi_GroupNo) { throw new NotImplementedException(cs_Todo); }

        public void Do_DigitFormat(enm_Preference pm_prf, int pi_Devices, int pi_Index) { throw new NotImplementedException(cs_Todo); }
    }
}
