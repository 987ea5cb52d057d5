using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace ATW_System
{
    /// <summary>
    /// Preferences. OpeningTabNo (1-based) picks the page that opens first: 1 sort order, 2 district.
    /// OK writes the choices into Utils._dtPrefernce; Cancel leaves it.
    /// </summary>
    public class Preference_Form : Form
    {
        public int OpeningTabNo;

        private TabControl tabControl1 = new TabControl { Location = new Point(10, 10), Size = new Size(360, 100) };
        private ComboBox comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 15), Width = 330 };
        private ComboBox comboBox2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 15), Width = 330 };
        private Button button1 = new Button { DialogResult = DialogResult.OK, Location = new Point(200, 120), Size = new Size(80, 28) };
        private Button button2 = new Button { DialogResult = DialogResult.Cancel, Location = new Point(290, 120), Size = new Size(80, 28) };

        public Preference_Form()
        {
            this.Text = STC_GLB.mgo_Dba.Get_Language(51);
            this.ClientSize = new Size(380, 160);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            button1.Text = STC_GLB.mgo_Dba.Get_Language(28);
            button2.Text = STC_GLB.mgo_Dba.Get_Language(49);
            button1.Click += new EventHandler(button1_Click);
            this.AcceptButton = button1;
            this.CancelButton = button2;

            // 1: SCOP, 2: design capacity, 3: energy cost, in the order make_Sort_String reads.
            string[] ls_Keys = { "", STC_GLB.mgo_Dba.Get_Language(38), STC_GLB.mgo_Dba.Get_Language(37), STC_GLB.mgo_Dba.Get_Language(36) };
            DataTable ldt_Sort = new DataTable();
            ldt_Sort.Columns.Add("ValueMember");
            ldt_Sort.Columns.Add("DisplayMember");
            // Each code is a permutation of 1..3, and each digit minus '0' indexes ls_Keys, whose
            // empty slot 0 keeps the digits 1-based. "231" shows key 2 > key 3 > key 1.
            foreach (string ls_Code in new string[] { "123", "132", "213", "231", "312", "321" })
                ldt_Sort.Rows.Add(ls_Code, ls_Keys[ls_Code[0] - '0'] + " > " + ls_Keys[ls_Code[1] - '0'] + " > " + ls_Keys[ls_Code[2] - '0']);
            Bind(comboBox1, ldt_Sort, Utils._dtPrefernce.Rows[0]["Sort_Order"].ToString());

            // Clone copies the two columns without the sort rows.
            DataTable ldt_District = ldt_Sort.Clone();
            DataTable ldt_Work;
            // Districts are read from 0 upward until one returns no rows; the value stored is the
            // index as text.
            for (int i = 0; (ldt_Work = STC_GLB.mgo_Dba.Get_M_MDBDistrict(i)).Rows.Count > 0; i++)
                ldt_District.Rows.Add(i.ToString(), STC_GLB.mgo_Dba.Get_Language(STC_GLB.Cnvrt_int(0, ldt_Work.Rows[0]["District_MsgNo"].ToString())));
            Bind(comboBox2, ldt_District, Utils._dtPrefernce.Rows[0]["District"].ToString());

            tabControl1.TabPages.Add(new TabPage(STC_GLB.mgo_Dba.Get_Language(50)));
            tabControl1.TabPages.Add(new TabPage(STC_GLB.mgo_Dba.Get_Language(464)));
            tabControl1.TabPages[0].Controls.Add(comboBox1);
            tabControl1.TabPages[1].Controls.Add(comboBox2);
            this.Controls.AddRange(new Control[] { tabControl1, button1, button2 });
            // This runs in Load, after the caller has set OpeningTabNo. A value of 0 or less opens
            // the first page, and one past the page count opens the last, so 5 opens page 2.
            this.Load += delegate { tabControl1.SelectedIndex = Math.Max(0, Math.Min(OpeningTabNo, tabControl1.TabCount) - 1); };
        }

        private void Bind(ComboBox p_Cmb, DataTable p_Dt, string ps_Value)
        {
            p_Cmb.DataSource = p_Dt;
            p_Cmb.ValueMember = "ValueMember";
            p_Cmb.DisplayMember = "DisplayMember";
            // A combo not yet on a form has no binding context of its own; giving it one lets
            // SelectedValue take effect here in the constructor.
            p_Cmb.BindingContext = new BindingContext();
            p_Cmb.SelectedValue = ps_Value;
            // A stored value missing from the list leaves no selection, so the first row is chosen
            // instead.
            if (p_Cmb.SelectedIndex < 0 && p_Dt.Rows.Count > 0)
                p_Cmb.SelectedIndex = 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // This runs before the OK result closes the form. The sort code stays a string, while
            // District is stored as an int.
            Utils._dtPrefernce.Rows[0]["Sort_Order"] = comboBox1.SelectedValue;
            Utils._dtPrefernce.Rows[0]["District"] = STC_GLB.Cnvrt_int(0, comboBox2.SelectedValue.ToString());
        }
    }
}
