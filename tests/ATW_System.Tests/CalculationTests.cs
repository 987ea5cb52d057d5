/*
 * Drives the Solution screen end to end on the seeded database. Each test builds a Solution_Form
 * and opens it with Open, fills in its controls looked up by name, presses OK and then checks the
 * grids, the charts' bound views, the result labels and the static Utils tables the form fills.
 * Utils preferences and saved-project values are shared state: the tests change them either before
 * the form is built or between two presses of OK, and each assertion depends on that order. Find,
 * Open, OnMessageBox and StoredControllers are imported statically from SolutionScreenTests.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ATW_System;
using C1.Win.C1Chart;
using ClsSTC_GLB;
using Xunit;
using static ATW_System.Tests.SolutionScreenTests;

namespace ATW_System.Tests
{
    /// <summary>
    /// OK, the choice of a solution and the restore of a saved one on the Solution screen, then
    /// the calculation's rules on the tables the screen shows. The seed town runs from -10 to 33
    /// degC; with 9 kW the small unit (ATW_ID 1) cannot meet the load, the larger one (2) can.
    /// </summary>
    public class CalculationTests : DbTestBase
    {
        #region "helpers"
        private static DataGridViewEx Grid(Form p_Form, int pi_No)
        {
            // Grid 1 lists the combinations the tests expect to qualify, and grid 2 the ones that
            // fall short: at 9 kW unit 2 is in grid 1 and unit 1 is in grid 2.
            return Find<DataGridViewEx>(p_Form, "dataGridViewEx" + pi_No);
        }

        private static int[] Ids(DataGridViewEx p_Grid)
        {
            // Rows is non-generic, so it is cast first. The (int) unboxing throws if an ATW_ID
            // cell holds another type, which fails the test at this point.
            return p_Grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["ATW_ID"].Value).ToArray();
        }

        /// <summary>Presses OK, with another heating capacity when given; returns the solution table.</summary>
        private static DataTable Ok(Form p_Form, string ps_HeatCapa = null)
        {
            // The text is set before the click so that the press reads the new capacity; passing
            // null keeps whatever the box already shows.
            if (ps_HeatCapa != null) Find<NmTextBox>(p_Form, "nmTextBox2").Text = ps_HeatCapa;
            Find<Button>(p_Form, "button2").PerformClick();
            // Returns the DataView's whole table, not just the filtered rows, so rows left out of
            // grid 1 can still be read (unit 1 in the tank test). It returns null when the grid
            // has no DataView bound, for example after the empty-capacity message.
            return (Grid(p_Form, 1).DataSource as DataView)?.Table;
        }

        private static DataView Chart(Form p_Form, int pi_No)
        {
            // Casts the chart's DataSource to DataView, so a chart bound to a DataTable or to
            // nothing makes the test throw here.
            return (DataView)Find<C1Chart>(p_Form, "c1Chart" + pi_No).DataSource;
        }

        private static DataRow Row(DataTable p_Tbl, int pi_ATW_ID)
        {
            // Indexing [0] throws when no row has that ATW_ID, so a missing unit fails the test
            // here rather than at a later assertion.
            return p_Tbl.Select("ATW_ID = " + pi_ATW_ID)[0];
        }

        private static string Text(Form p_Form, string ps_Name)
        {
            return Find<Label>(p_Form, ps_Name).Text;
        }
        #endregion

        [Fact]
        public void Ok_HeatingOnly_ListsTheCombinationsAndShowsChartResultsAndBalancePoint()
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                // An empty capacity is rejected: exactly one message box appears, focus goes back
                // to nmTextBox2 and grid 1 stays unbound.
                Find<NmTextBox>(l_Form, "nmTextBox2").Text = "";
                int li_Messages = 0;
                OnMessageBox(() => li_Messages++);
                Ok(l_Form);
                Assert.Equal(1, li_Messages);
                Assert.Same(Find<NmTextBox>(l_Form, "nmTextBox2"), l_Form.ActiveControl);
                Assert.Null(Grid(l_Form, 1).DataSource);

                Ok(l_Form, "9.0");
                Assert.Equal(new[] { 2 }, Ids(Grid(l_Form, 1)));
                Assert.Equal(new[] { 1 }, Ids(Grid(l_Form, 2)));
                DataView l_Heat = Chart(l_Form, 1);
                Assert.Equal(26, l_Heat.Count);
                Assert.All(l_Heat.Cast<DataRowView>(), r => Assert.Equal(2, r["ATW_ID"]));
                // Chart 1's series are bound, in this order, to the load, the heat pump capacity,
                // the heater capacity and the system capacity.
                Assert.Equal(new[] { "xHLoad", "xHCapa", "xHeaterCapa", "xSystemCapa" },
                    Find<C1Chart>(l_Form, "c1Chart1").ChartGroups[0].ChartData.SeriesList.Select(s => s.Y.DataField));
                Assert.Equal(Grid(l_Form, 1).Rows[0].Cells["SCOP"].Value.ToString(), Text(l_Form, "lbl_COP"));
                Assert.Equal("-10.0 °C/ 9.0 kW", Text(l_Form, "lbl_CAP"));
                Assert.EndsWith(" Hr", Text(l_Form, "lbl_Hur"));
                // The entries after the first three become 1 once grid 1 has a solution; the NGFlg
                // test shows them at 0 when grid 1 is empty.
                Assert.Equal(new[] { 1, 1, 1 }, Utils._displayStatus.Skip(3));
                Assert.Equal(2, Utils._dtATWInfo.Rows[0]["ATW_ID"]);
                Assert.Equal(2, Utils._dtRowTotalCapa["ATW_ID"]);

                // The balance point lies between the two rows where the load passes the capacity.
                DataRowView[] lr = l_Heat.Cast<DataRowView>().OrderBy(r => (double)r["OutTemp"]).ToArray();
                // i is the first row, coldest first, where the heat pump alone covers the load.
                // Because the load falls as the temperature rises, the crossing lies between rows
                // i-1 and i. This also requires that the coldest row falls short, otherwise lr[i -
                // 1] throws.
                int i = Array.FindIndex(lr, r => (double)r["HLoad"] <= (double)r["HCapa"]);
                double ld_Temp = Utils._BalanceVal[0];
                Assert.InRange(ld_Temp, (double)lr[i - 1]["OutTemp"] + 0.05, (double)lr[i]["OutTemp"] - 0.05);
                // The stored balance capacity must equal HCapa linearly interpolated between the
                // two bracketing rows at the balance temperature, to one decimal place.
                Assert.Equal(STC_GLB.LineApproximation((double)lr[i - 1]["OutTemp"], (double)lr[i]["OutTemp"],
                    (double)lr[i - 1]["HCapa"], (double)lr[i]["HCapa"], ld_Temp), Utils._BalanceVal[1], 1);
                Assert.StartsWith(ld_Temp.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + " °C/ ", Text(l_Form, "lbl_point"));
            }
        }

        [Fact]
        public void Ok_HeatPumpWithTank_AddsCoolingChartAndResultsAndTheTanksOptions()
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                // radioButton2 adds the cooling results that chart 2 and the cooling labels show
                // (as the cooling-unit test also relies on), and radioButton3 brings in the tank
                // choices set next.
                Find<RadioButton>(l_Form, "radioButton2").Checked = true;
                Find<RadioButton>(l_Form, "radioButton3").Checked = true;
                Find<ComboBox>(l_Form, "comboVolume").SelectedValue = 300.0;
                Find<ComboBox>(l_Form, "comboTankType").SelectedValue = 2;
                DataTable l_Total = Ok(l_Form, "4.0");

                // Both units heat 4 kW; only the larger one cools the town's 6 kW.
                Assert.Equal(new[] { 2 }, Ids(Grid(l_Form, 1)));
                Assert.Equal(new[] { 1 }, Ids(Grid(l_Form, 2)));
                // Unit 1 still gets a row with a heat pump share of at least 60 percent, yet it is
                // left out of grid 1 because it cannot cool 6 kW.
                Assert.True((double)Row(l_Total, 1)["HP_H"] >= 60);
                DataView l_Cool = Chart(l_Form, 2);
                Assert.Equal(12, l_Cool.Count);
                Assert.All(l_Cool.Cast<DataRowView>(), r => Assert.Equal(2, r["ATW_ID"]));
                Assert.Equal(Row(l_Total, 2)["AnEER"].ToString(), Text(l_Form, "lbl_AnEer"));
                // This label puts a space before the slash (" °C / "), unlike lbl_CAP's "°C/ ".
                Assert.Equal("33.0 °C / 6.0 kW", Text(l_Form, "lbl_CoolMinTmp"));
                Assert.StartsWith(Row(l_Total, 2)["EnCost_C"] + " ", Text(l_Form, "lbl_CoolPower"));

                DataRow ldr_Info = Utils._dtATWInfo.Rows[0];
                // These are the values stored for the chosen solution; ReqTC 6.0 is the town's
                // cooling load at 33 degC.
                Assert.Equal(new object[] { 1, 1, 3, 6.0 }, new[] { ldr_Info["Application"], ldr_Info["DHW"], ldr_Info["TankID"], ldr_Info["ReqTC"] });
                Assert.Equal(new[] { 1, 3, 4 }, StoredControllers());

                // Another tank: the solar tank's option 4 goes, the standard tank's 3 stays.
                Find<ComboBox>(l_Form, "comboTankType").SelectedValue = 1;
                // OK is pressed again after the tank type changes, and the stored controller list
                // is rebuilt from the new tank.
                Ok(l_Form);
                Assert.Equal(new[] { 1, 3 }, StoredControllers());
            }
        }

        [Fact]
        public void CoolingChart_FollowsThePreferenceTemperatureUnit()
        {
            // Set before the form is built, so the cooling chart is created in °F. For example, 22
            // degC becomes 22 × 1.8 + 32 = 71.6 on the axis minimum.
            Utils._dtPrefernce.Rows[0]["Temperature"] = 1;
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                Find<RadioButton>(l_Form, "radioButton2").Checked = true;
                Ok(l_Form, "4.0");
                // 22 to 33 degC: the zero-load and the town's hottest temperature.
                ChartArea l_Area = Find<C1Chart>(l_Form, "c1Chart2").ChartArea;
                Assert.Equal(new[] { 71.6, 92.0 }, new[] { l_Area.AxisX.Min, l_Area.AxisX.Max });
                Assert.EndsWith("(°F)", l_Area.AxisX.Text);
            }
        }

        [Fact]
        public void ChoosingASuitableRow_RedrawsAndStoresTheUnitAndDropsControllersThatDoNotFit()
        {
            // Set before the form is built, so the first OK already sorts with this order.
            Utils._dtPrefernce.Rows[0]["Sort_Order"] = "312";
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                DataTable l_Total = Ok(l_Form, "4.0");
                DataGridViewEx l_Grid = Grid(l_Form, 1);
                // Sort order 312: cheapest first.
                int[] li_Ids = l_Total.Select("NGFlg = 0", "EnCost_H").Select(r => (int)r["ATW_ID"]).ToArray();
                Assert.Equal(2, li_Ids.Length);
                Assert.Equal(li_Ids, Ids(l_Grid));

                int li_Other = li_Ids[1];
                // Moving the current cell to row 1 chooses the second unit. The form then redraws
                // chart 1, resets lbl_COP and writes the unit into _dtATWInfo and _dtRowTotalCapa.
                l_Grid.CurrentCell = l_Grid.Rows[1].Cells["OutDR_Name"];
                Assert.All(Chart(l_Form, 1).Cast<DataRowView>(), r => Assert.Equal(li_Other, r["ATW_ID"]));
                Assert.Equal(Row(l_Total, li_Other)["SCOP"].ToString(), Text(l_Form, "lbl_COP"));
                DataRow ldr_Info = Utils._dtATWInfo.Rows[0];
                Assert.Equal(new object[] { li_Other, li_Other, li_Other }, new[] { ldr_Info["ATW_ID"], ldr_Info["Outdoor_ID"], ldr_Info["Hydraulic_ID"] });
                Assert.Equal(li_Other, Utils._dtRowTotalCapa["ATW_ID"]);
                // Outdoor unit 1 takes controllers 1 and 3 only: stored controller 4 goes.
                Assert.Equal(li_Other == 1 ? new[] { 1 } : new[] { 1, 4 },
                    StoredControllers());
            }
        }

        [Fact]
        public void SavedProject_RestoresItsInputsRerunsTheCalculationAndSelectsItsRow()
        {
            DataRow ldr_Info = Utils._dtATWInfo.Rows[0];
            // The saved project is written into _dtATWInfo before the form opens, so Open restores
            // these inputs and reruns the calculation without OK being pressed.
            ldr_Info["ATW_ID"] = 4; ldr_Info["Type_ID"] = 1; ldr_Info["Series_ID"] = 2; ldr_Info["PS"] = "3ph 400V";
            ldr_Info["Surface"] = 150; ldr_Info["ReqHC"] = 9; ldr_Info["Emitter"] = 3; ldr_Info["FTH_Low"] = 48; ldr_Info["FTH_High"] = 52;
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                Assert.Equal(new[] { "Split", "High temperature", "3ph 400V" },
                    new[] { "comb_Type", "comb_Series", "comb_PS" }.Select(n => Find<ComboBox>(l_Form, n).Text));
                // The saved water temperatures stay; the emitter's defaults are 45 / 55.
                Assert.Equal(new[] { "48.0", "52.0" }, new[] { "nmTextBox4", "nmTextBox5" }.Select(n => Find<NmTextBox>(l_Form, n).Text));
                // After the rerun, the saved unit's row is selected and chart 1 shows only that
                // unit.
                Assert.Equal(4, Grid(l_Form, 1).SelectedRows[0].Cells["ATW_ID"].Value);
                Assert.Equal(4, Utils._dtATWInfo.Rows[0]["ATW_ID"]);
                Assert.All(Chart(l_Form, 1).Cast<DataRowView>(), r => Assert.Equal(4, r["ATW_ID"]));
            }
        }

        [Fact]
        public void LoadAndCapacityLines_RunBetweenTheDesignAndZeroLoadPoints()
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                Find<RadioButton>(l_Form, "radioButton2").Checked = true;
                // No capacity is passed, so the design load comes from the form as opened, 9.0 kW
                // according to the first load row.
                Ok(l_Form);
                DataTable l_Load = Utils._dtHeatingLoad;
                // Columns are OutTemp, HLoad and FlowTemp. The lines run straight from (-10, 9,
                // 35) to (15, 0, 30), so at 0 degC HLoad = 9 × 15 / 25 = 5.4 and FlowTemp = 35 − 5
                // × 10 / 25 = 33.
                Assert.Equal(new object[] { -10.0, 9.0, 35.0 }, l_Load.Rows[0].ItemArray);
                Assert.Equal(new object[] { 15.0, 0.0, 30.0 }, l_Load.Rows[l_Load.Rows.Count - 1].ItemArray);
                Assert.Equal(5.4, (double)l_Load.Select("OutTemp = 0")[0]["HLoad"], 6);
                Assert.Equal(33.0, (double)l_Load.Select("OutTemp = 0")[0]["FlowTemp"], 6);
                DataTable l_Cool = Utils._dtCoolingLoad;
                // The cooling load runs from 0 kW at 22 degC to 6 kW at 33 degC, while the flow
                // temperature drops from 18 to 16.
                Assert.Equal(new object[] { 22.0, 0.0, 18.0 }, l_Cool.Rows[0].ItemArray);
                Assert.Equal(new object[] { 33.0, 6.0, 16.0 }, l_Cool.Rows[l_Cool.Rows.Count - 1].ItemArray);

                // Unit 1 (3 kW heater) falls short at -10: the heater covers the rest up to its
                // capacity; where the heat pump suffices it is idle.
                DataTable l_Capa = Chart(l_Form, 1).Table;
                DataRow ldr_Cold = l_Capa.Select("ATW_ID = 1 AND OutTemp = -10")[0];
                Assert.Equal(3.0, (double)ldr_Cold["HeaterCapa"], 6);
                // At -10 degC unit 1's heater is capped at its 3 kW, and SystemCapa is the heat
                // pump capacity plus that cap.
                Assert.Equal((double)ldr_Cold["HCapa"] + 3, (double)ldr_Cold["SystemCapa"], 6);
                DataRow ldr_Warm = l_Capa.Select("ATW_ID = 2 AND OutTemp = -5")[0];
                // Where unit 2 falls short, the heater supplies exactly the shortfall; at 5 degC
                // it supplies nothing.
                Assert.Equal((double)ldr_Warm["HLoad"] - (double)ldr_Warm["HCapa"], (double)ldr_Warm["HeaterCapa"], 6);
                Assert.Equal(0.0, l_Capa.Select("ATW_ID = 2 AND OutTemp = 5")[0]["HeaterCapa"]);
                // Unit 2 has a minimum-load table: below its minimum capacity it runs at that COP.
                Assert.All(l_Capa.Select("ATW_ID = 2"), r => Assert.Equal((double)r[(double)r["HLoad"] < (double)r["HCapa_Min"] ? "COP_Min" : "COP"], (double)r["COP"]));
                Assert.Contains(l_Capa.Select("ATW_ID = 2"), r => (double)r["HLoad"] < (double)r["HCapa_Min"]);
                Assert.Contains(l_Capa.Select("ATW_ID = 2"), r => (double)r["COP"] != (double)r["COP_Min"]);
            }
        }

        [Fact]
        public void RunningFigures_FollowTheHeatPumpBlockNightSetbackAndTariff()
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                DataRow ldr_Base = Row(Ok(l_Form), 2);
                // These are the season sums for heating ("H") and unit 2. SCOP is all delivered
                // heat, heat pump plus heater, divided by Sum_EnCus, rounded to 2 places.
                DataRow ldr_Sum = Row(Dba.Get_Total_HP_AddCapa("H", "2"), 2);
                double ld_Heat = (double)ldr_Sum["ttl_SumHP_Capa"] + (double)ldr_Sum["ttl_Sum_Htr_Capa"];
                Assert.Equal(Math.Round(ld_Heat / (double)ldr_Sum["Sum_EnCus"], 2), ldr_Base["SCOP"]);
                // BHU is the remainder of HP_H, so the two shares add up to 100.
                Assert.Equal(100.0, (double)ldr_Base["HP_H"] + (double)ldr_Base["BHU"], 6);

                // Same prices in both tariffs: the cost is the energy at the low prices.
                DataRow ldr_Pref = Utils._dtPrefernce.Rows[0];
                object[] lo_Prices = { ldr_Pref["Electric_Cost_Hi_HP"], ldr_Pref["Electric_Cost_Hi"] };
                // With the high-tariff prices set to the low ones, EnCost_H must come to HP power
                // × low heat pump price + heater energy × low price. The energy use itself
                // (EnCus_H) does not change.
                ldr_Pref["Electric_Cost_Hi_HP"] = ldr_Pref["Electric_Cost_Low_HP"];
                ldr_Pref["Electric_Cost_Hi"] = ldr_Pref["Electric_Cost_Low"];
                DataRow ldr_Low = Row(Ok(l_Form), 2);
                Assert.Equal(Math.Round((double)ldr_Sum["ttl_SumHP_Pwr"] * (double)ldr_Pref["Electric_Cost_Low_HP"]
                    + (double)ldr_Sum["ttl_Sum_Htr_Capa"] * (double)ldr_Pref["Electric_Cost_Low"], 2), ldr_Low["EnCost_H"]);
                Assert.True((double)ldr_Low["EnCost_H"] < (double)ldr_Base["EnCost_H"]);
                Assert.Equal(ldr_Base["EnCus_H"], ldr_Low["EnCus_H"]);
                // The saved high prices are put back before the next OK, so the later comparisons
                // use the original tariff.
                ldr_Pref["Electric_Cost_Hi_HP"] = lo_Prices[0];
                ldr_Pref["Electric_Cost_Hi"] = lo_Prices[1];

                // Without the night setback the season's load grows.
                ldr_Pref["NightSetback_Temp_Heet"] = 0.0;
                Assert.True((double)Row(Ok(l_Form), 2)["Ht_Load"] > (double)ldr_Base["Ht_Load"]);
                // The setback is set back to 3.0 before the next press of OK.
                ldr_Pref["NightSetback_Temp_Heet"] = 3.0;

                // Without the utility's block the heat pump takes the heater's hours.
                Dba.executeQuery("UPDATE Pref_DayOfWeek SET h11 = 0, h12 = 0 WHERE Kind = 2");
                DataRow ldr_Free = Row(Ok(l_Form), 2);
                Assert.True((double)ldr_Free["HP_H"] > (double)ldr_Base["HP_H"]);
                Assert.True((double)ldr_Free["Hter_Hr"] < (double)ldr_Base["Hter_Hr"]);
                Assert.Equal(ldr_Base["Ht_Load"], ldr_Free["Ht_Load"]);
            }
        }

        [Fact]
        public void NGFlg_MarksAShareUnderTheMinimumAndADesignLoadTheSystemCannotMeet()
        {
            using (Solution_Form l_Form = new Solution_Form())
            {
                Open(l_Form);
                // With a 95 percent minimum, unit 2's share (between 60 and 95) sets NGFlg to 1.
                // Grid 1 is then empty and the status entries drop to 0.
                Utils._dtPrefernce.Rows[0]["Min_Pcnt_HP"] = 95.0;
                DataRow ldr = Row(Ok(l_Form), 2);
                Assert.True((double)ldr["HP_H"] < 95 && (double)ldr["HP_H"] > 60);
                Assert.Equal(1, ldr["NGFlg"]);
                Assert.Empty(Ids(Grid(l_Form, 1)));
                Assert.Equal(new[] { 0, 0, 0 }, Utils._displayStatus.Skip(3));

                // 12 kW at -10 degC is more than unit 2's heat pump and heater give together.
                Utils._dtPrefernce.Rows[0]["Min_Pcnt_HP"] = 0.0;
                // At 12 kW unit 2 cannot meet the design load even with its heater, while 10 kW
                // passes. The 0 minimum isolates this rule.
                Assert.Equal(1, Row(Ok(l_Form, "12.0"), 2)["NGFlg"]);
                Assert.Equal(0, Row(Ok(l_Form, "10.0"), 2)["NGFlg"]);
            }
        }
    }
}
