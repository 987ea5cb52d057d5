using System;
using System.Windows.Forms;

namespace ATW_System
{
    /// <summary>
    /// The main menu: loads settings, preferences and the project row, and opens the Solution screen.
    /// </summary>
    public class ATW_Menu_Form : Form
    {
        private const string cs_Todo = "ATW_Menu_Form is filled by the Solution screen issue.";

        public ATW_Menu_Form() { throw new NotImplementedException(cs_Todo); }
    }
}
