/*
 * Reads and writes the project database for combinations of outdoor and hydraulic units,
 * controllers, user options, estimates, temperatures and heat-pump capacity totals. Nearly every
 * reader follows one path: build SQL text, let executeSelectQuery fill a scratch table by ref,
 * copy it, hand the scratch table to releaseDataTable, then optionally set a primary key and
 * TableName. Any exception is logged at FatalError level through SubMessageOut and swallowed, so
 * the caller gets null, or 0 for the price sum. Writers pass values to executeQuery against ?
 * placeholders in order. The T_HP_AddCapa tables that the Del_ and Ins_ methods empty and fill are
 * the ones Get_Total_HP_AddCapa and Get_MonthlyRunningCost sum.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ATW_System
{
	public partial class MDB_Access
	{
		/// <summary>
		/// Lists outdoor units per combination: each M_ATWComb row with a matching series, type,
		/// outdoor unit and both language texts gives one row. A unit used in several combinations
		/// therefore appears once per combination, and the inner joins drop any combination that
		/// lacks one of these matches.
		/// </summary>
		public DataTable get_MaterialList_Outdoor()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL  = "SELECT M_Outdoor.Outdoor_ID As Unit_ID, M_Outdoor.OutDR_Name_F As ModelCD_F, M_Outdoor.OutDR_Name_G As ModelCD_G, ";
				ls_SQL += "       M_ATWComb.Type_ID,  M_Language_1.Message As Type, M_ATWComb.Series_ID, ";
				ls_SQL += "       M_Language.Message As Series ";
				ls_SQL += "FROM ((( (M_ATWComb ";
				ls_SQL += "      INNER JOIN M_Series ON M_ATWComb.Series_ID = M_Series.Series_ID) ";
				ls_SQL += "      INNER JOIN M_Type ON M_ATWComb.Type_ID = M_Type.Type_ID) ";
				ls_SQL += "      INNER JOIN M_Outdoor ON M_ATWComb.Outdoor_ID = M_Outdoor.Outdoor_ID) ";
				// M_Language is joined twice, once per message number: the plain name carries the
				// series text and the alias M_Language_1 carries the type text.
				ls_SQL += "      INNER JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No) ";
				ls_SQL += "      INNER JOIN M_Language AS M_Language_1 ON M_Type.MsgNo = M_Language_1.Msg_No ";

				// executeSelectQuery fills tempTbl through ref; if it leaves tempTbl null, the
				// Copy below throws and the catch returns null.
				this.executeSelectQuery(ls_SQL, ref tempTbl);

				// Copy takes schema and rows into a new table, so the result is independent of
				// tempTbl once tempTbl goes to releaseDataTable.
				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{				
				// The error is logged, not rethrown; dt is still null unless the failure happened
				// after the copy.
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_MaterialList_Outdoor: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Same shape as the outdoor list but driven by Hydraulic_ID. Series columns come before
		/// Type columns here, so callers should read by the shared aliases Unit_ID, ModelCD_F,
		/// ModelCD_G, Series and Type rather than by position.
		/// </summary>
		public DataTable Get_MaterialList_Hydraulic()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL  = "SELECT M_Hydraulic.Hydraulic_ID As Unit_ID, M_Hydraulic.INDR_Name_F As ModelCD_F, M_Hydraulic.INDR_Name_G As ModelCD_G, ";
				ls_SQL += "       M_ATWComb.Series_ID, M_Language.Message As Series, M_ATWComb.Type_ID, M_Language_1.Message As Type ";
				ls_SQL += "FROM ((((M_ATWComb ";
				ls_SQL += "      INNER JOIN M_Series ON M_ATWComb.Series_ID=M_Series.Series_ID) ";
				ls_SQL += "      INNER JOIN M_Type ON M_ATWComb.Type_ID=M_Type.Type_ID) ";
				ls_SQL += "      INNER JOIN M_Language ON M_Series.MsgNo=M_Language.Msg_No) ";
				ls_SQL += "      INNER JOIN M_Language AS M_Language_1 ON M_Type.MsgNo=M_Language_1.Msg_No) ";
				ls_SQL += "      INNER JOIN M_Hydraulic ON M_ATWComb.Hydraulic_ID=M_Hydraulic.Hydraulic_ID";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_MaterialList_Hydraulic: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the controller master rows of one Cntrllr_Kind with their message text, in
		/// DispOrder. Controllers whose Msg_No has no language row are dropped by the inner join.
		/// </summary>
		public DataTable get_MaterialList_Controller(int pi_Kind)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL  = " SELECT M_Controller.*, M_Language.Message FROM M_Controller";
				ls_SQL += " INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No WHERE M_Controller.Cntrllr_Kind = {0} ORDER BY M_Controller.DispOrder";

				// pi_Kind is an int, so the formatted filter is always a plain number.
				ls_SQL = string.Format(ls_SQL, pi_Kind);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				// The key lets callers use Rows.Find on CntrllrID. If the copy holds duplicate or
				// null CntrllrID values, this assignment throws, and the already copied table is
				// returned without a key after the error is logged.
				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["CntrllrID"] };
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_selected_Controllers: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns every row of D_Estination without a filter, key or ordering.
		/// </summary>
		public DataTable get_D_Estination()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Estination";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				// The returned table is named D_Estimation, not after its source table, so any
				// lookup of this result by name must use this spelling.
				dt.TableName = "D_Estimation";
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Estination: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns all M_HotWater_Flow rows for one emitter kind; an unknown kind gives an empty
		/// table, not null.
		/// </summary>
		public DataTable Get_HotWater_DefaultTemp(int pi_Emitter_Kind)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM M_HotWater_Flow WHERE Emitter_Kind = {0}";

				ls_SQL = string.Format(ls_SQL, pi_Emitter_Kind);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_HotWater_DefaultTemp: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Same rows as Get_HotWater_DefaultTemp plus Message. The LEFT JOIN keeps flow rows whose
		/// Msg_No has no language row, leaving Message null for them.
		/// </summary>
		public DataTable Get_Emitter_Info(int pi_Emitter_Kind)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = " SELECT M_HotWater_Flow.*, M_Language.Message FROM M_HotWater_Flow";
				ls_SQL += " LEFT JOIN M_Language ON M_HotWater_Flow.Msg_No = M_Language.Msg_No WHERE Emitter_Kind = {0}";

				ls_SQL = string.Format(ls_SQL, pi_Emitter_Kind);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_Emitter_Info: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the D_ATWInfo rows whose xIndex equals pi_Idx, under the table name ATW_Info; no
		/// key is set, so several matching rows all come back.
		/// </summary>
		public DataTable Get_D_ATWInfo(int pi_Idx)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = " SELECT * FROM D_ATWInfo Where xIndex = {0}" ;

				ls_SQL = string.Format(ls_SQL, pi_Idx);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
				dt.TableName = "ATW_Info";
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_D_ATWInfo: " + ex.Message);
			}

			return dt;
		}

		/// <summary>
		/// Returns every stored controller count keyed on CntrllrID, so callers can Find a
		/// controller's row by id.
		/// </summary>
		public DataTable Get_D_Controllers()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = " SELECT * FROM D_Controllers";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["CntrllrID"] };

				dt.TableName = "D_Controllers";
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_D_Controllers: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns master data, stored count and message for controllers of one kind that have a
		/// count above zero. The inner joins drop controllers with no D_Controllers row or no
		/// language text.
		/// </summary>
		public DataTable Get_selected_Controllers(int pi_Kind)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL  = " SELECT M_Controller.*, D_Controllers.CntrllrNos, M_Language.Message";
				ls_SQL += " FROM (M_Controller";
				ls_SQL += " INNER JOIN D_Controllers ON M_Controller.CntrllrID = D_Controllers.CntrllrID)";
				ls_SQL += " INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No";
				ls_SQL += " WHERE M_Controller.Cntrllr_Kind = {0}";
				ls_SQL += " And D_Controllers.CntrllrNos > 0 ORDER BY M_Controller.DispOrder";

				ls_SQL = string.Format(ls_SQL, pi_Kind);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["CntrllrID"] };
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_selected_Controllers: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns only M_Controller columns for controllers of kind 2 with a stored count above
		/// zero and the given Draw_Kind. Unlike Get_selected_Controllers, it applies no ordering
		/// and sets no key.
		/// </summary>
		public DataTable Get_selected_Boiler(int Draw_Kind)
		{
			DataTable dt = null;
			DataTable tempTbl = null;			
			string ls_SQL = "";
			try
			{
				
				ls_SQL  = " SELECT M_Controller.* FROM D_Controllers ";
				ls_SQL += " INNER JOIN M_Controller ON D_Controllers.CntrllrID = M_Controller.CntrllrID ";
				ls_SQL += " WHERE D_Controllers.CntrllrNos > 0 ";
				ls_SQL += " AND M_Controller.Cntrllr_Kind = 2 ";
				ls_SQL += " AND M_Controller.Draw_Kind = {0}";

				ls_SQL = string.Format(ls_SQL, Draw_Kind);
				this.executeSelectQuery(ls_SQL, ref tempTbl);
				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_selected_Boiler: " + ex.Message);
			}
			return dt;
		}

		public DataTable Get_D_OutdoorIndoor(string ps_ATW_ID)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				// The id arrives as text and is converted with Cnvrt_int, so only a number reaches
				// the WHERE clause.
				int li_ATW_ID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_ATW_ID) ;

				// The series text comes back under the alias Serias, and callers must use that
				// spelling.
				ls_SQL  = " SELECT M_ATWComb.ATW_ID, M_ATWComb.Type_ID, M_Language_1.Message As Type, M_ATWComb.Series_ID, M_Language.Message As Serias, M_ATWComb.Outdoor_ID, ";
				ls_SQL += "	   M_ATWComb.CapaRange, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X, ";
				ls_SQL += "	   M_ATWComb.Hydraulic_ID, M_Hydraulic.LWT_High, M_Hydraulic.INDR_Name_F, M_Hydraulic.INDR_Name_G, M_Hydraulic.INDR_Name_X ";
				ls_SQL += " FROM (((((M_ATWComb ";
				// Every join here is a LEFT JOIN, so the combination row is returned even when its
				// hydraulic unit, outdoor unit, series, type or text is missing; the missing
				// columns are then null.
				ls_SQL += "      LEFT JOIN M_Hydraulic ON M_ATWComb.Hydraulic_ID = M_Hydraulic.Hydraulic_ID) ";
				ls_SQL += "      LEFT JOIN M_Outdoor ON M_ATWComb.Outdoor_ID = M_Outdoor.Outdoor_ID) ";
				ls_SQL += "	     LEFT JOIN M_Series ON M_ATWComb.Series_ID = M_Series.Series_ID) ";
				ls_SQL += "      LEFT JOIN M_Type ON M_ATWComb.Type_ID = M_Type.Type_ID) ";
				ls_SQL += "      LEFT JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No) ";
				ls_SQL += "      LEFT JOIN M_Language AS M_Language_1 ON M_Type.MsgNo = M_Language_1.Msg_No ";
				ls_SQL += " WHERE M_ATWComb.ATW_ID = {0}";

				ls_SQL = string.Format(ls_SQL, li_ATW_ID);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_D_OutdoorIndoor: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns stored controllers of one kind with a count above zero, joined to their master
		/// names, their own message as Item and the message of their first spec row as Type.
		/// </summary>
		public DataTable Get_D_ControllerOptions(int pi_Cntrllr_Kind)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL  = " SELECT D_Controllers.*";
				ls_SQL += "	   , M_Controller.CtrName_F, M_Controller.CtrName_G";
				ls_SQL += " 	   , M_Language_1.Message As Item";
				ls_SQL += " 	   , M_Language.Message As Type";
				ls_SQL += " FROM ";
				ls_SQL += " ((D_Controllers ";
				ls_SQL += "  LEFT JOIN M_Controller ON D_Controllers.CntrllrID = M_Controller.CntrllrID) ";
				// The spec table is joined to its language text inside the parentheses first, and
				// that pair is then left-joined to the controller, so a spec without text still
				// keeps its row.
				ls_SQL += "  LEFT JOIN (M_Controller_Spec ";
				ls_SQL += "         LEFT JOIN M_Language ON M_Controller_Spec.Msg_No = M_Language.Msg_No) ";
				ls_SQL += "         ON M_Controller.CntrllrID = M_Controller_Spec.CntrllrID) ";
				ls_SQL += " LEFT JOIN M_Language AS M_Language_1 ON M_Controller.Msg_No = M_Language_1.Msg_No ";
				// Filtering M_Controller.Cntrllr_Kind in WHERE removes D_Controllers rows that
				// have no master row, because their kind is null after the LEFT JOIN.
				ls_SQL += " WHERE M_Controller.Cntrllr_Kind = {0}";
				// DispOrder = 1 keeps one spec row per controller, and Is Null keeps controllers
				// that have no spec rows at all. A controller with spec rows but none at DispOrder
				// 1 is dropped.
				ls_SQL += " And CntrllrNos > 0 AND (M_Controller_Spec.DispOrder = 1 Or M_Controller_Spec.DispOrder Is Null)";
				ls_SQL += " ORDER BY M_Controller.DispOrder";

				ls_SQL = string.Format(ls_SQL, pi_Cntrllr_Kind);

				this.executeSelectQuery(ls_SQL, ref tempTbl);
				
				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_D_ControllerOptions: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns each stored user option with its Option_Msg, under the table name D_UserOption.
		/// </summary>
		public DataTable Get_D_UserOption()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL  = " SELECT D_UserOption.*, M_Uoption.Option_Msg ";
				// Options are matched on both class and item, because an item number alone does
				// not identify an M_Uoption row here.
				ls_SQL += " FROM D_UserOption INNER JOIN M_Uoption ON (D_UserOption.Uoption_Item = M_Uoption.Uoption_Item) ";
				ls_SQL += "      AND (D_UserOption.Uoption_Class = M_Uoption.Uoption_Class)";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
				dt.TableName = "D_UserOption";
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_D_UserOption: " + ex.Message);
			}

			return dt;
		}

		/// <summary>
		/// Returns stored option counts with class and item names, renaming the columns to
		/// ClassName, ItemName, Nos, ClassNo and ItemNo. An option whose class is missing from
		/// M_Uoption_Class is dropped by the second inner join.
		/// </summary>
		public DataTable Get_D_UserOptionNos()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = " SELECT M_Uoption_Class.Option_Cname As ClassName, M_Uoption.Option_Msg As ItemName, D_UserOption.Nos As Nos, D_UserOption.Uoption_Class As ClassNo, D_UserOption.Uoption_Item As ItemNo FROM";
				ls_SQL += " (D_UserOption INNER JOIN M_Uoption ON (D_UserOption.Uoption_Item = M_Uoption.Uoption_Item) AND (D_UserOption.Uoption_Class = M_Uoption.Uoption_Class))";
				ls_SQL += " INNER JOIN M_Uoption_Class ON M_Uoption.Uoption_Class = M_Uoption_Class.Uoption_Class";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
				dt.TableName = "D_UserOption";
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_D_UserOption: " + ex.Message);
			}

			return dt;
		}

		/// <summary>
		/// Returns the D_BasicInfo row for one xIndex, keyed on xIndex and named by
		/// Utils._BasicInfo so that other code finds it under that shared name.
		/// </summary>
		public DataTable get_D_BasicInfo(int pi_idx)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_BasicInfo Where xIndex = {0}";
				ls_SQL = string.Format(ls_SQL, pi_idx);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["xIndex"] };

				dt.TableName = Utils._BasicInfo;
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_BasicInfo: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns operator slots 1 to 5 in xIndex order, named Operators.
		/// </summary>
		public DataTable get_D_Operator()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				// This must run first so that the select below sees all five slots. It catches its
				// own errors, so a failed insert only leaves a gap in the result.
				make_5Operators();

				// Rows with xIndex above 5 may exist in the table but are never returned.
				ls_SQL = "SELECT * FROM D_Operator Where xIndex <= 5 Order By xIndex";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.TableName = "Operators";
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Operator: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Makes sure D_Operator holds a row for each xIndex from 1 to 5, inserting a blank
		/// operator for each missing slot. Existing rows are left untouched, so calling this
		/// repeatedly is harmless.
		/// </summary>
		public void make_5Operators()
		{
			string ls_SQL = "";

			System.Data.DataTable tempTbl = null;	

			try
			{
				
				for(int i = 1; i <= 5; i++)
				{
					ls_SQL = "SELECT * FROM D_Operator Where xIndex = {0}";

					ls_SQL = string.Format(ls_SQL, i);

					// The return value is treated as the number of rows found; 0 means that slot
					// is missing.
					int operatorCnt = this.executeSelectQuery(ls_SQL, ref tempTbl);						
				
					if(operatorCnt == 0)
					{
						// Example: if only slots 1 and 2 exist, this runs for i = 3, 4 and 5, each
						// with an empty Operator and Estimation false.
						ls_SQL = "Insert Into D_Operator (  xIndex, Operator, Estimation ) Values (  {0}, '', {1})";
						// false formats as the text False, which the SQL takes as the boolean
						// literal.
						ls_SQL = string.Format(ls_SQL, i, false);

						this.executeQuery(ls_SQL);
					}
				}
				// The same scratch table is refilled on every pass and released once after the
				// loop.
				this.releaseDataTable(ref tempTbl);

				
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Operator: " + ex.Message);
			}
		}

		/// <summary>
		/// Returns all estimate password rows in User_Index order, keyed on User_Index and named
		/// EstPassword.
		/// </summary>
		public DataTable get_D_Est_Out_PWD()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_Out_PWD Order By User_Index";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.TableName = "EstPassword";
				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["User_Index"] };
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_Out_PWD: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns every lock row, keyed on the pair User_Index and ItemNo so that one user's lock
		/// on one item can be found directly.
		/// </summary>
		public DataTable get_D_Est_Lock()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_Lock";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.TableName = "EstLock";
				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["User_Index"], dt.Columns["ItemNo"]};
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_Lock: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the same lock rows for one user only, with the same two-column key but no
		/// TableName.
		/// </summary>
		public DataTable get_D_Est_Lock(int pi_User_Index)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_Lock Where User_Index = {0}";
				
				ls_SQL = string.Format(ls_SQL, pi_User_Index);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["User_Index"], dt.Columns["ItemNo"]};
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_Lock: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns all display item rows, keyed on ItemNo and named DispInfo.
		/// </summary>
		public DataTable get_D_Est_DispInfo()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_DispInfo";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["ItemNo"] };

				dt.TableName = "DispInfo";
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_DispInfo: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the display rows for one item, without a key or name.
		/// </summary>
		public DataTable get_D_Est_DispInfo(string ps_ItemNo)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_DispInfo Where ItemNo = {0}";
				
				// The item number arrives as text and is converted with Cnvrt_int before it is
				// formatted into the SQL.
				ls_SQL = string.Format(ls_SQL, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_ItemNo));

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_DispInfo: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns all unit prices sorted by Material_Kind then Unit_ID, keyed on that pair.
		/// </summary>
		public DataTable get_D_Est_UnitPrice()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_UnitPrice Order by Material_Kind, Unit_ID";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["Material_Kind"], dt.Columns["Unit_ID"] };
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_UnitPrice: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the prices of one material kind in Unit_ID order, without a key.
		/// </summary>
		public DataTable get_D_Est_UnitPrice(int pi_Material_Kind)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_UnitPrice WHERE Material_Kind = {0} Order By Unit_ID";
				ls_SQL = string.Format(ls_SQL, pi_Material_Kind);
				
				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_UnitPrice: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the price row of one unit within one material kind.
		/// </summary>
		public DataTable get_D_Est_UnitPrice(int pi_Material_Kind, string ps_Unit_ID)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_UnitPrice WHERE Material_Kind = {0} And Unit_ID = {1}";
				
				// Unit_ID is text, so it is passed through StringAdd before being placed after the
				// equals sign, while the kind is formatted as a plain int.
				ls_SQL = string.Format(ls_SQL, pi_Material_Kind, this.StringAdd(ps_Unit_ID));
				
				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_UnitPrice: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns every unit price with the price columns of one user renamed to shared names, so
		/// the export reads the same columns whoever the user is.
		/// </summary>
		public DataTable get_D_Est_UnitPrice_Export(int pi_User_Index)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				// Example: pi_User_Index 3 selects Unit_Price3, Discount_Rate3, Discount_amount3
				// and Price3 under the aliases Unit_Price, Discount_Rate, Discount_amount and
				// Price. The table must have columns with that suffix or the query fails and null
				// is returned.
				string ls_UP = " Unit_Price" + pi_User_Index.ToString() + " As Unit_Price," ;
				string ls_DR = " Discount_Rate" + pi_User_Index.ToString() + " As Discount_Rate," ;
				string ls_DA = " Discount_amount" + pi_User_Index.ToString() + " As Discount_amount," ;
				string ls_PR = " Price" + pi_User_Index.ToString() + " As Price" ;
				ls_SQL = "SELECT Material_Kind, Unit_ID, ModelCD, Item, Custun_Code, Family_Name, Remarks," ;
				ls_SQL += ls_UP + ls_DR + ls_DA + ls_PR;
				ls_SQL += " FROM D_Est_UnitPrice";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_UnitPrice_Export: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the header and footer rows keyed on HF_Kind plus ItemNo, named
		/// Est_Header_Footer.
		/// </summary>
		public DataTable get_D_Est_Header_Footer()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Est_Header_Footer";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);

				dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["HF_Kind"], dt.Columns["ItemNo"] };

				dt.TableName = "Est_Header_Footer";
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Est_Header_Footer: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns estimate rows split by the sign of Material_Kind: a positive pi_Cntrl keeps
		/// positive kinds, a negative one keeps negative kinds, and 0 keeps all rows.
		/// </summary>
		public DataTable get_D_Estination_Exc(int pi_Cntrl)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM D_Estination";
				// Only the sign of pi_Cntrl matters; 5 and 1 give the same filter.
				if(pi_Cntrl > 0)	ls_SQL += " Where Material_Kind > 0";
				else if(pi_Cntrl < 0) ls_SQL += " Where Material_Kind < 0";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Estination_Exc: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Sums Price over the estimate rows chosen by the same sign rule as get_D_Estination_Exc,
		/// returning 0 when an error occurs.
		/// </summary>
		public double get_D_Estination_SumPrice(int pi_Cntrl)
		{
			DataTable tempTbl = null;
			double ldbl_sumP = 0;
			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT Sum(D_Estination.Price) AS Sum_Price FROM D_Estination";
				if(pi_Cntrl > 0)	ls_SQL += " Where Material_Kind > 0";
				else if(pi_Cntrl < 0) ls_SQL += " Where Material_Kind < 0";

				// An aggregate without GROUP BY yields one row even when no rows match, and in
				// that case Sum_Price is DBNull, whose ToString is an empty string handed to
				// Cnvrt_Double.
				int affectedRow = this.executeSelectQuery(ls_SQL, ref tempTbl);
				if(affectedRow > 0)
				{
					ldbl_sumP = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempTbl.Rows[0]["Sum_Price"].ToString());
				}
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "get_D_Estination_SumPrice: " + ex.Message);
			}
			return ldbl_sumP;
		}

		/// <summary>
		/// Returns all D_Update rows, named D_Update.
		/// </summary>
		public DataTable Get_D_Update()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = " SELECT * FROM D_Update";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
				dt.TableName = "D_Update";
			}
			catch(Exception ex)
			{				
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_D_Update: " + ex.Message);
			}

			return dt;
		}

		/// <summary>
		/// Returns the raw heating capacity rows without grouping.
		/// </summary>
		public DataTable Get_T_HP_AddCapa()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM T_HP_AddCapa";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_T_HP_AddCapa: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Totals the hour, capacity, power, heater and energy columns for each pair of ATW_ID and
		/// Outdoor_ID, from the cooling table when ps_HCKind is "C" and otherwise from the heating
		/// one.
		/// </summary>
		public DataTable Get_Total_HP_AddCapa(string ps_HCKind, string ps_ATW_ID)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				string ls_TableName = "T_HP_AddCapa";
				// Any value other than "C", including null, selects T_HP_AddCapa.
				if(ps_HCKind == "C") ls_TableName = "T_HP_AddCCapa";

				ls_SQL  = "SELECT ATW_ID, Outdoor_ID, Sum(SumHour) AS ttl_SumHour, Sum(SumHP_Capa) AS ttl_SumHP_Capa, Sum(SumHP_Pwr) AS ttl_SumHP_Pwr";
				// Sum(HLoad * SumHour) weights each bin's load by its hours. For example, bins of
				// load 2 over 10 hours and load 3 over 4 hours give 32.
				ls_SQL += "	, Sum(Sum_Htr_Capa) AS ttl_Sum_Htr_Capa, Sum(Sum_Htr_Hr) AS ttl_Sum_Htr_Hr, Sum(EnCus) AS Sum_EnCus, Sum(HLoad * SumHour) AS Sum_Load";
				ls_SQL += " FROM {0} GROUP BY ATW_ID, Outdoor_ID";
				
				// An empty id keeps every group. The {1} placeholder is only appended in this
				// branch because string.Format with one argument would throw on it.
				if(ps_ATW_ID != "")
				{
					ls_SQL += " HAVING ATW_ID = {1}";

					ls_SQL = string.Format(ls_SQL, ls_TableName, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_ATW_ID));
				}
				else
				{
					ls_SQL = string.Format(ls_SQL, ls_TableName);
				}

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_Total_HP_AddCapa: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns per-month totals of hours, energy, load and hour-weighted load for one
		/// combination, in month order, from the cooling or heating table chosen as in
		/// Get_Total_HP_AddCapa.
		/// </summary>
		public DataTable Get_MonthlyRunningCost(string ps_HCKind, string ps_ATW_ID)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				string ls_TableName = "T_HP_AddCapa";
				if(ps_HCKind == "C") ls_TableName = "T_HP_AddCCapa";

				ls_SQL = "SELECT Month, Sum(SumHour) AS SumHours, Sum(EnCus) AS SumEnCus, Sum(HLoad) AS SumHLoad, Sum(HLoad * SumHour) AS Sum_Load";
				ls_SQL += " FROM {0} WHERE ATW_ID = {1} GROUP BY Month Order by Month";			

				ls_SQL = string.Format(ls_SQL, ls_TableName, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_ATW_ID));

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_MonthlyRunningCost: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns all temperature rows in chronological order by year, month, day and hour.
		/// </summary>
		public DataTable Get_T_Temperature()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM T_Temperature Order By Year, Month, Day, Hour";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_T_Temperature: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the temperature rows for one exact hour; an hour that is not stored gives an
		/// empty table.
		/// </summary>
		public DataTable Get_T_Temperature(int pi_Year, int pi_Month, int pi_Day, int pi_Hour)
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM T_Temperature Where Year = {0} And Month = {1} And Day = {2} And Hour = {3}";
				ls_SQL = string.Format(ls_SQL, pi_Year, pi_Month, pi_Day, pi_Hour);

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_T_Temperature: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the layout material rows keyed on Material_Kind plus UnitCD.
		/// </summary>
		public DataTable Get_T_LayoutMaterialList()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM T_LayoutMaterialList";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
				
				dt.PrimaryKey = new DataColumn[] { dt.Columns["Material_Kind"], dt.Columns["UnitCD"] };
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_T_LayoutMaterialList: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the same temperature rows as the parameterless Get_T_Temperature but without
		/// ORDER BY, so row order is whatever the database returns.
		/// </summary>
		public DataTable Get_temperature()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT * FROM T_temperature";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_temperature: " + ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Gives one row per month and hour with the highest and lowest temperature across every
		/// year and day stored for it.
		/// </summary>
		public DataTable Get_eachMaxMin_Tempreture()
		{
			DataTable dt = null;
			DataTable tempTbl = null;

			string ls_SQL = "";
			try
			{
				ls_SQL = "SELECT Month, Hour, Max(Temperature) AS Max_Temp, Min(Temperature) AS Min_Temp FROM T_temperature GROUP BY Month, Hour";

				this.executeSelectQuery(ls_SQL, ref tempTbl);

				dt = tempTbl.Copy();
				this.releaseDataTable(ref tempTbl);
			}
			catch(Exception ex)
			{
				this.SubMessageOut((int)ClsSTC_GLB.LTE_Message.Level.FatalError, "Get_eachMaxMin_Tempreture: " + ex.Message);
			}
			return dt;
		}

		#region "書込み"
		/// <summary>
		/// Removes a controller's stored count. The id is converted from text, and a missing id
		/// deletes nothing.
		/// </summary>
		public void Del_D_Controllers(string ps_CntrllrID)
		{
			this.executeQuery("DELETE FROM D_Controllers WHERE CntrllrID = ?", ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_CntrllrID));
		}

		/// <summary>
		/// Updates the count of each controller already stored and inserts the others.
		/// </summary>
		public void UpIns_D_Controllers(DataTable pdt_Controllers)
		{
			foreach(DataRow row in pdt_Controllers.Rows)
			{
				int li_ID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["CntrllrID"].ToString());
				int li_Nos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["CntrllrNos"].ToString());
				// The update's return value is taken as the number of rows changed. Example: for
				// CntrllrID 7 with count 2 and no stored row, the update changes 0 rows and the
				// insert adds (7, 2). If an id appears twice in the input, the second row updates
				// the first one's insert, so the last count wins.
				if(this.executeQuery("UPDATE D_Controllers SET CntrllrNos = ? WHERE CntrllrID = ?", li_Nos, li_ID) == 0)
				{
					this.executeQuery("INSERT INTO D_Controllers (CntrllrID, CntrllrNos) VALUES (?, ?)", li_ID, li_Nos);
				}
			}
		}

		/// <summary>
		/// Empties the cooling capacity table before new bins are added to it.
		/// </summary>
		public void Del_T_HP_AddCCapa()
		{
			this.executeQuery("DELETE FROM T_HP_AddCCapa");
		}

		/// <summary>
		/// Empties the heating capacity table before new bins are added to it.
		/// </summary>
		public void Del_T_HP_AddCapa()
		{
			this.executeQuery("DELETE FROM T_HP_AddCapa");
		}

		/// <summary>
		/// Adds one hour bin of a combination's season to T_HP_AddCapa, or to T_HP_AddCCapa for
		/// "C": ATW_ID, Outdoor_ID, Month, Temperature, SumHour, HLoad, SumHP_Capa, SumHP_Pwr,
		/// Sum_Htr_Capa, Sum_Htr_Hr, EnCus.
		/// </summary>
		public void Ins_T_HP_AddCapa(string ps_HCKind, params object[] po_Values)
		{
			// po_Values must hold exactly eleven values in the column order listed, because each
			// binds to a ? by position.
			this.executeQuery("INSERT INTO " + (ps_HCKind == "C" ? "T_HP_AddCCapa" : "T_HP_AddCapa") + " (ATW_ID, Outdoor_ID, Month, "
				+ "Temperature, SumHour, HLoad, SumHP_Capa, SumHP_Pwr, Sum_Htr_Capa, Sum_Htr_Hr, EnCus) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", po_Values);
		}

		/// <summary>
		/// Empties the temperature detail table before new detail rows are added.
		/// </summary>
		public void Del_T_Temperature_Detail()
		{
			this.executeQuery("DELETE FROM T_Temperature_Detail");
		}

		/// <summary>
		/// Stores the current preferences (Utils._dtPrefernce) as the Preference row xIndex 1.
		/// </summary>
		public void Ins_Preference()
		{
			// Rows[0] throws if the preferences table is empty. Nothing here catches that, so the
			// caller sees the exception and Preference is left unchanged.
			DataRow ldr_Pref = Utils._dtPrefernce.Rows[0];
			List<string> ls_Cols = new List<string>();
			List<object> lo_Vals = new List<object>();
			foreach(DataColumn col in Utils._dtPrefernce.Columns)
			{
				ls_Cols.Add(col.ColumnName);
				// Columns are copied by the DataTable's own names, so each must exist in
				// Preference. xIndex is forced to 1 whatever the row holds.
				lo_Vals.Add(col.ColumnName == "xIndex" ? 1 : ldr_Pref[col]);
			}
			// Deleting before inserting replaces the stored row instead of adding a second xIndex
			// 1.
			this.executeQuery("DELETE FROM Preference WHERE xIndex = 1");
			// One ? is produced per column, so names and values stay paired. For columns xIndex, A
			// and B this gives INSERT INTO Preference (xIndex, A, B) VALUES (?, ?, ?) with 1,
			// row[A] and row[B].
			this.executeQuery("INSERT INTO Preference (" + string.Join(", ", ls_Cols) + ") VALUES ("
				+ string.Join(", ", ls_Cols.ConvertAll(c => "?")) + ")", lo_Vals.ToArray());
		}

		/// <summary>
		/// Adds one detail row: an M_Temperature row's bin on one weekday, the hours it has on
		/// that weekday and the tariff, heat-pump and night-setback kinds of its hour.
		/// </summary>
		public void Ins_T_Temperature_Detail(DataRow pdr_Temp, string ps_DayOfWeek, double pd_Hours, int[] pi_Kinds)
		{
			// The first six values are copied straight from the M_Temperature row. The day of week
			// is converted from text to int, and pi_Kinds must hold at least three entries or
			// indexing it throws before anything is inserted.
			this.executeQuery("INSERT INTO T_Temperature_Detail (Country_Code, Town_Code, Month, Hour, subHour, Temperature, DayOfWeek, AddHour, "
				+ "HiLow_Kind_1, HiLow_Kind_2, HiLow_Kind_3) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
				pdr_Temp["Country_Code"], pdr_Temp["Town_Code"], pdr_Temp["Month"], pdr_Temp["Hour"], pdr_Temp["subHour"],
				pdr_Temp["Temperature"], ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_DayOfWeek), pd_Hours, pi_Kinds[0], pi_Kinds[1], pi_Kinds[2]);
		}
		#endregion
	}
}
