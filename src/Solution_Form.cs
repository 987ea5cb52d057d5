/*
 * Lets the user describe a heat pump project (application, type, series, power supply, hot water
 * tank, surface, required capacity, emitter, water temperature ranges), lists the matching
 * combinations and charts the selected one. All inputs are read from and saved to the shared
 * project row Utils._dtATWInfo.Rows[0]; the first Activated event shows that row once, guarded by
 * wb_InitFlg. The OK button validates, runs the ATW_Capacity steps in order and splits the result
 * by NGFlg into an upper OK grid and a lower NG grid. Selecting an OK row sets gs_ATW_ID, which
 * drives the charts, the result labels and the saved combination.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace ATW_System
{
    ///
    /// <summary>
	/// Name  　　：Solution_Form.cs
	/// Function  ：ソリューション画面
    /// </summary>

    public class Solution_Form : ATW_Base_Form
    {

        // 　全体で使用する変数の宣言

        #region "内部変数の宣言"
        // 　全体で使用する変数の宣言

        private UnitConversion UC = new UnitConversion();
        /// <summary>
        /// CM is used only for the grid headers on load, and DA only for the controller cleanup in
        /// set_ATW_ID.
        /// </summary>
        private CommonModule CM = new CommonModule();
        private DataAccess_Module DA = new DataAccess_Module();
        /// <summary>
        /// One calculation object kept for the life of the form. make_HeatingLoad and
        /// make_CoolingLoad set its inputs, the Calc and Make methods read its tables back, and
        /// RadioBtn12_CheckedChanged sets its Application to 0 or 1.
        /// </summary>
        private ATW_Capacity ATW = new ATW_Capacity();


        /// <summary>
        /// Heat pump capacity rows for every outdoor combination, filtered by ATW_ID for the charts
        /// and the balance point. The cooling table is read through the same column names: OutTemp,
        /// HLoad, HCapa, SystemCapa and HeaterCapa.
        /// </summary>
        private System.Data.DataTable gdt_HP_HCapa = new System.Data.DataTable();
        private System.Data.DataTable gdt_HP_CCapa = new System.Data.DataTable();

        /// <summary>
        /// Additional capacity tables, read back from ATW after Calc_RunningLoad and
        /// Calc_RunningLoad_C.
        /// </summary>
        private System.Data.DataTable gdt_AddnalHCapa = new DataTable();
        private System.Data.DataTable gdt_AddnalCCapa = new DataTable();

        /// <summary>
        /// Combined solution table from Make_SolutionTable. Both grids view it through DataViews
        /// split on NGFlg, and Keeping_TotalCapa finds the selected row in it by ATW_ID.
        /// </summary>
        private System.Data.DataTable gdt_TotalCapa = new DataTable();

        /// <summary>
        /// True from Load until the first Activated event has shown the saved project. While it is
        /// set, combo_Emitter_SelectedIndexChanged returns at once, so filling or selecting the
        /// emitter list cannot overwrite the temperature boxes.
        /// </summary>
        private bool wb_InitFlg = false;

        /// <summary>
        /// IDs of the current type, series and power supply, taken from each list's ValueMember.
        /// They key the outdoor unit query and are written to the project row by set_ATWInfo.
        /// gs_ATW_ID holds the selected OK row's combination and stays empty until a row is
        /// selected, which makes set_ATW_ID return without doing anything.
        /// </summary>
        private string gs_Type_ID = "";
        private string gs_Series_ID = "";
        private string gs_PS = "";
        private string gs_ATW_ID = "";

        /// <summary>
        /// Design outside temperatures of the project's town, kept as the text the database returns
        /// and converted with Cnvrt_Double where they are used. The minimum feeds the heating load
        /// and bounds the heating chart; the maximum does the same for cooling.
        /// </summary>
        private string gs_Outside_TempMin= "";
        private string gs_Outside_TempMax= "";

        /// <summary>
        /// Views of gdt_TotalCapa for NGFlg 0 and NGFlg 1. Both are null until the first OK press
        /// and are rebuilt on each press.
        /// </summary>
        private System.Data.DataView g_dtV_OK = null;
        private System.Data.DataView g_dtV_NG = null;

        /// <summary>
        /// gs_Tank_Volume is the chosen volume that filters the tank type list, and gs_TankID is
        /// the tank found for that volume and type. gs_prvTankID is the tank whose options were
        /// last written; TankOption_Control uses it to remove those options when the tank changes
        /// or hot water is switched off.
        /// </summary>
        private string gs_Tank_Volume = "";
        private string gs_TankID = "";
        private string gs_prvTankID = "";

        /// <summary>
        /// Emitter kind from the emitter list, 1 until a value is read. It selects the temperature
        /// limits and the default water temperatures, and is saved as Emitter.
        /// </summary>
        private int gi_EmitterKind = 1;

        private bool gb_IsMonoblocType = false;

        /// <summary>
        /// Views of the selected combination's capacity rows, bound to the two charts.
        /// Cnvert_Current_unit writes the display-unit x columns through them.
        /// </summary>
        private System.Data.DataView gdtV_Heat;
        private System.Data.DataView gdtV_Cool;

        #endregion

        #region "コントロールの宣言"
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comb_Series;
        private System.Windows.Forms.ComboBox comb_Type;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comb_PS;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private UnitLabel unitLabel2;
        private NmTextBox nmTextBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private UnitLabel unitLabel1;
        private NmTextBox nmTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private NmTextBox nmTextBox6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private NmTextBox nmTextBox4;
        private NmTextBox nmTextBox5;
        private NmTextBox nmTextBox7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox3;
        private UnitLabel unitLabel3;
        private NmTextBox nmTextBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private DataGridViewEx dataGridViewEx2;
        private DataGridViewEx dataGridViewEx1;
        private C1.Win.C1Chart.C1Chart c1Chart1;
        private C1.Win.C1Chart.C1Chart c1Chart2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbl_point;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lbl_CAP;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbl_Hur;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lbl_ENG;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbl_COP;
        private System.Windows.Forms.PictureBox pictureBox_NG;
        private System.Windows.Forms.PictureBox pictureBox_OK;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label lbl_TankModel;
        private UnitLabel unitLabel4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox comboVolume;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox comboTankType;
        private System.Windows.Forms.ComboBox combo_Emitter;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label lbl_AnEer;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lbl_CoolPower;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lbl_CoolMinTmp;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        #endregion

        #region "コンストラクタ"
        /// <summary>
        /// Only wires events here. Control defaults come from InitializeComponent and data is
        /// loaded in Solution_Form_Load.
        /// </summary>
        public Solution_Form()
        {
            InitializeComponent();

            this.Load += new System.EventHandler(this.Solution_Form_Load);
            this.Activated += new System.EventHandler(this.Solution_Form_Activated);

            comb_Type.SelectedIndexChanged += new System.EventHandler(comb_Type_SelectedIndexChanged);
            comb_Series.SelectedIndexChanged += new System.EventHandler(comb_Series_SelectedIndexChanged);
            comb_PS.SelectedIndexChanged += new System.EventHandler(comb_PS_SelectedIndexChanged);
            comboVolume.SelectedIndexChanged += new System.EventHandler(comboVolume_SelectedIndexChanged);
            comboTankType.SelectedIndexChanged += new System.EventHandler(comboTankType_SelectedIndexChanged);
            combo_Emitter.SelectedIndexChanged += new System.EventHandler(combo_Emitter_SelectedIndexChanged);

            // Both buttons of each pair share one handler, which reads the pair's state rather
            // than the sender. The two events raised by one switch therefore give the same result.
            RadioBtn(1).CheckedChanged += new System.EventHandler(RadioBtn12_CheckedChanged);
            RadioBtn(2).CheckedChanged += new System.EventHandler(RadioBtn12_CheckedChanged);
            RadioBtn(3).CheckedChanged += new System.EventHandler(RadioBtn34_CheckedChanged);
            RadioBtn(4).CheckedChanged += new System.EventHandler(RadioBtn34_CheckedChanged);

            button1.Click += new System.EventHandler(button_Click);
            button2.Click += new System.EventHandler(button_Click);

            checkBox1.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            checkBox2.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);

            dataGridViewEx1.SelectionChanged += new System.EventHandler(dataGridViewEx1_SelectionChanged);
            tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
            dataGridViewEx2.Click += new System.EventHandler(dataGridViewEx2_Click);

            // Every numbered box, from nmTextBox1 up to the count GetControlsNos returns, gets the
            // status strip update after input and the high/low temperature check after validation.
            for (int i = 1; i <= Utils.GetControlsNos(this, nmTextBox1); i++)
            {
                NumericTextBox(i).AfterInput += new System.EventHandler(nmTextBox_AfterInput);
                NumericTextBox(i).Validated += new System.EventHandler(nmTextBox_Validated);
            }
        }
        #endregion

        #region "Dispose"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "InitializeComponent"
        /// <summary>
        /// Designer layout. panel3 on the left holds the inputs: radioButton1/2 are Heating
        /// Only/Heating pump, radioButton3/4 are hot water Yes/No, nmTextBox1 is the surface, 2 and
        /// 3 are the heating and cooling capacity, and 4 to 7 are the heating min and max and
        /// cooling min and max water temperatures. panel4 on the right holds the OK grid above the
        /// NG grid, and the Heating and Cooling chart tabs below them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Solution_Form));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox_NG = new System.Windows.Forms.PictureBox();
            this.pictureBox_OK = new System.Windows.Forms.PictureBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lbl_point = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lbl_CAP = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lbl_Hur = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lbl_ENG = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lbl_COP = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lbl_CoolMinTmp = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lbl_AnEer = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lbl_CoolPower = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.c1Chart2 = new C1.Win.C1Chart.C1Chart();
            this.dataGridViewEx2 = new DataGridViewEx();
            this.dataGridViewEx1 = new DataGridViewEx();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.nmTextBox6 = new NmTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.nmTextBox4 = new NmTextBox();
            this.nmTextBox5 = new NmTextBox();
            this.nmTextBox7 = new NmTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.combo_Emitter = new System.Windows.Forms.ComboBox();
            this.unitLabel3 = new UnitLabel();
            this.nmTextBox3 = new NmTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.unitLabel2 = new UnitLabel();
            this.nmTextBox2 = new NmTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.unitLabel1 = new UnitLabel();
            this.nmTextBox1 = new NmTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lbl_TankModel = new System.Windows.Forms.Label();
            this.unitLabel4 = new UnitLabel();
            this.label20 = new System.Windows.Forms.Label();
            this.comboVolume = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comboTankType = new System.Windows.Forms.ComboBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.comb_PS = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.comb_Series = new System.Windows.Forms.ComboBox();
            this.comb_Type = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_NG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_OK)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(242)))), ((int)(((byte)(240)))));
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Location = new System.Drawing.Point(10, 59);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(984, 640);
            this.panel2.TabIndex = 22;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::ATW_System.Properties.Resources.img_triangle;
            this.pictureBox1.Location = new System.Drawing.Point(320, 272);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 40);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(218)))), ((int)(((byte)(210)))));
            this.panel4.Controls.Add(this.label25);
            this.panel4.Controls.Add(this.pictureBox_NG);
            this.panel4.Controls.Add(this.pictureBox_OK);
            this.panel4.Controls.Add(this.groupBox4);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.tabControl1);
            this.panel4.Controls.Add(this.dataGridViewEx2);
            this.panel4.Controls.Add(this.dataGridViewEx1);
            this.panel4.Location = new System.Drawing.Point(339, 5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(639, 627);
            this.panel4.TabIndex = 2;
            // 
            // pictureBox_NG
            // 
            this.pictureBox_NG.BackgroundImage = global::ATW_System.Properties.Resources.ng;
            this.pictureBox_NG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_NG.Location = new System.Drawing.Point(1, 167);
            this.pictureBox_NG.Name = "pictureBox_NG";
            this.pictureBox_NG.Size = new System.Drawing.Size(21, 126);
            this.pictureBox_NG.TabIndex = 19;
            this.pictureBox_NG.TabStop = false;
            // 
            // pictureBox_OK
            // 
            this.pictureBox_OK.BackgroundImage = global::ATW_System.Properties.Resources.ok;
            this.pictureBox_OK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_OK.ErrorImage = null;
            this.pictureBox_OK.Image = global::ATW_System.Properties.Resources.ok;
            this.pictureBox_OK.Location = new System.Drawing.Point(1, 33);
            this.pictureBox_OK.Name = "pictureBox_OK";
            this.pictureBox_OK.Size = new System.Drawing.Size(21, 135);
            this.pictureBox_OK.TabIndex = 18;
            this.pictureBox_OK.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBox2);
            this.groupBox4.Controls.Add(this.checkBox1);
            this.groupBox4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox4.Location = new System.Drawing.Point(281, -4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(350, 34);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(177, 11);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(68, 19);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "Cooling";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(12, 11);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(69, 19);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Heating";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(5, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(91, 15);
            this.label14.TabIndex = 16;
            this.label14.Text = "Select solution";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(7, 319);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(625, 306);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.c1Chart1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(617, 280);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Heating";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.lbl_point);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.lbl_CAP);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.lbl_Hur);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.lbl_ENG);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.lbl_COP);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Location = new System.Drawing.Point(410, -2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(203, 187);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            // 
            // lbl_point
            // 
            this.lbl_point.AutoSize = true;
            this.lbl_point.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_point.ForeColor = System.Drawing.Color.Blue;
            this.lbl_point.Location = new System.Drawing.Point(65, 164);
            this.lbl_point.Name = "lbl_point";
            this.lbl_point.Size = new System.Drawing.Size(85, 12);
            this.lbl_point.TabIndex = 37;
            this.lbl_point.Text = "0.517 kg/kwh";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(8, 147);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(119, 15);
            this.label19.TabIndex = 36;
            this.label19.Text = "(2) Equilibrium point";
            // 
            // lbl_CAP
            // 
            this.lbl_CAP.AutoSize = true;
            this.lbl_CAP.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_CAP.ForeColor = System.Drawing.Color.Blue;
            this.lbl_CAP.Location = new System.Drawing.Point(65, 130);
            this.lbl_CAP.Name = "lbl_CAP";
            this.lbl_CAP.Size = new System.Drawing.Size(85, 12);
            this.lbl_CAP.TabIndex = 35;
            this.lbl_CAP.Text = "0.517 kg/kwh";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(8, 113);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(130, 15);
            this.label18.TabIndex = 34;
            this.label18.Text = "(1) Cap space heating";
            // 
            // lbl_Hur
            // 
            this.lbl_Hur.AutoSize = true;
            this.lbl_Hur.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Hur.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Hur.Location = new System.Drawing.Point(65, 96);
            this.lbl_Hur.Name = "lbl_Hur";
            this.lbl_Hur.Size = new System.Drawing.Size(85, 12);
            this.lbl_Hur.TabIndex = 33;
            this.lbl_Hur.Text = "0.517 kg/kwh";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(8, 79);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(128, 15);
            this.label17.TabIndex = 32;
            this.label17.Text = "The BHU has worked ";
            // 
            // lbl_ENG
            // 
            this.lbl_ENG.AutoSize = true;
            this.lbl_ENG.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_ENG.ForeColor = System.Drawing.Color.Blue;
            this.lbl_ENG.Location = new System.Drawing.Point(65, 62);
            this.lbl_ENG.Name = "lbl_ENG";
            this.lbl_ENG.Size = new System.Drawing.Size(85, 12);
            this.lbl_ENG.TabIndex = 31;
            this.lbl_ENG.Text = "0.517 kg/kwh";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(8, 45);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(123, 15);
            this.label16.TabIndex = 30;
            this.label16.Text = "Total thermal energy";
            // 
            // lbl_COP
            // 
            this.lbl_COP.AutoSize = true;
            this.lbl_COP.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_COP.ForeColor = System.Drawing.Color.Blue;
            this.lbl_COP.Location = new System.Drawing.Point(62, 28);
            this.lbl_COP.Name = "lbl_COP";
            this.lbl_COP.Size = new System.Drawing.Size(85, 12);
            this.lbl_COP.TabIndex = 29;
            this.lbl_COP.Text = "0.517 kg/kwh";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(5, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(112, 15);
            this.label15.TabIndex = 28;
            this.label15.Text = "Seasonal COP        ";
            // 
            // c1Chart1
            // 
            this.c1Chart1.BackColor = System.Drawing.Color.White;
            this.c1Chart1.Font = new System.Drawing.Font("Arial", 9F);
            this.c1Chart1.Location = new System.Drawing.Point(5, 4);
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
            this.c1Chart1.Size = new System.Drawing.Size(400, 270);
            this.c1Chart1.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Controls.Add(this.c1Chart2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(617, 280);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Cooling";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.lbl_CoolMinTmp);
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.lbl_AnEer);
            this.groupBox7.Controls.Add(this.label23);
            this.groupBox7.Controls.Add(this.lbl_CoolPower);
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Location = new System.Drawing.Point(408, 4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(203, 187);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            // 
            // lbl_CoolMinTmp
            // 
            this.lbl_CoolMinTmp.AutoSize = true;
            this.lbl_CoolMinTmp.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_CoolMinTmp.ForeColor = System.Drawing.Color.Blue;
            this.lbl_CoolMinTmp.Location = new System.Drawing.Point(65, 29);
            this.lbl_CoolMinTmp.Name = "lbl_CoolMinTmp";
            this.lbl_CoolMinTmp.Size = new System.Drawing.Size(85, 12);
            this.lbl_CoolMinTmp.TabIndex = 33;
            this.lbl_CoolMinTmp.Text = "0.517 kg/kwh";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label24.Location = new System.Drawing.Point(8, 12);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(112, 15);
            this.label24.TabIndex = 32;
            this.label24.Text = "Seasonal COP        ";
            // 
            // lbl_AnEer
            // 
            this.lbl_AnEer.AutoSize = true;
            this.lbl_AnEer.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_AnEer.ForeColor = System.Drawing.Color.Blue;
            this.lbl_AnEer.Location = new System.Drawing.Point(65, 97);
            this.lbl_AnEer.Name = "lbl_AnEer";
            this.lbl_AnEer.Size = new System.Drawing.Size(85, 12);
            this.lbl_AnEer.TabIndex = 31;
            this.lbl_AnEer.Text = "0.517 kg/kwh";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label23.Location = new System.Drawing.Point(8, 80);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(123, 15);
            this.label23.TabIndex = 30;
            this.label23.Text = "Total thermal energy";
            // 
            // lbl_CoolPower
            // 
            this.lbl_CoolPower.AutoSize = true;
            this.lbl_CoolPower.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_CoolPower.ForeColor = System.Drawing.Color.Blue;
            this.lbl_CoolPower.Location = new System.Drawing.Point(62, 63);
            this.lbl_CoolPower.Name = "lbl_CoolPower";
            this.lbl_CoolPower.Size = new System.Drawing.Size(85, 12);
            this.lbl_CoolPower.TabIndex = 29;
            this.lbl_CoolPower.Text = "0.517 kg/kwh";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label22.Location = new System.Drawing.Point(5, 46);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(112, 15);
            this.label22.TabIndex = 28;
            this.label22.Text = "Seasonal COP        ";
            // 
            // c1Chart2
            // 
            this.c1Chart2.BackColor = System.Drawing.Color.White;
            this.c1Chart2.Font = new System.Drawing.Font("Arial", 9F);
            this.c1Chart2.Location = new System.Drawing.Point(5, 4);
            this.c1Chart2.Name = "c1Chart2";
            this.c1Chart2.PropBag = resources.GetString("c1Chart2.PropBag");
            this.c1Chart2.Size = new System.Drawing.Size(400, 270);
            this.c1Chart2.TabIndex = 2;
            // 
            // dataGridViewEx2
            // 
            this.dataGridViewEx2.AllowUserToAddRows = false;
            this.dataGridViewEx2.AllowUserToDeleteRows = false;
            this.dataGridViewEx2.AllowUserToResizeColumns = false;
            this.dataGridViewEx2.AllowUserToResizeRows = false;
            this.dataGridViewEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewEx2.AutoFocusOut = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewEx2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEx2.IsSetColor = true;
            this.dataGridViewEx2.Location = new System.Drawing.Point(22, 168);
            this.dataGridViewEx2.Name = "dataGridViewEx2";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx2.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewEx2.RowHeadersVisible = false;
            this.dataGridViewEx2.RowTemplate.Height = 21;
            this.dataGridViewEx2.Size = new System.Drawing.Size(613, 125);
            this.dataGridViewEx2.TabIndex = 1;
            // 
            // dataGridViewEx1
            // 
            this.dataGridViewEx1.AllowUserToAddRows = false;
            this.dataGridViewEx1.AllowUserToDeleteRows = false;
            this.dataGridViewEx1.AllowUserToResizeColumns = false;
            this.dataGridViewEx1.AllowUserToResizeRows = false;
            this.dataGridViewEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewEx1.AutoFocusOut = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewEx1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx1.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewEx1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEx1.IsSetColor = true;
            this.dataGridViewEx1.Location = new System.Drawing.Point(22, 33);
            this.dataGridViewEx1.Name = "dataGridViewEx1";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx1.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewEx1.RowHeadersVisible = false;
            this.dataGridViewEx1.RowTemplate.Height = 21;
            this.dataGridViewEx1.Size = new System.Drawing.Size(613, 134);
            this.dataGridViewEx1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(218)))), ((int)(((byte)(210)))));
            this.panel3.Controls.Add(this.tableLayoutPanel1);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.unitLabel3);
            this.panel3.Controls.Add(this.nmTextBox3);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.unitLabel2);
            this.panel3.Controls.Add(this.nmTextBox2);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.unitLabel1);
            this.panel3.Controls.Add(this.nmTextBox1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.comb_PS);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.comb_Series);
            this.panel3.Controls.Add(this.comb_Type);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Location = new System.Drawing.Point(4, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(315, 628);
            this.panel3.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.Controls.Add(this.nmTextBox6, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label11, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label12, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.nmTextBox4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.nmTextBox5, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.nmTextBox7, 2, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(16, 489);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(289, 82);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // nmTextBox6
            // 
            this.nmTextBox6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.nmTextBox6.CurrencyValue = 0;
            this.nmTextBox6.DecimalPlace = 0;
            this.nmTextBox6.Font = new System.Drawing.Font("Arial", 9F);
            this.nmTextBox6.isModified = false;
            this.nmTextBox6.Location = new System.Drawing.Point(103, 56);
            this.nmTextBox6.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox6.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox6.Name = "nmTextBox6";
            this.nmTextBox6.Size = new System.Drawing.Size(86, 21);
            this.nmTextBox6.TabIndex = 11;
            this.nmTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 9F);
            this.label13.Location = new System.Drawing.Point(4, 59);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 15);
            this.label13.TabIndex = 31;
            this.label13.Text = "Cooling";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 9F);
            this.label10.Location = new System.Drawing.Point(4, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 15);
            this.label10.TabIndex = 28;
            this.label10.Text = "Heating";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 9F);
            this.label11.Location = new System.Drawing.Point(101, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 15);
            this.label11.TabIndex = 32;
            this.label11.Text = "Min.(C)";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 9F);
            this.label12.Location = new System.Drawing.Point(196, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 15);
            this.label12.TabIndex = 33;
            this.label12.Text = "Max.(C)";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nmTextBox4
            // 
            this.nmTextBox4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.nmTextBox4.CurrencyValue = 0;
            this.nmTextBox4.DecimalPlace = 0;
            this.nmTextBox4.Font = new System.Drawing.Font("Arial", 9F);
            this.nmTextBox4.isModified = false;
            this.nmTextBox4.Location = new System.Drawing.Point(103, 28);
            this.nmTextBox4.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox4.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox4.Name = "nmTextBox4";
            this.nmTextBox4.Size = new System.Drawing.Size(86, 21);
            this.nmTextBox4.TabIndex = 9;
            this.nmTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nmTextBox5
            // 
            this.nmTextBox5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.nmTextBox5.CurrencyValue = 0;
            this.nmTextBox5.DecimalPlace = 0;
            this.nmTextBox5.Font = new System.Drawing.Font("Arial", 9F);
            this.nmTextBox5.isModified = false;
            this.nmTextBox5.Location = new System.Drawing.Point(199, 28);
            this.nmTextBox5.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox5.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox5.Name = "nmTextBox5";
            this.nmTextBox5.Size = new System.Drawing.Size(86, 21);
            this.nmTextBox5.TabIndex = 10;
            this.nmTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nmTextBox7
            // 
            this.nmTextBox7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.nmTextBox7.CurrencyValue = 0;
            this.nmTextBox7.DecimalPlace = 0;
            this.nmTextBox7.Font = new System.Drawing.Font("Arial", 9F);
            this.nmTextBox7.isModified = false;
            this.nmTextBox7.Location = new System.Drawing.Point(199, 56);
            this.nmTextBox7.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox7.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox7.Name = "nmTextBox7";
            this.nmTextBox7.Size = new System.Drawing.Size(86, 21);
            this.nmTextBox7.TabIndex = 12;
            this.nmTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(4, 464);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(197, 15);
            this.label9.TabIndex = 31;
            this.label9.Text = "Leaving water temperature range";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.combo_Emitter);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox3.Location = new System.Drawing.Point(6, 416);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(304, 45);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Emitter system";
            // 
            // combo_Emitter
            // 
            this.combo_Emitter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Emitter.Font = new System.Drawing.Font("Arial", 9F);
            this.combo_Emitter.FormattingEnabled = true;
            this.combo_Emitter.Location = new System.Drawing.Point(64, 16);
            this.combo_Emitter.Name = "combo_Emitter";
            this.combo_Emitter.Size = new System.Drawing.Size(218, 23);
            this.combo_Emitter.TabIndex = 26;
            // 
            // unitLabel3
            // 
            this.unitLabel3.AutoSize = true;
            this.unitLabel3.Font = new System.Drawing.Font("Arial", 9F);
            this.unitLabel3.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel3.Location = new System.Drawing.Point(163, 393);
            this.unitLabel3.messageSubIndex = 0;
            this.unitLabel3.Name = "unitLabel3";
            this.unitLabel3.Preference = enm_Preference.enm_Language;
            this.unitLabel3.Size = new System.Drawing.Size(26, 15);
            this.unitLabel3.TabIndex = 29;
            this.unitLabel3.Text = "KW";
            // 
            // nmTextBox3
            // 
            this.nmTextBox3.CurrencyValue = 0;
            this.nmTextBox3.DecimalPlace = 0;
            this.nmTextBox3.Font = new System.Drawing.Font("Arial", 9F);
            this.nmTextBox3.isModified = false;
            this.nmTextBox3.Location = new System.Drawing.Point(201, 389);
            this.nmTextBox3.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox3.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox3.Name = "nmTextBox3";
            this.nmTextBox3.Size = new System.Drawing.Size(63, 21);
            this.nmTextBox3.TabIndex = 7;
            this.nmTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 9F);
            this.label8.Location = new System.Drawing.Point(64, 392);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 15);
            this.label8.TabIndex = 27;
            this.label8.Text = "Cooling";
            // 
            // unitLabel2
            // 
            this.unitLabel2.AutoSize = true;
            this.unitLabel2.Font = new System.Drawing.Font("Arial", 9F);
            this.unitLabel2.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel2.Location = new System.Drawing.Point(163, 371);
            this.unitLabel2.messageSubIndex = 0;
            this.unitLabel2.Name = "unitLabel2";
            this.unitLabel2.Preference = enm_Preference.enm_Language;
            this.unitLabel2.Size = new System.Drawing.Size(26, 15);
            this.unitLabel2.TabIndex = 26;
            this.unitLabel2.Text = "KW";
            // 
            // nmTextBox2
            // 
            this.nmTextBox2.CurrencyValue = 0;
            this.nmTextBox2.DecimalPlace = 0;
            this.nmTextBox2.Font = new System.Drawing.Font("Arial", 9F);
            this.nmTextBox2.isModified = false;
            this.nmTextBox2.Location = new System.Drawing.Point(201, 367);
            this.nmTextBox2.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox2.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox2.Name = "nmTextBox2";
            this.nmTextBox2.Size = new System.Drawing.Size(63, 21);
            this.nmTextBox2.TabIndex = 6;
            this.nmTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 9F);
            this.label7.Location = new System.Drawing.Point(64, 370);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 15);
            this.label7.TabIndex = 24;
            this.label7.Text = "Heating";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(4, 351);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(109, 15);
            this.label6.TabIndex = 23;
            this.label6.Text = "Required capacity";
            // 
            // unitLabel1
            // 
            this.unitLabel1.AutoSize = true;
            this.unitLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.unitLabel1.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel1.Location = new System.Drawing.Point(163, 325);
            this.unitLabel1.messageSubIndex = 0;
            this.unitLabel1.Name = "unitLabel1";
            this.unitLabel1.Preference = enm_Preference.enm_Language;
            this.unitLabel1.Size = new System.Drawing.Size(25, 15);
            this.unitLabel1.TabIndex = 22;
            this.unitLabel1.Text = "m2";
            // 
            // nmTextBox1
            // 
            this.nmTextBox1.CurrencyValue = 0;
            this.nmTextBox1.DecimalPlace = 0;
            this.nmTextBox1.Font = new System.Drawing.Font("Arial", 9F);
            this.nmTextBox1.isModified = false;
            this.nmTextBox1.Location = new System.Drawing.Point(201, 321);
            this.nmTextBox1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox1.Name = "nmTextBox1";
            this.nmTextBox1.Size = new System.Drawing.Size(63, 21);
            this.nmTextBox1.TabIndex = 5;
            this.nmTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 324);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 15);
            this.label2.TabIndex = 20;
            this.label2.Text = "Conditioned serface";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox6);
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox2.Location = new System.Drawing.Point(14, 176);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(295, 126);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Domestic hot water";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.lbl_TankModel);
            this.groupBox6.Controls.Add(this.unitLabel4);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.comboVolume);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.comboTankType);
            this.groupBox6.Location = new System.Drawing.Point(0, 34);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(295, 92);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            // 
            // lbl_TankModel
            // 
            this.lbl_TankModel.AutoSize = true;
            this.lbl_TankModel.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_TankModel.Location = new System.Drawing.Point(141, 72);
            this.lbl_TankModel.Name = "lbl_TankModel";
            this.lbl_TankModel.Size = new System.Drawing.Size(41, 15);
            this.lbl_TankModel.TabIndex = 30;
            this.lbl_TankModel.Text = "label2";
            // 
            // unitLabel4
            // 
            this.unitLabel4.AutoSize = true;
            this.unitLabel4.Font = new System.Drawing.Font("Arial", 9F);
            this.unitLabel4.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel4.Location = new System.Drawing.Point(111, 21);
            this.unitLabel4.messageSubIndex = 0;
            this.unitLabel4.Name = "unitLabel4";
            this.unitLabel4.Preference = enm_Preference.enm_Language;
            this.unitLabel4.Size = new System.Drawing.Size(25, 15);
            this.unitLabel4.TabIndex = 29;
            this.unitLabel4.Text = "m2";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Arial", 9F);
            this.label20.Location = new System.Drawing.Point(21, 22);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(48, 15);
            this.label20.TabIndex = 28;
            this.label20.Text = "label20";
            // 
            // comboVolume
            // 
            this.comboVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVolume.Font = new System.Drawing.Font("Arial", 9F);
            this.comboVolume.FormattingEnabled = true;
            this.comboVolume.Location = new System.Drawing.Point(143, 15);
            this.comboVolume.Name = "comboVolume";
            this.comboVolume.Size = new System.Drawing.Size(131, 23);
            this.comboVolume.TabIndex = 27;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Arial", 9F);
            this.label21.Location = new System.Drawing.Point(21, 50);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(48, 15);
            this.label21.TabIndex = 26;
            this.label21.Text = "label21";
            // 
            // comboTankType
            // 
            this.comboTankType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTankType.Font = new System.Drawing.Font("Arial", 9F);
            this.comboTankType.FormattingEnabled = true;
            this.comboTankType.Location = new System.Drawing.Point(143, 43);
            this.comboTankType.Name = "comboTankType";
            this.comboTankType.Size = new System.Drawing.Size(131, 23);
            this.comboTankType.TabIndex = 25;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(159, 14);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(40, 19);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "No";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(17, 14);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(45, 19);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Yes";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // comb_PS
            // 
            this.comb_PS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb_PS.Font = new System.Drawing.Font("Arial", 9F);
            this.comb_PS.FormattingEnabled = true;
            this.comb_PS.Location = new System.Drawing.Point(70, 145);
            this.comb_PS.Name = "comb_PS";
            this.comb_PS.Size = new System.Drawing.Size(218, 23);
            this.comb_PS.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(13, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(295, 36);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Application";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(159, 14);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(103, 19);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Heating pump";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(17, 14);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(96, 19);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Heating Only";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 15);
            this.label1.TabIndex = 15;
            this.label1.Text = "System type";
            // 
            // button2
            // 
            this.button2.BackgroundImage = global::ATW_System.Properties.Resources.btn_ok;
            this.button2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(84, 583);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(126, 26);
            this.button2.TabIndex = 13;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.BackgroundImage = global::ATW_System.Properties.Resources.btn_advice;
            this.button1.Location = new System.Drawing.Point(278, 367);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 25);
            this.button1.TabIndex = 14;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // comb_Series
            // 
            this.comb_Series.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb_Series.Font = new System.Drawing.Font("Arial", 9F);
            this.comb_Series.FormattingEnabled = true;
            this.comb_Series.Location = new System.Drawing.Point(70, 101);
            this.comb_Series.Name = "comb_Series";
            this.comb_Series.Size = new System.Drawing.Size(218, 23);
            this.comb_Series.TabIndex = 2;
            // 
            // comb_Type
            // 
            this.comb_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb_Type.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comb_Type.FormattingEnabled = true;
            this.comb_Type.Location = new System.Drawing.Point(70, 74);
            this.comb_Type.Name = "comb_Type";
            this.comb_Type.Size = new System.Drawing.Size(218, 23);
            this.comb_Type.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(4, 309);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 15);
            this.label5.TabIndex = 5;
            this.label5.Text = "Design Condition";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(12, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "Power supply";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(12, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "System Layout";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label25.Location = new System.Drawing.Point(133, 296);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(102, 15);
            this.label25.TabIndex = 20;
            this.label25.Text = "Design Condition";
            // 
            // Solution_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1004, 722);
            this.Controls.Add(this.panel2);
            this.Name = "Solution_Form";
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_NG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_OK)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        // フォームを開いた時のイベント

        #region "Solution_Form_Load"
        /// <summary>
        /// Solution_Form_Loadイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void Solution_Form_Load(object sender, EventArgs e)
        {
            // Load runs before Activated. The flag stays set until the first Activated has shown
            // the project, so filling the emitter list below cannot trigger the default
            // temperatures.
            wb_InitFlg = true;
            label25.Visible = false;
            gb_IsMonoblocType = false;

            // Screen number 2. It is also passed to ChangeMenuBtnBackColor and
            // set_dtg_Indr_Header.
            DisplayNo = 2;

            // アドバイスボタンイメージ
            this.button1.BackgroundImage = global::ATW_System.Properties.Resources.btn_advice;
            // イメージをストレッチ可能に変更
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;

            // コントロール名をコントロールにセットする。
            this.disp_Controls_Caption();
            // Input limits are set before any value is shown. Activated later narrows boxes 4 to 7
            // by emitter.
            this.NumericTextBoxFormat();
            this.UnitLabel();

            // ボタン色の初期化
            this.ChangeMenuBtnBackColor(2);

            ////外気温度　最低値
            gs_Outside_TempMin = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Temp_MinMax(Utils._dtATWInfo.Rows[0]["Country_Code"].ToString(),
                                                                Utils._dtATWInfo.Rows[0]["Town_Code"].ToString(), 0);
            ////外気温度　最高値
            gs_Outside_TempMax = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Temp_MinMax(Utils._dtATWInfo.Rows[0]["Country_Code"].ToString(),
                                                                Utils._dtATWInfo.Rows[0]["Town_Code"].ToString(), 1);


            // タイプコンボボックスを作成
            string[] lstr_Param = { "" };
            // The type list is filled first. Selecting a type refills the series list, and
            // selecting a series refills the power supply list (Make_CombBox codes 3, 4 and 5).
            ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(comb_Type, 3, lstr_Param);

            // Clears the heating result labels, which still hold the designer's sample text.
            reset_Heating_Result();
            // The volume list (code 7) and the emitter list (code 12) are filled while wb_InitFlg
            // is set, so the emitter handler does nothing yet.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(comboVolume, 7, lstr_Param);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(combo_Emitter, 12, lstr_Param);

            // Charts get their styles and axis titles now. Data is bound to them only when a
            // solution row is selected.
            this.Chart_Format();
            this.Chart_Format2();

            // Columns are built here with no rows, because both views are still null. OK_Button
            // later replaces the DataSource. The column names set here are the ones read by
            // disp_Heating_Result and DataGridView_VisibleColumn.
            this.DGV_format(dataGridViewEx1, g_dtV_OK);
            CM.set_dtg_Indr_Header(DisplayNo, 2, dataGridViewEx1);
            this.DGV_format(dataGridViewEx2, g_dtV_NG);
            CM.set_dtg_Indr_Header(DisplayNo, 2, dataGridViewEx2);

        }
        #endregion


        // フォームがアクティブになった時のイベント

        #region "Solution_Form_Activated"
        /// <summary>
        /// Solution_Form_Activatedイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void Solution_Form_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the window regains focus. The flag limits the saved
            // project display to the first activation.
            if (wb_InitFlg)
            {
                // Lets pending window messages, such as painting, run before the long display and
                // calculation in Disp_ATWInfo.
                Application.DoEvents();
                this.Disp_ATWInfo();

                wb_InitFlg = false;
                // Applies the emitter-dependent input limits once, after the saved values are shown.
                // A new project also takes the emitter's default water temperatures; a saved one
                // keeps the temperatures Disp_ATWInfo put in boxes 4 to 7.
                if (STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["ATW_ID"].ToString()) == 0)
                    combo_Emitter_SelectedIndexChanged(combo_Emitter, System.EventArgs.Empty);
                else
                    NumericTextBoxFormatatEmitterChange(gi_EmitterKind);
            }

            wb_InitFlg = false;
        }
        #endregion

        #region "Events処理"

        /// <summary>
        /// つのコンボボックス変更時のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void comb_PS_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 while the list is empty, and the stored ID is then left
            // unchanged.
            if (comb_PS.SelectedIndex >= 0)
            {
                gs_PS = ((DataRowView)comb_PS.SelectedItem)["ValueMember"].ToString();

            }

        }

        /// <summary>
        /// つのコンボボックス変更時のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void comb_Series_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comb_Series.SelectedIndex >= 0)
            {
                // The power supply list depends on both type and series, so gs_Type_ID must
                // already hold the current type. This is why Disp_ATWInfo selects the type before
                // the series.
                gs_Series_ID = ((DataRowView)comb_Series.SelectedItem)["ValueMember"].ToString();
                string[] lstr_Param = { gs_Type_ID, gs_Series_ID };
                ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(comb_PS, 5, lstr_Param);
            }
        }


        /// <summary>
        /// つのコンボボックス変更時のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void comb_Type_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comb_Type.SelectedIndex >= 0)
            {
                gs_Type_ID = ((DataRowView)comb_Type.SelectedItem)["ValueMember"].ToString();

                string[] lstr_Param = { gs_Type_ID };
                // When refilling the series list changes its selection,
                // comb_Series_SelectedIndexChanged runs and refills the power supply list in turn.
                ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(comb_Series, 4, lstr_Param);
                // The type also decides whether hot water can be chosen at all.
                this.Protect_DHW();
            }
        }



        /// <summary>
        /// 給湯タンクの表示
        /// </summary>
        private void Disp_DHW()
        {
            // Only a numeric saved TankID is looked up. Otherwise the tank lists keep their
            // current selection.
            if (ClsSTC_GLB.STC_GLB.Isnumeric(Utils._dtATWInfo.Rows[0]["TankID"].ToString()))
            {
                System.Data.DataTable ldt_Work_Tank = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Tank(Utils._dtATWInfo.Rows[0]["TankID"].ToString());
                if (ldt_Work_Tank.Rows.Count > 0)
                {
                    // Volume is set before tank type because the volume handler refills the tank
                    // type list. In the reverse order the refill would replace the type just
                    // chosen.
                    comboVolume.SelectedValue = STC_GLB.Cnvrt_Double(ldt_Work_Tank.Rows[0]["Tank_Volume"].ToString());
                    comboTankType.SelectedValue = STC_GLB.Cnvrt_int(0, ldt_Work_Tank.Rows[0]["TankType"].ToString());
                }

            }
        }

        /// <summary>
        /// A type whose DHW flag is 1 forces hot water to No and locks the group. Any other value
        /// unlocks the group and leaves the current choice. If the type has no row, the group is
        /// left as it is.
        /// </summary>
        private void Protect_DHW()
        {
            System.Data.DataTable ldt_Work_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Type(gs_Type_ID);
            if (ldt_Work_Type.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, ldt_Work_Type.Rows[0]["DHW"].ToString()) == 1)
                {
                    // Checking No also hides the tank group through RadioBtn34_CheckedChanged.
                    radioButton4.Checked = true;
                    groupBox2.Enabled = false;

                }
                else
                {
                    groupBox2.Enabled = true;
                }
            }
        }




        private void Monobloc_Item_Control()
        {

            gb_IsMonoblocType = false;

            if (gb_IsMonoblocType)
            {
                if (dataGridViewEx1.Columns["SCOP"] != null)
                {
                    dataGridViewEx1.Columns["SCOP"].Visible = false;
                    dataGridViewEx2.Columns["SCOP"].Visible = false;
                }
                this.label25.Visible = true;
                this.lbl_COP.Visible = false;

            }
            else
            {
                // SCOP columns are shown again only when heating is checked and the OK grid
                // already has its columns. With heating unchecked they stay as
                // DataGridView_VisibleColumn left them.
                if (checkBox1.Checked) {
                    if (dataGridViewEx1.Columns["SCOP"] != null)
                    {
                        dataGridViewEx1.Columns["SCOP"].Visible = true;
                        dataGridViewEx2.Columns["SCOP"].Visible = true;
                    }
                }
                this.label25.Visible = false;
                this.lbl_COP.Visible = true;
            }

        }



        /// <summary>
        /// つのコンボボックス変更時のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void comboVolume_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboVolume.SelectedIndex >= 0)
            {
                // The volume becomes the filter for the tank type list.
                // comboTankType_SelectedIndexChanged later pairs it with the tank type to find the
                // tank.
                gs_Tank_Volume = ((DataRowView)comboVolume.SelectedItem)["ValueMember"].ToString();
                string[] lstr_Param = { gs_Tank_Volume };
                ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(comboTankType, 6, lstr_Param);
            }

        }

        /// <summary>
        /// つのコンボボックス変更時のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void comboTankType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboTankType.SelectedIndex >= 0)
            {
                string ls_TankTypeNo = ((DataRowView)comboTankType.SelectedItem)["ValueMember"].ToString();

                // Finds the tank by type and volume. With no match, gs_TankID and the model label
                // keep their previous values.
                System.Data.DataTable ldt_Work_Tank = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Tank(ls_TankTypeNo, gs_Tank_Volume);
                if (ldt_Work_Tank.Rows.Count > 0)
                {
                    gs_TankID = ldt_Work_Tank.Rows[0]["TankID"].ToString();
                    string ls_TankName = "";
                    // The Brand preference picks which of three name columns is shown: one value
                    // reads TankName_F, another TankName_G, and any other value TankName_X.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)GC.iBrand.PELVITIA)
                    {
                        ls_TankName = ldt_Work_Tank.Rows[0]["TankName_F"].ToString();
                    }
                    else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)GC.iBrand.PELVITIA_General)
                    {
                        ls_TankName = ldt_Work_Tank.Rows[0]["TankName_G"].ToString();
                    }
                    else
                    {
                        ls_TankName = ldt_Work_Tank.Rows[0]["TankName_X"].ToString();
                    }
                    lbl_TankModel.Text = ls_TankName;
                }


            }

        }

        /// <summary>
        /// つのコンボボックス変更時のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void combo_Emitter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignored during the first display. Activated calls this handler once afterwards for a
            // new project.
            if (wb_InitFlg) return;

            if (combo_Emitter.SelectedIndex >= 0)
            {
                gi_EmitterKind = STC_GLB.Cnvrt_int(0, ((DataRowView)combo_Emitter.SelectedItem)["ValueMember"].ToString());
                // Written to the shared row at once, so the emitter choice is in the project row
                // before OK is pressed.
                Utils._dtATWInfo.Rows[0]["Emitter"] = gi_EmitterKind;
               // The limits are switched first. Then the emitter's default temperatures replace
               // boxes 4 to 7, with 6 and 7 blanked for heating only.
               NumericTextBoxFormatatEmitterChange(gi_EmitterKind);
               disp_Default_HeatingWatertemp(gi_EmitterKind);

            }

        }


        #endregion


        // 外部フォームからのイベントを受けるメソッド

        #region "FormClosingProsess"
        public void FormClosingProsess()
        {
            // Called from outside this form. Captures both charts, as currently drawn, as bitmaps
            // into Utils._Chart_H and Utils._Chart_C.
            Utils._Chart_H = this.c1Chart1.GetImage(System.Drawing.Imaging.ImageFormat.Bmp);
            Utils._Chart_C = this.c1Chart2.GetImage(System.Drawing.Imaging.ImageFormat.Bmp);
        }
        #endregion

        #region　"Disp_ATWInfo"
        /// <summary>
        /// ATW_ID 0 marks a project with no chosen combination, and such a project gets defaults.
        /// Otherwise each control is set from the saved row in the order the cascading list
        /// handlers need. The OK calculation is then rerun so the saved combination can be selected
        /// again.
        /// </summary>
        private void Disp_ATWInfo()
        {
            if (STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["ATW_ID"].ToString()) == 0)
                disp_default_Solution();
            else
            {

                // Application "1" means Heating pump. Any other value, including empty, means
                // Heating Only, matching what set_ATWInfo writes.
                if (Utils._dtATWInfo.Rows[0]["Application"].ToString() == "1")
                {
                    RadioBtn(2).Checked = true;
                }
                else
                {
                    RadioBtn(1).Checked = true;
                }

                // A saved ID that converts to 0 leaves the list selection unchanged.
                if (STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["Type_ID"].ToString()) != 0)
                {
                    comb_Type.SelectedValue = STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["Type_ID"].ToString());

                }
                if (STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["Series_ID"].ToString()) != 0)
                {
                    comb_Series.SelectedValue = STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["Series_ID"].ToString());

                }

                if (Utils._dtATWInfo.Rows[0]["PS"].ToString() != "")
                {
                    comb_PS.SelectedValue = Utils._dtATWInfo.Rows[0]["PS"].ToString();
                }

                if (Utils._dtATWInfo.Rows[0]["DHW"].ToString()=="1")
                {
                    RadioBtn(3).Checked = true;
                    // The saved tank is remembered before Disp_DHW changes the lists.
                    // TankOption_Control can then remove that tank's options if a different tank
                    // is picked.
                    gs_prvTankID = Utils._dtATWInfo.Rows[0]["TankID"].ToString();
                    this.Disp_DHW();
                }
                else
                {
                    gs_prvTankID = "";
                    RadioBtn(4).Checked = true; 
                }


                // Stored values are in standard units. The UC CnvertAct calls turn them into the
                // preference units shown in the boxes.
                NumericTextBox(1).Text = UC.CnvertActSurface(STC_GLB.Cnvrt_Double(Utils._dtATWInfo.Rows[0]["Surface"].ToString()));
                NumericTextBox(2).Text = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(Utils._dtATWInfo.Rows[0]["ReqHC"].ToString()));
                NumericTextBox(3).Text = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(Utils._dtATWInfo.Rows[0]["ReqTC"].ToString()));

                gi_EmitterKind = STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["Emitter"].ToString());
                // Selecting the emitter here does not load its default temperatures, because
                // wb_InitFlg is still true. Boxes 4 to 7 are filled from the saved row next.
                combo_Emitter.SelectedValue = gi_EmitterKind;

                NumericTextBox(4).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtATWInfo.Rows[0]["FTH_Low"].ToString()));
                NumericTextBox(5).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtATWInfo.Rows[0]["FTH_High"].ToString()));
                NumericTextBox(6).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtATWInfo.Rows[0]["FTC_Low"].ToString()));
                NumericTextBox(7).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtATWInfo.Rows[0]["FTC_High"].ToString()));
                

                // Runs the full OK calculation and reselects the saved combination in the OK grid.
                Select_ATWIDatDataGView();

            }
        }

        private void Select_ATWIDatDataGView()
        {
            int li_ATW_ID = STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["ATW_ID"].ToString());
            if (li_ATW_ID > 0)
            {

                // Calls the OK handler directly. It validates, recalculates, rebinds both grids
                // and writes the inputs back to the project row.
                this.button_Click(button2, System.EventArgs.Empty);

                // Setting CurrentCell on the full-row OK grid selects that row and raises
                // SelectionChanged, which draws the charts and fills the labels. The loop does not
                // stop at a match, so if an ID appears twice the last row wins. If the ID is not
                // among the OK rows, the selection is not changed here.
                for (int i=0; i < dataGridViewEx1.Rows.Count; i++)
                {
                    if (STC_GLB.Cnvrt_int(0, dataGridViewEx1.Rows[i].Cells["ATW_ID"].Value.ToString()) == li_ATW_ID)
                    {
                        dataGridViewEx1.CurrentCell = dataGridViewEx1.Rows[i].Cells["OutDR_Name"];
                    }

                }
            }
        }


        private void disp_default_Solution()
        {
            // Defaults are applied only when no type was saved either. A project with a type but
            // no combination keeps its controls as they are.
            if (STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["Type_ID"].ToString()) == 0)
            {
                // Selects heating only and no hot water. These checks raise the radio handlers,
                // which disable the cooling boxes and hide the tank group.
                RadioBtn(1).Checked = true;
                RadioBtn(4).Checked = true;
                if (combo_Emitter != null)
                    combo_Emitter.SelectedValue = 1;

                // Loads the town defaults for surface and for required heating and cooling
                // capacity. The cooling value is blanked next when heating only is selected.
                System.Data.DataTable ldt_town = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Town(Utils._dtATWInfo.Rows[0]["Country_Code"].ToString(),
                                                                                Utils._dtATWInfo.Rows[0]["Town_Code"].ToString());
                if (ldt_town.Rows.Count > 0)
                {
                    NumericTextBox(1).Text = UC.CnvertActSurface(STC_GLB.Cnvrt_Double(ldt_town.Rows[0]["Surface"].ToString()));
                    NumericTextBox(2).Text = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(ldt_town.Rows[0]["ReqHC"].ToString()));
                    NumericTextBox(3).Text = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(ldt_town.Rows[0]["ReqTC"].ToString()));
                }
                if (RadioBtn(1).Checked)
                {
                    NumericTextBox(3).Text = "";

                }
                // Takes the emitter from the list's current item, set to value 1 just above, and
                // loads that emitter's default water temperatures.
                gi_EmitterKind = STC_GLB.Cnvrt_int(0, ((DataRowView)combo_Emitter.SelectedItem)["ValueMember"].ToString());
               disp_Default_HeatingWatertemp(gi_EmitterKind);

            }
        }


        private void disp_Default_HeatingWatertemp(int pi_Emitter_Kind)
        {
            // Loads all four default water temperatures for the emitter kind; with no row, the
            // boxes keep their values. Heating only then blanks the cooling pair.
            System.Data.DataTable ltbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HotWater_DefaultTemp(pi_Emitter_Kind);
            if (ltbl.Rows.Count > 0)
            {
                NumericTextBox(4).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTH_Low"].ToString()));
                NumericTextBox(5).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTH_High"].ToString()));
                NumericTextBox(6).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTC_Low"].ToString()));
                NumericTextBox(7).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTC_High"].ToString()));
            }
            if (RadioBtn(1).Checked)
            {
                NumericTextBox(6).Text = "";
                NumericTextBox(7).Text = "";
            }
        }


        private void disp_Default_HeatingWatertemp_4Series()
        {
            System.Data.DataTable ltbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(gs_Series_ID);
            if (ltbl.Rows.Count > 0)
            {
                double ld_Val = 0;
                bool lb_Flg = false;

                if (NumericTextBox(4).Text == "") lb_Flg = true;
                else
                {
                    ld_Val = STC_GLB.Cnvrt_Double(NumericTextBox(4).Text);
                    if (ld_Val > (double)NumericTextBox(4).MaxValue || ld_Val < (double)NumericTextBox(4).MinValue) lb_Flg = true;
                }
                if (lb_Flg) NumericTextBox(4).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTH_Low"].ToString()));

                lb_Flg = false;
                if (NumericTextBox(5).Text == "") lb_Flg = true;
                else
                {
                    ld_Val = STC_GLB.Cnvrt_Double(NumericTextBox(5).Text);
                    if (ld_Val > (double)NumericTextBox(5).MaxValue || ld_Val < (double)NumericTextBox(5).MinValue) lb_Flg = true;
                }
                if (lb_Flg) NumericTextBox(5).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTH_High"].ToString()));

                lb_Flg = false;
                if (NumericTextBox(6).Text == "") lb_Flg = true;
                else
                {
                    ld_Val = STC_GLB.Cnvrt_Double(NumericTextBox(6).Text);
                    if (ld_Val > (double)NumericTextBox(6).MaxValue || ld_Val < (double)NumericTextBox(6).MinValue) lb_Flg = true;
                }
                if (lb_Flg) NumericTextBox(6).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTC_Low"].ToString()));

                lb_Flg = false;
                if (NumericTextBox(7).Text == "") lb_Flg = true;
                else
                {
                    ld_Val = STC_GLB.Cnvrt_Double(NumericTextBox(7).Text);
                    if (ld_Val > (double)NumericTextBox(7).MaxValue || ld_Val < (double)NumericTextBox(7).MinValue) lb_Flg = true;
                }
                if (lb_Flg) NumericTextBox(7).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTC_High"].ToString()));

            }
            if (RadioBtn(1).Checked)
            {
                NumericTextBox(6).Text = "";
                NumericTextBox(7).Text = "";
            }
        }
        /// <summary>
        /// Runs on every Application switch. Heating only blanks the cooling temperatures. Heating
        /// pump reloads the town's required cooling capacity into box 3 and refills boxes 6 and 7
        /// from the series defaults, but only where they are empty or outside the box's current
        /// MinValue to MaxValue range.
        /// </summary>
        private void disp_Default_CoolingWatertemp()
        {
            if (RadioBtn(1).Checked)
            {
                NumericTextBox(6).Text = "";
                NumericTextBox(7).Text = "";

            }
            else
            {
                // When the town row exists, box 3 is replaced by the town value even if the user
                // had typed one.
                System.Data.DataTable ldt_town = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Town(Utils._dtATWInfo.Rows[0]["Country_Code"].ToString(),
                                                                                Utils._dtATWInfo.Rows[0]["Town_Code"].ToString());
                if (ldt_town.Rows.Count > 0)
                {
                    NumericTextBox(3).Text = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(ldt_town.Rows[0]["ReqTC"].ToString()));

                }
                System.Data.DataTable ltbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(gs_Series_ID);
                if (ltbl.Rows.Count > 0)
                {
                    double ld_Val = 0;
                    bool lb_Flg = false;

                    // Example: with box 6 limits of 5 to 25, a value of 30 or an empty box is
                    // replaced by the series FTC_Low, while 18 is kept.
                    if (NumericTextBox(6).Text == "") lb_Flg = true;
                    else
                    {
                        ld_Val = STC_GLB.Cnvrt_Double(NumericTextBox(6).Text);
                        if (ld_Val > (double)NumericTextBox(6).MaxValue || ld_Val < (double)NumericTextBox(6).MinValue) lb_Flg = true;
                    }
                    if (lb_Flg) NumericTextBox(6).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTC_Low"].ToString()));

                    lb_Flg = false;
                    if (NumericTextBox(7).Text == "") lb_Flg = true;
                    else
                    {
                        ld_Val = STC_GLB.Cnvrt_Double(NumericTextBox(7).Text);
                        if (ld_Val > (double)NumericTextBox(7).MaxValue || ld_Val < (double)NumericTextBox(7).MinValue) lb_Flg = true;
                    }
                    if (lb_Flg) NumericTextBox(7).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(ltbl.Rows[0]["FTC_High"].ToString()));

                }
            }
        }

        #endregion

        #region "set_ATWInfo"
        /// <summary>
        /// Copies the form's state into the shared project row, converting box text back to
        /// standard units with the UC CnvertStd calls. It runs after every OK press.
        /// </summary>
        private void set_ATWInfo()
        {
            if (RadioBtn(2).Checked)
                Utils._dtATWInfo.Rows[0]["Application"] = 1;
            else
                Utils._dtATWInfo.Rows[0]["Application"] = 0;

            Utils._dtATWInfo.Rows[0]["Type_ID"] = STC_GLB.Cnvrt_int(0, gs_Type_ID);
            Utils._dtATWInfo.Rows[0]["Series_ID"] = STC_GLB.Cnvrt_int(0, gs_Series_ID);
            Utils._dtATWInfo.Rows[0]["PS"] = gs_PS;
            // With hot water, TankID is the tank last found from volume and type. Without hot
            // water it is stored as 0, which set_TankOptionNos treats as no tank.
            if (RadioBtn(3).Checked)
            {
                Utils._dtATWInfo.Rows[0]["DHW"] = 1;
                Utils._dtATWInfo.Rows[0]["TankID"] = gs_TankID;
            }
            else
            {
                Utils._dtATWInfo.Rows[0]["DHW"] = 0;
                Utils._dtATWInfo.Rows[0]["TankID"] = 0;
            }
            // Adds or removes the controller rows for tank options to match the hot water choice
            // just stored.
            TankOption_Control();

            Utils._dtATWInfo.Rows[0]["Surface"] = UC.CnvertStdSurface(NumericTextBox(1).Text);
            Utils._dtATWInfo.Rows[0]["ReqHC"] = UC.CnvertStdCapacity(NumericTextBox(2).Text);
            // Heating-only projects store DBNull for the cooling capacity and both cooling
            // temperatures.
            if (RadioBtn(1).Checked)
                Utils._dtATWInfo.Rows[0]["ReqTC"] = System.DBNull.Value;
            else
                Utils._dtATWInfo.Rows[0]["ReqTC"] = UC.CnvertStdCapacity(NumericTextBox(3).Text);

            Utils._dtATWInfo.Rows[0]["Emitter"] = gi_EmitterKind;

            Utils._dtATWInfo.Rows[0]["FTH_Low"] = UC.CnvertStdTemperature(NumericTextBox(4).Text);
            Utils._dtATWInfo.Rows[0]["FTH_High"] = UC.CnvertStdTemperature(NumericTextBox(5).Text);
            if (RadioBtn(1).Checked)
            {
                Utils._dtATWInfo.Rows[0]["FTC_Low"] = System.DBNull.Value;
                Utils._dtATWInfo.Rows[0]["FTC_High"] = System.DBNull.Value;
            }
            else
            {
                Utils._dtATWInfo.Rows[0]["FTC_Low"] = UC.CnvertStdTemperature(NumericTextBox(6).Text);
                Utils._dtATWInfo.Rows[0]["FTC_High"] = UC.CnvertStdTemperature(NumericTextBox(7).Text);
            }
            // Stores the selected combination, if there is one, together with its outdoor and
            // hydraulic units.
            set_ATW_ID();


        }
        private void set_ATW_ID()
        {
            // gs_ATW_ID is empty until a row of the OK grid has been selected, and the project
            // then keeps its previous combination.
            if (gs_ATW_ID == "") return;
            Utils._dtATWInfo.Rows[0]["ATW_ID"] = STC_GLB.Cnvrt_int(0, gs_ATW_ID);

            // Looks up the outdoor and hydraulic unit of the combination. If none is found, only
            // ATW_ID changes.
            System.Data.DataTable ltbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_ATWComb(gs_ATW_ID);
            if (ltbl.Rows.Count > 0)
            {
                TankOption_Control();
                Utils._dtATWInfo.Rows[0]["Outdoor_ID"] = ltbl.Rows[0]["Outdoor_ID"];
                Utils._dtATWInfo.Rows[0]["Hydraulic_ID"] = ltbl.Rows[0]["Hydraulic_ID"];
                // Called with the new outdoor ID after it is stored in the project row.
                DA.Delete_Controller_NotMatched_Outdoor(Utils._dtATWInfo.Rows[0]["Outdoor_ID"].ToString());
            }
        }

        #endregion

        #region "check_Data"
        /// <summary>
        /// Checks only that the required boxes are not blank, in screen order. The first blank box
        /// shows its message, takes focus and ends the check with false. Ranges are left to each
        /// box's own limits and to Check_FTTempHiLow. Cooling capacity and cooling temperatures are
        /// required only for Heating pump.
        /// </summary>
        private bool Check_InputData()
        {
            string ls_Message;


            if (NumericTextBox(1).Text.Trim() == "")
            {
                ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(149);
                Utils.ShowErrorMessage(ErrorMessageType.CheckInputData, new string[] { ls_Message });
                NumericTextBox(1).Focus();
                return false;
            }

            if (NumericTextBox(2).Text.Trim() == "")
            {
                ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(152);
                Utils.ShowErrorMessage(ErrorMessageType.CheckInputData, new string[] { ls_Message });
                NumericTextBox(2).Focus();
                return false;
            }

            if (RadioBtn(2).Checked)
            {
                if (NumericTextBox(3).Text.Trim() == "")
                {
                    ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(152);
                    Utils.ShowErrorMessage(ErrorMessageType.CheckInputData, new string[] { ls_Message });
                    NumericTextBox(3).Focus();
                    return false;
                }
            }

            if (NumericTextBox(4).Text.Trim() == "")
            {
                ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(153);
                Utils.ShowErrorMessage(ErrorMessageType.CheckInputData, new string[] { ls_Message });
                NumericTextBox(4).Focus();
                return false;
            }
            if (NumericTextBox(5).Text.Trim() == "")
            {
                ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(153);
                Utils.ShowErrorMessage(ErrorMessageType.CheckInputData, new string[] { ls_Message });
                NumericTextBox(5).Focus();
                return false;
            }
            if (RadioBtn(2).Checked)
            {
                if (NumericTextBox(6).Text.Trim() == "")
                {
                    ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(153);
                    Utils.ShowErrorMessage(ErrorMessageType.CheckInputData, new string[] { ls_Message });
                    NumericTextBox(6).Focus();
                    return false;
                }

                if (NumericTextBox(7).Text.Trim() == "")
                {
                    ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(153);
                    Utils.ShowErrorMessage(ErrorMessageType.CheckInputData, new string[] { ls_Message });
                    NumericTextBox(7).Focus();
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region "Make_Load_Capacity"
        /// <summary>
        /// Passes the design inputs to ATW as box text and preference text, builds the heating load
        /// table, and shares it through Utils._dtHeatingLoad. The ZLH_Temp preference also becomes
        /// the heating chart's upper X bound.
        /// </summary>
        private void make_HeatingLoad()
        {
            ATW.Outside_TempMin = gs_Outside_TempMin;
            ATW.ReqiredHCapa = NumericTextBox(2).Text;
            ATW.WaterTempMax = NumericTextBox(5).Text;
            ATW.WaterTempMin = NumericTextBox(4).Text;
            ATW.ZeroLoad_Outside_Temp_H = Utils._dtPrefernce.Rows[0]["ZLH_Temp"].ToString();
            ATW.NightSetback_Temp_H = Utils._dtPrefernce.Rows[0]["NightSetback_Temp_Heet"].ToString();
            ATW.Make_HeatingLoad_Capa();

            Utils._dtHeatingLoad = ATW.HeatingLoadTable;
        }

        /// <summary>
        /// Cooling counterpart of make_HeatingLoad. Box 6 is the minimum and box 7 the maximum
        /// cooling water temperature, and the result is shared through Utils._dtCoolingLoad.
        /// </summary>
        private void make_CoolingLoad()
        {
            ATW.Outside_TempMax = gs_Outside_TempMax;
            ATW.ReqiredCCapa = NumericTextBox(3).Text;
            ATW.WaterTempMax_Cooling = NumericTextBox(7).Text;
            ATW.WaterTempMin_Cooling = NumericTextBox(6).Text;

            ATW.ZeroLoad_Outside_Temp_C = Utils._dtPrefernce.Rows[0]["ZLC_Temp"].ToString();
            ATW.NightSetback_Temp_C = Utils._dtPrefernce.Rows[0]["NightSetback_Temp_Cool"].ToString();

            ATW.Make_CoolingLoad_Capa();

            Utils._dtCoolingLoad = ATW.CoolingLoadTable;
        }


        #endregion


        #region "Calc_Indoor_Output"
        private void Calc_HP_HCapacity()
        {
            // Reset before the loop. Each outdoor unit row for the current type, series and power
            // supply is handed to ATW, and the combined table is read back once at the end.
            ATW.HP_HcapaTbl = null;
            System.Data.DataTable ltbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Outdoor(gs_Type_ID, gs_Series_ID, gs_PS);
            foreach (System.Data.DataRow lrow in ltbl.Rows)
            {
                // A MinTbl_H of 1 selects the _Min table builder for that unit. Any other value,
                // including blank, selects the normal builder.
                if (STC_GLB.Cnvrt_int(0, lrow["MinTbl_H"].ToString()) == 1)
                    ATW.Make_HP_HCapaTable_Min(lrow["Outdoor_ID"].ToString(), lrow["ATW_ID"].ToString());
                else
                    ATW.Make_HP_HCapaTable(lrow["Outdoor_ID"].ToString(), lrow["ATW_ID"].ToString());
            }

            gdt_HP_HCapa = ATW.HP_HcapaTbl;
        }


        private void Calc_HP_CCapacity()
        {
            ATW.HP_CcapaTbl = null;
            System.Data.DataTable ltbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Outdoor(gs_Type_ID, gs_Series_ID, gs_PS);
            foreach (System.Data.DataRow lrow in ltbl.Rows)
            {
                // The same choice as in Calc_HP_HCapacity, made by the MinTbl_C flag.
                if (STC_GLB.Cnvrt_int(0, lrow["MinTbl_C"].ToString()) == 1)
                    ATW.Make_HP_CCapaTable_Min(lrow["Outdoor_ID"].ToString(), lrow["ATW_ID"].ToString());
                else
                    ATW.Make_HP_CCapaTable(lrow["Outdoor_ID"].ToString(), lrow["ATW_ID"].ToString());
            }

            gdt_HP_CCapa = ATW.HP_CcapaTbl;
        }



        private void Calc_RunningLoad()
        {
            ATW.Calc_RunningLoad();
            gdt_AddnalHCapa = ATW.Addtional_HCapacity;
        }

        private void Calc_RunningLoad_C()
        {
           ATW.Calc_RunningLoad_C();
            gdt_AddnalCCapa = ATW.Addtional_CCapacity;
        }

        /// <summary>
        /// Combines the results held in ATW into the single table that both grids show.
        /// </summary>
        private void Make_SolutionTable()
        {
            ATW.Make_SolutionTable();
            gdt_TotalCapa = ATW.TotalCapacity;
        }
        #endregion

        #region "Result"
        /// <summary>
        /// Needs a selected OK row, which dataGridViewEx1_SelectionChanged checks for before
        /// calling. Heating labels come from that row's SCOP cell and its hidden Ht_Load and
        /// Hter_Hr cells. Cooling labels come from EnCost_C and AnEER of the same row.
        /// </summary>
        private void disp_Heating_Result()
        {
            lbl_COP.Text = dataGridViewEx1.SelectedRows[0].Cells["SCOP"].Value.ToString();

            double ld_Load = STC_GLB.Cnvrt_Double(dataGridViewEx1.SelectedRows[0].Cells["Ht_Load"].Value.ToString());
            lbl_ENG.Text = UC.CnvertActEnergy(ld_Load) + " " + UC.get_dspUnitEnergy();

            double ld_Hrs = STC_GLB.Cnvrt_Double(dataGridViewEx1.SelectedRows[0].Cells["Hter_Hr"].Value.ToString());
            lbl_Hur.Text = Utils.RoundNumber(ld_Hrs, 1) + " Hr";

            // Design point: the town's minimum outside temperature over the required heating
            // capacity as typed, for example "-10 C/ 8 kW" when those are the preference units.
            lbl_CAP.Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(gs_Outside_TempMin)) + " " +  UC.get_dspUnitTemp() +  "/ "   + NumericTextBox(2).Text + " "  +  UC.get_dspUnitCapa();
            // Balance point where heat pump capacity first meets the load. It is also kept in
            // Utils._BalanceVal, still in standard units.
            double[] ld_Balance = get_ReqCapaVsHPCapa();
            lbl_point.Text = UC.CnvertActTemperature(ld_Balance[0]) + " " + UC.get_dspUnitTemp() + "/ " + UC.CnvertActEnergy(ld_Balance[1]) + " " + UC.get_dspUnitEnergy();

            Utils._BalanceVal[0] = ld_Balance[0];
            Utils._BalanceVal[1] = ld_Balance[1];



            lbl_CoolPower.Text = dataGridViewEx1.SelectedRows[0].Cells["EnCost_C"].Value.ToString() + " " + UC.CurrentCurrency();
            lbl_AnEer.Text = dataGridViewEx1.SelectedRows[0].Cells["AnEER"].Value.ToString();
            // The cooling design point is the town's maximum temperature over box 3. For heating
            // only, box 3 is blank.
            lbl_CoolMinTmp.Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(gs_Outside_TempMax)) + " " + UC.get_dspUnitTemp() + " / " + NumericTextBox(3).Text + " " + UC.get_dspUnitCapa();

        }

        private void Keeping_TotalCapa()
        {
            // DataRowCollection.Find needs a primary key, so ATW_ID is set as the key on each
            // call. Find returns null when the ID is not in the table.
            this.gdt_TotalCapa.PrimaryKey = new DataColumn[] { this.gdt_TotalCapa.Columns["ATW_ID"] };
            Utils._dtRowTotalCapa = this.gdt_TotalCapa.Rows.Find(gs_ATW_ID);
        }


        /// <summary>
        /// Clears only the heating result labels. The cooling labels keep their last text until the
        /// next row selection.
        /// </summary>
        private void reset_Heating_Result()
        {
            lbl_COP.Text = "";
            lbl_ENG.Text = "";
            lbl_Hur.Text = "";
            lbl_CAP.Text = "";
            lbl_point.Text = "";
        }



        private double[] get_ReqCapaVsHPCapa()
        {
            double[] ld_Val = new double[2];
            // Keeps only the selected combination's rows, ordered from the coldest outside
            // temperature upward.
            System.Data.DataView ldtV = new DataView(gdt_HP_HCapa);
            ldtV.RowFilter = string.Format("ATW_ID = {0}", Utils.StringAdd(gs_ATW_ID));
            ldtV.Sort = "OutTemp";


            for (int i = 0; i < ldtV.Count; i++)
            {
                // A positive difference means the load exceeds heat pump capacity at that
                // temperature.
                double ld_Dif1 = STC_GLB.Cnvrt_Double(ldtV[i]["HLoad"].ToString()) - STC_GLB.Cnvrt_Double(ldtV[i]["HCapa"].ToString());

                // If capacity already covers the load at the coldest point, that point is the
                // answer.
                if (i == 0)
                {
                    if (ld_Dif1 <= 0)
                    {
                        ld_Val[0] = STC_GLB.Cnvrt_Double(ldtV[i]["OutTemp"].ToString());
                        ld_Val[1] = STC_GLB.Cnvrt_Double(ldtV[i]["HLoad"].ToString());
                        break;
                    }
                }

                if (i + 1 < ldtV.Count)
                {
                    double ld_Dif2 = STC_GLB.Cnvrt_Double(ldtV[i + 1]["HLoad"].ToString()) - STC_GLB.Cnvrt_Double(ldtV[i + 1]["HCapa"].ToString());
                    // An exact match at either point of the pair is returned as it is.
                    if (ld_Dif1 == 0)
                    {
                        ld_Val[0] = STC_GLB.Cnvrt_Double(ldtV[i]["OutTemp"].ToString());
                        ld_Val[1] = STC_GLB.Cnvrt_Double(ldtV[i]["HLoad"].ToString());
                        break;
                    }
                    if (ld_Dif2 == 0)
                    {
                        ld_Val[0] = STC_GLB.Cnvrt_Double(ldtV[i + 1]["OutTemp"].ToString());
                        ld_Val[1] = STC_GLB.Cnvrt_Double(ldtV[i + 1]["HLoad"].ToString());
                        break;
                    }

                    // Example: a row at -10 with load 8 and capacity 6 (difference 2) and a row at
                    // -5 with load 6 and capacity 7 (difference -1) straddle the balance, so the
                    // detail search runs between them. Taking LineApproximation as the line
                    // through both points, load falls 0.4 and capacity rises 0.2 per degree. The
                    // first 0.1 step where load is not above capacity is -6.6, with load 6.64 and
                    // capacity 6.68.
                    if (ld_Dif1 > 0 && ld_Dif2 < 0)
                    {
                        ld_Val = get_ReqCapaVsHPCapa_Detail(STC_GLB.Cnvrt_Double(ldtV[i]["OutTemp"].ToString()), STC_GLB.Cnvrt_Double(ldtV[i + 1]["OutTemp"].ToString()),
                                                  STC_GLB.Cnvrt_Double(ldtV[i]["HLoad"].ToString()), STC_GLB.Cnvrt_Double(ldtV[i + 1]["HLoad"].ToString()),
                                                  STC_GLB.Cnvrt_Double(ldtV[i]["HCapa"].ToString()), STC_GLB.Cnvrt_Double(ldtV[i + 1]["HCapa"].ToString()));
                        break;

                    }

                }
                else
                {
                    // When the last row is reached without a crossing, its temperature and load
                    // are returned.
                    ld_Val[0] = STC_GLB.Cnvrt_Double(ldtV[i]["OutTemp"].ToString());
                    ld_Val[1] = STC_GLB.Cnvrt_Double(ldtV[i]["HLoad"].ToString());
                    break;
                }


            }

            // An empty view returns 0 and 0.
            return ld_Val;
        }
        /// <summary>
        /// Walks from the colder point toward the warmer one, staying strictly below it. Returns
        /// the first step where the interpolated load is not above capacity, with the temperature
        /// rounded to one decimal and the capacity formatted to the standard capacity digits. If no
        /// such step is found, it returns 0 and 0.
        /// </summary>
        private double[] get_ReqCapaVsHPCapa_Detail(double pd_OutTemp0, double pd_OutTemp1, double pd_HLoad0, double pd_HLoad1, double pd_HCapa0, double pd_HCapa1)
        {
            double[] ld_Val = new double[2];

            // The 0.1 step is in stored temperature units and sets the resolution of the balance
            // temperature.
            double ld_Add = 0.1;
            for (double ld_temp = pd_OutTemp0 + ld_Add; ld_temp < pd_OutTemp1; ld_temp += ld_Add)
            {
                double ld_Load = STC_GLB.LineApproximation(pd_OutTemp0, pd_OutTemp1, pd_HLoad0, pd_HLoad1, ld_temp);
                double ld_Capa = STC_GLB.LineApproximation(pd_OutTemp0, pd_OutTemp1, pd_HCapa0, pd_HCapa1, ld_temp);
                if (ld_Load <= ld_Capa)
                {
                    ld_Val[0] = Utils.RoundNumber(ld_temp, 1);
                    ld_Val[1] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_Capa);
                    break;

                }
            }
            return ld_Val;

        }

        #endregion

        #region "DataGridView"
        /// <summary>
        /// Builds every column by hand, each with a DataPropertyName matching the solution table.
        /// The names used elsewhere (ATW_ID, OutDR_Name, SCOP, Ht_Load, Hter_Hr, EnCost_C, AnEER)
        /// must stay as written here. The x-prefixed columns hold display values, while
        /// make_Sort_String sorts on the unprefixed columns.
        /// </summary>
        private void DGV_format(DataGridViewEx p_dtgView, System.Data.DataView pdtV)
        {
            p_dtgView.MultiSelect = false;
            // The OK grid shows its selected row in pale yellow. The NG grid uses the cell back
            // colour, so selecting a row there shows no highlight. AutoFocusOut is turned off only
            // for the OK grid.
            if (p_dtgView == dataGridViewEx1)
            {
                p_dtgView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                p_dtgView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 153);
                p_dtgView.DefaultCellStyle.SelectionForeColor = Color.Black;
                p_dtgView.AutoFocusOut = false;
            }
            else
            {
                p_dtgView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                p_dtgView.DefaultCellStyle.SelectionBackColor = p_dtgView.DefaultCellStyle.BackColor;
                p_dtgView.DefaultCellStyle.SelectionForeColor = Color.Black;
            }

            //行高さ調整
            p_dtgView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            p_dtgView.AllowUserToResizeColumns = true;

            //ヘッダ作成

            DataGridViewTextBoxColumn ldgvcel = new DataGridViewTextBoxColumn();
            // Hidden key column. SelectionChanged and Select_ATWIDatDataGView read ATW_ID from it.
            ldgvcel.DataPropertyName = "ATW_ID";
            ldgvcel.Name = "ATW_ID";
            ldgvcel.HeaderText = "ID";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ldgvcel.ReadOnly = true;
            ldgvcel.Visible = false;
            ldgvcel.Width = 20;
            p_dtgView.Columns.Add(ldgvcel);


            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "OutDR_Name";
            ldgvcel.Name = "OutDR_Name";
            ldgvcel.HeaderText = "Outdoor";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 90;
            p_dtgView.Columns.Add(ldgvcel);


            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "INDR_Name";
            ldgvcel.Name = "INDR_Name";
            ldgvcel.HeaderText = "Indoor";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 90;
            p_dtgView.Columns.Add(ldgvcel);

            //-----Heating

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "HP_H";
            ldgvcel.Name = "HP_H";
            ldgvcel.HeaderText = "H %HP";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 70;
            p_dtgView.Columns.Add(ldgvcel);

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "BHU";
            ldgvcel.Name = "BHU";
            ldgvcel.HeaderText = "H %BHU";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 75;
            p_dtgView.Columns.Add(ldgvcel);



            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "xEnCus_H";
            ldgvcel.Name = "xEnCus_H";
            ldgvcel.HeaderText = "H EnCus\n" + "(" + UC.get_dspUnitEnergy() + ")";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 75;
            p_dtgView.Columns.Add(ldgvcel);


            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "EnCost_H";
            ldgvcel.Name = "EnCost_H";
            ldgvcel.HeaderText = "H EnCost\n" + "(" + UC.CurrentCurrency() + ")";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 80;
            p_dtgView.Columns.Add(ldgvcel);

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "xSpCap_H";
            ldgvcel.Name = "xSpCap_H";
            ldgvcel.HeaderText = "H SpCap\n" + "(" + UC.get_dspUnitCapa() + ")";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 80;
            p_dtgView.Columns.Add(ldgvcel);

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "SCOP";
            ldgvcel.Name = "SCOP";
            ldgvcel.HeaderText = "SCOP";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 70;
            p_dtgView.Columns.Add(ldgvcel);



            //-----Cooling

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "HP_C";
            ldgvcel.Name = "HP_C";
            ldgvcel.HeaderText = "C %HP";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 70;
            p_dtgView.Columns.Add(ldgvcel);

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "xEnCus_C";
            ldgvcel.Name = "xEnCus_C";
            ldgvcel.HeaderText = "C EnCus\n" + "(" + UC.get_dspUnitEnergy() + ")";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 75;
            p_dtgView.Columns.Add(ldgvcel);


            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "EnCost_C";
            ldgvcel.Name = "EnCost_C";
            ldgvcel.HeaderText = "C EnCost\n" + "(" + UC.CurrentCurrency() + ")";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 80;
            p_dtgView.Columns.Add(ldgvcel);

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "xSpCap_C";
            ldgvcel.Name = "xSpCap_C";
            ldgvcel.HeaderText = "C SpCap\n" + "(" + UC.get_dspUnitCapa() + ")";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 80;
            p_dtgView.Columns.Add(ldgvcel);

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "AnEER";
            ldgvcel.Name = "AnEER";
            ldgvcel.HeaderText = "AnEER";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Width = 70;
            p_dtgView.Columns.Add(ldgvcel);

 

            // Hidden heating energy load and heater hours, read by disp_Heating_Result for the
            // result labels.
            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "Ht_Load";
            ldgvcel.Name = "Ht_Load";
            ldgvcel.HeaderText = "Ht_Load";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Visible = false;
            ldgvcel.Width = 50;
            p_dtgView.Columns.Add(ldgvcel);

            ldgvcel = new DataGridViewTextBoxColumn();
            ldgvcel.DataPropertyName = "Hter_Hr";
            ldgvcel.Name = "Hter_Hr";
            ldgvcel.HeaderText = "Hter_Hr";
            ldgvcel.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            ldgvcel.ReadOnly = true;
            ldgvcel.Visible = false;
            ldgvcel.Width = 50;
            p_dtgView.Columns.Add(ldgvcel);


            // Programmatic sort mode stops header clicks from re-sorting the rows, so the order
            // from make_Sort_String stays.
            foreach (DataGridViewColumn dgCol in p_dtgView.Columns)
                dgCol.SortMode = DataGridViewColumnSortMode.Programmatic;

            p_dtgView.DataSource = pdtV;

        }
        /// <summary>
        /// The heating checkbox controls the six heating columns, SCOP included, and the cooling
        /// checkbox controls the five cooling columns. The hidden ID and load columns are not
        /// touched.
        /// </summary>
        private void DataGridView_VisibleColumn(DataGridViewEx p_dtgView)
        {
            bool lb_Visible = checkBox1.Checked;
            p_dtgView.Columns["HP_H"].Visible = lb_Visible;
            p_dtgView.Columns["BHU"].Visible = lb_Visible;
            p_dtgView.Columns["xEnCus_H"].Visible = lb_Visible;
            p_dtgView.Columns["EnCost_H"].Visible = lb_Visible;
            p_dtgView.Columns["xSpCap_H"].Visible = lb_Visible;
            p_dtgView.Columns["SCOP"].Visible = lb_Visible;

            lb_Visible = checkBox2.Checked;
            p_dtgView.Columns["HP_C"].Visible = lb_Visible;
            p_dtgView.Columns["xEnCus_C"].Visible = lb_Visible;
            p_dtgView.Columns["EnCost_C"].Visible = lb_Visible;
            p_dtgView.Columns["xSpCap_C"].Visible = lb_Visible;
            p_dtgView.Columns["AnEER"].Visible = lb_Visible;

        }

        #endregion

        #region "Chart"
        /// <summary>
        /// Formats four line series set up in the designer. DataBind2Chart plots series 0 as load,
        /// 1 as heat pump capacity, 2 as heater capacity and 3 as system capacity, each against
        /// outside temperature. Axis titles carry the preference units and are set once, on load.
        /// </summary>
        private void Chart_Format()
        {
            c1Chart1.ChartGroups[0].ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;
            c1Chart1.ChartGroups[0].Stacked = false;
            c1Chart1.ChartGroups[0].Use3D = false;

            C1.Win.C1Chart.ChartDataSeriesCollection ldataSeries = c1Chart1.ChartGroups[0].ChartData.SeriesList;

            // The 1. series is added by default in design time.
            // ... Adjust its line drawing properties.
            ldataSeries[0].FitType = C1.Win.C1Chart.FitTypeEnum.Line;
            ldataSeries[0].LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
            ldataSeries[0].LineStyle.Color = System.Drawing.Color.FromArgb(217, 0, 0);
            ldataSeries[0].LineStyle.Thickness = 2;
            ldataSeries[0].SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;

            // The 2. series is added by default in design time.
            // ... Adjust its line drawing properties.
            ldataSeries[1].FitType = C1.Win.C1Chart.FitTypeEnum.Line;
            ldataSeries[1].LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
            ldataSeries[1].LineStyle.Color = System.Drawing.Color.FromArgb(255, 147, 38);
            ldataSeries[1].LineStyle.Thickness = 2;
            ldataSeries[1].SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;

            // The 3. series is added by default in design time.
            // ... Adjust its line drawing properties.
            ldataSeries[2].FitType = C1.Win.C1Chart.FitTypeEnum.Line;
            ldataSeries[2].LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
            ldataSeries[2].LineStyle.Color = System.Drawing.Color.FromArgb(255, 255, 0);
            ldataSeries[2].LineStyle.Thickness = 2;
            ldataSeries[2].SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;

            // The 4. series is added by default in design time.
            // ... Adjust its line drawing properties.
            ldataSeries[3].FitType = C1.Win.C1Chart.FitTypeEnum.Line;
            ldataSeries[3].LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
            ldataSeries[3].LineStyle.Color = System.Drawing.Color.FromArgb(191, 0, 255);
            ldataSeries[3].LineStyle.Thickness = 2;
            ldataSeries[3].SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;


            // The unit index stored in preferences picks the unit text shown in each axis title.
            int li_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            c1Chart1.ChartArea.AxisX.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(127) + "(" + Utils.Get_stringUnit((int)enm_Preference.enm_Temperature, li_unit, 0) + ")";
            li_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            c1Chart1.ChartArea.AxisY.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(27) + "(" + Utils.Get_stringUnit((int)enm_Preference.enm_Capacity, li_unit, 0) + ")";

            c1Chart1.Legend.Visible = true;
            c1Chart1.Legend.Compass = C1.Win.C1Chart.CompassEnum.South;
            ldataSeries[0].Label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(145);
            ldataSeries[1].Label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(146);
            ldataSeries[2].Label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(147);
            ldataSeries[3].Label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(148);
        }

        /// <summary>
        /// The cooling chart has only two series: load and heat pump capacity.
        /// </summary>
        private void Chart_Format2()
        {
            c1Chart2.ChartGroups[0].ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;
            c1Chart2.ChartGroups[0].Stacked = false;
            c1Chart2.ChartGroups[0].Use3D = false;

            C1.Win.C1Chart.ChartDataSeriesCollection ldataSeries = c1Chart2.ChartGroups[0].ChartData.SeriesList;

            // The 1. series is added by default in design time.
            // ... Adjust its line drawing properties.
            ldataSeries[0].FitType = C1.Win.C1Chart.FitTypeEnum.Line;
            ldataSeries[0].LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
            ldataSeries[0].LineStyle.Color = System.Drawing.Color.FromArgb(217, 0, 0);
            ldataSeries[0].LineStyle.Thickness = 2;
            ldataSeries[0].SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;

            // The 2. series is added by default in design time.
            // ... Adjust its line drawing properties.
            ldataSeries[1].FitType = C1.Win.C1Chart.FitTypeEnum.Line;
            ldataSeries[1].LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
            ldataSeries[1].LineStyle.Color = System.Drawing.Color.FromArgb(255, 147, 38);
            ldataSeries[1].LineStyle.Thickness = 2;
            ldataSeries[1].SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;


            // Like the heating chart, the cooling chart labels its axes with the preference units.
            int li_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            c1Chart2.ChartArea.AxisX.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(127) + "(" + Utils.Get_stringUnit((int)enm_Preference.enm_Temperature, li_unit, 0) + ")";
            li_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            c1Chart2.ChartArea.AxisY.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(27) + "(" + Utils.Get_stringUnit((int)enm_Preference.enm_Capacity, li_unit, 0) + ")";

            c1Chart2.Legend.Visible = true;
            c1Chart2.Legend.Compass = C1.Win.C1Chart.CompassEnum.South;
            ldataSeries[0].Label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(145);
            ldataSeries[1].Label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(146);
        }

        private void Draw_Graph(string ps_ATW_ID)
        {
            gdtV_Heat = new System.Data.DataView(gdt_HP_HCapa);
            // ps_ATW_ID goes into the filter as written. OK_Button passes "0" when there are no OK
            // rows.
            gdtV_Heat.RowFilter = string.Format("ATW_ID = {0}", ps_ATW_ID);

            // Unit conversion must run before binding, because the chart series read the x
            // columns.
            Cnvert_Current_unit(ref gdtV_Heat);
            DataBind2Chart();
        }

        private void Draw_Graph_Cooling(string ps_ATW_ID)
        {
            // For heating only, the cooling chart and gdtV_Cool are left as they were.
            if (RadioBtn(2).Checked)
            {
                gdtV_Cool = new System.Data.DataView(gdt_HP_CCapa);
                gdtV_Cool.RowFilter = string.Format("ATW_ID = {0}", ps_ATW_ID);

                Cnvert_Current_unit(ref gdtV_Cool);
                DataBind2Chart_Cool();
            }

        }


        /// <summary>
        /// Writes display-unit copies into the x columns of each row in the view. Editing a
        /// DataView row changes the underlying table row, so gdt_HP_HCapa or gdt_HP_CCapa keeps
        /// these values. The standard columns are left as they are for get_MaxCapa and the balance
        /// point.
        /// </summary>
        private void Cnvert_Current_unit(ref System.Data.DataView p_dtView)
        {
            for (int i = 0; i < p_dtView.Count; i++)
            {
                p_dtView[i]["xOutTemp"] = STC_GLB.Cnvrt_Double(UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(p_dtView[i]["OutTemp"].ToString())));
                p_dtView[i]["xHLoad"] = STC_GLB.Cnvrt_Double(UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(p_dtView[i]["HLoad"].ToString())));
                p_dtView[i]["xHCapa"] = STC_GLB.Cnvrt_Double(UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(p_dtView[i]["HCapa"].ToString())));
                p_dtView[i]["xSystemCapa"] = STC_GLB.Cnvrt_Double(UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(p_dtView[i]["SystemCapa"].ToString())));
                p_dtView[i]["xHeaterCapa"] = STC_GLB.Cnvrt_Double(UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(p_dtView[i]["HeaterCapa"].ToString())));
            }
        }

        private void DataBind2Chart()
        {
            c1Chart1.DataSource = gdtV_Heat;
            double ld_MinTemp = STC_GLB.Cnvrt_Double(gs_Outside_TempMin);
            ld_MinTemp = STC_GLB.Cnvrt_Double(UC.CnvertActTemperature(ld_MinTemp));

            double ld_Zerotemp = STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["ZLH_Temp"].ToString());
            ld_Zerotemp = STC_GLB.Cnvrt_Double(UC.CnvertActTemperature(ld_Zerotemp));

            // The X axis runs from the town's minimum temperature up to the zero-load heating
            // temperature, both in display units. The major step is a fifth of that span cut to a
            // whole number: -10 to 16 gives 26 / 5 = 5.2, so 5.
            c1Chart1.ChartArea.AxisX.Max = ld_Zerotemp;
            c1Chart1.ChartArea.AxisX.Min = ld_MinTemp;
            double ld_Step = (int)((ld_Zerotemp - ld_MinTemp) / 5);
            c1Chart1.ChartArea.AxisX.UnitMajor = ld_Step;

            // The Y axis top is 2 above the largest load or capacity, added before conversion to
            // display units. For example, a peak of 10.5 gives 12.5 and, with no conversion, a
            // major step of (int)(12.5 / 4) = 3.
            double ld_MaxCapa = STC_GLB.Cnvrt_Double(UC.CnvertActCapacity(get_MaxCapa(gdtV_Heat) + 2));
            c1Chart1.ChartArea.AxisY.Max = ld_MaxCapa;
            c1Chart1.ChartArea.AxisY.Min = 0;
            ld_Step = (int)(ld_MaxCapa / 4);
            c1Chart1.ChartArea.AxisY.UnitMajor = ld_Step;
            // Map the series to the columns containing their values.
            C1.Win.C1Chart.ChartDataSeriesCollection ldataSeries = c1Chart1.ChartGroups[0].ChartData.SeriesList;
            // The series order must match the labels set in Chart_Format.
            ldataSeries[0].X.DataField = "xOutTemp";
            ldataSeries[0].Y.DataField = "xHLoad";
            ldataSeries[1].X.DataField = "xOutTemp";
            ldataSeries[1].Y.DataField = "xHCapa";
            ldataSeries[2].X.DataField = "xOutTemp";
            ldataSeries[2].Y.DataField = "xHeaterCapa";
            ldataSeries[3].X.DataField = "xOutTemp";
            ldataSeries[3].Y.DataField = "xSystemCapa";

        }

        /// <summary>
        /// The cooling X axis runs from the zero-load temperature up to the hottest design
        /// temperature, rounded up. As in the heating chart, these bounds are converted to
        /// display units.
        /// </summary>
        private void DataBind2Chart_Cool()
        {
            c1Chart2.DataSource = gdtV_Cool;
            double ld_MaxTemp = STC_GLB.Cnvrt_Double(UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(gs_Outside_TempMax)));
            double ld_Zerotemp = STC_GLB.Cnvrt_Double(UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["ZLC_Temp"].ToString())));

            c1Chart2.ChartArea.AxisX.Max = Utils.ToRoundUp(ld_MaxTemp, 0);
            c1Chart2.ChartArea.AxisX.Min = ld_Zerotemp;
            // The step uses the unrounded maximum. For example, a zero-load temperature of 20 and
            // a maximum of 35.4 give an axis from 20 to 36 with a step of (int)(15.4 / 5) = 3.
            double ld_Step = (int)((ld_MaxTemp - ld_Zerotemp) / 5);
            c1Chart2.ChartArea.AxisX.UnitMajor = ld_Step;

            double ld_MaxCapa = STC_GLB.Cnvrt_Double(UC.CnvertActCapacity(get_MaxCapa(gdtV_Cool) + 2));
            c1Chart2.ChartArea.AxisY.Max = ld_MaxCapa;
            c1Chart2.ChartArea.AxisY.Min = 0;
            ld_Step = (int)(ld_MaxCapa / 4);
            c1Chart2.ChartArea.AxisY.UnitMajor = ld_Step;

            // Map the series to the columns containing their values.
            C1.Win.C1Chart.ChartDataSeriesCollection ldataSeries = c1Chart2.ChartGroups[0].ChartData.SeriesList;
            // The cooling table uses the same HLoad and HCapa column names, so the same x columns
            // serve here.
            ldataSeries[0].X.DataField = "xOutTemp";
            ldataSeries[0].Y.DataField = "xHLoad";
            ldataSeries[1].X.DataField = "xOutTemp";
            ldataSeries[1].Y.DataField = "xHCapa";
        }

        /// <summary>
        /// Largest of HLoad, HCapa and SystemCapa over the view's rows, in standard units;
        /// HeaterCapa is not compared. An empty view, or one with every value at or below 0, gives
        /// 0.
        /// </summary>
        private double get_MaxCapa(System.Data.DataView p_dtView)
        {
            double ld_Val = 0;
            for (int i = 0; i < p_dtView.Count; i++)
            {
                double ld_Temp = STC_GLB.Cnvrt_Double(p_dtView[i]["HLoad"].ToString());
                if (ld_Val < ld_Temp) ld_Val = ld_Temp;
                ld_Temp = STC_GLB.Cnvrt_Double(p_dtView[i]["HCapa"].ToString());
                if (ld_Val < ld_Temp) ld_Val = ld_Temp;
                ld_Temp = STC_GLB.Cnvrt_Double(p_dtView[i]["SystemCapa"].ToString());
                if (ld_Val < ld_Temp) ld_Val = ld_Temp;
            }

            return ld_Val;
        }

        #endregion

        #region "Format_NumericTextBox"
        /// <summary>
        /// One NmTxtDigit is reused for all the boxes. Box 1 gets surface limits, boxes 2 and 3
        /// capacity limits, and box 4 temperature limits. Boxes past 4 make no new Do_DigitFormat
        /// call, so they take the values left from box 4 until the emitter formatting resets boxes
        /// 4 to 7.
        /// </summary>
        private void NumericTextBoxFormat()
        {
            NmTxtDigit nmTDigit = new NmTxtDigit(2, 2);
            int li_Nos = Utils.GetControlsNos(this, nmTextBox1);

            for (int i = 1; i <= li_Nos; i++)
            {
                switch (i)
                {
                    case 1:
                        //床面積 m2
                        nmTDigit.Do_DigitFormat(enm_Preference.enm_Surface, 0, i);
                        break;
                    case 2:
                    case 3:
                        //建物熱又は冷負荷
                        nmTDigit.Do_DigitFormat(enm_Preference.enm_Capacity, 0, i);
                        break;
                    case 4:
                        //給湯設定温度
                        nmTDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, i);
                        break;
                    default :
                        break;


                }
                NumericTextBox(i).MaxLength = nmTDigit.MaxLength;
                NumericTextBox(i).DecimalPlace = nmTDigit.decimalDigit;
                NumericTextBox(i).MaxValue = nmTDigit.maxVal;
                NumericTextBox(i).MinValue = nmTDigit.minVal;
                NumericTextBox(i).UsedLimit = true;

                // Formats with no decimals accept integers only. Decimal formats also allow a
                // minus sign; integer formats leave AllowMinus as the box already had it.
                if (nmTDigit.decimalDigit == 0)
                {
                    NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Integer;
                }
                else
                {
                    NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
                    NumericTextBox(i).AllowMinus = true;
                }
                NumericTextBox(i).CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            }
        }

        private void NumericTextBoxFormatatTypeChange()
        {
            int li_Indr_Devices = STC_GLB.Cnvrt_int(0, gs_Series_ID);
            int li_GroupNo = 3;

            NmTxtDigit nmTDigit = new NmTxtDigit(2, li_GroupNo);

            for (int i = 4; i <= 7; i++)
            {
                nmTDigit.Do_DigitFormat(enm_Preference.enm_Temperature, li_Indr_Devices, i);
                NumericTextBox(i).MaxLength = nmTDigit.MaxLength;
                NumericTextBox(i).DecimalPlace = nmTDigit.decimalDigit;
                NumericTextBox(i).MaxValue = nmTDigit.maxVal;
                NumericTextBox(i).MinValue = nmTDigit.minVal;
                NumericTextBox(i).UsedLimit = true;

                if (nmTDigit.decimalDigit == 0)
                {
                    NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Integer;
                }
                else
                {
                    NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
                    NumericTextBox(i).AllowMinus = true;
                }
                
            }

        }

        /// <summary>
        /// Re-limits the four water temperature boxes by emitter kind, with group 3 and the box
        /// number as the other keys. This method sets limits only, not text.
        /// </summary>
        private void NumericTextBoxFormatatEmitterChange(int pi_Emitter_Kind)
        {
            int li_GroupNo = 3;

            NmTxtDigit nmTDigit = new NmTxtDigit(2, li_GroupNo);

            for (int i = 4; i <= 7; i++)
            {
                nmTDigit.Do_DigitFormat(enm_Preference.enm_Temperature, pi_Emitter_Kind, i);
                NumericTextBox(i).MaxLength = nmTDigit.MaxLength;
                NumericTextBox(i).DecimalPlace = nmTDigit.decimalDigit;
                NumericTextBox(i).MaxValue = nmTDigit.maxVal;
                NumericTextBox(i).MinValue = nmTDigit.minVal;
                NumericTextBox(i).UsedLimit = true;

                if (nmTDigit.decimalDigit == 0)
                {
                    NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Integer;
                }
                else
                {
                    NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
                    NumericTextBox(i).AllowMinus = true;
                }
            }
        }

        #endregion

        #region "UnitLabel"
        /// <summary>
        /// unitLabel1 shows the surface unit, 2 and 3 the capacity unit, and 4 the tank volume
        /// unit. reflesh is set to 1 after each label's preference is assigned.
        /// </summary>
        private void UnitLabel()
        {
            enm_Preference lenm_Preference = enm_Preference.enm_Capacity;
            int li_Sub = 0;

            int li_Nos = Utils.GetControlsNos(this, unitLabel1);
            for (int i = 1; i <= li_Nos; i++)
            {
                switch (i)
                {
                    //床面積
                    case 1:
                        lenm_Preference = enm_Preference.enm_Surface;
                        li_Sub = 0;
                        break;
                    //建物熱負荷
                    case 2:
                    case 3:
                        lenm_Preference = enm_Preference.enm_Capacity;
                        li_Sub = 0;
                        break;
                    //給湯タンク容量
                    case 4:
                        lenm_Preference = enm_Preference.enm_Volume;
                        li_Sub = 0;
                        break;
                    default :
                        break;
                }
                this.UnitLabel(i).Preference = lenm_Preference;
                this.UnitLabel(i).messageSubIndex = li_Sub;
                this.UnitLabel(i).reflesh = 1;


            }

        }

        #endregion

        #region "コントロール取得"
        /// <summary>
        /// Controls.Find searches nested containers by name and returns an empty array when nothing
        /// matches, so a wrong index throws IndexOutOfRangeException at [0]. Indexes match the
        /// designer names; for example, RadioBtn(2) is the Heating pump button.
        /// </summary>
        private RadioButton RadioBtn(int index)
        {
            return (RadioButton)this.Controls.Find(string.Format("radioButton{0}", index), true)[0];
        }

        private NmTextBox NumericTextBox(int index)
        {
            return (NmTextBox)this.Controls.Find(string.Format("nmTextBox{0}", index), true)[0];
        }

        private UnitLabel UnitLabel(int index)
        {
            return (UnitLabel)this.Controls.Find(string.Format("unitLabel{0}", index), true)[0];
        }
        #endregion


        //NumericTextBoxValidated
        private void nmTextBox_Validated(object sender, EventArgs e)
        {
            Check_FTTempHiLow((NmTextBox)sender);
        }

        //NumericTextBoxAfterInput
        private void nmTextBox_AfterInput(object sender, EventArgs e)
        {
            // A non-empty Utils._errorMessage is shown as an error on the status strip, and an
            // empty one clears the strip.
            if (Utils._errorMessage != "")
            {
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Utils._errorMessage);
            }
            else
                ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);

        }


        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With heating only there is no cooling chart to show, so choosing the Cooling tab
            // switches straight back to Heating.
            if ((RadioBtn(1).Checked) && (tabControl1.SelectedTab == tabPage2))
            {
                tabControl1.SelectedTab = tabPage1;
            }

        }

        private void dataGridViewEx1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewEx1.SelectedRows.Count > 0)
            {
                // gs_ATW_ID must be set first, because the charts, balance point, total capacity
                // row and saved combination are all keyed on it.
                gs_ATW_ID = dataGridViewEx1.SelectedRows[0].Cells["ATW_ID"].Value.ToString();
                Draw_Graph(gs_ATW_ID);
                Draw_Graph_Cooling(gs_ATW_ID);
                disp_Heating_Result();
                Keeping_TotalCapa();
                set_ATW_ID();
            }
            
            // The status strip is cleared on every selection change, including when no row is
            // selected.
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
        }

        private void dataGridViewEx2_Click(object sender, EventArgs e)
        {
            // NG rows cannot be chosen. Clicking that grid only shows language message 329 on the
            // status strip.
            string ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(329);
            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, ls_Message);
        }


        private void tabPage1_DoubleClick(object sender, EventArgs e)
        {
            string ls_Path = "C:\\temp\\" + "Cahart1.bmp";
            c1Chart1.SaveImage(ls_Path, System.Drawing.Imaging.ImageFormat.Bmp);
        }
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Both grids share the same column layout, so both follow the two checkboxes.
            DataGridView_VisibleColumn(dataGridViewEx1);
            DataGridView_VisibleColumn(dataGridViewEx2);
        }

        private void Check_FTTempHiLow(NmTextBox p_nmTxbox)
        {
            double ld_High = 0;
            double ld_Low = 0;
            // The box number is taken from the digits in the box's name, so nmTextBox5 gives 5.
            int li_BoxNo = STC_GLB.Cnvrt_int(0, Utils.getNumeric(p_nmTxbox.Name));
            if (li_BoxNo >= 4 && li_BoxNo <= 7)
            {
                switch (li_BoxNo)
                {
                    case 4:
                    case 5:
                        ld_High = STC_GLB.Cnvrt_Double(NumericTextBox(5).Text);
                        ld_Low = STC_GLB.Cnvrt_Double(NumericTextBox(4).Text);
                        break;
                    case 6:
                    case 7:
                        ld_High = STC_GLB.Cnvrt_Double(NumericTextBox(7).Text);
                        ld_Low = STC_GLB.Cnvrt_Double(NumericTextBox(6).Text);
                      break;

                }
                // Values that convert to 0 or less skip the check. Example: box 4 at 45 and box 5
                // at 35 give a high of 35 below a low of 45, so message 112 is shown and focus
                // returns to the box just left.
                if (ld_High > 0 && ld_Low > 0)
                {
                    if (ld_High < ld_Low)
                    {
                        string ls_Message = STC_GLB.mgo_Dba.Get_Language(112);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, ls_Message);
                        p_nmTxbox.Focus();

                    }
                }
            }

        }


        private void RadioBtn12_CheckedChanged(object sender, EventArgs e)
        {
            // Heating only disables and clears the cooling boxes, and Heating pump enables them.
            // ATW.Application uses the same 0/1 coding that set_ATWInfo saves.
            if (RadioBtn(1).Checked)
            {
                AblCooling_TxtBox(false);
                ATW.Application = 0;
            }
            else
            {
                AblCooling_TxtBox(true);
                ATW.Application = 1;
            }

            // Then the cooling temperatures are either cleared or refilled.
            disp_Default_CoolingWatertemp();
        }

        private void RadioBtn34_CheckedChanged(object sender, EventArgs e)
        {
            // Hiding the tank group does not clear gs_TankID. set_ATWInfo decides by the Yes
            // button whether the tank is saved.
            if (RadioBtn(3).Checked)
            {
                groupBox6.Visible = true;
            }
            else
            {
                groupBox6.Visible = false;
            }
        }

        /// <summary>
        /// Keeps the controller option rows in step with the hot water tank. With hot water No, the
        /// previous tank's options are removed. If the tank changed, for example from 12 to 15, the
        /// options of 12 are removed, those of 15 are written, and 15 becomes the previous tank. If
        /// the tank is unchanged, its options are written again.
        /// </summary>
        private void TankOption_Control()
        {
            if (radioButton4.Checked)
            {
                set_TankOptionNos(-1, gs_prvTankID);
            }
            else {
                if (gs_TankID != gs_prvTankID) {
                    set_TankOptionNos(-1, gs_prvTankID);
                    set_TankOptionNos(1, gs_TankID);
                    gs_prvTankID = gs_TankID;
                }
                else
                    set_TankOptionNos(1, gs_TankID);
            }
        }
        /// <summary>
        /// A blank ID or "0" means no tank, so nothing changes. Each add-on option of the tank is
        /// deleted (-1) or written with a count of 1 (1).
        /// </summary>
        private void set_TankOptionNos(int pi_Kind, string ps_TankID)
        {
            if (ps_TankID == "" || ps_TankID == "0") return;

            System.Data.DataTable ldt_Controller = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Controllers();
            System.Data.DataTable ldt_Work = ldt_Controller.Clone();
            ldt_Work.Clear();

            System.Data.DataTable ldt_Tank = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Tank_AddOption(ps_TankID);
            for (int i = 0; i < ldt_Tank.Rows.Count; i++)
            {
                int li_CntrllrID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Tank.Rows[i]["CntrllrID"].ToString());
                System.Data.DataRow drow = ldt_Controller.Rows.Find(li_CntrllrID);

                // Deletes only controllers already present in the controller table.
                if (pi_Kind == -1)
                {
                    if (drow != null)
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Del_D_Controllers(li_CntrllrID.ToString());
                    }
                }
                else if (pi_Kind == 1)
                {
                    // ldt_Work keeps the rows added on earlier passes, so each UpIns_D_Controllers
                    // call passes every option collected so far for this tank.
                    drow = ldt_Work.NewRow();
                    drow["CntrllrID"] = li_CntrllrID;
                    drow["CntrllrNos"] = 1;
                    ldt_Work.Rows.Add(drow);

                    ClsSTC_GLB.STC_GLB.mgo_Dba.UpIns_D_Controllers(ldt_Work);
                }
                

            }

        }

        /// <summary>
        /// Disabling the boxes also clears them, so values typed for cooling are lost when heating
        /// only is selected.
        /// </summary>
        private void AblCooling_TxtBox(bool pb_Enable)
        {
            NumericTextBox(3).Enabled = pb_Enable;
            NumericTextBox(6).Enabled = pb_Enable;
            NumericTextBox(7).Enabled = pb_Enable;
            if (pb_Enable == false)
            {
                NumericTextBox(3).Text = "";
                NumericTextBox(6).Text = "";
                NumericTextBox(7).Text = "";
            }

        }

        /// <summary>
        /// Buttonクリック時のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント生成時の状態</param>
        /// <remarks>
        /// </remarks>
        private void button_Click(object sender, EventArgs e)
        {
            Button lbtn = (Button)sender;
            // Dispatches by control name, because both buttons share this handler.
            switch (lbtn.Name)
            {
                // Opens the required capacity dialog modally. Only an OK result copies its
                // Req_Capa text into heating capacity box 2, and the dialog is disposed either
                // way.
                case "button1":
                    // 必要能力画面へ遷移
                    RequiredCapa_Form ldisp_Form = new RequiredCapa_Form();
                    // 必要能力画面でOKがクリックされたらフォーム戻り値に代入する
                    if (ldisp_Form.ShowDialog() == DialogResult.OK)
                    {
                        // 建物熱負荷
                        NumericTextBox(2).Text = ldisp_Form.Req_Capa;
                    }
                    ldisp_Form.Dispose();
                    break;
                case "button2":
                    // Shows the wait cursor around the calculation. OK_Button runs before
                    // set_ATWInfo, so the saved inputs come from the same run.
                    System.Windows.Forms.Cursor.Current = Utils.WaitCursol(true);
                    this.OK_Button();
                    set_ATWInfo();
                    System.Windows.Forms.Cursor.Current = Utils.WaitCursol(false);
                    break;
                default: break;
            }

        }

        /// <summary>
        /// The order matters because every step uses the shared ATW object. Heating always runs,
        /// cooling runs only for Heating pump, and the solution table is built last from both.
        /// </summary>
        private void OK_Button()
        {
            Monobloc_Item_Control();

            if (Check_InputData())
            {
                // Result labels are cleared before recalculating, so old values do not remain when
                // no row ends up selected.
                this.reset_Heating_Result();

                //
                // データ作成
                //

                // 暖房負荷データ作成
                this.make_HeatingLoad();

                // 暖房データテーブル作成
                this.Calc_HP_HCapacity();

                ////暖房追加設備作成
                this.Calc_RunningLoad();

                if (RadioBtn(2).Checked)
                {
                    this.make_CoolingLoad();
                    // 冷房データテーブル作成
                    this.Calc_HP_CCapacity();
                    ////冷房追加設備作成
                    this.Calc_RunningLoad_C();
                }
                else
                {
                    // For heating only, the cooling steps are skipped and Del_T_HP_AddCCapa is
                    // called in their place.
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Del_T_HP_AddCCapa();
                }
                // トータルキャパシティの作成
                this.Make_SolutionTable();

                //
                // データバインド
                //
                g_dtV_OK = new System.Data.DataView(gdt_TotalCapa);
                // NGFlg 0 rows go to the upper grid, sorted by the preference order. NGFlg 1 rows
                // go to the lower grid in the table's own order.
                g_dtV_OK.RowFilter = "NGFlg = 0";
                g_dtV_OK.Sort = make_Sort_String();
                dataGridViewEx1.DataSource = g_dtV_OK;
                DataGridView_VisibleColumn(dataGridViewEx1);

                g_dtV_NG = new System.Data.DataView(gdt_TotalCapa);
                g_dtV_NG.RowFilter = "NGFlg = 1";
                dataGridViewEx2.DataSource = g_dtV_NG;
                DataGridView_VisibleColumn(dataGridViewEx2);

                // Menu availability follows whether any OK row exists.
                this.All_MenuButton();

                // With no OK row there is no selection to redraw the charts, so they are redrawn
                // for ID 0 instead of keeping the last solution's curves.
                if (g_dtV_OK.Count == 0)
                {
                    Draw_Graph("0");
                    Draw_Graph_Cooling("0");
                }

            }
        }

        /// <summary>
        /// Sort_Order is a three-digit preference giving priority order: 1 is SCOP descending, 2 is
        /// SpCap_H descending and 3 is EnCost_H ascending. For example, "312" sorts by EnCost_H
        /// first, then SCOP, then SpCap_H. Any other value falls back to the "123" order.
        /// </summary>
        private string make_Sort_String()
        {
            //Prefernce画面で選択されたソート順でソートする
            string ls_Sort="SCOP Desc, SpCap_H Desc, EnCost_H";
            string ls_Odr = Utils._dtPrefernce.Rows[0]["Sort_Order"].ToString();

            switch (ls_Odr )
            {
                case "213":
                    ls_Sort = "SpCap_H Desc, SCOP Desc, EnCost_H";
                    break;
                case "231":
                    ls_Sort = "SpCap_H Desc, EnCost_H, SCOP Desc";
                    break;
                case "123":
                    ls_Sort = "SCOP Desc, SpCap_H Desc, EnCost_H";
                    break;
                case "132":
                    ls_Sort = "SCOP Desc, EnCost_H, SpCap_H Desc";
                    break;
                case "312":
                    ls_Sort = "EnCost_H, SCOP Desc, SpCap_H Desc";
                    break;
                case "321":
                    ls_Sort = "EnCost_H, SpCap_H Desc, SCOP Desc";
                    break;
                default:
                    break;
            }
            return ls_Sort;
        }
        #region "Menu ボタン制御"
        /// <summary>
        /// Menuボタンの制御
        /// </summary>
        private void All_MenuButton()
        {
            // メニューの表示有無を表示又は非表示にする
            int li_disp = 1;
            // Entries from index 3 to the end of Utils._displayStatus become 1 when the OK list
            // has rows and 0 when it is empty. ChangeMenuBtnBackColor(2) then repaints the menu
            // for this screen.
            if (g_dtV_OK.Count == 0) li_disp = 0;
            for (int i = 3; i < Utils._displayStatus.Length; i++)
            {
                Utils._displayStatus[i] = li_disp;
            }

            ChangeMenuBtnBackColor(2);

        }
        #endregion




    }
}
