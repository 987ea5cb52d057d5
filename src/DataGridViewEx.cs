using System;
using System.Drawing;
using System.Windows.Forms;

namespace ATW_System
{
    public class DataGridViewEx : DataGridView
    {
        private bool mb_IsSetColor;

        /// <summary>
        /// When set, leaving the grid ends any edit and clears its selection.
        /// </summary>
        public bool AutoFocusOut { get; set; }

        /// <summary>
        /// When set, every other row is shaded.
        /// </summary>
        public bool IsSetColor
        {
            get { return mb_IsSetColor; }
            set
            {
                mb_IsSetColor = value;
                AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(240, 245, 255) : Color.Empty;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            if (AutoFocusOut)
            {
                EndEdit();
                ClearSelection();
            }
            base.OnLeave(e);
        }
    }
}
