/*
 * Reads lookup and master tables through executeSelectQuery and returns tables, single rows,
 * strings or interpolated numbers. Each method builds its SQL with string.Format, runs it, then
 * either copies the result table or reads its first row, and hands the query table to
 * releaseDataTable. Errors are caught inside each method and logged through SubMessageOut at
 * FatalError level. Each method then returns a default: null, an empty string, 0, a zero-filled
 * array, false, or the sentinels -9999 and -999. The temperature and capacity lookups fetch the
 * stored rows that bracket the input on each side and pass those bracket values to
 * STC_GLB.LineApproximation.
 */
using System;
using System.Data;
using ClsSTC_GLB;

namespace ATW_System
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Returns Pref_DayOfWeek rows chosen by the sign of pi_Kind, with a primary key on Kind
        /// plus DayOfWeek so callers can use Rows.Find with that pair.
        /// </summary>
        public DataTable Get_Pref_DayOfWeek(int pi_Kind)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                // A positive kind selects only that kind. 0 selects every positive kind, and any
                // negative value selects every negative kind, so -5 and -1 return the same rows.
                if (pi_Kind > 0)
                {
                    SQLstr = "SELECT * FROM Pref_DayOfWeek WHERE Kind = {0}";
                    SQLstr = string.Format(SQLstr, pi_Kind);
                }
                else if (pi_Kind == 0)
                {
                    SQLstr = "SELECT * FROM Pref_DayOfWeek WHERE Kind > 0";
                }
                else
                {
                    SQLstr = "SELECT * FROM Pref_DayOfWeek WHERE Kind < 0";
                }

                executeSelectQuery(SQLstr, ref Table);
                // Copying before releaseDataTable gives the caller a table that is independent of
                // the one the release call handles. Every method here that returns a DataTable
                // repeats this copy-then-release step.
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
                // If the rows hold duplicate Kind/DayOfWeek pairs, DataTable refuses the key and
                // throws. The exception is logged below, and the copy assigned above is still
                // returned, only without a key.
                RetTable.PrimaryKey = new DataColumn[2] { RetTable.Columns["Kind"], RetTable.Columns["DayOfWeek"] };
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Pref_DayOfWeek: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// For one day of the week and one hour, returns the hour value of the kind 1, 2 and 3 rows
        /// at indexes 0, 1 and 2. A kind with no row leaves its slot at 0. An exception keeps
        /// whatever slots were filled before it.
        /// </summary>
        public int[] Get_Pref_DayOfWeek(string ps_DayOfWeek, string ps_hour)
        {
            int[] RetArray = new int[3] { 0, 0, 0 };
            DataTable Table = null;
            string SQLstr = "";
            // The hour selects a column by name: ps_hour "7" reads column h7, so the text must
            // match the column name exactly. A column that does not exist makes the row lookup
            // throw, and that exception is logged.
            string hourCol = "h" + ps_hour;
            int kind;

            try
            {
                SQLstr = "SELECT * FROM Pref_DayOfWeek WHERE DayOfWeek = {0} And Kind > 0";
                // ps_DayOfWeek is inserted as given, without StringAdd, so it must already be in
                // the form the DayOfWeek comparison needs.
                SQLstr = string.Format(SQLstr, ps_DayOfWeek);

                executeSelectQuery(SQLstr, ref Table);

                foreach (DataRow row in Table.Rows)
                {
                    kind = STC_GLB.Cnvrt_int(0,row["Kind"].ToString());
                    // Kinds outside 1 to 3 are skipped, which keeps kind - 1 within the three
                    // slots. If two rows share a kind, the later row overwrites the earlier one.
                    if (kind > 0 && kind < 4)
                    {
                        RetArray[kind - 1] = STC_GLB.Cnvrt_int(0, row[hourCol].ToString());
                    }
                }
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Pref_DayOfWeek: " + e.Message);
            }

            return RetArray;
        }

        /// <summary>
        /// Returns the length and decimal-digit settings of every M_Digit row as a copy. The next
        /// overload reads a single pair from the same table.
        /// </summary>
        public DataTable Get_DigitTable()
        {
            DataTable Table = null;
            DataTable RetTable = null;
            string SQLstr = "";

            try
            {
                SQLstr = " SELECT PrefKind,  Unit_CD, xLength, DecimalDigit From M_Digit";

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DigitTable: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Looks up xLength and DecimalDigit for one preference kind and unit code, using the
        /// enum's integer value in the WHERE clause. Only the first matching row is used. The
        /// method returns null when there is no match or the query throws.
        /// </summary>
        public DataRow Get_DigitTable(enm_Preference pm_prf, int pi_Unit_CD)
        {
            DataTable Table = null;
            DataTable RetTable = null;
            int reccnt = 0;
            string SQLstr = "";
            DataRow ret_row = null;

            int prf = (Int32)pm_prf;
            try
            {
                SQLstr = "SELECT xLength, DecimalDigit FROM M_Digit WHERE PrefKind = {0} And Unit_CD = {1}";
                SQLstr = string.Format(SQLstr, prf, pi_Unit_CD);

                reccnt = executeSelectQuery(SQLstr, ref Table);

                if (reccnt > 0)
                {
                    RetTable = Table.Copy();
                    // NewRow builds a row with the copy's schema that is never added to its Rows,
                    // so the caller receives a detached row holding the first match's values.
                    ret_row = RetTable.NewRow();
                    ret_row.ItemArray = RetTable.Rows[0].ItemArray;
                }
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DigitTable: " + e.Message);
            }

            return ret_row;
        }

        /// <summary>
        /// Returns the xIndex, unit codes and max/min limits stored in M_Digit_MaxMin for one
        /// display number and group, as a copy.
        /// </summary>
        public DataTable Get_DigitTable(int pi_DispNo, int pi_GroupNO)
        {
            DataTable Table = null;
            DataTable RetTable = null;
            string SQLstr = "";

            try
            {
                SQLstr = " SELECT xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue From M_Digit_MaxMin Where DispNo = {0} And GroupNO = {1}";
                SQLstr = string.Format(SQLstr, pi_DispNo, pi_GroupNO);

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DigitTable: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// フィート／ｍメートル変換値を取得する。
        /// </summary>
        /// <param name="ps_strFt">換算するフィート値</param>
        /// <returns>換算したｍメートル</returns>
        public double Convert_Length_Ft2m(string ps_strFt)
        {
            // Reads the metre value for an exact Unit_Ft match in M_FtCnvrtM, so only feet values
            // stored in that table convert. Any other input returns 0, which is also the result on
            // failure.
            DataTable Table = null;
            int reccnt = 0;
            string SQLstr = "";
            double ret_Value = 0;

            try
            {
                SQLstr = " SELECT Unit_m  From M_FtCnvrtM  WHERE Unit_Ft = {0}";
                SQLstr = string.Format(SQLstr, StringAdd(ps_strFt));

                reccnt = executeSelectQuery(SQLstr, ref Table);
                if (reccnt > 0)
                {
                    ret_Value = STC_GLB.Cnvrt_Double(Table.Rows[0]["Unit_m"].ToString());
                }
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Convert_Length_Ft2m: " + e.Message);
            }

            return ret_Value;
        }

        /// <summary>
        /// ｍメートル／フィート変換値を取得する。
        /// </summary>
        /// <param name="pd_M1">検索範囲下限のｍメートル値</param>
        /// <param name="pd_M2">検索範囲上限のｍメートル値</param>
        /// <returns>換算したフィート値</returns>
        public string Convert_Length_m2Ft(double pd_M1, double pd_M2)
        {
            // First looks for a row whose Unit_m lies between pd_M1 and pd_M2, inclusive at both
            // ends as SQL Between is. Failing that, it takes the row with the smallest Unit_m
            // above pd_M2. An empty string means neither query found a row.
            DataTable Table = null;
            int reccnt = 0;
            string SQLstr = "";
            string ret_Value = "";

            try
            {
                // Both bounds pass through Utils.RoundNumber with 4 and then
                // ConvertDecimalSeparator, so the range compared in SQL is the converted text, not
                // the raw doubles.
                string m1Value = Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_M1, 4));
                string m2Value = Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_M2, 4));

                SQLstr = " SELECT Unit_Ft  From M_FtCnvrtM  WHERE Unit_m Between {0} And {1}";
                SQLstr = string.Format(SQLstr, m1Value, m2Value);

                reccnt = executeSelectQuery(SQLstr, ref Table);
                // This query has no Order By, so when several rows fall in the range, the database
                // decides which one comes first.
                if (reccnt > 0)
                {
                    ret_Value = Table.Rows[0]["Unit_Ft"].ToString();
                }
                else
                {
                    // Take rows at Unit_m 2.5 and 3.2 and a range of 2.6 to 2.9. The first query
                    // finds nothing, and this ascending query returns the 3.2 row's Unit_Ft. A
                    // range above the largest stored metre value still ends with an empty string.
                    SQLstr = " SELECT Unit_Ft  From M_FtCnvrtM  WHERE Unit_m > {0} Order By Unit_m";
                    SQLstr = string.Format(SQLstr, m2Value);

                    reccnt = executeSelectQuery(SQLstr, ref Table);
                    if (reccnt > 0)
                    {
                        ret_Value = Table.Rows[0]["Unit_Ft"].ToString();
                    }
                }
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Convert_Length_m2Ft: " + e.Message);
            }

            return ret_Value;
        }

        /// <summary>
        /// 配管径の単位を変換する。
        /// </summary>
        /// <param name="pi_Kind">換算区分</param>
        /// <param name="ps_PPDia">指定単位の配管径</param>
        /// <returns>換算後の配管径文字列</returns>
        public string ChangePipeDiaUnit(int pi_Kind, string ps_PPDia)
        {
            // pi_Kind 1 matches ps_PPDia against PPDia_inch and returns PPDia_mm. Any other value
            // matches PPDia_mm and returns PPDia_inch. The match is an equality, so only diameters
            // stored in M_PipeDiaUnit convert; otherwise the result is an empty string.
            string ret_value = "";
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = " SELECT * FROM M_PipeDiaUnit";
                if (pi_Kind == 1) SQLstr += " WHERE PPDia_inch = {0}";
                else SQLstr += " WHERE PPDia_mm = {0}";
                SQLstr = string.Format(SQLstr, StringAdd(ps_PPDia));

                executeSelectQuery(SQLstr, ref Table);
                if (Table.Rows.Count > 0)
                {
                    if (pi_Kind == 1) ret_value = Table.Rows[0]["PPDia_mm"].ToString();
                    else ret_value = Table.Rows[0]["PPDia_inch"].ToString();
                }
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "ChangePipeDiaUnit : " + e.Message);
            }

            return ret_value;
        }

        /// <summary>
        /// Finds a default wet-bulb temperature for a dry-bulb input, filtered to ps_HC_Kind and
        /// Utils._Series. It returns -9999 when no row lies at or below, or none at or above, the
        /// input. It returns -999 when something throws, so callers can tell a missing range from
        /// an error.
        /// </summary>
        public double Get_DBTempDefaultWBT(string ps_HC_Kind, double pd_DBT)
        {
            double ret_value = 0;
            DataTable Table = null;
            string SQLstr = "";
            double[] WBT = new double[2];
            double[] DBT = new double[2];

            try
            {
                // Descending order makes the first row the nearest point at or below the input.
                // The second query, ascending with >=, gives the nearest point at or above. With
                // rows at DBTemp 20 and 25 and an input of 22, the brackets are 20 and 25. An
                // input of exactly 20 makes both queries return the 20 row.
                SQLstr = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And DBTemp <= {1} And Series = {2} Order By DBTemp desc";
                SQLstr = string.Format(SQLstr, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd(Utils._Series));
                int reccnt = executeSelectQuery(SQLstr, ref Table);
                if (reccnt > 0)
                {
                    WBT[0] = STC_GLB.Cnvrt_Double(Table.Rows[0]["WBTemp"].ToString());
                    DBT[0] = STC_GLB.Cnvrt_Double(Table.Rows[0]["DBTemp"].ToString());
                }
                else return -9999;

                SQLstr = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And DBTemp >= {1} And Series = {2} Order By DBTemp";
                SQLstr = string.Format(SQLstr, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd(Utils._Series));
                reccnt = executeSelectQuery(SQLstr, ref Table);
                if (reccnt > 0)
                {
                    WBT[1] = STC_GLB.Cnvrt_Double(Table.Rows[0]["WBTemp"].ToString());
                    DBT[1] = STC_GLB.Cnvrt_Double(Table.Rows[0]["DBTemp"].ToString());
                }
                else return -9999;

                releaseDataTable(ref Table);
                // The arguments are passed in this order: the two dry-bulb brackets, their two
                // wet-bulb values, then the input.
                ret_value = STC_GLB.LineApproximation(DBT[0], DBT[1], WBT[0], WBT[1], pd_DBT);
            }
            catch (Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DBTempDefaultWBT: " + e.Message);
                ret_value = -999;
            }

            return ret_value;
        }

        /// <summary>
        /// Reverse of Get_DBTempDefaultWBT: a default dry-bulb temperature for a wet-bulb input. It
        /// uses the same HC_Kind and Utils._Series filter, returns -9999 for a missing bracket and
        /// -999 for an exception.
        /// </summary>
        public double Get_WBTempDefaultDBT(string ps_HC_Kind, double pd_WBT)
        {
            double ret_value = 0;
            DataTable Table = null;
            string SQLstr = "";
            double[] WBT = new double[2];
            double[] DBT = new double[2];

            try
            {
                // Rows are filtered on WBTemp but ordered on DBTemp. The lower bracket is the
                // highest-DBTemp row whose WBTemp is at or below the input. The upper bracket is
                // the lowest-DBTemp row whose WBTemp is at or above it.
                SQLstr = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And WBTemp <= {1} And Series = {2} Order By DBTemp desc";
                SQLstr = string.Format(SQLstr, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(Utils._Series));
                int reccnt = executeSelectQuery(SQLstr, ref Table);
                if (reccnt > 0)
                {
                    WBT[0] = STC_GLB.Cnvrt_Double(Table.Rows[0]["WBTemp"].ToString());
                    DBT[0] = STC_GLB.Cnvrt_Double(Table.Rows[0]["DBTemp"].ToString());
                }
                else return -9999;

                SQLstr = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And WBTemp >= {1} And Series = {2} Order By DBTemp";
                SQLstr = string.Format(SQLstr, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(Utils._Series));
                reccnt = executeSelectQuery(SQLstr, ref Table);
                if (reccnt > 0)
                {
                    WBT[1] = STC_GLB.Cnvrt_Double(Table.Rows[0]["WBTemp"].ToString());
                    DBT[1] = STC_GLB.Cnvrt_Double(Table.Rows[0]["DBTemp"].ToString());
                }
                else return -9999;

                releaseDataTable(ref Table);
                // The axes are swapped compared with Get_DBTempDefaultWBT: wet-bulb is the input
                // axis and dry-bulb is interpolated.
                ret_value = STC_GLB.LineApproximation(WBT[0], WBT[1], DBT[0], DBT[1], pd_WBT);
            }
            catch (Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_WBTempDefaultDBT: " + e.Message);
                ret_value = -999;
            }

            return ret_value;
        }

        /// <summary>
        /// Returns every row of the table named by ps_TblName. The name goes straight into the FROM
        /// clause, so it must be the table's name as the database knows it.
        /// </summary>
        public DataTable Get_M_CapacityTable(string ps_TblName)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT * FROM {0}";
                SQLstr = string.Format(SQLstr, ps_TblName);

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_CapacityTable: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Interpolates capacity and COP for one outdoor unit from four stored grid points around
        /// the outside and flow temperatures. pi_Kind 1 reads M_TCCapa and TC_Capa; any other value
        /// reads M_HCCapa and HC_Capa. It returns false with capacity 0 and COP 1 when a corner is
        /// missing. On an exception it returns false with the outputs as far as they got.
        /// </summary>
        public bool Get_HeatingActCapacity(int pi_Kind, string ps_OutdoorID, double pd_OutTmp,
            double pd_FlTmp, out double HC_Capa, out double COP)
        {
            bool ret_value = true;
            DataTable Table = null;
            string SQLstr = "";
            double[] FlowTemp = new double[4];
            double[] OutTemp = new double[4];
            double[] Capa = new double[4];
            double[] Cops = new double[4];
            int err_i = 0;

            HC_Capa = 0;
            COP = 0;

            try
            {
                string xTable = "M_HCCapa";
                string xField = "HC_Capa";
                if (pi_Kind == 1) // 冷房
                {
                    xTable = "M_TCCapa";
                    xField = "TC_Capa";
                }
                // Pass 0 fetches the nearest point with FlowTemp and OutSide_Tmp both at or below
                // the input. Pass 1 takes FlowTemp at or above with OutSide_Tmp at or below, pass
                // 2 the reverse, and pass 3 both at or above. A grid of FlowTemp 35/45 and
                // OutSide_Tmp 2/7 with inputs 40 and 5 gives corners (35,2), (45,2), (35,7) and
                // (45,7).
                for (int i = 0; i < 4; i++)
                {
                    SQLstr = " SELECT * FROM {0}";
                    switch (i)
                    {
                        case 0: // 左下
                            SQLstr += " WHERE FlowTemp <= {1} And OutSide_Tmp <= {2} And Outdoor_ID = {3} Order By FlowTemp desc, OutSide_Tmp desc";
                            break;
                        case 1: // 右下
                            SQLstr += " WHERE FlowTemp >= {1} And OutSide_Tmp <= {2} And Outdoor_ID = {3} Order By FlowTemp, OutSide_Tmp desc";
                            break;
                        case 2: // 左上
                            SQLstr += " WHERE FlowTemp <= {1} And OutSide_Tmp >= {2} And Outdoor_ID = {3} Order By FlowTemp desc, OutSide_Tmp";
                            break;
                        case 3: // 右上
                            SQLstr += " WHERE FlowTemp >= {1} And OutSide_Tmp >= {2} And Outdoor_ID = {3} Order By FlowTemp, OutSide_Tmp";
                            break;
                    }
                    // Both temperatures pass through ConvertDecimalSeparator, while ps_OutdoorID
                    // is inserted as given, so it must already be in the form the Outdoor_ID
                    // comparison needs.
                    SQLstr = string.Format(SQLstr, xTable, Utils.ConvertDecimalSeparator(pd_FlTmp),
                        Utils.ConvertDecimalSeparator(pd_OutTmp), ps_OutdoorID);

                    int reccnt = executeSelectQuery(SQLstr, ref Table);
                    // The first missing corner marks the result false and ends the loop, so later
                    // corners are never queried.
                    if (reccnt > 0)
                    {
                        FlowTemp[i] = STC_GLB.Cnvrt_Double(Table.Rows[0]["FlowTemp"].ToString());
                        OutTemp[i] = STC_GLB.Cnvrt_Double(Table.Rows[0]["OutSide_Tmp"].ToString());
                        Capa[i] = STC_GLB.Cnvrt_Double(Table.Rows[0][xField].ToString());
                        Cops[i] = STC_GLB.Cnvrt_Double(Table.Rows[0]["COP"].ToString());
                    }
                    else { err_i = i; ret_value = false; break; }
                }
                releaseDataTable(ref Table);

                if (ret_value)
                {
                    // Interpolation first runs along FlowTemp within the lower pair (corners 0 and
                    // 1) and the upper pair (2 and 3). It then runs across OutSide_Tmp between
                    // those two results, using OutTemp[0] and OutTemp[2]. The upper pair reuses
                    // FlowTemp[0] and FlowTemp[1] as its x-values, so corners 2 and 3 must sit at
                    // those same flow temperatures.
                    double capaL = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Capa[0], Capa[1], pd_FlTmp);
                    double capaR = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Capa[2], Capa[3], pd_FlTmp);
                    HC_Capa = STC_GLB.LineApproximation(OutTemp[0], OutTemp[2], capaL, capaR, pd_OutTmp);

                    // COP goes through the same two-step interpolation over the same corners.
                    double copL = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Cops[0], Cops[1], pd_FlTmp);
                    double copR = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Cops[2], Cops[3], pd_FlTmp);
                    COP = STC_GLB.LineApproximation(OutTemp[0], OutTemp[2], copL, copR, pd_OutTmp);
                }
                else
                {
                    // Capacity 0 with COP 1 is the pair reported when no grid cell encloses the
                    // input.
                    HC_Capa = 0;
                    COP = 1;
                }
            }
            catch (Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_HeatingActCapacity: " + e.Message);
                ret_value = false;
            }

            return ret_value;
        }

        /// <summary>
        /// Same four-corner lookup as Get_HeatingActCapacity, extended to the minimum columns.
        /// Index 0 of each output array comes from the capacity and COP columns, index 1 from the
        /// _Capa_Min and COP_Min columns. Both arrays are created before the try, so callers always
        /// receive two elements.
        /// </summary>
        public bool Get_HeatingActCapacity_Min(int pi_Kind, string ps_OutdoorID, double pd_OutTmp,
            double pd_FlTmp, out double[] HC_Capa, out double[] COP)
        {
            bool ret_value = true;
            DataTable Table = null;
            string SQLstr = "";
            double[] FlowTemp = new double[4];
            double[] OutTemp = new double[4];
            double[] Capa = new double[4];
            double[] Cops = new double[4];
            double[] Capa_Min = new double[4];
            double[] Cops_Min = new double[4];
            int err_i = 0;
            bool err_c = false;
            bool err_p = false;

            HC_Capa = new double[2] { 0, 0 };
            COP = new double[2] { 0, 0 };

            try
            {
                string xTable = "M_HCCapa";
                string xField = "HC_Capa";
                // Kind 1 switches the table and both capacity column names together, so they
                // always come from the same set.
                string xFieldMin = "HC_Capa_Min";
                if (pi_Kind == 1) // 冷房
                {
                    xTable = "M_TCCapa";
                    xField = "TC_Capa";
                    xFieldMin = "TC_Capa_Min";
                }
                for (int i = 0; i < 4; i++)
                {
                    SQLstr = " SELECT * FROM {0}";
                    switch (i)
                    {
                        case 0: // 左下
                            SQLstr += " WHERE FlowTemp <= {1} And OutSide_Tmp <= {2} And Outdoor_ID = {3} Order By FlowTemp desc, OutSide_Tmp desc";
                            break;
                        case 1: // 右下
                            SQLstr += " WHERE FlowTemp >= {1} And OutSide_Tmp <= {2} And Outdoor_ID = {3} Order By FlowTemp, OutSide_Tmp desc";
                            break;
                        case 2: // 左上
                            SQLstr += " WHERE FlowTemp <= {1} And OutSide_Tmp >= {2} And Outdoor_ID = {3} Order By FlowTemp desc, OutSide_Tmp";
                            break;
                        case 3: // 右上
                            SQLstr += " WHERE FlowTemp >= {1} And OutSide_Tmp >= {2} And Outdoor_ID = {3} Order By FlowTemp, OutSide_Tmp";
                            break;
                    }
                    SQLstr = string.Format(SQLstr, xTable, Utils.ConvertDecimalSeparator(pd_FlTmp),
                        Utils.ConvertDecimalSeparator(pd_OutTmp), ps_OutdoorID);

                    int reccnt = executeSelectQuery(SQLstr, ref Table);
                    if (reccnt > 0)
                    {
                        FlowTemp[i] = STC_GLB.Cnvrt_Double(Table.Rows[0]["FlowTemp"].ToString());
                        OutTemp[i] = STC_GLB.Cnvrt_Double(Table.Rows[0]["OutSide_Tmp"].ToString());
                        Capa[i] = STC_GLB.Cnvrt_Double(Table.Rows[0][xField].ToString());
                        Cops[i] = STC_GLB.Cnvrt_Double(Table.Rows[0]["COP"].ToString());
                        Capa_Min[i] = STC_GLB.Cnvrt_Double(Table.Rows[0][xFieldMin].ToString());
                        Cops_Min[i] = STC_GLB.Cnvrt_Double(Table.Rows[0]["COP_Min"].ToString());
                        // An empty minimum value in any one corner marks that minimum as missing
                        // for the whole result. Its interpolated value is still computed and is
                        // then overwritten below.
                        if (Table.Rows[0][xFieldMin].ToString().Equals("")) err_c = true;
                        if (Table.Rows[0]["COP_Min"].ToString().Equals("")) err_p = true;
                    }
                    else { err_i = i; ret_value = false; break; }
                }
                releaseDataTable(ref Table);

                if (ret_value)
                {
                    double capaL, capaR, copL, copR;

                    capaL = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Capa[0], Capa[1], pd_FlTmp);
                    capaR = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Capa[2], Capa[3], pd_FlTmp);
                    HC_Capa[0] = STC_GLB.LineApproximation(OutTemp[0], OutTemp[2], capaL, capaR, pd_OutTmp);

                    capaL = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Capa_Min[0], Capa_Min[1], pd_FlTmp);
                    capaR = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Capa_Min[2], Capa_Min[3], pd_FlTmp);
                    HC_Capa[1] = STC_GLB.LineApproximation(OutTemp[0], OutTemp[2], capaL, capaR, pd_OutTmp);

                    copL = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Cops[0], Cops[1], pd_FlTmp);
                    copR = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Cops[2], Cops[3], pd_FlTmp);
                    COP[0] = STC_GLB.LineApproximation(OutTemp[0], OutTemp[2], copL, copR, pd_OutTmp);

                    copL = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Cops_Min[0], Cops_Min[1], pd_FlTmp);
                    copR = STC_GLB.LineApproximation(FlowTemp[0], FlowTemp[1], Cops_Min[2], Cops_Min[3], pd_FlTmp);
                    COP[1] = STC_GLB.LineApproximation(OutTemp[0], OutTemp[2], copL, copR, pd_OutTmp);

                    // A missing minimum capacity reports 0 and a missing minimum COP reports 1,
                    // matching the no-grid-cell pair. The index 0 values are kept.
                    if (err_c) HC_Capa[1] = 0;
                    if (err_p) COP[1] = 1;
                }
                else
                {
                    // When a corner is missing, both the index 0 and index 1 pairs are set to
                    // capacity 0 and COP 1.
                    HC_Capa[0] = 0;
                    COP[0] = 1;
                    HC_Capa[1] = 0;
                    COP[1] = 1;
                }
            }
            catch (Exception e)
            {
                // An exception returns false, with the arrays keeping whatever was written before
                // the throw, starting from zeros.
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_HeatingActCapacity: " + e.Message);
                ret_value = false;
            }

            return ret_value;
        }

        public DataTable Get_M_Outdoor(string ps_OutdoorID)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                // Only the empty string selects all rows; any other text is used as the
                // Outdoor_ID, inserted without StringAdd.
                if (ps_OutdoorID == "") // パラメータ空白時全レコード
                {
                    SQLstr = "SELECT * FROM M_Outdoor";
                }
                else
                {
                    SQLstr = "SELECT * FROM M_Outdoor Where Outdoor_ID = {0}";
                    SQLstr = string.Format(SQLstr, ps_OutdoorID);
                }

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Outdoor: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Lists the distinct ATW_ID, Type_ID and Series_ID combinations for one type, series and
        /// PS value, each with all M_Outdoor columns of its unit. The inner join drops combinations
        /// whose Outdoor_ID has no M_Outdoor row. Only ps_PS goes through StringAdd.
        /// </summary>
        public DataTable Get_M_Outdoor(string ps_Type_ID, string ps_Series_ID, string ps_PS)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT distinct M_ATWComb.ATW_ID, M_ATWComb.Type_ID, M_ATWComb.Series_ID, M_Outdoor.* FROM M_ATWComb INNER JOIN M_Outdoor ON M_ATWComb.Outdoor_ID = M_Outdoor.Outdoor_ID" +
                    " WHERE M_ATWComb.Type_ID = {0} AND M_ATWComb.Series_ID = {1} AND M_Outdoor.PS = {2}";
                SQLstr = string.Format(SQLstr, ps_Type_ID, ps_Series_ID, StringAdd(ps_PS));

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Outdoor: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// The LEFT JOIN keeps combinations with no matching M_Hydraulic row and leaves those
        /// columns DBNull. The inner join drops combinations with no outdoor row. Placeholders 2
        /// and 3 take ps_Outdoor_ID and ps_PS, the reverse of their order in the parameter list.
        /// </summary>
        public DataTable Get_M_Outdoor_Indoor(string ps_Type_ID, string ps_Series_ID, string ps_PS, string ps_Outdoor_ID)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT M_ATWComb.ATW_ID, "+
                    " M_Outdoor.*, "+
                    " M_Hydraulic.* "+
                    " FROM (M_ATWComb INNER JOIN M_Outdoor ON M_ATWComb.Outdoor_ID = M_Outdoor.Outdoor_ID) "+
                    "     LEFT JOIN M_Hydraulic ON M_ATWComb.Hydraulic_ID = M_Hydraulic.Hydraulic_ID "+
                    " WHERE M_ATWComb.Type_ID = {0} AND M_ATWComb.Series_ID = {1} "+
                    "       AND M_ATWComb.Outdoor_ID = {2} AND M_Outdoor.PS = {3}";
                SQLstr = string.Format(SQLstr, ps_Type_ID, ps_Series_ID, ps_Outdoor_ID, StringAdd(ps_PS));

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Outdoor: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Same outdoor-plus-hydraulic join as the overload above, selected by one ATW_ID, which is
        /// inserted as given.
        /// </summary>
        public DataTable Get_M_Outdoor_Indoor(string ps_ATW_ID)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT M_ATWComb.ATW_ID, " +
                    " M_Outdoor.*, " +
                    " M_Hydraulic.* " +
                    " FROM (M_ATWComb INNER JOIN M_Outdoor ON M_ATWComb.Outdoor_ID = M_Outdoor.Outdoor_ID) " +
                    "     LEFT JOIN M_Hydraulic ON M_ATWComb.Hydraulic_ID = M_Hydraulic.Hydraulic_ID " +
                    " WHERE M_ATWComb.ATW_ID = {0}";
                SQLstr = string.Format(SQLstr, ps_ATW_ID);

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Outdoor: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Returns all M_ATWComb columns for one ATW_ID, as a copy.
        /// </summary>
        public DataTable Get_M_ATWComb(string ps_ATW_ID)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT * FROM M_ATWComb WHERE ATW_ID = {0}";
                SQLstr = string.Format(SQLstr, ps_ATW_ID);

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_ATWComb: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Returns all M_Series columns for one Series_ID, as a copy.
        /// </summary>
        public DataTable Get_M_Series(string ps_Series_ID)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT * FROM M_Series WHERE Series_ID = {0}";
                SQLstr = string.Format(SQLstr, ps_Series_ID);

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Series: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Resolves a series to its display text by joining M_Series.MsgNo to M_Language.Msg_No.
        /// Only the first returned row's Message is used. No matching text gives an empty string.
        /// </summary>
        public string Get_SeriesName(string ps_Series_ID)
        {
            string ret_value = "";
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT M_Language.Message" +
                    " FROM M_Series INNER JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No" +
                    " WHERE M_Series.Series_ID = {0}";
                SQLstr = string.Format(SQLstr, ps_Series_ID);

                int reccnt = executeSelectQuery(SQLstr, ref Table);
                if (reccnt > 0) ret_value = Table.Rows[0]["Message"].ToString();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_SeriesName: " + e.Message);
            }

            return ret_value;
        }

        public DataTable Get_M_Outdoor_Series_Type(string ps_Outdoor_ID)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                // M_Language is joined twice: once on the type's MsgNo, returned as Type, and once
                // as M_Language_1 on the series' MsgNo, returned as Series. Every join is LEFT, so
                // a combination still appears when its type, series or text is missing, with
                // DBNull in those columns.
                SQLstr = "SELECT M_Type.Type_ID, M_Language.Message As Type," +
                    " M_Series.Series_ID, M_Language_1.Message As Series" +
                    " FROM (((M_ATWComb LEFT JOIN M_Type ON M_ATWComb.Type_ID = M_Type.Type_ID)" +
                    " LEFT JOIN M_Series ON M_ATWComb.Series_ID = M_Series.Series_ID)" +
                    " LEFT JOIN M_Language ON M_Type.MsgNo = M_Language.Msg_No)" +
                    " LEFT JOIN M_Language AS M_Language_1 ON M_Series.MsgNo = M_Language_1.Msg_No" +
                    " WHERE (((M_ATWComb.Outdoor_ID) = {0}))";
                SQLstr = string.Format(SQLstr, ps_Outdoor_ID);

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Outdoor_Series_Type: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Returns all M_Type columns for one Type_ID, as a copy.
        /// </summary>
        public DataTable Get_M_Type(string ps_Type_ID)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT * FROM M_Type WHERE Type_ID = {0}";
                SQLstr = string.Format(SQLstr, ps_Type_ID);

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Type: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Type counterpart of Get_SeriesName: the M_Language text for the type's MsgNo, or an
        /// empty string when there is none.
        /// </summary>
        public string Get_TypeName(string ps_Type_ID)
        {
            string ret_value = "";
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT M_Language.Message" +
                    " FROM M_Type INNER JOIN M_Language ON M_Type.MsgNo = M_Language.Msg_No" +
                    " WHERE M_Type.Type_ID = {0}";
                SQLstr = string.Format(SQLstr, ps_Type_ID);

                int reccnt = executeSelectQuery(SQLstr, ref Table);
                if (reccnt > 0) ret_value = Table.Rows[0]["Message"].ToString();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_TypeName: " + e.Message);
            }

            return ret_value;
        }

        public DataTable Get_M_Hydraulic(string ps_Hydraulic_ID)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                // As in Get_M_Outdoor, only the empty string selects every row.
                if (ps_Hydraulic_ID == "") // パラメータ空白時全レコード
                {
                    SQLstr = "SELECT * FROM M_Hydraulic";
                }
                else
                {
                    SQLstr = "SELECT * FROM M_Hydraulic Where Hydraulic_ID = {0}";
                    SQLstr = string.Format(SQLstr, ps_Hydraulic_ID);
                }

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Hydraulic: " + e.Message);
            }

            return RetTable;
        }

        /// <summary>
        /// Returns M_Tank rows for one tank type and volume. TankType is inserted as given.
        /// </summary>
        public DataTable Get_M_Tank(string ps_TankType, string ps_Tank_Volume)
        {
            DataTable RetTable = null;
            DataTable Table = null;
            string SQLstr = "";

            try
            {
                SQLstr = "SELECT * FROM M_Tank Where TankType = {0} And Tank_Volume = {1}";
                // The volume text is parsed to a double and written back through
                // ConvertDecimalSeparator, so the SQL compares a numeric value rather than the
                // caller's text.
                SQLstr = string.Format(SQLstr, ps_TankType, Utils.ConvertDecimalSeparator(
                    STC_GLB.Cnvrt_Double(ps_Tank_Volume)));

                executeSelectQuery(SQLstr, ref Table);
                RetTable = Table.Copy();
                releaseDataTable(ref Table);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Tank: " + e.Message);
            }

            return RetTable;
        }
    }
}
