using System;
using System.Windows.Forms;

namespace ATW_System
{
    /// <summary>
    /// Preferences. OpeningTabNo (1-based) picks the page that opens first: 1 sort order, 2 district.
    /// </summary>
    public class Preference_Form : Form
    {
        private const string cs_Todo = "Preference_Form is filled by the Solution screen issue.";

        public int OpeningTabNo;

        public Preference_Form() { throw new NotImplementedException(cs_Todo); }
    }
}
