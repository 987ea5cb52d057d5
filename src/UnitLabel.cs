using System;
using System.Windows.Forms;

namespace ATW_System
{
    /// <summary>
    /// Label that shows the user's unit of its preference kind.
    /// </summary>
    public class UnitLabel : Label
    {
        private const string cs_Todo = "UnitLabel is filled by the Solution screen issue.";

        public enm_Preference Preference { get; set; }
        public int messageSubIndex { get; set; }
        public int reflesh { set { throw new NotImplementedException(cs_Todo); } }

        public UnitLabel() { throw new NotImplementedException(cs_Todo); }
    }
}
