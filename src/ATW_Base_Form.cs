using System;
using System.Windows.Forms;

namespace ATW_System
{
    /// <summary>
    /// Base of the menu screens: status strip, screen number and menu buttons.
    /// </summary>
    public class ATW_Base_Form : Form
    {
        private const string cs_Todo = "ATW_Base_Form is filled by the Solution screen issue.";

        protected StatusStrip stsStrip;
        public int DisplayNo;

        public ATW_Base_Form() { throw new NotImplementedException(cs_Todo); }

        public void ChangeMenuBtnBackColor(int pi_Current) { throw new NotImplementedException(cs_Todo); }
        public void disp_Controls_Caption() { throw new NotImplementedException(cs_Todo); }
    }
}
