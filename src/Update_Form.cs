using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace ATW_System
{
    /// <summary>
    /// Asks whether to update: kind 0 the program, 1 the databases. Yes / No (DialogResult).
    /// </summary>
    public class Update_Form : Form
    {
        private Label label1;
        private Button button1;
        private Button button2;

        public Update_Form(int pi_Kind)
        {
            InitializeComponent();
            // The question of the kind, and the buttons, from the language table.
            label1.Text = STC_GLB.mgo_Dba.Get_Language(pi_Kind == 0 ? 792 : 793);
            button1.Text = STC_GLB.mgo_Dba.Get_Language(23);
            button2.Text = STC_GLB.mgo_Dba.Get_Language(24);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window answers No, so that only Yes goes on.
            if (DialogResult != DialogResult.Yes)
                DialogResult = DialogResult.No;
            base.OnFormClosing(e);
        }

        #region "画面"
        private void InitializeComponent()
        {
            label1 = new Label { Name = "label1", Location = new Point(12, 12), Size = new Size(336, 48) };
            button1 = new Button { Name = "button1", Location = new Point(180, 68), Size = new Size(80, 26), DialogResult = DialogResult.Yes };
            button2 = new Button { Name = "button2", Location = new Point(268, 68), Size = new Size(80, 26), DialogResult = DialogResult.No };
            Controls.AddRange(new Control[] { label1, button1, button2 });
            AcceptButton = button1;
            CancelButton = button2;
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 106);
            Text = Properties.Resources.APP_NAME;
        }
        #endregion
    }
}
