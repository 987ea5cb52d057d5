using System;
using System.Drawing;
using System.Windows.Forms;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace ATW_System
{
    /// <summary>
    /// Required heating capacity from the heated surface and the specific heat load (W/m2).
    /// OK sets Req_Capa (display capacity text); Cancel changes nothing.
    /// </summary>
    public class RequiredCapa_Form : Form
    {
        public string Req_Capa;

        private UnitConversion UC = new UnitConversion();
        private NmTextBox nmTextBox1 = new NmTextBox { Location = new Point(170, 15), Width = 80, CheckedKind = NmTextBox.InputCheckedKind.Decimal };
        private NmTextBox nmTextBox2 = new NmTextBox { Location = new Point(170, 45), Width = 80, CheckedKind = NmTextBox.InputCheckedKind.Decimal };
        private Button button1 = new Button { Location = new Point(90, 85), Size = new Size(80, 28) };
        private Button button2 = new Button { DialogResult = DialogResult.Cancel, Location = new Point(180, 85), Size = new Size(80, 28) };

        public RequiredCapa_Form()
        {
            this.Text = STC_GLB.mgo_Dba.Get_Language(6);
            this.ClientSize = new Size(300, 125);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            UnitLabel l_Unit = new UnitLabel { Preference = enm_Preference.enm_Surface, Location = new Point(255, 18), AutoSize = true };
            l_Unit.reflesh = 1;
            this.Controls.AddRange(new Control[] {
                new Label { Text = STC_GLB.mgo_Dba.Get_Language(48), Location = new Point(10, 18), AutoSize = true }, nmTextBox1, l_Unit,
                new Label { Text = STC_GLB.mgo_Dba.Get_Language(52), Location = new Point(10, 48), AutoSize = true }, nmTextBox2,
                new Label { Text = "W/m2", Location = new Point(255, 48), AutoSize = true }, button1, button2 });
            button1.Text = STC_GLB.mgo_Dba.Get_Language(28);
            button2.Text = STC_GLB.mgo_Dba.Get_Language(49);
            button1.Click += new EventHandler(button1_Click);
            this.CancelButton = button2;

            // 建物面積は物件情報から
            double ld_Surface = STC_GLB.Cnvrt_Double(Utils._dtATWInfo.Rows[0]["Surface"].ToString());
            if (ld_Surface > 0)
                nmTextBox1.Text = UC.CnvertActSurface(ld_Surface);
        }

        /// <summary>
        /// An empty box shows the input message and takes focus; otherwise the capacity is the
        /// surface (m2) times the specific load (W/m2), in the user's capacity unit.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            NmTextBox l_Empty = nmTextBox1.Text.Trim() == "" ? nmTextBox1 : nmTextBox2.Text.Trim() == "" ? nmTextBox2 : null;
            if (l_Empty != null)
            {
                Utils.ShowErrorMessage(ErrorMessageType.CheckInputData, new string[] { STC_GLB.mgo_Dba.Get_Language(l_Empty == nmTextBox1 ? 149 : 53) });
                l_Empty.Focus();
                return;
            }
            Req_Capa = UC.CnvertActCapacity(UC.CnvertStdSurface(nmTextBox1.Text) * STC_GLB.Cnvrt_Double(nmTextBox2.Text) / 1000);
            this.DialogResult = DialogResult.OK;
        }
    }
}
