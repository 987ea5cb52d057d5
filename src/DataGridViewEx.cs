using System;
using System.Windows.Forms;

namespace ATW_System
{
    public class DataGridViewEx : DataGridView
    {
        private const string cs_Todo = "DataGridViewEx is filled by the Solution screen issue.";

        public bool AutoFocusOut { get; set; }
        public bool IsSetColor { get; set; }

        public DataGridViewEx() { throw new NotImplementedException(cs_Todo); }
    }
}
