/*
 * Reads master and setting tables through SQL SELECT strings and returns the results to callers as
 * DataTables, strings, a flag or a three-item array. Almost every method builds its query with
 * string.Format, runs it through executeSelectQuery into a working table, copies that table, and
 * hands the working table to releaseDataTable. Any exception inside the try is reported through
 * SubMessageOut at FatalError level, and the method returns its starting value: null for tables,
 * "" for strings, false or 0. Several lookups read the Brand or Language setting from row 0 of
 * Utils._dtPrefernce, so that table must hold at least one row before they are called. SqlNumber
 * turns text ids into integer literals before they reach a query.
 */
using System;
using System.Data;
using ClsSTC_GLB;

namespace ATW_System
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Returns tank rows joined through M_TankType to the M_Language message for the tank type.
        /// An empty id returns every tank. Any other id, null included, goes through SqlNumber, so
        /// text that is not an integer matches no tank.
        /// </summary>
        public DataTable Get_M_Tank(string ps_TankID)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                // A null id fails this test and takes the filtered branch. There SqlNumber gives
                // "NULL", and "TankID = NULL" returns no rows.
                if (ps_TankID == "")
                {
                    // The INNER JOINs drop any tank whose TankType or message number has no
                    // matching master row.
                    strSQL = "SELECT M_Tank.*, M_Language.Message FROM (M_Tank INNER JOIN M_TankType ON M_Tank.TankType = M_TankType.TankType) INNER JOIN M_Language ON M_TankType.Msg_No = M_Language.Msg_No";
                }
                else
                {
                    strSQL = "SELECT M_Tank.*, M_Language.Message FROM (M_Tank INNER JOIN M_TankType ON M_Tank.TankType = M_TankType.TankType) INNER JOIN M_Language ON M_TankType.Msg_No = M_Language.Msg_No Where TankID = {0}";
                    strSQL = string.Format(strSQL, SqlNumber(ps_TankID));
                }
                executeSelectQuery(strSQL, ref workDT);
                // The caller receives a copy. The working table filled by the query is then given
                // to releaseDataTable.
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Tank: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the tank's display name for the current brand, or "" when no row matches.
        /// Because Get_M_Tank returns all tanks for an empty id, passing "" gives the first tank's
        /// name.
        /// </summary>
        public string Get_TankModel(string ps_TankID)
        {
            string ret = "";
            DataTable workDT = null;

            try
            {
                // If Get_M_Tank failed and returned null, reading Rows throws here. The catch
                // below logs it and the method returns "".
                workDT = Get_M_Tank(ps_TankID);
                if (workDT.Rows.Count > 0)
                {

                    // The Brand value in the first preference row chooses the name column.
                    // PELVITIA reads TankName_F, PELVITIA_General reads TankName_G, and any other
                    // brand reads TankName_X.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)GC.iBrand.PELVITIA)
                    {
                        ret = workDT.Rows[0]["TankName_F"].ToString();
                    }
                    else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)GC.iBrand.PELVITIA_General)
                    {
                        ret = workDT.Rows[0]["TankName_G"].ToString();
                    }
                    else
                    {
                        ret = workDT.Rows[0]["TankName_X"].ToString();
                    }
                }
                releaseDataTable(ref workDT);

            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Tank: " + err.Message);
            }
            return (ret);
        }

        /// <summary>
        /// Returns the add-option rows for one tank. A non-integer id becomes NULL through
        /// SqlNumber and matches nothing.
        /// </summary>
        public DataTable Get_M_Tank_AddOption(string ps_TankID)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Tank_AddOption Where TankID = {0}";
                strSQL = string.Format(strSQL, SqlNumber(ps_TankID));
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Tank_AddOption: " + err.Message);
            }
            return (getDT);
        }
        
        /// <summary>
        /// Returns the M_MDBDistrict rows for one district number. The int is formatted straight
        /// into the query.
        /// </summary>
        public DataTable Get_M_MDBDistrict(int pi_District)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_MDBDistrict WHERE District = {0}";
                strSQL = string.Format(strSQL, pi_District);
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_MDBDistrict: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the single project record with xIndex 1. The copy is named "Project" and keyed
        /// on xIndex, so callers can use Rows.Find on it. The name also labels the table if it is
        /// added to a DataSet or written as XML.
        /// </summary>
        public DataTable Get_ProjectInfo()
        {
            DataTable workDT = null;
            DataTable getDT = null;
            string strSQL = "";

            try
            {
                strSQL = " SELECT * FROM D_Project Where xIndex = 1";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                getDT.TableName = "Project";
                releaseDataTable(ref workDT);

                // If the query fails before this line, getDT stays null and this line is never
                // reached. If D_Project has no xIndex column, the array holds null and the
                // PrimaryKey setter throws, which the catch logs.
                getDT.PrimaryKey = new DataColumn[] { getDT.Columns["xIndex"] };

            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_ProjectInfo: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns every M_BrandControl row, unfiltered and in database order.
        /// </summary>
        public DataTable Get_M_BrandControl()
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = " SELECT * FROM M_BrandControl";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);

            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_BrandControl: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the help file name for a screen number in the current language, or "" when no
        /// row matches or anything fails.
        /// </summary>
        public string Get_HelpFile(int pi_dispNo)
        {
            string retValue = "";
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                // Convert.ToInt32 throws on a Language value that is not numeric. The catch then
                // returns "".
                int langKind = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Language"].ToString());

                strSQL = "SELECT FileName FROM M_Help WHERE DispNo = {0} And LangKind = {1}";
                strSQL = string.Format(strSQL, pi_dispNo, langKind);

                // This code treats the return value as a row count. Row 0 is read only when it is
                // positive.
                int ret = executeSelectQuery(strSQL, ref workDT);
                if (ret > 0)
                {
                    retValue = workDT.Rows[0]["FileName"].ToString();
                }
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_HelpFile: " + err.Message);
                retValue = "";
            }
            return (retValue);
        }

        /// <summary>
        /// Returns the M_Country rows for one country code. The code is passed through StringAdd
        /// before it is placed in the query.
        /// </summary>
        public DataTable Get_M_Country(string ps_Country_Code)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Country WHERE Country_Code = {0}";
                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code));
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Country: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the localized country name from M_Language, or "" when the code or its message
        /// is missing. The inner join drops countries that have no message row.
        /// </summary>
        public string Get_Country_Name(string ps_Country_Code)
        {
            string getValue = "";
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT M_Language.Message FROM M_Country INNER JOIN M_Language ON M_Country.Msg_No = M_Language.Msg_No WHERE M_Country.Country_Code = {0}";
                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code));
                int ret = executeSelectQuery(strSQL, ref workDT);
                if (ret > 0) getValue = workDT.Rows[0]["Message"].ToString();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Country: " + err.Message);
            }
            return (getValue);
        }

        /// <summary>
        /// Returns the M_Town row or rows for one country and town code pair.
        /// </summary>
        public DataTable Get_M_Town(string ps_Country_Code, string ps_Town_Code)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Town WHERE Country_Code = {0} And Town_Code = {1}";
                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code));
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Town: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the localized town name for a country and town pair. As in Get_Country_Name, a
        /// missing town or message gives "".
        /// </summary>
        public string Get_CityName(string ps_Country_Code, string ps_Town_Code)
        {
            string getValue = "";
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT M_Language.Message FROM M_Town INNER JOIN M_Language ON M_Town.Msg_No = M_Language.Msg_No WHERE M_Town.Country_Code = {0} AND M_Town.Town_Code = {1}";
                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code));
                int ret = executeSelectQuery(strSQL, ref workDT);
                if (ret > 0) getValue = workDT.Rows[0]["Message"].ToString();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_CityName: " + err.Message);
            }
            return (getValue);
        }

        /// <summary>
        /// Returns controller rows with their messages. Passing 0 as the controller id means list
        /// mode. Any other id fetches that controller and ignores pi_kind.
        /// </summary>
        public DataTable Get_ControllerMS(int pi_kind, int pi_CntrllrID)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                if (pi_CntrllrID == 0)
                {
                    // List mode keeps only controllers of the given kind with a positive
                    // DispOrder, sorted by DispOrder. A DispOrder of 0 or less hides a controller
                    // from the list. The LEFT JOIN keeps controllers that have no message, with
                    // Message null.
                    strSQL = " SELECT M_Controller.*, M_Language.Message FROM M_Controller LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No WHERE Cntrllr_Kind = {0} And DispOrder > 0 ORDER BY DispOrder";
                    strSQL = string.Format(strSQL, pi_kind);
                }
                else
                {
                    strSQL = " SELECT M_Controller.*, M_Language.Message FROM M_Controller LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No WHERE CntrllrID = {0}";
                    strSQL = string.Format(strSQL, pi_CntrllrID);
                }

                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);

            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_ControllerMS: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the spec message lines for one controller in DispOrder order. The RIGHT JOIN
        /// keeps spec rows whose Msg_No has no language entry, with Message null.
        /// </summary>
        public DataTable Get_Controller_Spec(int pi_CntrllrID)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = " SELECT Message FROM M_Language RIGHT JOIN M_Controller_Spec ON M_Language.Msg_No = M_Controller_Spec.Msg_No WHERE CntrllrID = {0} ORDER BY M_Controller_Spec.DispOrder";
                strSQL = string.Format(strSQL, pi_CntrllrID);
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Controller_Spec: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Reports whether M_ControllerCntrl pairs the given outdoor unit with the controller. The
        /// pair must exist to return true. A failed query also returns false.
        /// </summary>
        public bool IsAvailable_Controller(int pi_Outdoor_ID, int pi_CntrllrID)
        {
            bool retValue = false;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = " SELECT Outdoor_ID, CntrllrID FROM M_ControllerCntrl WHERE Outdoor_ID = {0} AND CntrllrID = {1}";
                strSQL = string.Format(strSQL, pi_Outdoor_ID, pi_CntrllrID);
                int ret = executeSelectQuery(strSQL, ref workDT);
                if (ret > 0) retValue = true;
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "IsAvailable_Controller: " + err.Message);
            }
            return (retValue);
        }

        /// <summary>
        /// Returns the add-option rows for one controller id.
        /// </summary>
        public DataTable Get_M_Controller_AddOption(int pi_CntrllrID)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Controller_AddOption Where CntrllrID = {0}";
                strSQL = string.Format(strSQL, pi_CntrllrID);
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Controller_AddOption: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns every material row with its message. The LEFT JOIN keeps materials that have no
        /// message entry.
        /// </summary>
        public DataTable Get_M_Material()
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT M_MaterialList.*, M_Language.Message FROM M_MaterialList LEFT JOIN M_Language ON M_MaterialList.Msg_No = M_Language.Msg_No";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Material: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the M_CultureInfo row for a locale id given as text. The id is converted by
        /// SqlNumber, so "1041" becomes 1041 and "abc" becomes NULL, which matches nothing.
        /// </summary>
        public DataTable M_CultureInfo(string ps_LCID)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_CultureInfo Where LCID = {0}";
                strSQL = string.Format(strSQL, SqlNumber(ps_LCID));
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "M_CultureInfo: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns every temperature row for a town, sorted by Month, Hour and subHour.
        /// </summary>
        public DataTable Get_M_Temperature(string ps_Country_Code, string ps_Town_Code)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Temperature WHERE Country_Code = {0} AND Town_Code = {1} Order By Month, Hour, subHour";
                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code));
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Temperature: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns a town's temperature rows for a month range that may wrap past year end. Both
        /// ends of the range are included.
        /// </summary>
        public DataTable Get_M_Temperature(string ps_Country_Code, string ps_Town_Code, int pi_frmMnth, int pi_toMnth)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                // A start month after the end month means the range wraps. For example, 11 to 2
                // becomes "Month <= 2 OR Month >= 11", which selects months 11, 12, 1 and 2. The
                // format arguments are swapped in this branch to fit the query text.
                if (pi_frmMnth > pi_toMnth)
                {
                    strSQL = "SELECT * FROM M_Temperature WHERE Country_Code = {0} AND Town_Code = {1} And ( Month <= {2} OR Month >= {3} ) Order By Month, Hour, subHour";
                    strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code), pi_toMnth, pi_frmMnth);
                }
                else
                {
                    // For a plain range such as 3 to 5, months 3, 4 and 5 are returned. Equal ends
                    // select a single month.
                    strSQL = "SELECT * FROM M_Temperature WHERE Country_Code = {0} AND Town_Code = {1} And Month >= {2} And Month <= {3} Order By Month, Hour, subHour";
                    strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code), pi_frmMnth, pi_toMnth);
                }
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Temperature: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Sums AddHour times Coeff from Q_Temperature_Detail for each month, temperature and the
        /// three HiLow kinds over a month range. The sum is returned as SumHour, and the kind
        /// columns are renamed Dev_HiLow, Dev_HP and Dev_NSB.
        /// </summary>
        public DataTable Get_SumTempreture(string ps_Country_Code, string ps_Town_Code, int pi_StartMonth, int pi_EndMonth)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                // A start after the end means the range wraps. For example, 10 to 3 gives "Month
                // >= 10 Or Month <= 3". Unlike Get_M_Temperature, both branches take start then
                // end, so one Format call below serves both.
                if (pi_StartMonth > pi_EndMonth)
                {
                    strSQL = "SELECT Sum([AddHour]*[Coeff]) AS SumHour, Month, Temperature, HiLow_Kind_1 AS Dev_HiLow, HiLow_Kind_2 As Dev_HP, HiLow_Kind_3 As Dev_NSB FROM Q_Temperature_Detail WHERE Country_Code = {0} AND Town_Code = {1} And ( Month >= {2} Or Month <= {3}) GROUP BY Month, Temperature, HiLow_Kind_1, HiLow_Kind_2, HiLow_Kind_3";
                }
                else
                {
                    strSQL = "SELECT Sum([AddHour]*[Coeff]) AS SumHour, Month, Temperature, HiLow_Kind_1 AS Dev_HiLow, HiLow_Kind_2 As Dev_HP, HiLow_Kind_3 As Dev_NSB FROM Q_Temperature_Detail WHERE Country_Code = {0} AND Town_Code = {1} And ( Month >= {2} And Month <= {3}) GROUP BY Month, Temperature, HiLow_Kind_1, HiLow_Kind_2, HiLow_Kind_3";
                }

                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code), pi_StartMonth, pi_EndMonth);
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_SumTempreture: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns a town's monthly min/max rows in DispOrder order. It adds two empty Double
        /// columns, xTemp_Min and xTemp_Max, for callers to fill. When pb_Add is true, it also
        /// appends one blank row.
        /// </summary>
        public DataTable Get_M_Temp_MinMax(string ps_Country_Code, string ps_Town_Code, bool pb_Add)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Temp_MinMax WHERE Country_Code = {0} AND Town_Code = {1} ORDER BY M_Temp_MinMax.DispOrder";
                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code));
                executeSelectQuery(strSQL, ref workDT);

                getDT = workDT.Copy();
                releaseDataTable(ref workDT);

                // These columns exist only in the returned copy and start as DBNull on every row.
                getDT.Columns.Add("xTemp_Min", typeof(Double));
                getDT.Columns.Add("xTemp_Max", typeof(Double));

                // The appended row is marked by Month -1 and gets DispOrder one past the fetched
                // row count. With 12 fetched rows, it gets 13.
                if (pb_Add)
                {
                    DataRow workDR = getDT.NewRow();
                    workDR["Country_Code"] = ps_Country_Code;
                    workDR["Town_Code"] = ps_Town_Code;
                    workDR["Month"] = -1;
                    workDR["dspMonth"] = DBNull.Value;
                    workDR["Temp_Min"] = DBNull.Value;
                    workDR["Temp_Max"] = DBNull.Value;
                    workDR["DispOrder"] = getDT.Rows.Count + 1;
                    getDT.Rows.Add(workDR);
                }
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Temp_MinMax: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns one extreme temperature for a town as text. A pi_Kind of 1 gives the highest
        /// Temp_Max, and any other value gives the lowest Temp_Min.
        /// </summary>
        public string Get_M_Temp_MinMax(string ps_Country_Code, string ps_Town_Code, int pi_Kind)
        {
            string getValue = "";
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                // An aggregate without GROUP BY gives one row even when the town has no data. Its
                // values are then DBNull, and DBNull.ToString() returns "".
                strSQL = "SELECT Min(Temp_Min) AS Min_Temp_Min, Max(Temp_Max) AS Max_Temp_Max FROM M_Temp_MinMax WHERE Country_Code = {0} AND Town_Code = {1}";
                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code));
                int ret = executeSelectQuery(strSQL, ref workDT);
                if (ret > 0)
                {
                    if (pi_Kind == 1)
                        getValue = workDT.Rows[0]["Max_Temp_Max"].ToString();
                    else
                        getValue = workDT.Rows[0]["Min_Temp_Min"].ToString();
                }
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Temp_MinMax: " + err.Message);
            }
            return (getValue);
        }

        /// <summary>
        /// Returns the min/max rows for months that reach a temperature threshold. For "C", it
        /// keeps months whose Temp_Max is at or above pd_Temp, sorted by Month. Any other kind
        /// keeps months whose Temp_Min is at or below pd_Temp, sorted by DispOrder.
        /// </summary>
        public DataTable Get_MinTemp_Month(string ps_HCKind, string ps_Country_Code, string ps_Town_Code, double pd_Temp)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Temp_MinMax WHERE Country_Code = {0} AND Town_Code = {1}";
                if (ps_HCKind == "C")
                {
                    strSQL = strSQL + " And Temp_Max >= {2} Order by Month";
                }
                else
                {
                    strSQL = strSQL + " And Temp_Min <= {2} Order by DispOrder";
                }
                // The double goes through Utils.ConvertDecimalSeparator before it is placed in the
                // query text.
                strSQL = string.Format(strSQL, StringAdd(ps_Country_Code), StringAdd(ps_Town_Code), Utils.ConvertDecimalSeparator(pd_Temp));
                executeSelectQuery(strSQL, ref workDT);

                getDT = workDT.Copy();
                releaseDataTable(ref workDT);

            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_MinTemp_Month: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the M_DayOfWeek rows for one month given as text. A value that is not an integer
        /// becomes NULL and matches nothing.
        /// </summary>
        public DataTable Get_M_DayOfWeek(string ps_month)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_DayOfWeek Where Month = {0}";
                strSQL = string.Format(strSQL, SqlNumber(ps_month));
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_DayOfWeek: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the total of DayNos for a month. The sum is taken over all of that month's
        /// M_DayOfWeek rows. The result stays 0 when no row comes back or the query fails.
        /// </summary>
        public int Get_DaysOfMonth(string ps_month)
        {
            int getValue = 0;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT Sum(DayNos) AS Sum_DayNos FROM M_DayOfWeek WHERE Month = {0}";
                strSQL = string.Format(strSQL, SqlNumber(ps_month));
                int ret = executeSelectQuery(strSQL, ref workDT);
                if (ret > 0) getValue = STC_GLB.Cnvrt_int(0, workDT.Rows[0]["Sum_DayNos"].ToString());
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DaysOfMonth: " + err.Message);
            }
            return (getValue);
        }

        /// <summary>
        /// Sends a drawing-file list request to one of three queries by kind: 0, 1 or 2. Any other
        /// kind matches no case and returns null without logging.
        /// </summary>
        public DataTable Get_DXFFilesInfo(int pi_kind)
        {
            DataTable getDT = null;

            try
            {
                switch (pi_kind)
                {
                    case 0:     // Outdoor
                        getDT = Get_DXFFile_Outdoor();
                        break;
                    case 1:     // Hydraulic
                        getDT = Get_DXFFile_Hydraulic();
                        break;
                    case 2:     // DHW Tank
                        getDT = Get_DXFFile_DHWTank();
                        break;
                }
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DXFFilesInfo: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns all option classes sorted by code. When pb_AddFlg is true, it appends
        /// Utils._AddRow blank rows numbered on from the last code.
        /// </summary>
        public DataTable Get_M_Uoption_Class(bool pb_AddFlg)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Uoption_Class Order By Uoption_Class";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
                if (pb_AddFlg)
                {
                    int maxCd = 0;
                    // Because of the ORDER BY, the last row holds the largest code when the codes
                    // sort numerically. For example, if the last code is 5 and _AddRow is 3, the
                    // new rows get 6, 7 and 8. An empty table gives 1, 2 and 3.
                    if (getDT.Rows.Count > 0)
                    {
                        maxCd = STC_GLB.Cnvrt_int(0, getDT.Rows[getDT.Rows.Count - 1]["Uoption_Class"].ToString());
                    }
                    for (int ii = 0; ii < Utils._AddRow; ii++)
                    {
                        maxCd += 1;
                        DataRow workDR = getDT.NewRow();
                        workDR["Uoption_Class"] = maxCd;
                        workDR["Option_Cname"] = "";
                        getDT.Rows.Add(workDR);
                    }
                }
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Uoption_Class: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns every option class row with no sort and no extra rows.
        /// </summary>
        public DataTable Get_M_Uoption_Class()
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Uoption_Class";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);

            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Uoption_Class: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns one class's option items sorted by item number. When pb_AddFlg is true, it
        /// appends Utils._AddRow blank items numbered from the highest item plus one, each tied to
        /// pi_Uoption_Class.
        /// </summary>
        public DataTable Get_M_Uoption(int pi_Uoption_Class, bool pb_AddFlg)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Uoption WHERE Uoption_Class = {0} Order By Uoption_Item";
                strSQL = string.Format(strSQL, pi_Uoption_Class);
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
                if (pb_AddFlg)
                {
                    int maxCd = 0;
                    if (getDT.Rows.Count > 0)
                    {
                        // Like the class version, this relies on the ORDER BY to put the largest
                        // Uoption_Item last. An empty class starts the new items at 1.
                        maxCd = STC_GLB.Cnvrt_int(0, getDT.Rows[getDT.Rows.Count - 1]["Uoption_Item"].ToString());
                    }
                    for (int ii = 0; ii < Utils._AddRow; ii++)
                    {
                        maxCd += 1;
                        DataRow workDR = getDT.NewRow();
                        workDR["Uoption_Class"] = pi_Uoption_Class;
                        workDR["Uoption_Item"] = maxCd;
                        workDR["Option_Msg"] = "";
                        getDT.Rows.Add(workDR);
                    }
                }
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Uoption: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns every option item across all classes, unsorted.
        /// </summary>
        public DataTable Get_M_Uoption()
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Uoption";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);

            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Uoption: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns the option item or items matching a class and item number pair.
        /// </summary>
        public DataTable Get_M_Uoption( int pi_Uoption_Class, int pi_Uoption_Item)
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT * FROM M_Uoption WHERE Uoption_Class = {0} And Uoption_Item = {1}";
                strSQL = string.Format(strSQL, pi_Uoption_Class, pi_Uoption_Item);
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_M_Uoption: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns option items whose Uoption_Class has no row in M_Uoption_Class. The LEFT JOIN
        /// leaves the class side null only for those orphans.
        /// </summary>
        public DataTable Get_noMatch_Uoption()
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT M_Uoption.* FROM M_Uoption LEFT JOIN M_Uoption_Class ON M_Uoption.Uoption_Class = M_Uoption_Class.Uoption_Class WHERE M_Uoption_Class.Uoption_Class Is Null";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);

            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_noMatch_Uoption: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Returns Conf_Val1 to Conf_Val3 of one config record as a three-item array. The array is
        /// created before the try, so callers always get three items. Each is "" when the record is
        /// missing or the read fails.
        /// </summary>
        public string[] Get_DBConfig(int pi_Config_No)
        {
            DataTable workDT = null;
            string strSQL = "";

            string[] getValue = new string[] { "", "", "" };
            try
            {
                strSQL = "SELECT * FROM M_Config WHERE Config_No = {0}";
                strSQL = string.Format(strSQL, pi_Config_No);
                int ret = executeSelectQuery(strSQL, ref workDT);
                if (ret > 0)
                {
                    getValue[0] = workDT.Rows[0]["Conf_Val1"].ToString();
                    getValue[1] = workDT.Rows[0]["Conf_Val2"].ToString();
                    getValue[2] = workDT.Rows[0]["Conf_Val3"].ToString();
                }
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DBConfig: " + err.Message);
            }
            return getValue;
        }

        /// <summary>
        /// Lists outdoor units for drawing files, under the same ID and ModelName_F/G/X aliases the
        /// hydraulic and tank lists use, so callers can read all three alike. The LEFT JOINs keep
        /// units with no M_ATWComb entry, with type and series null. A unit in several combinations
        /// appears once per combination.
        /// </summary>
        public DataTable Get_DXFFile_Outdoor()
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT M_Outdoor.Outdoor_ID As ID, M_Outdoor.OutDR_Name_F As ModelName_F, M_Outdoor.OutDR_Name_G As ModelName_G, M_Outdoor.OutDR_Name_X As ModelName_X, ";
                strSQL = strSQL + "M_ATWComb.CapaRange, M_Type.Type_ID, M_Language.Message AS Type, M_Series.Series_ID, M_Language_1.Message AS Series, M_Outdoor.DXL_FLName ";
                strSQL = strSQL + "FROM ((((M_Outdoor LEFT JOIN M_ATWComb ON M_Outdoor.Outdoor_ID = M_ATWComb.Outdoor_ID) LEFT JOIN M_Type ON M_ATWComb.Type_ID = M_Type.Type_ID) ";
                strSQL = strSQL + "LEFT JOIN M_Series ON M_ATWComb.Series_ID = M_Series.Series_ID) LEFT JOIN M_Language ON M_Type.MsgNo = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_Series.MsgNo = M_Language_1.Msg_No ";
                strSQL = strSQL + "ORDER BY M_Outdoor.Outdoor_ID";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DXFFile_Outdoor: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Lists hydraulic units for drawing files with their type, series, LWT_High and
        /// DXL_FLName. The INNER JOINs drop any unit missing a combination, type, series or
        /// message. Each remaining unit appears once per combination.
        /// </summary>
        public DataTable Get_DXFFile_Hydraulic()
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT M_Hydraulic.Hydraulic_ID As ID, M_Hydraulic.INDR_Name_F As ModelName_F, M_Hydraulic.INDR_Name_G As ModelName_G, M_Hydraulic.INDR_Name_X As ModelName_X, ";
                strSQL = strSQL + "M_Type.Type_ID, M_Language.Message As Type, M_Series.Series_ID, M_Language_1.Message As Series, M_Hydraulic.LWT_High, M_Hydraulic.DXL_FLName ";
                strSQL = strSQL + "FROM ((((M_Hydraulic INNER JOIN M_ATWComb ON M_Hydraulic.Hydraulic_ID = M_ATWComb.Hydraulic_ID) INNER JOIN M_Type ON M_ATWComb.Type_ID = M_Type.Type_ID) ";
                strSQL = strSQL + "INNER JOIN M_Series ON M_ATWComb.Series_ID = M_Series.Series_ID) INNER JOIN M_Language ON M_Type.MsgNo = M_Language.Msg_No) INNER JOIN M_Language AS M_Language_1 ON M_Series.MsgNo = M_Language_1.Msg_No ";
                strSQL = strSQL + "ORDER BY M_Hydraulic.Hydraulic_ID";
                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DXFFile_Hydraulic: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Lists tanks for drawing files with volume, type and DXL_FLName. The LEFT JOINs keep
        /// tanks whose type or message is missing. No ORDER BY is given, so the row order is not
        /// defined by this query.
        /// </summary>
        public DataTable Get_DXFFile_DHWTank()
        {
            DataTable getDT = null;
            DataTable workDT = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT M_Tank.TankID As ID, M_Tank.TankName_F As ModelName_F, M_Tank.TankName_G As ModelName_G, M_Tank.TankName_X As ModelName_X, ";
                strSQL = strSQL + "M_Tank.Tank_Volume, M_Tank.TankType, M_Language.Message AS Type, M_Tank.DXL_FLName ";
                strSQL = strSQL + "FROM (M_Tank LEFT JOIN M_TankType ON M_Tank.TankType = M_TankType.TankType) LEFT JOIN M_Language ON M_TankType.Msg_No = M_Language.Msg_No";

                executeSelectQuery(strSQL, ref workDT);
                getDT = workDT.Copy();
                releaseDataTable(ref workDT);
            }
            catch (Exception err)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DXFFile_DHWTank: " + err.Message);
            }
            return (getDT);
        }

        /// <summary>
        /// Converts text to an integer literal for a query. Leading and trailing spaces and a
        /// leading sign are accepted, so " 42 " gives "42" and "-7" gives "-7". Null, empty,
        /// decimal, thousands-separated or out-of-range text gives "NULL".
        /// </summary>
        private static string SqlNumber(string ps_Value)
        {
            long numValue;
            if (long.TryParse(ps_Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out numValue))
            {
                // Formatting with the invariant culture keeps the digits plain whatever the
                // current culture is.
                return numValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return "NULL";
        }
    }
}
