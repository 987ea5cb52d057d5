/*
 * Tests the database accessor, the data-access helpers and the unit conversions against a real
 * copy of the bundled database. DbTestBase copies the file into a temporary folder that is unique
 * to each instance. It points the shared accessor at that copy and reloads the preference,
 * standard-unit and project tables into Utils, so that tests which edit those tables or write rows
 * never see each other's changes. The test classes share static state through STC_GLB.mgo_Dba and
 * the Utils tables. Because all of them belong to the "Database" collection, xUnit runs them one
 * after another rather than in parallel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ATW_System;
using ClsSTC_GLB;
using Xunit;

namespace ATW_System.Tests
{
    /// <summary>
    /// Each test works on a fresh copy of the built database, with the preference, standard-unit
    /// and project rows loaded as the start loads them.
    /// </summary>
    [Collection("Database")]
    public abstract class DbTestBase : IDisposable
    {
        /// <summary>
        /// This is the single static accessor, so every test uses the same connection object; only
        /// the path it is told to open changes between tests.
        /// </summary>
        protected readonly MDB_Access Dba = STC_GLB.mgo_Dba;
        /// <summary>
        /// The "N" format gives the GUID as 32 hex digits without dashes, so every instance gets a
        /// fresh folder name and File.Copy below never finds an existing target.
        /// </summary>
        protected readonly string TempFolder = Path.Combine(Path.GetTempPath(), "atw_" + Guid.NewGuid().ToString("N"));

        protected DbTestBase()
        {
            Directory.CreateDirectory(TempFolder);
            string ls_Db = Path.Combine(TempFolder, "ATW_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ATW_EU.mdb"), ls_Db);
            // When the shared accessor still holds a connection from an earlier test, it is closed
            // before mgs_Access is switched to this test's copy.
            if (Dba.cnnect != null)
                Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = ls_Db;
            Utils._dtPrefernce = Dba.Get_Preference();
            Utils._dtStdUnit = Dba.Get_Default_Preference();
            // Project 1 is loaded here, and several tests change its row in place through
            // Utils._dtATWInfo before calling the code under test.
            Utils._dtATWInfo = Dba.Get_D_ATWInfo(1);
        }

        /// <summary>
        /// The connection is closed and disposed before the folder is removed, so the copied
        /// database file is no longer held when Directory.Delete runs recursively.
        /// </summary>
        public void Dispose()
        {
            Dba.MDB_Close();
            Dba.cnnect.Dispose();
            Directory.Delete(TempFolder, true);
        }

        /// <summary>The stored controller IDs, in order.</summary>
        protected int[] StoredControllers()
        {
            // The IDs are sorted ascending so that assertions can compare whole arrays whatever
            // order the query returns.
            return Dba.Get_D_Controllers().Rows.Cast<DataRow>().Select(r => (int)r["CntrllrID"]).OrderBy(n => n).ToArray();
        }

        protected static List<string> Values(ComboBox cmb)
        {
            // This assumes the combo was bound to a DataTable with a ValueMember column; any other
            // DataSource makes the cast throw.
            return ((DataTable)cmb.DataSource).Rows.Cast<DataRow>().Select(r => r["ValueMember"].ToString()).ToList();
        }
    }

    public class MdbAccessTests : DbTestBase
    {
        [Fact]
        public void LanguageLookups_ReadMessagesAndMap()
        {
            Assert.Equal("Capacity", Dba.Get_Language(27));
            // An unknown message number gives an empty string, not null and not an exception.
            Assert.Equal("", Dba.Get_Language(99999));
            Assert.Equal("Solution", Dba.Get_Language(2, 0, 1, 1));
            Assert.Equal(13, Dba.Get_DataGridViewIndoor(2, 2, 2).Rows.Count);
            // A third argument with no matching rows gives null rather than an empty table.
            Assert.Null(Dba.Get_DataGridViewIndoor(2, 2, 9));
            Assert.Equal(1, Dba.Get_Language().Rows[0]["Msg_No"]);
        }

        [Fact]
        public void ComboLists_ListTheSeedRows()
        {
            // Both arrays are indexed by kind, and slot 0 is never read, so kind n takes its
            // expected count and its parameters from slot n.
            int[] li_Expected = { 0, 1, 1, 2, 2, 2, 2, 2, 2, 1, 12, 6, 3 };
            string[][] ls_Para = { null, new[] { "" }, new[] { "DE" }, new[] { "" }, new[] { "1" }, new[] { "1", "1" },
                new[] { "300" }, new[] { "" }, new[] { "" }, new[] { "" }, new[] { "DE", "01", "2" }, new[] { "" }, new[] { "" } };
            Dba.make_5Operators();
            for (int li_Kind = 1; li_Kind <= 12; li_Kind++)
            {
                ComboBox cmb = new ComboBox();
                Dba.Make_CombBox(cmb, li_Kind, ls_Para[li_Kind]);
                // Assert.True with a message is used so that a failure reports which kind gave the
                // wrong count.
                Assert.True(li_Expected[li_Kind] == Values(cmb).Count, "kind " + li_Kind);
            }
            ComboBox cmb2 = new ComboBox();
            // The expected list repeats "1", so Make_CombBox2 returns its values without removing
            // duplicates.
            Assert.Equal(new List<string> { "1", "1", "2" }, Dba.Make_CombBox2(cmb2, 2, new[] { "1", "2" }));
            Dba.Make_RCCombBox(cmb2, new[] { "ATW", "1", "1" }, false);
            Assert.Equal(new List<string> { "1" }, Values(cmb2));
            Dba.Make_CurrencyCombBox(cmb2);
            Assert.Equal("€", ((DataTable)cmb2.DataSource).Rows[0]["DisplayMember"]);
            Dba.Make_MaterialCombBox(cmb2);
            Assert.Equal(new List<string> { "0", "1", "2", "3", "4", "5" }, Values(cmb2));
            // With parameters, the material list is rebuilt from other rows, and its third entry
            // becomes the flexible-hose accessory.
            Dba.Make_MaterialCombBox(cmb2, new[] { "6", "1" });
            Assert.Equal("Accessory (Flexible hose)", ((DataTable)cmb2.DataSource).Rows[2]["DisplayMember"]);
        }

        [Fact]
        public void PreferenceAndMasterQueries_ReturnTheSeedRows()
        {
            Assert.Equal("123", Utils._dtPrefernce.Rows[0]["Sort_Order"].ToString());
            Assert.Equal(2, Dba.Get_Pref_EnrgySources(0).Rows.Count);
            // An argument of -1 returns all 21 rows rather than one filtered set.
            Assert.Equal(21, Dba.Get_Pref_DayOfWeek(-1).Rows.Count);
            // The string overload returns an int array instead of a DataTable.
            Assert.Equal(new[] { 1, 1, 0 }, Dba.Get_Pref_DayOfWeek("2", "11"));
            Assert.Equal(1, Dba.Get_DigitTable(enm_Preference.enm_Temperature, 1)["DecimalDigit"]);
            Assert.Equal(8, Dba.Get_DigitTable(2, 2).Rows.Count);
            Assert.Equal(2, Dba.Get_M_Outdoor("1", "1", "1ph 230V").Rows.Count);
            Assert.Equal(3.0, Dba.Get_M_Outdoor_Indoor("1").Rows[0]["Heater_Capa"]);
            Assert.Equal("Split", Dba.Get_TypeName("1"));
            Assert.Equal("High temperature", Dba.Get_SeriesName("2"));
            Assert.Equal("TNK-300F", Dba.Get_TankModel("2"));
            Assert.Equal("Solar tank", Dba.Get_M_Tank("3").Rows[0]["Message"]);
            Assert.Equal("Berlin", Dba.Get_CityName("DE", "01"));
            Assert.Equal("Germany", Dba.Get_Country_Name("DE"));
            Assert.True(Dba.IsAvailable_Controller(2, 4));
            Assert.False(Dba.IsAvailable_Controller(1, 4));
            Assert.Equal("Display with backlight", Dba.Get_Controller_Spec(1).Rows[0]["Message"]);
            Assert.Equal(2, Dba.Get_selected_Controllers(1).Rows.Count + Dba.Get_selected_Controllers(2).Rows.Count);
            Assert.Equal("Display with backlight", Dba.Get_D_ControllerOptions(1).Rows[0]["Type"]);
            Assert.Equal("Serias", Dba.Get_D_OutdoorIndoor("2").Columns[4].ColumnName);
            Assert.Equal(6, Dba.Get_DXFFilesInfo(0).Rows.Count);
            Assert.Equal("Solution_EN.pdf", Dba.Get_HelpFile(2));
            // 10 ft is 10 × 0.3048 = 3.048 m.
            Assert.Equal(3.048, Dba.Convert_Length_Ft2m("10'"));
            Assert.Equal("30'", Dba.Convert_Length_m2Ft(8.0, 9.2));
            Assert.Equal(2, Dba.get_D_Est_UnitPrice_Export(2).Rows.Count);
            Assert.Equal(2060.0, Dba.get_D_Estination_SumPrice(0));
            Assert.Equal(5, Dba.get_D_Operator().Rows.Count);
            Assert.Contains("D_ATWInfo", Dba.get_AllTableNames().Rows.Cast<DataRow>().Select(r => r["TABLE_NAME"].ToString()));
        }

        [Fact]
        public void ClimateQueries_WrapAcrossTheYearEnd()
        {
            // Months 11 to 2 wrap over the year end and give months 11, 12, 1 and 2, so there are
            // 4 × 72 rows; 3 to 5 does not wrap and gives 3 × 72.
            DataTable ldt_Winter = Dba.Get_M_Temperature("DE", "01", 11, 2);
            Assert.Equal(4 * 72, ldt_Winter.Rows.Count);
            Assert.Equal(new[] { 1, 2, 11, 12 }, ldt_Winter.Rows.Cast<DataRow>().Select(r => (int)r["Month"]).Distinct().ToArray());
            Assert.Equal(3 * 72, Dba.Get_M_Temperature("DE", "01", 3, 5).Rows.Count);
            Assert.Equal("-10", Dba.Get_M_Temp_MinMax("DE", "01", 0));
            Assert.Equal(13, Dba.Get_M_Temp_MinMax("DE", "01", true).Rows.Count);
            // The rows come back in season order, from 9 through 12 and then 1 to 5, not sorted by
            // month number.
            Assert.Equal(new[] { 9, 10, 11, 12, 1, 2, 3, 4, 5 },
                Dba.Get_MinTemp_Month("H", "DE", "01", 15).Rows.Cast<DataRow>().Select(r => (int)r["Month"]).ToArray());
            Assert.Equal(31, Dba.Get_DaysOfMonth("1"));

            // The temperature detail for DE/01 is built here, before Get_SumTempreture is queried
            // for the same town.
            new CommonModule().make_New_Temperature_Detail_mdb("DE", "01");
            DataTable ldt_Sum = Dba.Get_SumTempreture("DE", "01", 12, 1);
            Assert.Equal(new[] { 1, 12 }, ldt_Sum.Rows.Cast<DataRow>().Select(r => (int)r["Month"]).Distinct().OrderBy(m => m).ToArray());
            // December plus January is 31 + 31 days of 24 hours, which is 1488 hours in total.
            Assert.Equal(31.0 * 24 * 2, ldt_Sum.Rows.Cast<DataRow>().Sum(r => (double)r["SumHour"]), 6);
            // February sums to 28 × 24 = 672 hours, so the data has no leap day.
            Assert.Equal(28.0 * 24, Dba.Get_SumTempreture("DE", "01", 2, 2).Rows.Cast<DataRow>().Sum(r => (double)r["SumHour"]), 6);
        }

        [Fact]
        public void HeatingActCapacity_InterpolatesInsideTheGridOnly()
        {
            double ld_Capa, ld_Cop;
            // A7/W35 is a grid point itself, so no interpolation happens and the stored 4.0 and
            // 4.5 come back unchanged.
            Assert.True(Dba.Get_HeatingActCapacity(0, "1", 7, 35, out ld_Capa, out ld_Cop));
            Assert.Equal(4.0, ld_Capa, 6);
            Assert.Equal(4.5, ld_Cop, 6);
            // Halfway between A2 and A7 and between W35 and W45: the mean of the four corners.
            Assert.True(Dba.Get_HeatingActCapacity(0, "1", 4.5, 40, out ld_Capa, out ld_Cop));
            // The four corners sum to 3.5 + 3.22 + 4.0 + 3.68 = 14.4, and the mean is 3.6.
            Assert.Equal((3.5 + 3.22 + 4.0 + 3.68) / 4, ld_Capa, 6);
            // Outside the grid the method returns false and sets the out values to capacity 0 and
            // COP 1, not to extrapolated values.
            Assert.False(Dba.Get_HeatingActCapacity(0, "1", -25, 35, out ld_Capa, out ld_Cop));
            Assert.Equal(0.0, ld_Capa);
            Assert.Equal(1.0, ld_Cop);
            Assert.True(Dba.Get_HeatingActCapacity(1, "1", 35, 7, out ld_Capa, out ld_Cop));
            Assert.Equal(3.6, ld_Capa, 6);

            double[] ld_Capas, ld_Cops;
            // Each array holds two values: element 0 matches the plain lookup at the same point
            // (4.0 and 4.5 for unit 1), and element 1 is the minimum.
            Assert.True(Dba.Get_HeatingActCapacity_Min(0, "2", 7, 35, out ld_Capas, out ld_Cops));
            Assert.Equal(new[] { 8.0, 2.4 }, ld_Capas);
            // Outdoor unit 1 has no minimum table: its minimum capacity is 0 and COP 1.
            Assert.True(Dba.Get_HeatingActCapacity_Min(0, "1", 7, 35, out ld_Capas, out ld_Cops));
            Assert.Equal(new[] { 4.0, 0.0 }, ld_Capas);
            Assert.Equal(new[] { 4.5, 1.0 }, ld_Cops);
        }

        [Fact]
        public void BadInputAndFailingStatements_GiveEmptyResults()
        {
            ComboBox cmb = new ComboBox();
            // A parameter that carries extra SQL text yields an empty list, not every row.
            Dba.Make_CombBox(cmb, 4, new[] { "1 OR 1=1" });
            Assert.Empty(Values(cmb));
            Assert.Equal(0, Dba.Get_M_Tank("1; DELETE FROM M_Tank").Rows.Count);
            // An empty ID lists all 3 tanks, while the ID that carries a statement lists none.
            Assert.Equal(3, Dba.Get_M_Tank("").Rows.Count);
            DataTable ldt = null;
            // Both execute methods report a failing statement by returning -1 instead of throwing.
            Assert.Equal(-1, Dba.executeSelectQuery("SELECT * FROM No_Such_Table", ref ldt));
            Assert.Equal(-1, Dba.executeQuery("UPDATE No_Such_Table SET x = 1"));
        }

        [Fact]
        public void Writers_StoreControllersPreferencesAndClearCooling()
        {
            // Clone copies only the schema, so the rows added next have the controller table's
            // columns. Rows.Find on the stored table relies on Get_D_Controllers returning a table
            // with a primary key.
            DataTable ldt = Dba.Get_D_Controllers().Clone();
            ldt.Rows.Add(1, 3);
            ldt.Rows.Add(2, 1);
            Dba.UpIns_D_Controllers(ldt);
            DataTable ldt_Stored = Dba.Get_D_Controllers();
            Assert.Equal(3, ldt_Stored.Rows.Find(1)["CntrllrNos"]);
            Assert.Equal(1, ldt_Stored.Rows.Find(2)["CntrllrNos"]);
            // Two rows are written but three are stored, so UpIns_D_Controllers updates or inserts
            // the given rows and leaves the others in place.
            Assert.Equal(3, ldt_Stored.Rows.Count);

            Utils._dtPrefernce.Rows[0]["Sort_Order"] = "312";
            Utils._dtPrefernce.Rows[0]["District"] = 1;
            Dba.Ins_Preference();
            DataTable ldt_Pref = Dba.Get_Preference();
            // The re-read returns a single row, so Ins_Preference replaces the stored preference
            // instead of appending a second one.
            Assert.Equal(1, ldt_Pref.Rows.Count);
            Assert.Equal("312", ldt_Pref.Rows[0]["Sort_Order"]);
            Assert.Equal(1, ldt_Pref.Rows[0]["District"]);

            // A row is inserted first so that the delete has something to clear.
            Dba.executeQuery("INSERT INTO T_HP_AddCCapa (ATW_ID) VALUES (1)");
            Dba.Del_T_HP_AddCCapa();
            Assert.Equal(0, Dba.Get_Total_HP_AddCapa("C", "").Rows.Count);
        }
    }

    public class DataAccessModuleTests : DbTestBase
    {
        [Fact]
        public void EmitterSeriesTypeAndControllerCleanup()
        {
            DataAccess_Module da = new DataAccess_Module();
            Assert.Equal("Fan coil", da.Get_Emitter_Name(2));
            Assert.Equal("Standard/Split", da.Outdoor_Series_Type("1"));
            Assert.Equal("", da.Outdoor_Series_Type("99"));
            // After the controllers that do not fit outdoor unit "1" are removed, only controller
            // 1 is left.
            da.Delete_Controller_NotMatched_Outdoor("1");
            Assert.Equal(new[] { 1 }, StoredControllers());
        }
    }

    public class CommonModuleDbTests : DbTestBase
    {
        private readonly CommonModule CM = new CommonModule();

        [Fact]
        public void District_NameCodeAndRegionalDatabaseSwitch()
        {
            Assert.Equal("District : Europe", CM.Get_District_Name(0));
            // A district code with no name gives an empty string.
            Assert.Equal("", CM.Get_District_Name(7));
            Assert.Equal("EU", CM.get_currentDistrictCD());

            string ls_Uk = Path.Combine(Application.StartupPath, "ATW_UK.mdb");
            Utils._dtPrefernce.Rows[0]["District"] = 1;
            // With District set to 1, ExistPrefernceMdb looks for ATW_UK.mdb beside the
            // executable, which does not exist yet.
            Assert.False(CM.ExistPrefernceMdb());
            // The copy is taken before the EU message is changed, so the UK file still holds the
            // original text.
            File.Copy(STC_GLB.mgo_Ini.mgs_Access, ls_Uk);
            try
            {
                Assert.True(CM.ExistPrefernceMdb());
                Dba.executeQuery("UPDATE M_Language SET Message = 'EU text' WHERE Msg_No = 27");
                Assert.Equal(1, CM.ChangeConnectMDB(1));
                // Reading "Capacity" rather than "EU text" shows that the connection now reads the
                // UK file.
                Assert.Equal("Capacity", Dba.Get_Language(27));
                CM.ChangeConnectMDB(0);
                // Switching back to 0 sets the path to ATW_EU.mdb in the startup folder, not to
                // the temporary copy. The next test's constructor resets it.
                Assert.Equal(Path.Combine(Application.StartupPath, "ATW_EU.mdb"), STC_GLB.mgo_Ini.mgs_Access);
                // The connection is closed so that the UK file can be deleted in the finally
                // block.
                Dba.MDB_Close();
            }
            finally
            {
                File.Delete(ls_Uk);
            }
        }

        [Fact]
        public void Headers_CaptionsAndUnits()
        {
            // Energy = 1 switches the energy unit to kBtu, and both the list headers and the
            // per-indoor header follow it.
            Utils._dtPrefernce.Rows[0]["Energy"] = 1;
            List<string> ls_Headers = CM.set_dtg_Indr_Header(2, 2);
            Assert.Equal("Heating energy (kBtu)", ls_Headers[4]);
            Assert.Equal("Heating cost (€)", ls_Headers[5]);
            Assert.Equal("Heating energy \n(kBtu)", CM.Get_dtg_EachIndr_Header(2, 2, 2, 6, true, true, null));

            using (Form f = new Form())
            {
                Label label2 = new Label { Name = "label2", Text = "x" };
                Button button9 = new Button { Name = "button9", Text = "keep" };
                Label lbl_COP = new Label { Name = "lbl_COP", Text = "no number" };
                f.Controls.AddRange(new Control[] { label2, button9, lbl_COP });
                // label2 takes its caption from the language table, while button9 and lbl_COP keep
                // the text they had.
                CM.disp_Controls_Caption(f, 2, 1);
                Assert.Equal("Conditioned surface", label2.Text);
                Assert.Equal("keep", button9.Text);
                Assert.Equal("no number", lbl_COP.Text);
                Assert.Equal("Solution", f.Text);
            }
        }

        [Fact]
        public void PictureAndLayoutMaterialList()
        {
            string ls_Dir = Path.Combine(Application.StartupPath, "Image", "Hydraulic");
            Directory.CreateDirectory(ls_Dir);
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(2, 2))
                bmp.Save(Path.Combine(ls_Dir, "I40.png"));
            try
            {
                using (System.Drawing.Image img = CM.get_PictureImage(1, "1"))
                    Assert.Equal(2, img.Width);
                // With 0 as the first argument no image is returned, even though the file exists.
                Assert.Null(CM.get_PictureImage(0, "1"));
            }
            finally
            {
                // The whole Image folder under the startup path is removed, including the
                // Hydraulic subfolder created above.
                Directory.Delete(Path.Combine(Application.StartupPath, "Image"), true);
            }

            // Project 2 with DHW on and tank 1 gives five materials in a fixed order: outdoor,
            // indoor and tank, then two controller models.
            Utils._dtATWInfo.Rows[0]["ATW_ID"] = 2;
            Utils._dtATWInfo.Rows[0]["DHW"] = 1;
            Utils._dtATWInfo.Rows[0]["TankID"] = 1;
            DataTable ldt = CM.Make_Layout_MaterialList();
            Assert.Equal(new[] { "ATW-O80F", "ATW-I80F", "TNK-200F", "RC-1F", "BC-4F" },
                ldt.Rows.Cast<DataRow>().Select(r => r["ModelCD"].ToString()).ToArray());
            Assert.Equal("200 L Standard tank", ldt.Rows[2]["Type"]);
        }
    }

    public class UnitConversionTests : DbTestBase
    {
        [Fact]
        public void ImperialUnits_ConvertBothWaysWithTheirDecimals()
        {
            // Setting the three preferences to 1 selects the imperial units for temperature,
            // surface and capacity.
            Utils._dtPrefernce.Rows[0]["Temperature"] = 1;
            Utils._dtPrefernce.Rows[0]["Surface"] = 1;
            Utils._dtPrefernce.Rows[0]["Capacity"] = 1;
            UnitConversion uc = new UnitConversion();
            // 35 °C × 9/5 + 32 = 95 °F, shown with one decimal.
            Assert.Equal("95.0", uc.CnvertActTemperature(35));
            Assert.Equal(35.0, uc.CnvertStdTemperature("95.0"), 6);
            // 150 m² × 10.7639 ≈ 1614.585 ft², shown with no decimals as 1615.
            Assert.Equal("1615", uc.CnvertActSurface(150));
            Assert.Equal(150.0, uc.CnvertStdSurface("1614.585"), 3);
            // 4 kW × 3.412 ≈ 13.65 kBtu/h, shown as 13.6.
            Assert.Equal("13.6", uc.CnvertActCapacity(4));
            Assert.Equal("°F", uc.get_dspUnitTemp());
            // The value is rounded to the capacity's one decimal, so 2.345 becomes 2.3.
            Assert.Equal(2.3, uc.formatstdDegitDouble(enm_Preference.enm_Capacity, 2.345), 6);
        }

        [Fact]
        public void CombCascade_TypeSeriesPowerSupplyAndLeadingItem()
        {
            ComboBox cmb = new ComboBox();
            Dba.Make_CombBox(cmb, 4, new[] { "2" });
            Assert.Equal(new List<string> { "1" }, Values(cmb));
            // A fourth argument of 1 puts a "(Select)" item with value -1 in front of the list.
            Dba.Make_CombBox(cmb, 4, new[] { "1" }, 1);
            Assert.Equal(new List<string> { "-1", "1", "2" }, Values(cmb));
            Assert.Equal("(Select)", ((DataTable)cmb.DataSource).Rows[0]["DisplayMember"]);
            Dba.Make_CombBox(cmb, 5, new[] { "1", "2" });
            Assert.Equal(new List<string> { "3ph 400V" }, Values(cmb));
            // A fourth argument of 2 puts an "all" item in front instead.
            Dba.Make_CombBox(cmb, 5, new[] { "1", "1" }, 2);
            Assert.Equal(new List<string> { "all", "1ph 230V", "3ph 400V" }, Values(cmb));
            Dba.Make_CombBox(cmb, 7, new[] { "" });
            Assert.Equal("200", ((DataTable)cmb.DataSource).Rows[0]["DisplayMember"].ToString());
        }
    }
}
