/*
 * Tests the static parsing, rounding, quoting and control helpers, the settings reader and the
 * CommonModule methods that need no database. None of these classes derives from DbTestBase, so
 * they make no database copy. Tests that need files write them to a random temporary folder and
 * delete it at the end.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ATW_System;
using ClsSTC_GLB;
using Xunit;

namespace ATW_System.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Parsing_FallsBackToDefaults()
        {
            // An unparsable text returns the default given as the first argument; surrounding
            // spaces are allowed, so " -3 " parses to -3.
            Assert.Equal(7, STC_GLB.Cnvrt_int(7, "abc"));
            Assert.Equal(-3, STC_GLB.Cnvrt_int(7, " -3 "));
            // An empty string parses to 0.
            Assert.Equal(0, STC_GLB.Cnvrt_Double(""));
            Assert.Equal(1.5, STC_GLB.Cnvrt_Double("1.5"));
            Assert.False(STC_GLB.Isnumeric("1,5x"));
        }

        [Fact]
        public void LineApproximation_InterpolatesAndKeepsY0ForEqualX()
        {
            Assert.Equal(5.0, STC_GLB.LineApproximation(0, 10, 0, 10, 5));
            // Both x bounds are 2, so a slope would divide by zero; the result is the first y
            // value, 3.
            Assert.Equal(3.0, STC_GLB.LineApproximation(2, 2, 3, 9, 7));
        }

        [Fact]
        public void Rounding_ModesDiffer()
        {
            Assert.Equal(2.35, Utils.RoundNumber(2.345, 2));
            // ToRoundUp moves away from zero: a tiny excess over 1.1 already gives 1.2, an exact
            // 1.1 stays, and -1.11 becomes -1.2.
            Assert.Equal(1.2, Utils.ToRoundUp(1.1000000001, 1));
            Assert.Equal(1.1, Utils.ToRoundUp(1.1, 1));
            Assert.Equal(-1.2, Utils.ToRoundUp(-1.11, 1));
            // ToRoundDown moves toward zero for both signs, so 1.19 gives 1.1 and -1.19 gives
            // -1.1.
            Assert.Equal(1.1, Utils.ToRoundDown(1.19, 1));
            Assert.Equal(-1.1, Utils.ToRoundDown(-1.19, 1));
        }

        [Fact]
        public void StringAdd_QuotesAndDoublesQuotes()
        {
            // The inner quote is doubled and the text is wrapped in single quotes; null becomes an
            // empty quoted string.
            Assert.Equal("'O''Neil'", Utils.StringAdd("O'Neil"));
            Assert.Equal("''", Utils.StringAdd(null));
        }

        [Fact]
        public void ConvertDecimalSeparator_UsesPointUnderCommaCulture()
        {
            CultureInfo lci = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE writes a comma as its decimal separator, yet the result still uses a
                // point. The culture is restored in finally so that later tests are not affected.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("-2.5", Utils.ConvertDecimalSeparator(-2.5));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = lci;
            }
        }

        [Fact]
        public void ControlNumbering_CountsConsecutiveNames()
        {
            using (Form f = new Form())
            {
                Panel p = new Panel();
                f.Controls.Add(p);
                // Boxes 1, 2, 3 and 5 are added, so the run of consecutive names breaks at the
                // missing 4.
                foreach (int i in new[] { 1, 2, 3, 5 })
                    p.Controls.Add(new TextBox { Name = "box" + i });
                Assert.Equal(3, Utils.GetControlsNos(f, p.Controls[0]));
                // The count of 5 is the panel plus its four boxes, so GetAllControls also searches
                // nested controls.
                Assert.Equal(5, Utils.GetAllControls(f).Count);
            }
            Assert.Equal("12", Utils.getNumeric("nmTextBox12"));
            // A name without trailing digits gives an empty string.
            Assert.Equal("", Utils.getNumeric("lbl_COP"));
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void Read_TakesDatabaseBesideTheExeAndTheUpdateServer()
        {
            string ls_Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(ls_Dir);
            // The line that starts with ';' is skipped, so the later Password=pw is the one read.
            File.WriteAllLines(Path.Combine(ls_Dir, ClsIni.FileName), new[] { "[Database]", "Access=x.mdb", ";Password=no", "Password=pw", "[Update]", "Server=127.0.0.1:9" });
            ClsIni lo_Ini = new ClsIni();
            lo_Ini.Read(ls_Dir);
            // The relative Access value is combined with the folder passed to Read.
            Assert.Equal(Path.Combine(ls_Dir, "x.mdb"), lo_Ini.mgs_Access);
            Assert.Equal("pw", lo_Ini.mgs_Password);
            // The update server is stored in the static Utils._Server rather than on the ClsIni
            // instance.
            Assert.Equal("127.0.0.1:9", Utils._Server);
            Directory.Delete(ls_Dir, true);
        }
    }

    public class CommonModuleTests
    {
        private readonly CommonModule CM = new CommonModule();

        [Fact]
        public void MenuIconsAndButtonImages_LoadFromResources()
        {
            Assert.Equal(16, CM.Newprj_Icon.Width);
            using (Button b = new Button())
            {
                CM.button_Image(b, 6);
                Assert.NotNull(b.BackgroundImage);
                Assert.Equal(ImageLayout.Stretch, b.BackgroundImageLayout);
            }
        }

        [Fact]
        public void RemoveFileNoUseChar_StripsForbiddenCharacters()
        {
            // Every character among / : * ? " < > | is removed, while letters, '-' and '.' are
            // kept.
            Assert.Equal("ab-c.txt", CM.RemoveFileNoUseChar("a/b:*?\"<>|-c.txt"));
        }

        [Fact]
        public void Calc_UnitPrice_RoundsByMode()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Rounding");
            dt.Columns.Add("Decimal_PointNumber");
            DataRow dr = dt.NewRow();
            dr["Decimal_PointNumber"] = "0";
            // 10.5 * 3 * 0.9 - 5 = 23.35
            dr["Rounding"] = "1";
            Assert.Equal(23, CM.Calc_UnitPrice(dr, "10.5", "10", "5", "3"));
            dr["Rounding"] = "2";
            // With zero decimals, mode 1 turns 23.35 into 23 and mode 2 turns it into 24; an empty
            // mode gives 23.
            Assert.Equal(24, CM.Calc_UnitPrice(dr, "10.5", "10", "5", "3"));
            dr["Rounding"] = "";
            Assert.Equal(23, CM.Calc_UnitPrice(dr, "10.5", "10", "5", "3"));
        }

        [Fact]
        public void Get_CurrencySymbol_FindsSpecificCultureOnly()
        {
            // 1031 is the LCID for German (Germany), whose currency symbol is the euro; an invalid
            // LCID gives an empty string.
            Assert.Equal("€", CM.get_CurrencySymbol(1031));
            Assert.Equal("", CM.get_CurrencySymbol(-5));
        }

        [Fact]
        public void Is_MonoblocType_OnlyTwoAndFour()
        {
            Assert.True(CM.Is_MonoblocType("2"));
            Assert.True(CM.Is_MonoblocType("4"));
            Assert.False(CM.Is_MonoblocType("3"));
            Assert.False(CM.Is_MonoblocType("x"));
        }

        [Fact]
        public void Get_AllFileName_RecursesAndAppends()
        {
            string ls_Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(ls_Dir, "sub"));
            File.WriteAllText(Path.Combine(ls_Dir, "a.txt"), "");
            File.WriteAllText(Path.Combine(ls_Dir, "sub", "b.txt"), "");
            List<string> l_Files = new List<string> { "kept" };
            // The list is appended to, not replaced: "kept" stays and the files from the subfolder
            // are added too. A missing folder adds nothing and does not throw.
            CM.Get_AllFileName(ls_Dir, ref l_Files);
            CM.Get_AllFileName(Path.Combine(ls_Dir, "missing"), ref l_Files);
            Assert.Equal(3, l_Files.Count);
            Assert.Contains(Path.Combine(ls_Dir, "sub", "b.txt"), l_Files);
            Directory.Delete(ls_Dir, true);
        }

        [Fact]
        public void IsOutputItem_FirstMatchDecides()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("xIndex");
            dt.Columns.Add("check");
            dt.Rows.Add("1", "0");
            dt.Rows.Add("1", "1");
            dt.Rows.Add("2", "1");
            // The first row with xIndex 1 has check "0", so the answer is false even though a
            // later row says "1"; an index with no row is false.
            Assert.False(CM.isOutputItem(1, dt));
            Assert.True(CM.isOutputItem(2, dt));
            Assert.False(CM.isOutputItem(3, dt));
        }
    }
}
