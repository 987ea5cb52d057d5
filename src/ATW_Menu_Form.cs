using System;
using System.Drawing;
using System.Windows.Forms;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace ATW_System
{
    /// <summary>
    /// The main menu: loads settings, preferences and the project row, and opens the Solution screen.
    /// </summary>
    public class ATW_Menu_Form : Form
    {
        private CommonModule CM = new CommonModule();
        private Button button1;

        public ATW_Menu_Form()
        {
            // 設定・プリファレンス・物件情報の読込
            STC_GLB.mgo_Ini.Read(Application.StartupPath);
            Utils._dtPrefernce = STC_GLB.mgo_Dba.Get_Preference();
            // With no district stored the preference dialog asks for it; its database is then used
            // when it is beside the exe.
            CM.set_Prefernce_District();
            int li_District = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
            if (CM.ExistPrefernceMdb())
                CM.ChangeConnectMDB(li_District);
            CM.treat_decimal_Config();
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            Utils._dtATWInfo = STC_GLB.mgo_Dba.Get_D_ATWInfo(1);

            this.Text = Properties.Resources.APP_NAME + " - " + CM.Get_District_Name(li_District);
            this.ClientSize = new Size(320, 120);
            this.StartPosition = FormStartPosition.CenterScreen;
            button1 = new Button { Name = "button1", Text = STC_GLB.mgo_Dba.Get_Language(2, 0, 1, 1), Location = new Point(60, 35), Size = new Size(200, 45) };
            button1.Click += new EventHandler(button1_Click);
            this.Controls.Add(button1);
        }

        /// <summary>
        /// Opens the Solution screen; its chart images are kept when it closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                l_Form.FormClosing += delegate { l_Form.FormClosingProsess(); };
                l_Form.ShowDialog(this);
            }
        }
    }
}
