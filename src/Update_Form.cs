using System;
using System.Windows.Forms;

namespace ATW_System
{
    /// <summary>
    /// Asks whether to update: kind 0 the program, 1 the databases.
    /// </summary>
    public class Update_Form : Form
    {
        private const string cs_Todo = "Update_Form is filled by the updates issue.";

        public Update_Form(int pi_Kind) { throw new NotImplementedException(cs_Todo); }
    }
}
