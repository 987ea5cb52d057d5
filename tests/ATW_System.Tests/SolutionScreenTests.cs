/*
 * Drives the start menu, the Solution screen and its dialogs the way a user would, against the
 * database copy set up by DbTestBase. Raise calls a control's protected On* methods through
 * reflection and then pumps messages. OnModal polls with a UI-thread timer for the next visible
 * form of a type and acts on it. Because ShowDialog and the button clicks that open dialogs block
 * until the dialog closes, OnModal must be armed before the call that opens the form. The tests
 * check captions, cascading combo lists, status-strip messages and which values reach
 * Utils._dtATWInfo or the database.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ATW_System;
using ClsSTC_GLB;
using Xunit;

namespace ATW_System.Tests
{
    /// <summary>
    /// The start and the Solution screen as the program opens them. Mono under Xvfb raises no
    /// Activated without a window manager, so Open raises it as the window manager would.
    /// </summary>
    public class SolutionScreenTests : DbTestBase
    {
        #region "helpers"
        internal static void Raise(object p_Target, string ps_Method, EventArgs e)
        {
            // GetMethod with NonPublic | Instance also finds protected methods inherited from base
            // classes such as Form.OnActivated. The DoEvents call lets messages posted by the
            // handler run before the test asserts.
            p_Target.GetType().GetMethod(ps_Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_Target, new object[] { e });
            Application.DoEvents();
        }

        internal static void Open(Form p_Form)
        {
            p_Form.Show();
            Raise(p_Form, "OnActivated", EventArgs.Empty);
        }

        /// <summary>
        /// Runs p_Act on the next form of type T that opens (a dialog or message box), from a
        /// timer on the UI thread, so that no test waits for a person.
        /// </summary>
        internal static void OnModal<T>(Action<T> p_Act) where T : Form
        {
            // This is the Windows Forms timer, so Tick runs on the UI thread and keeps firing
            // while a modal loop is running.
            Timer l_Timer = new Timer { Interval = 50 };
            l_Timer.Tick += delegate
            {
                // LastOrDefault picks the most recently opened visible form of type T. If none is
                // open yet, the tick returns and polling continues.
                T l_Form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (l_Form == null) return;
                // The timer is stopped and disposed before p_Act runs, so the action fires once
                // and may itself arm another OnModal.
                l_Timer.Stop();
                l_Timer.Dispose();
                p_Act(l_Form);
            };
            l_Timer.Start();
        }

        /// <summary>
        /// Closes the next message box and counts it.
        /// </summary>
        internal static void OnMessageBox(Action p_Seen)
        {
            // With T = Form any visible form matches, so the type-name check fails the test if
            // something other than a message box opened.
            OnModal<Form>(f => { Assert.Equal("MessageBoxForm", f.GetType().Name); p_Seen(); f.Close(); });
        }

        internal static T Find<T>(Control p_Form, string ps_Name) where T : Control
        {
            // The search includes nested containers; a missing name makes [0] throw instead of
            // returning null.
            return (T)p_Form.Controls.Find(ps_Name, true)[0];
        }

        private static string Status(Form p_Form)
        {
            return Find<StatusStrip>(p_Form, "stsStrip").Items[0].Text;
        }
        #endregion

        [Fact]
        public void Start_LoadsRowsAndKeepsChartImagesWhenTheScreenCloses()
        {
            // The tables are cleared first so that the asserts below show the menu's constructor
            // loading them from the database again.
            Utils._dtPrefernce = Utils._dtStdUnit = Utils._dtATWInfo = null;
            Utils._Chart_H = Utils._Chart_C = null;
            string ls_Ini = System.IO.Path.Combine(Application.StartupPath, ClsIni.FileName);
            // The settings file is written beside the executable and names this test's database
            // copy, so the menu reads it at start.
            System.IO.File.WriteAllText(ls_Ini, "[Database]\nAccess=" + STC_GLB.mgo_Ini.mgs_Access + "\n");
            try
            {
            using (ATW_Menu_Form l_Menu = new ATW_Menu_Form())
            {
                Assert.Equal("123", Utils._dtPrefernce.Rows[0]["Sort_Order"]);
                Assert.Equal(15.0, Utils._dtPrefernce.Rows[0]["ZLH_Temp"]);
                Assert.Equal(1, Utils._dtStdUnit.Rows.Count);
                Assert.Equal("01", Utils._dtATWInfo.Rows[0]["Town_Code"]);
                Assert.Equal("ATW_System - District : Europe", l_Menu.Text);

                // Armed before the click because button1 opens the Solution screen and the click
                // returns only once that screen is closed.
                OnModal<Solution_Form>(f => f.Close());
                l_Menu.Show();
                Find<Button>(l_Menu, "button1").PerformClick();
            }
            }
            finally
            {
                System.IO.File.Delete(ls_Ini);
            }
            // The chart images are checked after the menu is disposed, so they stay in Utils after
            // the screen that drew them has closed.
            Assert.Equal(400, Utils._Chart_H.Width);
            Assert.Equal(270, Utils._Chart_C.Height);
        }

        [Fact]
        public void Preference_AsksTheDistrictWhenNoneIsStoredAndCancelKeepsTheSortOrder()
        {
            // With no district stored, set_Prefernce_District opens the preference dialog on tab 1
            // so that the district is chosen first.
            Utils._dtPrefernce.Rows[0]["District"] = DBNull.Value;
            OnModal<Preference_Form>(f =>
            {
                TabControl l_Tab = f.Controls.OfType<TabControl>().First();
                Assert.Equal(1, l_Tab.SelectedIndex);
                l_Tab.TabPages[1].Controls.OfType<ComboBox>().First().SelectedValue = "1";
                // Both the district and the sort order are changed before OK, and both reach the
                // stored row.
                f.Controls.OfType<TabControl>().First().TabPages[0].Controls.OfType<ComboBox>().First().SelectedValue = "321";
                ((Button)f.AcceptButton).PerformClick();
            });
            new CommonModule().set_Prefernce_District();
            DataRow ldr = Dba.Get_Preference().Rows[0];
            Assert.Equal(1, ldr["District"]);
            Assert.Equal("321", ldr["Sort_Order"]);

            // OpeningTabNo is 1, but with a district now stored the dialog opens on tab 0.
            using (Preference_Form l_Form = new Preference_Form { OpeningTabNo = 1 })
            {
                OnModal<Preference_Form>(f =>
                {
                    TabControl l_Tab = f.Controls.OfType<TabControl>().First();
                    Assert.Equal(0, l_Tab.SelectedIndex);
                    l_Tab.TabPages[0].Controls.OfType<ComboBox>().First().SelectedValue = "123";
                    ((Button)f.CancelButton).PerformClick();
                });
                Assert.Equal(DialogResult.Cancel, l_Form.ShowDialog());
            }
            // Cancel discards the combo's 123, and the in-memory sort order stays 321.
            Assert.Equal("321", Utils._dtPrefernce.Rows[0]["Sort_Order"]);
        }

        [Fact]
        public void NewProject_ShowsCaptionsListsAndTheTownsDefaults()
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                Assert.Equal("Solution", l_Form.Text);
                Assert.Equal("Conditioned surface", Find<Label>(l_Form, "label2").Text);
                Assert.Equal("Heating energy\n(kWh)", Find<DataGridViewEx>(l_Form, "dataGridViewEx1").Columns["xEnCus_H"].HeaderText);
                // Boxes 1 to 7 show project 1's defaults; boxes 3, 6 and 7 stay empty because the
                // cooling values are not filled.
                Assert.Equal(new[] { "150", "9.0", "", "30.0", "35.0", "", "" },
                    Enumerable.Range(1, 7).Select(i => Find<NmTextBox>(l_Form, "nmTextBox" + i).Text).ToArray());
                Assert.True(Find<RadioButton>(l_Form, "radioButton1").Checked);
                Assert.True(Find<RadioButton>(l_Form, "radioButton4").Checked);
                Assert.Equal("m2", Find<UnitLabel>(l_Form, "unitLabel1").Text);
                Assert.Equal("Split", Find<ComboBox>(l_Form, "comb_Type").Text);
                Assert.Equal("1ph 230V", Find<ComboBox>(l_Form, "comb_PS").Text);
                Assert.Equal("Underfloor heating", Find<ComboBox>(l_Form, "combo_Emitter").Text);
                // The underfloor emitter caps box 4 at 45; choosing emitter 3 later lifts box 5's
                // cap to 65.
                Assert.Equal(45m, Find<NmTextBox>(l_Form, "nmTextBox4").MaxValue);
            }
        }

        [Fact]
        public void Cascades_TypeTankEmitterAndApplication()
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                ComboBox l_Type = Find<ComboBox>(l_Form, "comb_Type");
                l_Type.SelectedValue = 2;
                // Type 2 offers only series 1 and both power supplies, and it disables groupBox2.
                Assert.Equal(new[] { "1" }, Values(Find<ComboBox>(l_Form, "comb_Series")));
                Assert.Equal(new[] { "1ph 230V", "3ph 400V" }, Values(Find<ComboBox>(l_Form, "comb_PS")));
                Assert.False(Find<GroupBox>(l_Form, "groupBox2").Enabled);
                Assert.True(Find<RadioButton>(l_Form, "radioButton4").Checked);
                l_Type.SelectedValue = 1;
                Find<ComboBox>(l_Form, "comb_Series").SelectedValue = 2;
                // Type 1 with series 2 narrows the power supply to 3ph 400V, the same list that
                // kind 5 gives for parameters 1 and 2.
                Assert.Equal(new[] { "3ph 400V" }, Values(Find<ComboBox>(l_Form, "comb_PS")));
                Assert.True(Find<GroupBox>(l_Form, "groupBox2").Enabled);

                Find<RadioButton>(l_Form, "radioButton3").Checked = true;
                Assert.True(Find<GroupBox>(l_Form, "groupBox6").Visible);
                Find<ComboBox>(l_Form, "comboVolume").SelectedValue = 300.0;
                Find<ComboBox>(l_Form, "comboTankType").SelectedValue = 2;
                // A 300 L volume with tank type 2 selects the model shown in lbl_TankModel.
                Assert.Equal("TNK-S300F", Find<Label>(l_Form, "lbl_TankModel").Text);

                Find<ComboBox>(l_Form, "combo_Emitter").SelectedValue = 3;
                Assert.Equal("45.0", Find<NmTextBox>(l_Form, "nmTextBox4").Text);
                Assert.Equal(65m, Find<NmTextBox>(l_Form, "nmTextBox5").MaxValue);
                // The emitter change is written straight into Utils._dtATWInfo, not only into the
                // screen.
                Assert.Equal(3, Utils._dtATWInfo.Rows[0]["Emitter"]);

                Find<RadioButton>(l_Form, "radioButton2").Checked = true;
                Assert.True(Find<NmTextBox>(l_Form, "nmTextBox3").Enabled);
                // Checking radioButton2 enables the cooling box and fills it with 6.0.
                Assert.Equal("6.0", Find<NmTextBox>(l_Form, "nmTextBox3").Text);
                // The series' cooling defaults fill the empty boxes inside the emitter's range.
                foreach (NmTextBox l_Box in new[] { "nmTextBox6", "nmTextBox7" }.Select(n => Find<NmTextBox>(l_Form, n)))
                    Assert.InRange(decimal.Parse(l_Box.Text, System.Globalization.CultureInfo.InvariantCulture), l_Box.MinValue, l_Box.MaxValue);
                TabControl l_Tab = Find<TabControl>(l_Form, "tabControl1");
                l_Tab.SelectedIndex = 1;
                Assert.Equal(1, l_Tab.SelectedIndex);
                l_Tab.SelectedIndex = 0;
                Find<RadioButton>(l_Form, "radioButton1").Checked = true;
                // Going back to radioButton1 clears box 3 and disables the cooling boxes.
                Assert.Equal("", Find<NmTextBox>(l_Form, "nmTextBox3").Text);
                Assert.False(Find<NmTextBox>(l_Form, "nmTextBox6").Enabled);
                l_Tab.SelectedIndex = 1;
                // Tab 1 can be selected only while radioButton2 is checked; afterwards the
                // selection falls back to 0.
                Assert.Equal(0, l_Tab.SelectedIndex);
            }
        }

        [Fact]
        public void StatusMessages_AndColumnToggles()
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                Raise(Find<DataGridViewEx>(l_Form, "dataGridViewEx2"), "OnClick", EventArgs.Empty);
                // The expected text is read through Get_Language, so the test follows the
                // database's message rather than a fixed string.
                Assert.Equal(Dba.Get_Language(329), Status(l_Form));

                NmTextBox l_Low = Find<NmTextBox>(l_Form, "nmTextBox4");
                l_Low.Text = "40";
                Raise(l_Low, "OnValidated", EventArgs.Empty);
                Assert.Equal(Dba.Get_Language(112), Status(l_Form));

                NmTextBox l_Surface = Find<NmTextBox>(l_Form, "nmTextBox1");
                l_Surface.Text = "5";
                Raise(l_Surface, "OnValidating", new System.ComponentModel.CancelEventArgs());
                // Surface 5 is below the 10 to 2000 range; 10 is accepted and clears the status,
                // so the lower bound is inclusive.
                Assert.Equal("Enter a value from 10 to 2000.", Status(l_Form));
                l_Surface.Text = "10";
                Raise(l_Surface, "OnValidating", new System.ComponentModel.CancelEventArgs());
                Assert.Equal("", Status(l_Form));

                DataGridViewEx l_Grid = Find<DataGridViewEx>(l_Form, "dataGridViewEx1");
                Find<CheckBox>(l_Form, "checkBox1").Checked = false;
                Find<CheckBox>(l_Form, "checkBox2").Checked = true;
                // Unchecking checkBox1 hides SCOP and checking checkBox2 shows AnEER.
                Assert.False(l_Grid.Columns["SCOP"].Visible);
                Assert.True(l_Grid.Columns["AnEER"].Visible);
            }
        }

        [Fact]
        public void RequiredCapacity_ReplacesTheHeatingBoxOnlyOnOk()
        {
            // The project surface set here appears in the dialog's first box.
            Utils._dtATWInfo.Rows[0]["Surface"] = 200;
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                Button l_Btn = Find<Button>(l_Form, "button1");
                int li_Messages = 0;
                OnModal<RequiredCapa_Form>(d =>
                {
                    NmTextBox[] l_Boxes = d.Controls.OfType<NmTextBox>().ToArray();
                    Assert.Equal("200", l_Boxes[0].Text);
                    // The message-box watcher is armed before OK is pressed with the second box
                    // still empty. That click shows one message and leaves DialogResult at None,
                    // so the dialog stays open.
                    OnMessageBox(() => li_Messages++);
                    ((Button)d.Controls.OfType<Button>().First()).PerformClick();
                    Assert.Equal(DialogResult.None, d.DialogResult);
                    l_Boxes[1].Text = "55";
                    d.Controls.OfType<Button>().First().PerformClick();
                });
                l_Btn.PerformClick();
                Assert.Equal(1, li_Messages);
                // The new heating value 11.0 matches 200 × 55 / 1000.
                Assert.Equal("11.0", Find<NmTextBox>(l_Form, "nmTextBox2").Text);

                // Cancel after typing 80 leaves the heating box at 11.0, so only OK writes back.
                OnModal<RequiredCapa_Form>(d => { d.Controls.OfType<NmTextBox>().Last().Text = "80"; ((Button)d.CancelButton).PerformClick(); });
                l_Btn.PerformClick();
                Assert.Equal("11.0", Find<NmTextBox>(l_Form, "nmTextBox2").Text);
            }
        }
    }

    public class ControlTests : DbTestBase
    {
        [Fact]
        public void NmTextBox_FiltersKeysByKind()
        {
            NmTextBox l_Box = new NmTextBox { CheckedKind = NmTextBox.InputCheckedKind.Integer };
            Func<char, bool> lf_Accepts = c =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                SolutionScreenTests.Raise(l_Box, "OnKeyPress", e);
                // Handled = true means the key was rejected, so the lambda returns true for
                // accepted keys.
                return !e.Handled;
            };
            Assert.True(lf_Accepts('7'));
            Assert.False(lf_Accepts('.'));
            Assert.False(lf_Accepts('-'));
            Assert.False(lf_Accepts('a'));
            // The Decimal kind together with AllowMinus accepts '.' and '-'.
            l_Box.CheckedKind = NmTextBox.InputCheckedKind.Decimal;
            l_Box.AllowMinus = true;
            Assert.True(lf_Accepts('.'));
            Assert.True(lf_Accepts('-'));
            l_Box.Text = "-1.5";
            l_Box.SelectionStart = 4;
            // With "-1.5" already in the box and the caret at the end, a second point and a second
            // minus are rejected.
            Assert.False(lf_Accepts('.'));
            Assert.False(lf_Accepts('-'));
        }

        [Fact]
        public void NmTxtDigit_LimitsPerEmitterAndUnit()
        {
            NmTxtDigit l_Digit = new NmTxtDigit(2, 3);
            l_Digit.Do_DigitFormat(enm_Preference.enm_Temperature, 2, 6);
            Assert.Equal(new decimal[] { 18, 5 }, new[] { l_Digit.maxVal, l_Digit.minVal });
            l_Digit.Do_DigitFormat(enm_Preference.enm_Temperature, 9, 6);
            // Emitter 9 has no limits of its own, so the limits from the previous call, 18 and 5,
            // remain.
            Assert.Equal(new decimal[] { 18, 5 }, new[] { l_Digit.maxVal, l_Digit.minVal });
            Utils._dtPrefernce.Rows[0]["Temperature"] = 1;
            l_Digit.Do_DigitFormat(enm_Preference.enm_Temperature, 3, 4);
            // In °F the limits are 65 °C × 1.8 + 32 = 149 and 35 °C × 1.8 + 32 = 95.
            Assert.Equal(new decimal[] { 149, 95 }, new[] { l_Digit.maxVal, l_Digit.minVal });
            Assert.Equal(1, l_Digit.decimalDigit);

            Utils._dtPrefernce.Rows[0]["Capacity"] = 1;
            UnitLabel l_Label = new UnitLabel { Preference = enm_Preference.enm_Capacity };
            // Setting reflesh makes the label re-read the capacity preference, and it shows kBtu/h
            // after Capacity was set to 1.
            l_Label.reflesh = 1;
            Assert.Equal("kBtu/h", l_Label.Text);
        }
    }
}
