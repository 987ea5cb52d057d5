/*
 * Shared helpers for the forms: icons, localized labels and captions, grid header texts with unit
 * suffixes, and numeric clean-up of preference values, plus the reading of the history XML files,
 * the layout material list and line price rounding. It also drives the data update: an update
 * dialog, an FTP check of MD5 info files, a download into a temporary folder, and a copy of that
 * folder over the startup folder. Most methods read the first row of Utils._dtPrefernce and go
 * through ClsSTC_GLB.STC_GLB.mgo_Dba, so the preference table must hold a row and the database
 * must be reachable before they run. ChangeConnectMDB and MoveAndConnectMDB close that connection,
 * and ChangeConnectMDB also changes the file path it points at.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Ionic.Zip;
using System.Windows.Forms;

namespace ATW_System
{
	public class CommonModule
	{
		/// <summary>
		/// Each icon property returns the matching embedded resource from Properties.Resources on
		/// every get; nothing is cached in this class.
		/// </summary>
		public Icon Newprj_Icon {
			get { return Properties.Resources.Newprj; }
		}
		public Icon Open_Icon {
			get { return Properties.Resources.Open; }
		}
		public Icon Save_Icon {
			get { return Properties.Resources.saveas; }
		}
		public Icon Exit_Icon {
			get { return Properties.Resources.Exit; }
		}
		public Icon Pref_Icon {
			get { return Properties.Resources.Pref; }
		}
		public Icon About_Icon {
			get { return Properties.Resources.About; }
		}
		public Icon Help_Icon {
			get { return Properties.Resources.helpICO; }
		}
		public Icon Report_Icon {
			get { return Properties.Resources.Report; }
		}
		public Icon UserOptn_Icon {
			get { return Properties.Resources.useroption; }
		}
		/// <summary>
		/// Builds a "label : district name" string, where both parts are localized texts and the
		/// name's message number comes from the district row; returns an empty string when the
		/// district number has no row.
		/// </summary>
		public string Get_District_Name(int pi_District) {
			string ls_Buf = "";
			DataTable dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_MDBDistrict(pi_District);
			if (dt_Buf.Rows.Count > 0)
			{
				// District_MsgNo is a message number, not text, so it is turned into the district
				// name by a second Get_Language call on the next line.
				int li_MsgNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[0]["District_MsgNo"].ToString());
				ls_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(464) + " : " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_MsgNo);
			}
			return ls_Buf;
		}
		/// <summary>
		/// Scans every specific culture for one whose LCID equals the argument and returns its
		/// currency symbol, for example 1033 (en-US) gives "$"; an LCID that matches no specific
		/// culture, such as a neutral one, returns an empty string.
		/// </summary>
		public string get_CurrencySymbol(int pi_LCID) {
			string ls_Buf = "";
			foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
			{
				if (pi_LCID == ci.LCID)
				{
					NumberFormatInfo nfi = ci.NumberFormat;
					ls_Buf = nfi.CurrencySymbol;
					break;
				}
			}
			return ls_Buf;
		}
		/// <summary>
		/// Deletes the characters that cannot appear in a Windows file name: the directory
		/// separator, '/', ':', '*', '?', '"', '&lt;', '&gt;' and '|'. For example "A/B:C?.txt"
		/// becomes "ABC.txt". A null argument throws on the first Replace.
		/// </summary>
		public string RemoveFileNoUseChar(string ps_strX) {
			string ls_str = ps_strX;
			ls_str = ls_str.Replace(Path.DirectorySeparatorChar.ToString(), string.Empty);
			ls_str = ls_str.Replace("/", string.Empty);
			ls_str = ls_str.Replace(":", string.Empty);
			ls_str = ls_str.Replace("*", string.Empty);
			ls_str = ls_str.Replace("?", string.Empty);
			ls_str = ls_str.Replace("\"", string.Empty);
			ls_str = ls_str.Replace("<", string.Empty);
			ls_str = ls_str.Replace(">", string.Empty);
			ls_str = ls_str.Replace("|", string.Empty);
			return ls_str;
		}
		/// <summary>
		/// Rewrites ten numeric preference fields in row 0 with the result of Cnvrt_Double on their
		/// string form, so later code reads the converted values; an empty preference table leaves
		/// everything unchanged.
		/// </summary>
		public void treat_decimal_Config() {
			if (Utils._dtPrefernce.Rows.Count > 0)
			{
				Utils._dtPrefernce.Rows[0]["ZLH_Temp"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["ZLH_Temp"].ToString());
				Utils._dtPrefernce.Rows[0]["ZLC_Temp"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["ZLC_Temp"].ToString());
				Utils._dtPrefernce.Rows[0]["Min_Pcnt_HP"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["Min_Pcnt_HP"].ToString());
				Utils._dtPrefernce.Rows[0]["Electric_Cost_Low"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["Electric_Cost_Low"].ToString());
				Utils._dtPrefernce.Rows[0]["Electric_Cost_Hi"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["Electric_Cost_Hi"].ToString());
				Utils._dtPrefernce.Rows[0]["Electric_ConnectCost"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["Electric_ConnectCost"].ToString());
				Utils._dtPrefernce.Rows[0]["Electric_Cost_Low_HP"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["Electric_Cost_Low_HP"].ToString());
				Utils._dtPrefernce.Rows[0]["Electric_Cost_Hi_HP"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["Electric_Cost_Hi_HP"].ToString());
				Utils._dtPrefernce.Rows[0]["NightSetback_Temp_Heet"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["NightSetback_Temp_Heet"].ToString());
				Utils._dtPrefernce.Rows[0]["NightSetback_Temp_Cool"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["NightSetback_Temp_Cool"].ToString());
			}
		}
		/// <summary>
		/// Applies the same Cnvrt_Double rewrite to five price and coefficient columns in every row
		/// of the energy source table; with no rows the loop body never runs.
		/// </summary>
		public void treat_decimal_Pref_EnrgySources(ref DataTable p_dttbl) {
			for (int i = 0; i <= p_dttbl.Rows.Count - 1; i++)
			{
				p_dttbl.Rows[i]["UnitPrice"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[i]["UnitPrice"].ToString());
				p_dttbl.Rows[i]["BoilerEffic"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[i]["BoilerEffic"].ToString());
				p_dttbl.Rows[i]["CnvrtCoeff"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[i]["CnvrtCoeff"].ToString());
				p_dttbl.Rows[i]["CO2Emission"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[i]["CO2Emission"].ToString());
				p_dttbl.Rows[i]["ConnectCost"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[i]["ConnectCost"].ToString());
			}
		}
		/// <summary>
		/// Returns one header text for a single indoor grid entry chosen by display, kind, group
		/// and index: the row's Message plus a space and the unit text from the private
		/// makeDGVUnit. Returns an empty string when no row is found or xIndex is 0 or less.
		/// </summary>
		public string Get_dtg_EachIndr_Header(int pi_DisplayNo, int pi_GrNo, int pi_Kind, int pi_Idx, bool pb_kakko, bool pb_CrLf, DataRow p_dtRow) {
			string ls_Buf = "";
			DataTable dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo, pi_Kind, pi_GrNo, pi_Idx);
			if (dt_Buf.Rows.Count > 0)
			{
				// xIndex is a 1-based column position; subtracting one gives the column index, and
				// a result below zero marks a row that has no column.
				int li_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[0]["xIndex"].ToString()) - 1;
				if (li_Buf >= 0)
				{
					int li_Unit1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[0]["UnitNo1"].ToString());
					int li_Unit2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[0]["UnitNo2"].ToString());
					string ls_Unit = makeDGVUnit(li_Unit1, li_Unit2, pb_kakko, pb_CrLf, p_dtRow);
					string ls_Txt = dt_Buf.Rows[0]["Message"].ToString();
					if (ls_Unit != "")
					{
						ls_Txt += " " + ls_Unit;
					}
					ls_Buf = ls_Txt;
				}
			}
			return ls_Buf;
		}
		/// <summary>
		/// Builds the unit suffix for the header methods from the given preference row, or from
		/// Utils._dtPrefernce row 0 when p_dtRow is null. Each unit number indexes Utils._strPref
		/// to find the preference column that holds the chosen unit, and Utils.Get_stringUnit turns
		/// that choice into text. When wi_Unit1 is 0 or less, wi_Unit2 is ignored.
		/// </summary>
		private string makeDGVUnit(int wi_Unit1, int wi_Unit2, bool pb_kakko, bool pb_CrLf, DataRow p_dtRow) {
			DataRow p_dtR = p_dtRow;
			if (p_dtR == null)
				p_dtR = Utils._dtPrefernce.Rows[0];
			string ls_Unit = "";
			if (wi_Unit1 > 0)
			{
				// The preference value stored under the column named by Utils._strPref[wi_Unit1]
				// picks which unit text Get_stringUnit returns.
				int wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtR[Utils._strPref[wi_Unit1]].ToString());
				ls_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Buf, 0);
				// Capacity pairs are joined differently from other pairs. With unit texts U1 and
				// U2 and pb_kakko true, capacity gives "(U1) (U2)" and other kinds give "(U1 /
				// U2)". With pb_kakko false they give "U1 , U2" and "U1 / U2".
				if (wi_Unit1 == (int)enm_Preference.enm_Capacity)
				{
					if (wi_Unit2 > 0)
					{
						wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtR[Utils._strPref[wi_Unit2]].ToString());
						string ls_dh = Utils.Get_stringUnit(wi_Unit2, wi_Buf, 0);
						if (pb_kakko)
							ls_Unit = "(" + ls_Unit + ") (" + ls_dh + ")";
						else
							ls_Unit += " , " + ls_dh;
					}
					else if (pb_kakko)
						ls_Unit = "(" + ls_Unit + ")";
				}
				else
				{
					if (wi_Unit2 > 0)
					{
						wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtR[Utils._strPref[wi_Unit2]].ToString());
						string ls_dh = Utils.Get_stringUnit(wi_Unit2, wi_Buf, 0);
						if (pb_kakko)
							ls_Unit = "(" + ls_Unit + " / " + ls_dh + ")";
						else
							ls_Unit += " / " + ls_dh;
					}
					else if (pb_kakko)
						ls_Unit = "(" + ls_Unit + ")";
				}
			}
			// The newline is added even when ls_Unit is empty, so pb_CrLf true with no unit
			// returns "\n", and the caller's non-empty check then appends it.
			if (pb_CrLf)
				ls_Unit = "\n" + ls_Unit;
			return ls_Unit;
		}
		/// <summary>
		/// Expands the monthly temperature master rows for one country and town into
		/// per-day-of-week detail rows. Each hour value is weighted by how many of that weekday
		/// fall in the month, divided by the month's day count, and each result is stored through
		/// Ins_T_Temperature_Detail together with the index array from Get_Pref_DayOfWeek.
		/// </summary>
		public void make_New_Temperature_Detail_mdb(string ps_Country_Code, string ps_Town_Code) {
			int[] wi_Idxs = null;
			DataTable dt_Yobies = null;
			int wi_Days = 0;
			string ls_MonthTmp = "";
			DataTable dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Temperature(ps_Country_Code, ps_Town_Code);
			foreach (DataRow dr in dt_Buf.Rows)
			{
				double wd_Temp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["AddHour"].ToString());
				// The day count and the day-of-week table are fetched only when Month changes from
				// the previous row, so rows grouped by month cost one lookup per month; dt_Yobies
				// must be loaded here before the inner loop reads it.
				if (ls_MonthTmp != dr["Month"].ToString())
				{
					wi_Days = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DaysOfMonth(dr["Month"].ToString());
					dt_Yobies = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_DayOfWeek(dr["Month"].ToString());
				}
				foreach (DataRow dr_Yobi in dt_Yobies.Rows)
				{
					wi_Idxs = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Pref_DayOfWeek(dr_Yobi["DayOfWeek"].ToString(), dr["Hour"].ToString());
					double wd_Daytemp = 0;
					// Worked example: AddHour 62, DayNos 4 and a 31-day month give 62 * 4 / 31 =
					// 8. A day count of 0 stores 0 instead of dividing by zero.
					if (wi_Days != 0)
						wd_Daytemp = wd_Temp * ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Yobi["DayNos"].ToString()) / wi_Days;
					ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_Temperature_Detail(dr, dr_Yobi["DayOfWeek"].ToString(), wd_Daytemp, wi_Idxs);
				}
				ls_MonthTmp = dr["Month"].ToString();
			}
		}
		public void set_dtg_Indr_Header(int pi_DisplayNo, int pi_GrNo, DataGridViewEx p_dtGridv) {
			// Kind 2 with no index fetches every header row of the group, so this fills all
			// columns of the grid in one call.
			DataTable dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo, 2, pi_GrNo);
			if (dt_Buf != null)
			{
				for (int li_cnt = 0; li_cnt <= dt_Buf.Rows.Count - 1; li_cnt++)
				{
					int li_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[li_cnt]["xIndex"].ToString()) - 1;
					if (li_Buf >= 0)
					{
						int li_Unit1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[li_cnt]["UnitNo1"].ToString());
						int li_Unit2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[li_cnt]["UnitNo2"].ToString());
						// Uses the public two-argument makeDGVUnit, which reads only row 0 of the
						// preferences and always puts the unit in parentheses.
						string ls_Unit = makeDGVUnit(li_Unit1, li_Unit2);
						string ls_Txt = dt_Buf.Rows[li_cnt]["Message"].ToString();
						if (ls_Unit != "")
						{
							// A newline puts the unit on a second header line inside the grid; the
							// list-returning overload joins with a space instead.
							ls_Txt += "\n" + ls_Unit;
						}
						// xIndex - 1 must be a valid column index of p_dtGridv; otherwise the
						// Columns indexer throws.
						p_dtGridv.Columns[li_Buf].HeaderText = ls_Txt;
					}
				}
			}
		}
		/// <summary>
		/// Returns the same header texts as the grid overload, with units joined by a space. Rows
		/// with xIndex 0 or less are skipped rather than added as blanks, so list positions match
		/// column positions only when no row is skipped.
		/// </summary>
		public List<string> set_dtg_Indr_Header(int pi_DisplayNo, int pi_GrNo) {
			List<string> ls_CHeader = new List<string>();
			DataTable dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo, 2, pi_GrNo);
			if (dt_Buf != null)
			{
				for (int li_cnt = 0; li_cnt <= dt_Buf.Rows.Count - 1; li_cnt++)
				{
					int li_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[li_cnt]["xIndex"].ToString()) - 1;
					if (li_Buf >= 0)
					{
						int li_Unit1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[li_cnt]["UnitNo1"].ToString());
						int li_Unit2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[li_cnt]["UnitNo2"].ToString());
						string ls_Unit = makeDGVUnit(li_Unit1, li_Unit2);
						string ls_Txt = dt_Buf.Rows[li_cnt]["Message"].ToString();
						if (ls_Unit != "")
						{
							ls_Txt += " " + ls_Unit;
						}
						ls_CHeader.Add(ls_Txt);
					}
				}
			}
			return ls_CHeader;
		}
		/// <summary>
		/// Public unit suffix used by both set_dtg_Indr_Header overloads. It handles only four unit
		/// numbers (temperature, capacity, 13 and 8), reads the preference columns Temperature,
		/// Capacity, LCID and Energy for them, and wraps the text in parentheses. Any other number
		/// returns an empty string, and wi_Unit2 is never used.
		/// </summary>
		public string makeDGVUnit(int wi_Unit1, int wi_Unit2) {
			DataRow p_dtR = Utils._dtPrefernce.Rows[0];
			string ls_Unit = "";
			if (wi_Unit1 > 0)
			{
				int wi_Buf = 0;
				if (wi_Unit1 == (int)enm_Preference.enm_Temperature)
				{
					wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtR["Temperature"].ToString());
					ls_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Buf, 0);
					ls_Unit = "(" + ls_Unit + ")";
				}
				else if (wi_Unit1 == (int)enm_Preference.enm_Capacity)
				{
					wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtR["Capacity"].ToString());
					ls_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Buf, 0);
					ls_Unit = "(" + ls_Unit + ")";
				}
				else if (wi_Unit1 == 13)
				{
					wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtR["LCID"].ToString());
					ls_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Buf, 0);
					ls_Unit = "(" + ls_Unit + ")";
				}
				else if (wi_Unit1 == 8)
				{
					wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtR["Energy"].ToString());
					ls_Unit = Utils.Get_stringUnit(wi_Unit1, wi_Buf, 0);
					ls_Unit = "(" + ls_Unit + ")";
				}
			}
			return ls_Unit;
		}

		/// <summary>
		/// Loads the picture for a unit. pi_Kind 1 uses the Hydraulic folder, 2 and 5 use DHW, 3
		/// uses Controller, 4 uses Option, and any other value uses Outdoor, each with its own
		/// master lookup. Returns null when no row is found or the file is missing.
		/// </summary>
		public Image get_PictureImage(int pi_Kind, string ps_Unit_ID) {
			DataTable dt_Buf = null;
			string ls_Path = "Outdoor";
			switch (pi_Kind) {
				case 1:
					ls_Path = "Hydraulic";
					dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Hydraulic(ps_Unit_ID);
					break;
				case 2:
					ls_Path = "DHW";
					dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Tank(ps_Unit_ID);
					break;
				case 3:
					ls_Path = "Controller";
					dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ControllerMS(0, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Unit_ID));
					break;
				case 4:
					ls_Path = "Option";
					dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ControllerMS(0, ClsSTC_GLB.STC_GLB.Cnvrt_int(1, ps_Unit_ID));
					break;
				case 5:
					ls_Path = "DHW";
					dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HotWater_DefaultTemp(ClsSTC_GLB.STC_GLB.Cnvrt_int(1, ps_Unit_ID));
					break;
				default:
					dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Outdoor(ps_Unit_ID);
					ls_Path = "Outdoor";
					break;
			}
			Image img_Pict = null;
			if (dt_Buf.Rows.Count > 0)
			{
				string ls_fn = dt_Buf.Rows[0]["Pict_FileName"].ToString();
				// The path is the startup folder, then gs_pathImage, then the kind's folder, then
				// the row's Pict_FileName.
				ls_fn = Utils.PathCombine(Application.StartupPath, gs_pathImage, ls_Path, ls_fn);
				if (File.Exists(ls_fn))
				{
					// Image.FromFile keeps the file open until the Image is disposed. That matters
					// because Unzip_ImageFD2Move deletes and replaces this whole folder.
					img_Pict = Image.FromFile(ls_fn);
				}
			}
			return img_Pict;
		}
		/// <summary>
		/// Returns true only when a file named superviser.txt exists in the startup folder; the
		/// file's content is never read.
		/// </summary>
		public bool IsSuperviser() {
			bool b_Buf = false;
			string ls_fn = Utils.PathCombine(Application.StartupPath, "superviser.txt");
			if (File.Exists(ls_fn))
				b_Buf = true;
			return b_Buf;
		}
		/// <summary>
		/// Maps the preference District to its database file name through Get_MDBName and reports
		/// whether that file exists in the startup folder.
		/// </summary>
		public bool ExistPrefernceMdb() {
			bool b_Buf = true;
			int wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
			string ls_fn = Get_MDBName(wi_Buf);
			ls_fn = Path.Combine(Application.StartupPath, ls_fn);
			if (!File.Exists(ls_fn))
			{
				b_Buf = false;
			}
			return b_Buf;
		}
		public void set_Prefernce_District() {
			// Only an unset District (DBNull) opens the preference dialog on tab 2. The choice is
			// saved through Ins_Preference only when the dialog returns OK, so a cancel leaves
			// District unset.
			if (Utils._dtPrefernce.Rows[0]["District"] == DBNull.Value) {
				using (Preference_Form f = new Preference_Form()) {
					f.OpeningTabNo = 2;
					if (f.ShowDialog() == DialogResult.OK) {
						ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Preference();
					}
				}
			}
		}
		/// <summary>
		/// Returns the District_CD of the current preference district, or "EU" when no district row
		/// matches.
		/// </summary>
		public string get_currentDistrictCD() {
			int wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
			string ls_Buf = "EU";
			DataTable dt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_MDBDistrict(wi_Buf);
			if (dt_Buf.Rows.Count > 0) {
				ls_Buf = dt_Buf.Rows[0]["District_CD"].ToString();
			}
			return ls_Buf;
		}
		public int ChangeConnectMDB(int pi_District) {
			string ls_Buf = Path.GetFileName(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access);
			string ls_mdb = Get_MDBName(pi_District);
			// The file names are compared case-sensitively, so a name that differs only in case
			// also triggers the switch. Closing the connection means it no longer points at the
			// old file once mgs_Access has changed.
			if (ls_Buf != ls_mdb)
			{
				ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = Path.Combine(Application.StartupPath, ls_mdb);
				ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
			}
			return pi_District;
		}
		/// <summary>
		/// Joins Utils._MDB_Prefix, the name at Utils._MDBName[pi_District] and ".mdb"; pi_District
		/// must be a valid index into Utils._MDBName.
		/// </summary>
		private string Get_MDBName(int pi_District) {
			return Utils._MDB_Prefix + Utils._MDBName[pi_District] + ".mdb";
		}
		public void pasteGridView(DataGridView dgv, string ClmName) {
			string txt = Clipboard.GetText();
			// CRLF and lone CR are both turned into LF first, so text copied from other programs
			// splits into one element per line.
			txt = txt.Replace("\r\n", "\n");
			txt = txt.Replace("\r", "\n");
			string[] ary = txt.Split("\n".ToCharArray());
			// Pasting starts at the row of the current cell, and line i goes into row start + i of
			// the named column.
			int RowNo = dgv.CurrentCellAddress.Y;
			for (int i = 0; i < ary.Length; i++) {
				int r2 = RowNo + i;
				// Lines past the last grid row are dropped. Empty lines are skipped but still use
				// up a row, so "1\r\n\r\n3" pasted at row 5 sets row 5 to "1" and row 7 to "3" and
				// leaves row 6 as it was.
				if (r2 < dgv.Rows.Count)
					if (ary[i] != "")
						dgv.Rows[r2].Cells[ClmName].Value = ary[i];
			}
		}
		/// <summary>
		/// Returns Hist_No from the first row of the first table in the local history XML, or 0
		/// when the file is missing or has no rows.
		/// </summary>
		public int Read_LocalHistoryData() {
			int li_Buf = 0;
			string ls_fn = Path.Combine(Application.StartupPath, Utils._LocalHistoryXML);
			if (File.Exists(ls_fn)) {
				DataSet ds_Buf = new DataSet();
				ds_Buf.ReadXml(ls_fn);
				if (ds_Buf.Tables.Count > 0) {
					if (ds_Buf.Tables[0].Rows.Count > 0) {
						li_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ds_Buf.Tables[0].Rows[0]["Hist_No"].ToString());
					}
				}
			}
			return li_Buf;
		}

		/// <summary>
		/// Works in two modes. With a negative pi_Hist_No it finds the enabled entry (AblFlag True)
		/// with the highest numeric Hist_No, returns its Update value and writes that number back
		/// through the ref. Otherwise it looks up that Hist_No and returns its Update value, or an
		/// empty string when it is not found.
		/// </summary>
		public string Read_LatestDateFromHistoryXML(ref int pi_Hist_No) {
			string ls_Buf = "";
			string ls_fn = Path.Combine(Application.StartupPath, Utils._HistoryXML);
			if (File.Exists(ls_fn)) {
				try {
					DataSet ds_Buf = new DataSet();
					ds_Buf.ReadXml(ls_fn);
					if (ds_Buf.Tables.Count > 0) {
						// The table is copied so the key and helper column added below do not
						// alter the DataSet that was read.
						DataTable dt_Buf = ds_Buf.Tables[0].Copy();
						// Setting the key throws when Hist_No values repeat; that exception lands
						// in the catch below, which deletes the file.
						dt_Buf.PrimaryKey = new DataColumn[] {dt_Buf.Columns["Hist_No"]};
						if (pi_Hist_No < 0) {
							// Without a schema, Hist_No is read from XML as text, which would sort
							// "10" before "9"; the integer copy in intHistNo sorts numerically.
							dt_Buf.Columns.Add("intHistNo", typeof(int));
							for (int li_Cnt = 0; li_Cnt <= dt_Buf.Rows.Count - 1; li_Cnt++) {
								dt_Buf.Rows[li_Cnt]["intHistNo"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Buf.Rows[li_Cnt]["Hist_No"].ToString());
							}
							DataView dv_Buf = new DataView(dt_Buf);
							dv_Buf.RowFilter = "AblFlag = True";
							dv_Buf.Sort = "intHistNo";
							// After the ascending sort the last row holds the highest number. If
							// the filter leaves no rows, index -1 throws and the catch deletes the
							// file.
							ls_Buf = dv_Buf[dv_Buf.Count - 1]["Update"].ToString();
							pi_Hist_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Buf[dv_Buf.Count - 1]["Hist_No"].ToString());
						}
						else {
							// Find is given a string because the key column holds the text read
							// from the XML.
							DataRow dr_Buf = dt_Buf.Rows.Find(pi_Hist_No.ToString());
							if (dr_Buf != null) {
								ls_Buf = dr_Buf["Update"].ToString();
							}
						}
					}
				}
				catch {
					// Any failure while reading or searching deletes the history file, and the
					// method returns whatever ls_Buf held, usually an empty string.
					FileInfo fi_Buf = new FileInfo(ls_fn);
					fi_Buf.Delete();
				}
			}
			return ls_Buf;
		}
		public string Read_LatestDate(out int pi_Hist_No) {
			string ls_Buf = "";
			// The out value is set to 0 first, so it has a value even when the file is missing.
			pi_Hist_No = 0;
			string ls_fn = Path.Combine(Application.StartupPath, Utils._LatestHistoryXML);
			if (File.Exists(ls_fn)) {
				DataSet ds_Buf = new DataSet();
				ds_Buf.ReadXml(ls_fn);
				if (ds_Buf.Tables.Count > 0) {
					// Expects at least one row whenever a table exists; Rows[0] on an empty table
					// throws and nothing here catches it.
					ls_Buf = ds_Buf.Tables[0].Rows[0]["Update"].ToString();
					pi_Hist_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ds_Buf.Tables[0].Rows[0]["Hist_No"].ToString());
				}
			}
			return ls_Buf;
		}

		/// <summary>
		/// Localizes a form. Every control's type name is parsed into enm_Control, so any control
		/// type on the form that is not in that enum makes Enum.Parse throw. The language text is
		/// looked up by display number, control kind, group and the number taken from the control's
		/// name.
		/// </summary>
		public void disp_Controls_Caption(Form p_form, int pi_DispNo, int pi_GroupNo) {
			foreach (Control c in Utils.GetAllControls(p_form)) {
				// コントロール内のIDを検索
				int wi_Buf = (int)Enum.Parse(typeof(enm_Control), c.GetType().Name) + 1;
				// The kind is the enum position plus one; only kinds below 50, apart from kind 2,
				// are localized.
				if (wi_Buf < 50 && wi_Buf != 2) {
					int wi_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(c.Name));
					if (wi_Idx > 0) {
						string ls_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, wi_Buf, pi_GroupNo, wi_Idx);
						// An empty lookup leaves the design-time text in place;
						// disp_Controls_Caption_Common writes the empty text instead.
						if (ls_Buf != "")
							c.Text = ls_Buf;
					}
				}
			}
			// キャプションをセット
			p_form.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, 0, pi_GroupNo, 1);
		}

		/// <summary>
		/// Only the first row with a matching xIndex decides the result: true when its check column
		/// is "1". Later rows with the same xIndex are ignored, and no match returns false.
		/// </summary>
		public bool isOutputItem(int pi_xIndex, DataTable pdt_Node) {
			bool b_Buf = false;
			for (int wi_Cnt = 0; wi_Cnt <= pdt_Node.Rows.Count - 1; wi_Cnt++) {
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Node.Rows[wi_Cnt]["xIndex"].ToString()) == pi_xIndex) {
					if (pdt_Node.Rows[wi_Cnt]["check"].ToString() == "1") {
						b_Buf = true;
					}
					break;
				}
			}
			return b_Buf;
		}
		public DataTable Make_Layout_MaterialList() {
			UnitConversion uc = new UnitConversion();
			string ls_O_Model = "";
			string ls_H_Model = "";
			int wi_Hydraulic_ID = 0;
			// Brand selects which model-name column set is read below: 0 uses the _F columns, 1
			// uses the _G columns, and any other value uses the _X columns.
			int wi_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
			DataTable dtt_MList = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_T_LayoutMaterialList();
			// The table is fetched only for its column layout and then emptied, so the result
			// holds only the rows built below.
			dtt_MList.Clear();
			DataTable dtt_M = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Material();
			// 室外機データを取得
			DataTable dtt_OI = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_OutdoorIndoor(Utils._dtATWInfo.Rows[0]["ATW_ID"].ToString());
			if (dtt_OI.Rows.Count > 0) {
				wi_Hydraulic_ID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtt_OI.Rows[0]["Hydraulic_ID"].ToString());
				// メーカーによって型名を取得
				if (wi_Brand == 0) {
					ls_O_Model = dtt_OI.Rows[0]["OutDR_Name_F"].ToString();
					ls_H_Model = dtt_OI.Rows[0]["INDR_Name_F"].ToString();
				}
				else if (wi_Brand == 1) {
					ls_O_Model = dtt_OI.Rows[0]["OutDR_Name_G"].ToString();
					ls_H_Model = dtt_OI.Rows[0]["INDR_Name_G"].ToString();
				}
				else {
					ls_O_Model = dtt_OI.Rows[0]["OutDR_Name_X"].ToString();
					ls_H_Model = dtt_OI.Rows[0]["INDR_Name_X"].ToString();
				}
			}
			// タンク型名を取得
			string ls_Tank_Model = "";
			DataTable dtt_Tank = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Tank(Utils._dtATWInfo.Rows[0]["TankID"].ToString());
			// When DHW is 0 the tank rows are cleared, so no tank model is read and case 3 adds no
			// row.
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtATWInfo.Rows[0]["DHW"].ToString()) == 0)
				dtt_Tank.Clear();
			if (dtt_Tank.Rows.Count > 0) {
				// メーカーによって型名を取得
				if (wi_Brand == 0) {
					ls_Tank_Model = dtt_Tank.Rows[0]["TankName_F"].ToString();
				}
				else if (wi_Brand == 1) {
					ls_Tank_Model = dtt_Tank.Rows[0]["TankName_G"].ToString();
				}
				else {
					ls_Tank_Model = dtt_Tank.Rows[0]["TankName_X"].ToString();
				}
			}
			string ls_Ctr_Model = "";
			int wi_Disp = 0;
			// One pass over the material master, whose row order sets the list order. DispOrder
			// counts up across all added rows, so an outdoor unit, a hydraulic unit, a tank and
			// two controllers get 1 to 5.
			foreach (DataRow dr_M in dtt_M.Rows) {
				DataTable dtt_Buf;
				switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_M["Material_Kind"].ToString())) {
					case 1:
						//室外機
						DataRow dr_New = dtt_MList.NewRow();
						wi_Disp += 1;
						dr_New["Material_Kind"] = 1;
						dr_New["UnitCD"] = dtt_OI.Rows[0]["Outdoor_ID"];
						dr_New["ModelCD"] = ls_O_Model;
						dr_New["Quantity"] = 1;
						// Without a hydraulic unit, the outdoor row's Item is the outdoor Type and
						// its Type is only the capacity text. With one, Item is the master Message
						// and Type adds the series and capacity in parentheses.
						if (wi_Hydraulic_ID == 0) {
							dr_New["Item"] = dtt_OI.Rows[0]["Type"].ToString();
							dr_New["Type"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(27) + ":" + uc.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtt_OI.Rows[0]["CapaRange"].ToString())) + " " + uc.get_dspUnitCapa();
						}
						else {
							dr_New["Item"] = dr_M["Message"].ToString();
							dr_New["Type"] = dtt_OI.Rows[0]["Type"].ToString() + " " + dtt_OI.Rows[0]["Serias"].ToString() + " ( " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(27) + ":" + uc.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtt_OI.Rows[0]["CapaRange"].ToString())) + " " + uc.get_dspUnitCapa() + " )";
						}
						dr_New["DispOrder"] = wi_Disp;
						dtt_MList.Rows.Add(dr_New);
						break;
					case 2:
						//内機
						if (wi_Hydraulic_ID != 0) {
							// Added only when a hydraulic unit is set; its Type text ends with the
							// converted LWT_High temperature and the temperature unit.
							dr_New = dtt_MList.NewRow();
							wi_Disp += 1;
							dr_New["Material_Kind"] = 2;
							dr_New["UnitCD"] = dtt_OI.Rows[0]["Hydraulic_ID"];
							dr_New["ModelCD"] = ls_H_Model;
							dr_New["Quantity"] = 1;
							dr_New["Item"] = dr_M["Message"].ToString();
							dr_New["Type"] = dtt_OI.Rows[0]["Type"].ToString() + " " + dtt_OI.Rows[0]["Serias"].ToString() + " ( " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(189) + " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45) + ":" + uc.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtt_OI.Rows[0]["LWT_High"].ToString())) + " " + uc.get_dspUnitTemp() + " )";
							dr_New["DispOrder"] = wi_Disp;
							dtt_MList.Rows.Add(dr_New);
						}
						break;
					case 3:
						//Tank
						if (dtt_Tank.Rows.Count > 0) {
							// Added only when a tank row is left after the DHW check; Type is the
							// converted volume, its unit and the tank's Message.
							dr_New = dtt_MList.NewRow();
							wi_Disp += 1;
							dr_New["Material_Kind"] = 3;
							dr_New["UnitCD"] = dtt_Tank.Rows[0]["TankID"];
							dr_New["ModelCD"] = ls_Tank_Model;
							dr_New["Quantity"] = 1;
							dr_New["Item"] = dr_M["Message"].ToString();
							dr_New["Type"] = uc.CnvertActVolume(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtt_Tank.Rows[0]["Tank_Volume"].ToString())) + " " + uc.get_dspUnitVolume() + " " + dtt_Tank.Rows[0]["Message"].ToString();
							dr_New["DispOrder"] = wi_Disp;
							dtt_MList.Rows.Add(dr_New);
						}
						break;
					case 4:
					case 5:
						//コントローラー
						if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_M["Material_Kind"].ToString()) == 4)
							dtt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_ControllerOptions(1);
						else
							dtt_Buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_ControllerOptions(2);
						// Kind 4 lists controller options of group 1 and kind 5 lists group 2, one
						// row per option with the quantity from CntrllrNos instead of 1.
						foreach (DataRow dr_Ctr in dtt_Buf.Rows) {
							dr_New = dtt_MList.NewRow();
							wi_Disp += 1;
							dr_New["Material_Kind"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_M["Material_Kind"].ToString());
							dr_New["UnitCD"] = dr_Ctr["CntrllrID"];
							if (wi_Brand == 0) {
								ls_Ctr_Model = dr_Ctr["CtrName_F"].ToString();
							}
							else if (wi_Brand == 1) {
								ls_Ctr_Model = dr_Ctr["CtrName_G"].ToString();
							}
							else {
								ls_Ctr_Model = dr_Ctr["CtrName_X"].ToString();
							}
							dr_New["ModelCD"] = ls_Ctr_Model;
							dr_New["Quantity"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Ctr["CntrllrNos"].ToString());
							dr_New["Item"] = dr_Ctr["Item"].ToString();
							dr_New["Type"] = dr_Ctr["Type"].ToString();
							dr_New["DispOrder"] = wi_Disp;
							dtt_MList.Rows.Add(dr_New);
						}
						break;
				}
			}
			return dtt_MList;
		}
		public void button_Image(Button p_btn, int pi_kind) {
			// Kinds 1 to 6 each set a stretched background image; any other kind leaves the button
			// unchanged.
			switch (pi_kind) {
				case 1:
					p_btn.BackgroundImage = global::ATW_System.Properties.Resources.btn_ok;
					p_btn.BackgroundImageLayout = ImageLayout.Stretch;
					break;
				case 2:
					p_btn.BackgroundImage = global::ATW_System.Properties.Resources.btn_cancel;
					p_btn.BackgroundImageLayout = ImageLayout.Stretch;
					break;
				case 3:
					p_btn.BackgroundImage = global::ATW_System.Properties.Resources.Mbtn_menu;
					p_btn.BackgroundImageLayout = ImageLayout.Stretch;
					break;
				case 4:
					p_btn.BackgroundImage = global::ATW_System.Properties.Resources.ButtonBase;
					p_btn.BackgroundImageLayout = ImageLayout.Stretch;
					break;
				case 5:
					p_btn.BackgroundImage = global::ATW_System.Properties.Resources.btn_wir_rc;
					p_btn.BackgroundImageLayout = ImageLayout.Stretch;
					break;
				case 6:
					p_btn.BackgroundImage = global::ATW_System.Properties.Resources.btn_quotaion;
					p_btn.BackgroundImageLayout = ImageLayout.Stretch;
					break;
			}
		}
		public void disp_Controls_Caption_Common(Form p_form, int pi_DispNo, int pi_GroupNO, bool pb_text) {
			foreach (Control c in Utils.GetAllControls(p_form)) {
				// コントロール内のIDを検索
				int wi_Buf = (int)Enum.Parse(typeof(enm_Control), c.GetType().Name) + 1;
				if (wi_Buf < 50 && wi_Buf != 2) {
					int wi_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(c.Name));
					if (wi_Idx > 0) {
						// Unlike disp_Controls_Caption, the text is written even when the lookup
						// is empty, which blanks the control; the form caption is set only when
						// pb_text is true.
						c.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, wi_Buf, pi_GroupNO, wi_Idx);
					}
				}
			}
			// キャプションをセット
			if (pb_text)
				p_form.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, 0, pi_GroupNO, 1);
		}
		public double Calc_UnitPrice(DataRow pdtR_Basic, string ps_Unit_Price, string Discount_Rate, string Discount_amount, string qty) {
			int li_Rounding = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Basic["Rounding"].ToString());
			int li_Round_Number = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Basic["Decimal_PointNumber"].ToString());
			double wd_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Unit_Price);
			double wd_Disc_Rate = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Discount_Rate);
			double wd_Amount = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Discount_amount);
			double wd_Qty = ClsSTC_GLB.STC_GLB.Cnvrt_Double(qty);
			// The percent discount is applied to the whole line and the fixed amount is subtracted
			// once afterwards. For example, unit 1200, quantity 3, rate 10 and amount 50 give 1200
			// * 3 * 0.9 - 50 = 3190 before rounding.
			double wd_Total = wd_Unit * wd_Qty * (1 - wd_Disc_Rate / 100) - wd_Amount;
			// Rounding mode 1 rounds down, mode 2 rounds up, and any other mode uses RoundNumber;
			// every mode rounds to Decimal_PointNumber digits.
			if (li_Rounding == 1)
				wd_Total = Utils.ToRoundDown(wd_Total, li_Round_Number);
			else if (li_Rounding == 2)
				wd_Total = Utils.ToRoundUp(wd_Total, li_Round_Number);
			else
				wd_Total = Utils.RoundNumber(wd_Total, li_Round_Number);
			return wd_Total;
		}
		/// <summary>VRFFTPのアーギュメントファイルを作る</summary>
		public void Make_ArgXML(string ps_LangXML) {
			// A single-row table named "argment" holds the settings the external update program
			// needs; Run_VRFFTP writes it just before starting that program with this file name.
			DataTable dt_Buf = new DataTable("argment");
			dt_Buf.Columns.Add("FTP_Server", typeof(string));
			dt_Buf.Columns.Add("FTP_Userid", typeof(string));
			dt_Buf.Columns.Add("FTP_Pass", typeof(string));
			dt_Buf.Columns.Add("HostPath", typeof(string));
			dt_Buf.Columns.Add("LangXMLName", typeof(string));
			dt_Buf.Columns.Add("VRF_MDB", typeof(string));
			dt_Buf.Columns.Add("Mlt_MDB", typeof(string));
			dt_Buf.Columns.Add("DistrictCD", typeof(string));
			DataRow dr_New = dt_Buf.NewRow();
			dr_New["FTP_Server"] = Utils._Server;
			dr_New["FTP_Userid"] = Utils._Userid;
			dr_New["FTP_Pass"] = Utils._Pass;
			dr_New["HostPath"] = Utils._HostPath;
			dr_New["LangXMLName"] = ps_LangXML;
			int wi_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
			// Unlike Get_MDBName, this name leaves out Utils._MDB_Prefix.
			dr_New["VRF_MDB"] = Utils._MDBName[wi_Buf] + ".mdb";
			dr_New["Mlt_MDB"] = "";
			dr_New["DistrictCD"] = get_currentDistrictCD();
			dt_Buf.Rows.Add(dr_New);
			string ls_fn = Path.Combine(Application.StartupPath, Utils._ATWArg);
			// The file is replaced on each call, and WriteXml writes it without a schema.
			dt_Buf.WriteXml(ls_fn);
		}
		/// <summary>
		/// Adds the files of the folder first and then recurses into each subfolder depth-first,
		/// appending to the caller's list; a missing folder adds nothing.
		/// </summary>
		public void Get_AllFileName(string p_Directory, ref List<string> plst_Fname) {
			if (Directory.Exists(p_Directory)) {
				string[] sFs = Directory.GetFiles(p_Directory);
				foreach (string str in sFs) {
					plst_Fname.Add(str);
				}
				// サブディレクトリ
				sFs = Directory.GetDirectories(p_Directory);
				foreach (string str in sFs) {
					Get_AllFileName(str, ref plst_Fname);
				}
			}
		}
		/// <summary>
		/// Lists only the files directly in the folder, without recursing; a missing folder gives
		/// an empty list.
		/// </summary>
		public List<string> Get_AllFiles_Excpt_SubDir(string p_Directory) {
			List<string> l_Buf = new List<string>();
			if (Directory.Exists(p_Directory)) {
				string[] sFs = Directory.GetFiles(p_Directory);
				foreach (string str in sFs) {
					l_Buf.Add(str);
				}
			}
			return l_Buf;
		}
		/// <summary>
		/// Returns the row with the highest numeric Hist_No from the host history XML, whatever its
		/// AblFlag, or null when the file, table or rows are missing. Unlike
		/// Read_LatestDateFromHistoryXML, nothing is caught here, so duplicate keys or bad XML
		/// throw to the caller.
		/// </summary>
		public DataRow Get_LatestHistoryFromHostHistory() {
			DataRow dr_Buf = null;
			string ls_fn = Path.Combine(Application.StartupPath, Utils._HistoryXML);
			if (File.Exists(ls_fn)) {
				DataSet ds_Buf = new DataSet();
				ds_Buf.ReadXml(ls_fn);
				if (ds_Buf.Tables.Count > 0) {
					DataTable dt_New = ds_Buf.Tables[0].Copy();
					dt_New.PrimaryKey = new DataColumn[] {dt_New.Columns["Hist_No"]};
					dt_New.Columns.Add("intHistNo", typeof(int));
					for (int wi_Cnt = 0; wi_Cnt <= dt_New.Rows.Count - 1; wi_Cnt++) {
						dt_New.Rows[wi_Cnt]["intHistNo"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_New.Rows[wi_Cnt]["Hist_No"].ToString());
					}
					// ソートしてキーが最大行をリターン
					DataView dv_Buf = new DataView(dt_New);
					// The descending sort on the integer copy puts the highest number first; a
					// text sort would rank "9" above "10".
					dv_Buf.Sort = "intHistNo DESC";
					if (dv_Buf.Count > 0)
						dr_Buf = dv_Buf[0].Row;
				}
			}
			return dr_Buf;
		}
		public void Run_VRFFTP() {
			Update_Form f = new Update_Form(0);
			DialogResult ret = f.ShowDialog();
			f.Dispose();
			// Only a No answer cancels; any other dialog result goes on with the update.
			if (ret == DialogResult.No)
				return;
			else {
				string ls_FTP = Utils.PathCombine(Application.StartupPath, Utils._ATW_FTP);
				if (System.IO.File.Exists(ls_FTP)) {
					XMLFileAccess clsXML = new XMLFileAccess();
					// Only the file name of the language XML is passed on, without its folder.
					string ls_Buf = clsXML.LanguageXMLFileName();
					ls_Buf = System.IO.Path.GetFileName(ls_Buf);
					Make_ArgXML(ls_Buf);
					// The argument is the file name of the XML written by Make_ArgXML, not a full
					// path.
					Process.Start(ls_FTP, Utils._ATWArg);
					// The status is set and the application exits right after the external program
					// starts, so that program can work on the files while this one is closed.
					Utils._Status = 0;
					Application.Exit();
				}
				else {
					Utils.ShowErrorMessage(ErrorMessageType.ProgramNotExist, new string[] {Utils._ATW_FTP});
				}
			}
		}
		/// <summary>
		/// Runs the data download. It returns 1 when the user declines and 0 on success. When the
		/// server reports 1, it shows the maintenance form and returns 1. It returns -1 after the
		/// error messages it shows. A nonzero code from the second MD5 download or the second
		/// comparison is returned as it is, with no message.
		/// </summary>
		public int Prefernce_MDB_DLL(DataTable p_dtPrefernce, UnitConversion uc) {
			int li_Buf = 0;
			uc.IncreasePGB();
			Update_Form f = new Update_Form(1);
			DialogResult ret = f.ShowDialog();
			f.Dispose();
			// This early return skips the temp-folder cleanup and cursor reset at the end, which
			// happen only after the connect attempt.
			if (ret == DialogResult.No)
				return 1;
			uc.IncreasePGB();
			Application.DoEvents();
			Cursor.Current = Utils.WaitCursol(true);
			// 接続
			FTP_Class clsFTP = new FTP_Class();
			li_Buf = clsFTP.Connect_FTPServer();
			if (li_Buf == 0) {
				uc.IncreasePGB();
				// Both MD5 info sets, 1 and 2, are built and downloaded before any comparison, and
				// set 1 is compared before set 2; any nonzero result stops the chain.
				clsFTP.Make_Host_MD5InfoFile(true, 1, uc);
				clsFTP.Make_Host_MD5InfoFile(true, 2, uc);
				li_Buf = clsFTP.DLL_MD5InfoFile(1);
				if (li_Buf == 0) {
					li_Buf = clsFTP.DLL_MD5InfoFile(2);
					if (li_Buf == 0) {
						// 比較
						li_Buf = clsFTP.Compare_MD5File(1);
						if (li_Buf == 0) {
							uc.IncreasePGB();
							// 比較
							li_Buf = clsFTP.Compare_MD5File(2);
							if (li_Buf == 0) {
								uc.IncreasePGB();
								// DLL機能
								bool b_Buf = clsFTP.Server_MDB_DLL();
								if (b_Buf == false) {
									Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(403));
									RemoveTmpMdb();
									li_Buf = -1;
								}
								else {
									uc.IncreasePGB();
									// On success the downloaded files are copied over the startup
									// folder.
									MoveAndConnectMDB();
								}
							}
						}
						else {
							Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(796));
							li_Buf = -1;
						}
					}
				}
				else {
					Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(801));
					li_Buf = -1;
				}
			}
			else if (li_Buf == 1) {
				// メンテ
				UnderMaintenance_Form f_mente = new UnderMaintenance_Form();
				f_mente.MainteFile = Path.Combine(Application.StartupPath, Utils._MenteFile);
				f_mente.ShowDialog();
			}
			else {
				Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(801));
				li_Buf = -1;
			}
			// The download temp folder and the wait cursor are cleaned up on every path that
			// reached the connect attempt.
			clsFTP.Delete_DLLTempFolder();
			Cursor.Current = Utils.WaitCursol(false);
			return li_Buf;
		}
		private void MoveAndConnectMDB() {
			XMLFileAccess clsXML = new XMLFileAccess();
			// The connection is closed first so the database files in the startup folder are not
			// in use while they are overwritten; this method does not reopen it.
			ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
			string ls_tmpMdb = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
			if (Directory.Exists(ls_tmpMdb)) {
				// Every subfolder of the temp tree is recreated under the startup folder first, so
				// the file copies below have their target folders.
				foreach (string afn in Directory.GetDirectories(ls_tmpMdb, "*", SearchOption.AllDirectories)) {
					string ls_Dist = afn.Replace(ls_tmpMdb, Application.StartupPath);
					if (!Directory.Exists(ls_Dist))
						Directory.CreateDirectory(ls_Dist);
				}
				foreach (string ls_Buf in Directory.GetFiles(ls_tmpMdb, "*.*", SearchOption.AllDirectories)) {
					bool b_Buf = true;
					string ls_Ext = Path.GetExtension(ls_Buf);
					string ls_Dist = ls_Buf.Replace(ls_tmpMdb, Application.StartupPath);
					// Files with the eee or ddd extension are not copied. Files with the mmm
					// extension are unzipped and their entries copied, files with the zzz
					// extension replace the image folder, and any other file is copied over its
					// counterpart.
					if (ls_Ext.ToLower() == "." + enm_Extension.eee.ToString())
						b_Buf = false;
					else if (ls_Ext.ToLower() == "." + enm_Extension.ddd.ToString())
						b_Buf = false;
					else if (ls_Ext.ToLower() == "." + enm_Extension.mmm.ToString()) {
						List<string> ls_zip = clsXML.UnZipFile(ls_Buf, ls_tmpMdb, "");
						if (ls_zip != null) {
							for (int wi_Cnt = 0; wi_Cnt <= ls_zip.Count - 1; wi_Cnt++) {
								ls_Dist = Utils.PathCombine(Application.StartupPath, ls_zip[wi_Cnt]);
								string ls_Src = Utils.PathCombine(ls_tmpMdb, ls_zip[wi_Cnt]);
								// An archive entry is copied only when both its source and target
								// paths resolve inside their base folders, so an entry name with
								// ".." segments cannot write outside the startup folder.
								if (IsInsideFolder(ls_Dist, Application.StartupPath) && IsInsideFolder(ls_Src, ls_tmpMdb))
									File.Copy(ls_Src, ls_Dist, true);
							}
						}
						b_Buf = false;
					}
					else if (ls_Ext.ToLower() == "." + enm_Extension.zzz.ToString()) {
						Unzip_ImageFD2Move(ls_Buf);
						b_Buf = false;
					}
					if (b_Buf)
						File.Copy(ls_Buf, ls_Dist, true);
				}
				// The whole temp tree is deleted after copying, including any files that were
				// skipped.
				Directory.Delete(ls_tmpMdb, true);
			}
		}
		private void Unzip_ImageFD2Move(string ps_zzzFile) {
			XMLFileAccess clsXFA = new XMLFileAccess();
			string ls_zzzFile = Path.GetFileName(ps_zzzFile);
			string ls_FPath = Path.GetDirectoryName(ps_zzzFile);
			string ls_Extension = Path.GetExtension(ps_zzzFile);
			// The archive is unzipped next to itself, the startup Image folder is deleted, and the
			// extracted Image folder is moved into its place.
			if (ls_Extension.ToLower() == "." + enm_Extension.zzz.ToString()) {
				clsXFA.UnZipFile(ps_zzzFile, ls_FPath, "");
				string ls_ImgPath = Utils.PathCombine(Application.StartupPath, gs_pathImage);
				if (Directory.Exists(ls_ImgPath)) {
					Directory.Delete(ls_ImgPath, true);
				}
				// If the archive has no Image folder, the startup Image folder stays deleted and
				// nothing replaces it.
				string ls_Buf = Utils.PathCombine(ls_FPath, gs_pathImage);
				if (Directory.Exists(ls_Buf))
					Directory.Move(ls_Buf, ls_ImgPath);
			}
		}
		private static bool IsInsideFolder(string ps_Path, string ps_Base) {
			// The base is turned into a full path ending in exactly one separator, so a base of
			// C:\App does not match C:\AppX\file.
			string ls_Base = Path.GetFullPath(ps_Base).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			// GetFullPath resolves "..", so with base C:\App an entry "..\x.dll" becomes C:\x.dll
			// and is rejected. The comparison ignores case, as Windows paths do.
			return Path.GetFullPath(ps_Path).StartsWith(ls_Base, StringComparison.OrdinalIgnoreCase);
		}
		private void RemoveTmpMdb() {
			string ls_tmpMdb = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
			if (Directory.Exists(ls_tmpMdb)) {
				Directory.Delete(ls_tmpMdb, true);
			}
		}

		public bool Is_MonoblocType(string ps_Type_ID)
		{
			bool b_Buf = false;
			int li_Buf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Type_ID);
			// Only type IDs 2 and 4 return true; any other value, including text Cnvrt_int cannot
			// parse, returns false.
			if (li_Buf == 2 || li_Buf == 4)
				b_Buf = true;
			return b_Buf;
		}

		/// <summary>
		/// Name of the image folder under the startup folder, used by get_PictureImage to find
		/// pictures and by Unzip_ImageFD2Move to replace the folder.
		/// </summary>
		private string gs_pathImage = "Image";
	}
}
