using System.Drawing;
using System.Windows.Forms;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace ATW_System
{
    /// <summary>
    /// Base of the menu screens: status strip, screen number and menu buttons (one per screen of
    /// Utils._displayStatus, captioned with that screen's title).
    /// </summary>
    public class ATW_Base_Form : Form
    {
        protected StatusStrip stsStrip;
        protected ToolStrip tlsMenu;
        public int DisplayNo;

        private CommonModule CM = new CommonModule();

        public ATW_Base_Form()
        {
            this.Font = new Font("Arial", 9F);
            this.StartPosition = FormStartPosition.CenterScreen;
            stsStrip = new StatusStrip { Name = "stsStrip" };
            stsStrip.Items.Add(new ToolStripStatusLabel());
            tlsMenu = new ToolStrip { Name = "tlsMenu", GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(1, 1) };
            for (int i = 0; i < Utils._displayStatus.Length; i++)
                tlsMenu.Items.Add(new ToolStripButton { AutoSize = false, Size = new Size(120, 40), BackgroundImage = Properties.Resources.Mbtn_menu, BackgroundImageLayout = ImageLayout.Stretch });
            this.Controls.Add(stsStrip);
            this.Controls.Add(tlsMenu);
        }

        #region "メニューボタン"
        /// <summary>
        /// Enables each menu button by Utils._displayStatus and marks the current screen's button.
        /// </summary>
        public void ChangeMenuBtnBackColor(int pi_Current)
        {
            for (int i = 0; i < tlsMenu.Items.Count; i++)
            {
                tlsMenu.Items[i].Enabled = Utils._displayStatus[i] == 1;
                tlsMenu.Items[i].BackColor = i == pi_Current ? Color.FromArgb(255, 255, 153) : SystemColors.Control;
            }
        }
        #endregion

        #region "キャプション"
        /// <summary>
        /// Captions of this screen's controls from the language map, and the menu buttons' titles.
        /// </summary>
        public void disp_Controls_Caption()
        {
            CM.disp_Controls_Caption(this, DisplayNo, 1);
            for (int i = 0; i < tlsMenu.Items.Count; i++)
                tlsMenu.Items[i].Text = STC_GLB.mgo_Dba.Get_Language(i, 0, 1, 1);
        }
        #endregion
    }
}
