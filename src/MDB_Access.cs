/*
 * Wraps one password-protected Jet OLE DB connection to an Access database file and builds lookup
 * tables and combo box lists from it. The query methods open the shared connection when they need
 * it and run their SQL through executeSelectQuery or executeQuery. Failures are caught inside the
 * query and builder methods, so callers get -1, an empty string, null or an unchanged control
 * rather than an exception. The read helpers copy the filled table, release the working table and
 * return the copy. The combo box builders alias their columns as ValueMember and DisplayMember so
 * that ComboBoxData can bind them, and StringAdd and NumberAdd turn caller text into SQL literals
 * before string.Format inserts it. The connection stays open between calls until MDB_Close is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

using ClsSTC_GLB;

namespace ATW_System
{
    public partial class MDB_Access
    {

        /// <summary>
        /// Shared connection used by every query method. It starts null, and MDB_Open creates it
        /// the first time a query finds it null or not open. It is then reused until MDB_Close.
        /// </summary>
        public OleDbConnection cnnect;

        /// -----------------------------------------------------------------------------------
        /// TitleOpen :MDB_Open
        /// FunctionName :Access
        /// Return   : 0         ： 正常
        ///             -1       ： 処理エラー
        /// Argument  : なし
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        private int MDB_Open()
        {
            // 0 means the connection opened. The catch turns any exception from building or
            // opening the connection into -1.
            int li_ret = 0;

            try
            {
                // The Jet 4.0 provider is named explicitly. The data source comes from
                // STC_GLB.mgo_Ini.mgs_Access and the database password from
                // STC_GLB.mgo_Ini.mgs_Password, and both are concatenated into the connection
                // string as they stand.
                string ls_path =
                @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source ="
                + STC_GLB.mgo_Ini.mgs_Access +
                ";Jet OLEDB:Database Password=" + STC_GLB.mgo_Ini.mgs_Password + ";";

                // A new connection object replaces whatever cnnect referred to. Callers reach here
                // only when the field is null or its state text is not "Open".
                cnnect = new OleDbConnection(ls_path);
                cnnect.Open();
            }
            catch (Exception ex)
            {
                // Reported at FatalError level. The caller sees only the -1 and must not use
                // cnnect afterwards.
                SubMessageOut((int)LTE_Message.Level.FatalError, ex.Message);
                li_ret = -1;
            }

            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return li_ret;
        }
        // -----------------------------------------------------------------------------------

        /// -----------------------------------------------------------------------------------
        /// TitleOpen :MDB_Close
        /// Return    : 無し
        /// Argument  : なし
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        public void MDB_Close()
        {
            try
            {
                // If no query has run yet, cnnect is still null and this call throws; the catch
                // below reports it instead of letting it escape. After a close the object stays in
                // cnnect, so the next query sees a state other than Open and gets a fresh
                // connection from MDB_Open.
                cnnect.Close();
            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, @"Access Close Error " + ex.Message);
            }
            return;
        }
        // -----------------------------------------------------------------------------------


        /// -----------------------------------------------------------------------------------
        /// TitleOpen :executeSelectQuery
        /// Return		: 0 : 正常
        /// 			  -1 : 異常
        ///				 0以上 : データレコード数
        /// Argument  : 
        ///         引数          ：ＩＮ・ＯＵＴ
        ///    ps_Sql         ：ＩＮ    実行するＳＱＬクエリ
        ///    po_DtTbl       ：OUT     クエリ結果を格納するデータテーブル
        /// Creat     :
        /// Comment   : SelectクエリをするメソッドのPublic版です
        ///             Updateなど他の使用には使用できません
        ///             UpdateにはexecuteQueryをご使用ください。
        /// -----------------------------------------------------------------------------------
        public int executeSelectQuery(string ps_Sql, ref DataTable po_DtTbl)
        {
            // Ends as the filled row count on success and -1 on any failure. A query that matches
            // nothing returns 0, which is still success.
            int li_ret = 0;
            // Declared outside the try so that releaseResource can dispose them whether the query
            // succeeded or threw.
            OleDbDataAdapter ld_Adp = null;
            OleDbCommand ld_Cmd = null;

            //------------------------------------------------------
            // ローカル変数の初期化処理
            //------------------------------------------------------
            if (po_DtTbl == null)
            {
                //データテーブル無しの場合
                po_DtTbl = new DataTable();
            }
            else
            {
                //クエリ結果を格納するデータテーブルの初期化
                try
                {
                    //前回のクエリの結果を表示しないように初期化
                    po_DtTbl.Columns.Clear();
                    // Columns are cleared as well as rows because Fill builds the schema from the
                    // result set. Columns left over from an earlier query would otherwise sit
                    // beside the new ones.
                    po_DtTbl.Rows.Clear();
                    po_DtTbl.Clear();
                    po_DtTbl.Dispose();//データテーブルを廃棄してサイズを0にする
                    po_DtTbl.Columns.Clear();
                    po_DtTbl.Rows.Clear();
                }
                catch (Exception ex)
                {
                    SubMessageOut((int)LTE_Message.Level.FatalError, "DataTable initialize error[" + ex.Message + "]");
                    // If resetting throws, the caller's variable is pointed at a brand-new table.
                    // Together with the null branch above, po_DtTbl is never null when this method
                    // returns, whatever the query does. The read helpers rely on this when they
                    // call Copy without a null check.
                    po_DtTbl = null;
                    po_DtTbl = new DataTable();
                }
            }

            //------------------------------------------------------
            // データベースへのコネクションがない時は再コネクション
            //------------------------------------------------------

            try
            {


                // Connects on demand: a null field, or a state whose text is not exactly "Open",
                // makes MDB_Open run. A failed open leaves -1 in li_ret.
                if (cnnect == null)
                {
                    li_ret = MDB_Open();
                }
                else if (cnnect.State.ToString() != "Open")
                {
                    li_ret = MDB_Open();
                }

                if (li_ret == 0)
                {
                    //Selectクエリを実行する
                    ld_Cmd = new OleDbCommand(ps_Sql, cnnect);
                    // The adapter wraps the command, and Fill appends the result rows to the reset
                    // table. cnnect is already open, so Fill leaves it open for the next call.
                    ld_Adp = new OleDbDataAdapter(ld_Cmd);
                    ld_Adp.Fill(po_DtTbl);
                    // The row count of the filled table is the return value; for example, three
                    // matching rows give 3. Callers test for a value above 0 to mean at least one
                    // row.
                    li_ret = po_DtTbl.Rows.Count;

                }
                else
                {
                    li_ret = -1;
                }

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, " SelectSQL Error [" + ex.Message + "]");
                li_ret = -1;
            }
            // Runs on both the success path and the exception path because it sits after the
            // try/catch. Only the command and the adapter are released; the table stays with the
            // caller.
            releaseResource(ref ld_Cmd, ref ld_Adp);
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return li_ret;
        }
        // -----------------------------------------------------------------------------------


        /// -----------------------------------------------------------------------------------
        /// TitleOpen :executeQuery
        /// Return		: 0   :     正常
        /// 			 -1   :     異常
        ///				 0以上 :     更新したレコード数
        /// Argument  : 
        ///         引数          ：ＩＮ・ＯＵＴ
        ///    ps_Sql         ：ＩＮ    実行するＳＱＬクエリ
        /// Creat     :
        /// Comment   : Selectクエリ以外をするメソッドのPublic版です
        /// -----------------------------------------------------------------------------------
        public int executeQuery(string ps_Sql, params object[] po_Values)
        {
            // Ends as the affected-row count from ExecuteNonQuery, or -1 when connecting or
            // executing fails.
            int li_ret = 0;

            //------------------------------------------------------
            // データベースへのコネクションがない時は再コネクション
            //------------------------------------------------------

            try
            {

                // Same on-demand connection rule as in executeSelectQuery. A failed open returns
                // -1 without running the statement.
                if (cnnect == null)
                {
                    li_ret = MDB_Open();
                }
                else if (cnnect.State.ToString() != "Open")
                {
                    li_ret = MDB_Open();
                }

                if (li_ret == 0)
                {
                    //クエリを実行する
                    using (OleDbCommand ld_Cmd = new OleDbCommand(ps_Sql, cnnect))
                    {
                        // New SQL passes its values here; they bind to its '?' marks in order.
                        foreach (object lo_Val in po_Values)
                        {
                            // The parameter name is ignored by OLE DB, which matches values by
                            // position. AddWithValue infers each parameter's OleDb type from the
                            // runtime type of the value. With no extra arguments, params supplies
                            // an empty array, so no parameters are added.
                            ld_Cmd.Parameters.AddWithValue("?", lo_Val);
                        }
                        // The command sits in a using block, so it is disposed even when
                        // ExecuteNonQuery throws. The count it returns is what the caller
                        // receives.
                        li_ret = ld_Cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                // The SQL text is appended to the message so that the failing statement can be
                // identified.
                SubMessageOut((int)LTE_Message.Level.FatalError, "executeQuery Err[" + ex.Message + "] : " + ps_Sql);
                li_ret = -1;
            }

            //------------------------------------------------------
            // 処理戻り値返信
            //------------------------------------------------------
            return li_ret;
        }
        // -----------------------------------------------------------------------------------


        /// -----------------------------------------------------------------------------------
        /// TitleOpen :releaseResource
        /// Return		: 無し
        /// Argument  : 
        ///         引数          ：ＩＮ・ＯＵＴ
        ///    po_Cmd         ：IN (ref)ＳＥＬＥＣＴコマンド
        ///    po_Adp         ：IN (ref)データアダプター
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        private void releaseResource(ref OleDbCommand po_Cmd, ref OleDbDataAdapter po_Adp)
        {
            //------------------------------------------------------
            //  コマンドのReleaseを行います
            //------------------------------------------------------
            if (po_Cmd != null)
            {
                try
                {
                    // Assigning null through ref clears the caller's variable. If Dispose throws,
                    // the assignment is skipped and the caller keeps the reference.
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (Exception e)
                {
                    SubMessageOut((int)LTE_Message.Level.FatalError, "Command Object release Error[" + e.Message + "]");
                }
            }

            //------------------------------------------------------
            //  アダプタのReleaseを行います
            //------------------------------------------------------
            if (po_Adp != null)
            {
                try
                {
                    // The adapter is released in its own try, so a failure while disposing the
                    // command does not stop the adapter from being released.
                    po_Adp.Dispose();
                    po_Adp = null;
                }
                catch (Exception e)
                {
                    SubMessageOut((int)LTE_Message.Level.FatalError, "Adaptor Object release Error[" + e.Message + "]");
                }
            }


            //------------------------------------------------------
            // 処理終了
            //------------------------------------------------------
            return;
        }
        // -----------------------------------------------------------------------------------

        /// -----------------------------------------------------------------------------------
        /// TitleOpen :releaseResource
        /// Return		: 無し
        /// Argument  : 
        ///         引数          ：ＩＮ・ＯＵＴ
        ///    po_Cmd         ：IN (ref)ＳＥＬＥＣＴコマンド
        ///    po_Adp         ：IN (ref)データアダプター
        ///    po_Bld         ：IN (ref)アダプタビルダ
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        private void releaseResource(ref OleDbCommand po_Cmd, ref OleDbDataAdapter po_Adp, ref OleDbCommandBuilder po_Bld)
        {
            //------------------------------------------------------
            //  コマンドのReleaseを行います
            //------------------------------------------------------
            if (po_Cmd != null)
            {
                try
                {
                    // Same pattern as the two-argument overload, with a third step for a command
                    // builder. Each object gets its own try, so one failing Dispose does not
                    // prevent the others.
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (Exception e)
                {
                    SubMessageOut((int)LTE_Message.Level.FatalError, "Command Object release Error[" + e.Message + "]");
                }
            }

            //------------------------------------------------------
            //  Adptorのアダプタのrelease
            //------------------------------------------------------
            if (po_Adp != null)
            {
                try
                {
                    po_Adp.Dispose();
                    po_Adp = null;
                }
                catch (Exception e)
                {
                    SubMessageOut((int)LTE_Message.Level.FatalError, "Adptor Object release Error[" + e.Message + "]");
                }
            }

            //------------------------------------------------------
            //  コマンドビルダーのReleaseを行います
            //------------------------------------------------------
            if (po_Bld != null)
            {
                try
                {
                    // The builder is cleared through ref in the same way, but only when its
                    // Dispose succeeds.
                    po_Bld.Dispose();
                    po_Bld = null;
                }
                catch (Exception e)
                {
                    SubMessageOut((int)LTE_Message.Level.FatalError, "Command Build Object release Error[" + e.Message + "]");
                }
            }


            //------------------------------------------------------
            // 処理終了
            //------------------------------------------------------
            return;
        }
        // -----------------------------------------------------------------------------------
        public DataTable get_AllTableNames()
        {
            // Stays 0 when the connection is already open. Only MDB_Open can change it.
            int li_Ret = 0;
            DataTable po_Tbl = null;

            //------------------------------------------------------
            // データベースへのコネクションがない時は再コネクション
            //------------------------------------------------------

            try
            {

                if (cnnect == null)
                {
                    li_Ret = MDB_Open();
                }
                else if (cnnect.State.ToString() != "Open")
                {
                    li_Ret = MDB_Open();
                }

                if (li_Ret == 0)
                {
                    // The restriction array follows the OLE DB Tables schema order: catalog,
                    // schema, table name and table type. A null leaves that column unfiltered, and
                    // "TABLE" keeps only user tables, leaving out views and system tables. Each
                    // returned row describes one table, with its name in TABLE_NAME.
                    po_Tbl = cnnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                    new object[] { null, null, null, "TABLE" });
                }
                //------------------------------------------------------
                // 処理戻り値返信
                //------------------------------------------------------
            }
            catch (Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "get_AllTableNames Err[" + e.Message + "]");
                // null is also the result when the connection cannot be opened, because po_Tbl is
                // then never assigned. Callers must check for null.
                po_Tbl = null;
            }


            return po_Tbl;
        }
        // -----------------------------------------------------------------------------------
        public string StringAdd(string ps_Data)
        {

            //------------------------------------------------------
            // 処理戻り値返信
            //------------------------------------------------------
            string ret = "''";
            // Both null and "" give the empty SQL literal ''. Whitespace-only text is not empty
            // and is quoted as it is.
            if (ps_Data != null)
            {
                if (ps_Data != "")
                {
                    // Doubling each single quote keeps it inside the literal. For example, it's
                    // becomes 'it''s' after wrapping.
                    ps_Data = ps_Data.Replace("'", "''");
                    ret = "'" + ps_Data + "'";
                }
            }

            return ret;

        }
        // -----------------------------------------------------------------------------------
        private string NumberAdd(string ps_Data)
        {
            double ld_Val;
            // Only an optional leading sign, digits and one decimal point parse, read with the
            // invariant culture. "1,5", "1,000", "1e3" and "" all fail. Trimming first lets
            // surrounding spaces through.
            if (ps_Data != null && double.TryParse(ps_Data.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out ld_Val))
            {
                // The trimmed original text is returned, not a reformatted number, so " -2.50 "
                // yields "-2.50".
                return ps_Data.Trim();
            }
            // The unquoted NULL keyword is inserted. A comparison such as "= NULL" is never true
            // in SQL, so a query filtered by it returns no rows.
            return "NULL";
        }
        // -----------------------------------------------------------------------------------
        public void releaseDataTable(ref DataTable po_Tbl)
        {

            try
            {
                // The table is cleared, disposed and then set to null through ref, so the caller's
                // variable no longer refers to it. The readers call this only after taking a Copy.
                if (po_Tbl != null)
                {
                    //データテーブルの初期化
                    po_Tbl.Clear();
                    po_Tbl.Dispose();
                    po_Tbl = null;
                }
            }
            catch (Exception e)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "データテーブル初期化異常[" + e.Message + "]");
            }

            //------------------------------------------------------
            // 処理終了
            //------------------------------------------------------
            return;
        }
        /// <summary>
        /// Every call in this class passes LTE_Message.Level.FatalError as the level.
        /// </summary>
        private void SubMessageOut(int pi_Type, string ps_Message)
        {

            string ls_Message;

            try
            {
                ls_Message = "[DB_Access]：" + ps_Message;
            }
            catch
            { }
        }

        /// <summary>
        /// Visual Studioデザイナーで設定したコンボボックスの設定をすべて無視して保存しているデータを使用するためのメソッド
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="dt"></param>
        public void ComboBoxData(ComboBox cmb, DataTable dt)
        {
            // The data source is set before the member names. Every query that feeds this method
            // must alias its columns exactly as ValueMember and DisplayMember, or setting the
            // members fails.
            cmb.DataSource = dt;
            cmb.DisplayMember = "DisplayMember";
            cmb.ValueMember = "ValueMember";
        }

        // -----------------------------------------------------------------------------------
        //言語モジュール
        public DataTable Get_Language()
        {
            DataTable ret = null;
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // Reads the whole language table, ordered by message number.
                ls_Sql = "SELECT * FROM M_Language Order By Msg_No";

                this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                // executeSelectQuery always hands back a table, so Copy works even when the query
                // failed and gives a table without rows. The copy outlives releaseDataTable.
                ret = mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);
                // The returned copy is named "Language". null is returned only when an exception
                // is thrown inside this method.
                ret.TableName = "Language";
            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Language: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }
        public string Get_Language(int pi_Msg_No)
        {
            string ret = "";
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                ls_Sql = "SELECT Message FROM M_Language WHERE Msg_No = {0}";
                // The message number is formatted as an integer, so 270 gives "WHERE Msg_No = 270"
                // with no quoting.
                ls_Sql = string.Format(ls_Sql, pi_Msg_No);

                int iret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                if (iret > 0)
                {
                    // Only the first row is used. A DBNull Message becomes "" through ToString,
                    // the same result as no row at all.
                    ret = mo_Tbl.Rows[0]["Message"].ToString();
                }

                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Language: " + ex.Message);
                // "" on failure, so callers cannot tell a failure from a missing message.
                ret = "";
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }
        public string Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO, int pi_xIndex)
        {
            string ret = "";
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // The map table drives the LEFT JOIN. A mapping with no matching M_Language row
                // still returns a row, whose Message is DBNull and reads back as "".
                ls_Sql = "SELECT Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                    + "WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} AND M_Language_Map.xIndex = {3}";

                // All four keys are ints formatted directly into the WHERE clause.
                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind,pi_GroupNO, pi_xIndex);//ここは初期送信データも含まれるので。

                int iret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                if (iret > 0)
                {
                    // When several mappings match the four keys, only the first row's text is
                    // returned.
                    ret = mo_Tbl.Rows[0]["Message"].ToString();
                }

                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Language: " + ex.Message);
                ret = "";
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;
        }
        /// <summary>
        /// 言語テーブルが同じ画面でユニット切替を行わないため、この関数の使用は最小限に留める。
        /// 特にユニットの切替をLevel2で行う (TreeView,DomainUpDown,XML)はシチュエーションの関係上使用不可
        /// </summary>
        /// <param name="pi_DispNo"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pi_GroupNO"></param>
        /// <param name="pi_xIndex"></param>
        /// <returns></returns>
        public DataTable Get_LanguageMap(int pi_DispNo, int pi_Kind, int pi_GroupNO, int pi_xIndex)
        {
            DataTable ret = null;
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // Returns every map column plus the joined Message for the exact four-key match.
                ls_Sql = "SELECT M_Language_Map.*, M_Language.Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                    + "WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} AND M_Language_Map.xIndex = {3}";

                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind, pi_GroupNO, pi_xIndex);//ここは初期送信データも含まれるので。

                this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                // An empty copy comes back when nothing matches. null is returned only when an
                // exception is thrown here.
                ret = mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Language: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }

        /// <summary>
        /// 対応する言語をすべてピックアップします
        /// </summary>
        /// <param name="pi_DispNo"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pi_GroupNO"></param>
        /// <returns></returns>
        public DataTable Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            DataTable ret = null;
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // Only xIndex and Message are selected, ordered by xIndex, so row positions follow
                // the index order for one screen, kind and group.
                ls_Sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                        + "WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.xIndex";

                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind, pi_GroupNO);//ここは初期送信データも含まれるので。

                this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                // The copy is returned even when empty. The working table is released right after.
                ret = mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Language: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }
        public DataTable Get_Language_TreeView(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            DataTable ret = null;
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // Same selection as the three-argument Get_Language, but ordered by UnitNo1
                // instead of xIndex.
                ls_Sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                        + "WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.UnitNo1";

                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind, pi_GroupNO);//ここは初期送信データも含まれるので。

                this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                ret = mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Language: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }
        public DataTable Get_LanguageDataTable(int pi_DispNo)
        {
            DataTable ret = null;
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // Returns all map rows for one screen, whatever their kind or group, with both
                // unit numbers and the message.
                ls_Sql = "SELECT Kind, GroupNO, xIndex, UnitNo1, UnitNo2, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                    + "WHERE M_Language_Map.DispNo = {0}";

                ls_Sql = string.Format(ls_Sql, pi_DispNo);//ここは初期送信データも含まれるので。

                int iret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                // Unlike most readers here, zero rows or a failed query give null rather than an
                // empty table.
                if (iret > 0)
                {
                    ret = mo_Tbl.Copy();
                }

                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Language: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }
        public DataTable Get_LanguageDataTable(int pi_DispNo, int pi_Kind, int pi_GrNO)
        {
            DataTable ret = null;
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // Same filters as the three-argument Get_Language, also returning UnitNo1 and
                // UnitNo2, ordered by xIndex.
                ls_Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                    + "WHERE M_Language_Map.DispNo = {0} And Kind = {1} And GroupNO = {2} Order By xIndex";

                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind, pi_GrNO);//ここは初期送信データも含まれるので。



                this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                // An empty result still yields an empty copy rather than null.
                ret = mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Language: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }

        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo)
        {
            DataTable mo_Tbl = null;
            DataTable mo_Tbl2 = null;
            int li_ret = 0;
            string ls_Sql = "";

            try
            {
                // The query starts from M_Language and LEFT JOINs the map. The WHERE conditions on
                // map columns then drop language rows that have no mapping, so only mapped rows
                // come back.
                ls_Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No "
                    + "WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By xIndex";


                ls_Sql = string.Format(ls_Sql, pi_dispNo,pi_Kind, pi_GrNo);//ここは初期送信データも含まれるので。

                li_ret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                // The copy is taken only when rows exist, so zero rows or a failed query return
                // null.
                if (li_ret > 0) { mo_Tbl2 = mo_Tbl.Copy(); }
                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DataGridViewIndoor: " + ex.Message);
            }


            return mo_Tbl2;
        }
        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo, int pi_Index)
        {
            DataTable mo_Tbl = null;
            DataTable mo_Tbl2 = null;
            string ls_Sql = "";

            try
            {
                // Same columns as the three-argument overload, narrowed to one xIndex.
                ls_Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No "
                    + "WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} And M_Language_Map.xIndex = {3}";


                ls_Sql = string.Format(ls_Sql, pi_dispNo, pi_Kind, pi_GrNo, pi_Index);//ここは初期送信データも含まれるので。

                this.executeSelectQuery(ls_Sql, ref mo_Tbl);

                // The copy is taken whatever the row count, so no match gives an empty table here,
                // not null.
                mo_Tbl2 =mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_DataGridViewIndoor: " + ex.Message);
            }


            return mo_Tbl2;
        }
        // -----------------------------------------------------------------------------------

        /// -----------------------------------------------------------------------------------
        /// TitleOpen :Make_CombBox
        /// Return		
        /// Argument  : 
        ///         引数          ：ＩＮ・ＯＵＴ
        ///    cmb         ：IN (out)コンボボックス
        ///    ps_Para     ：IN      条件
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        public void Make_CombBox(ComboBox cmb, int pi_Kind, string[] ps_Para, params int[] pi_param)
        {
            // Used only by case 7, to turn stored tank volumes into display text.
            UnitConversion mcls_Conv = new UnitConversion();
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            int li_ret = 0;
            try
            {
                // DropDownHeight is in pixels. It is set even when pi_Kind matches no case.
                cmb.DropDownHeight = 200; //コンボボックのドロップダウン表示数を10像（初期値）から20像に変更

                // ここにクエリ文作成処理
                switch (pi_Kind)
                {
                    /// 国
                    case 1:
                        // Case 1 takes no parameters. Every case aliases its key column as
                        // ValueMember and its text as DisplayMember for ComboBoxData.
                        ls_Sql = " SELECT M_Country.Country_Code AS ValueMember, M_Language.Message AS DisplayMember FROM M_Country INNER JOIN M_Language ON M_Country.Msg_No = M_Language.Msg_No"
                                        + " Order By DispOrder";
                        break;

                    ///街
                    case 2:
                        ls_Sql = "SELECT M_Town.Town_Code As ValueMember, M_Language.Message As DisplayMember FROM M_Town INNER JOIN M_Language ON M_Town.Msg_No = M_Language.Msg_No "
                                        + "WHERE M_Town.Country_Code = {0} Order By DispOrder";
                        // The country code is text, so StringAdd quotes it; for example, X1
                        // becomes 'X1'. Only ps_Para[0] is read.
                        ls_Sql = string.Format(ls_Sql, StringAdd(ps_Para[0]));

                        break;

                    /// 機器種類
                    case 3:
                        ls_Sql = " SELECT M_Type.Type_ID As ValueMember, M_Language.Message As DisplayMember FROM M_Type INNER JOIN M_Language ON M_Type.MsgNo = M_Language.Msg_No"
                                        + " ORDER BY M_Type.DispOrder";

                        break;

                    /// シリーズ
                    case 4:
                        ls_Sql = " SELECT Q_ATMCmb_Gr.Series_ID As ValueMember, M_Language.Message As DisplayMember FROM (Q_ATMCmb_Gr INNER JOIN M_Series ON Q_ATMCmb_Gr.Series_ID = M_Series.Series_ID) INNER JOIN M_Language "
                                        + "ON M_Series.MsgNo = M_Language.Msg_No WHERE Q_ATMCmb_Gr.Type_ID = {0}";
                        // The type ID goes in unquoted through NumberAdd. Text that is not a plain
                        // number becomes NULL, and the list comes back empty.
                        ls_Sql = string.Format(ls_Sql, NumberAdd(ps_Para[0]));

                        break;

                    /// 室外機(100Pa以上か以下)その他いくつか
                    case 5:
                        ls_Sql = " SELECT M_Outdoor.PS AS ValueMember, M_Outdoor.PS AS DisplayMember FROM M_ATWComb INNER JOIN M_Outdoor ON M_ATWComb.Outdoor_ID = M_Outdoor.Outdoor_ID "
                                        + "WHERE M_ATWComb.Type_ID ={0} AND M_ATWComb.Series_ID ={1} GROUP BY M_Outdoor.PS";

                        // GROUP BY returns each PS value once for the given type and series. Both
                        // values are numeric and go through NumberAdd.
                        ls_Sql = string.Format(
                            ls_Sql
                            ,NumberAdd(ps_Para[0])
                            , NumberAdd(ps_Para[1]));
                        break;

                    ///容量
                    case 6:
                        ls_Sql = " SELECT M_TankType.TankType AS ValueMember, M_Language.Message As DisplayMember FROM (M_Tank INNER JOIN M_TankType ON M_Tank.TankType = M_TankType.TankType) "
                                        + "INNER JOIN M_Language ON M_TankType.Msg_No = M_Language.Msg_No WHERE M_Tank.Tank_Volume = {0} ORDER BY M_TankType.DispOrder";

                        // The volume text is parsed with STC_GLB.Cnvrt_Double and passed through
                        // Utils.ConvertDecimalSeparator, then inserted unquoted.
                        ls_Sql = string.Format(ls_Sql, Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(ps_Para[0])));

                        break;

                    ///容量(一覧コンボボックスへ加工単位で表示)
                    case 7:
                        /// 初期表示の温水タンク一覧表示に機種毎の貯湯量と加工単位の表示が必要
                        ls_Sql = " SELECT Tank_Volume AS ValueMember, Tank_Volume AS DisplayMember FROM M_Tank GROUP BY Tank_Volume ORDER BY Tank_Volume";
                        // Both members start as the raw volume. The loop after the query replaces
                        // the display text with the converted value.
                        break;
                    /// 地域コン

                    case 8:
                        ls_Sql = " SELECT Uoption_Class As ValueMember, Option_Cname As DisplayMember FROM M_Uoption_Class ORDER BY Uoption_Class";
                        break;

                    ///オペレータ
                    case 9:
                        // Operator <> '' drops empty operators. Rows with a NULL Operator are
                        // dropped too, because a comparison with NULL is never true.
                        ls_Sql = " SELECT xIndex As ValueMember, Operator As DisplayMember FROM D_Operator Where Operator <> '' ORDER BY xIndex";
                        break;

                    ///最高最低気温を取得
                    case 10:
                        string ls_OrderBy = "DispOrder";
                        // ps_Para[2] only chooses between two fixed column names, so the ORDER BY
                        // clause never contains caller text. "2" sorts by Month and anything else
                        // by DispOrder.
                        if (ps_Para[2] == "2") ls_OrderBy = "Month";

                        ls_Sql = " SELECT DispOrder AS ValueMember, Month AS DisplayMember FROM M_Temp_MinMax WHERE Country_Code = {0} AND Town_Code = {1} Order BY {2}";
                        // This case reads three parameters. A shorter array throws
                        // IndexOutOfRangeException, the catch below reports it, and the combo box
                        // is left as it was.
                        ls_Sql = string.Format(ls_Sql, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ls_OrderBy);

                        break;

                    ///室外機ID
                    case 11:
                        ls_Sql = " SELECT Outdoor_ID AS ValueMember, M_Outdoor.OutDR_Name_F AS DisplayMember FROM M_Outdoor ORDER BY Outdoor_ID";
                        break;

                    ///温水流路
                    case 12:
                        // The LEFT JOIN keeps flow rows with no language entry. Their
                        // DisplayMember is then DBNull.
                        ls_Sql = " SELECT Emitter_Kind AS ValueMember, Message AS DisplayMember FROM M_HotWater_Flow LEFT JOIN M_Language ON M_HotWater_Flow.Msg_No = M_Language.Msg_No"
                                        + " ORDER BY Emitter_Kind";
                        break;
                }


                /// クエリを実行して、ValueMemberに値(Series_ID)DisplayMemberに表示名(Name)として取得して、
                /// 処理を実行する
                if (ls_Sql != "")
                {
                    // An unknown pi_Kind leaves ls_Sql empty, so nothing is queried or bound.
                    li_ret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                    if (li_ret > 0)
                    {
                        if (pi_Kind == 7)
                        {
                            // li_ret equals Rows.Count here, because that count is what
                            // executeSelectQuery returned for this table.
                            for (int i = 0; i < li_ret; i++)
                            {
                                // Each ValueMember is read as text, parsed with
                                // STC_GLB.Cnvrt_Double and passed to
                                // UnitConversion.CnvertActVolume. The result overwrites
                                // DisplayMember, while ValueMember keeps the stored volume.
                                mo_Tbl.Rows[i]["DisplayMember"] = mcls_Conv.CnvertActVolume(
                                            STC_GLB.Cnvrt_Double(mo_Tbl.Rows[i]["ValueMember"].ToString()));
                            }

                        }
                        // Only the first extra int is read. No extra argument leaves the list
                        // exactly as queried.
                        if (pi_param.Length > 0)
                        {
                            DataRow row;
                            // 1 inserts a leading row with value -1 and the text of message 270. 2
                            // inserts value "all" with message 720. Any other value adds nothing.
                            if (pi_param[0] == 1)
                            {
                                row = mo_Tbl.NewRow();
                                row["ValueMember"] = -1;
                                row["DisplayMember"] = this.Get_Language(270);
                                // InsertAt index 0 puts the added row before all queried rows, so
                                // it becomes the first combo box item.
                                mo_Tbl.Rows.InsertAt(row, 0);
                            }
                            else if (pi_param[0] == 2)
                            {
                                row = mo_Tbl.NewRow();
                                row["ValueMember"] = "all";
                                row["DisplayMember"] = this.Get_Language(720);
                                mo_Tbl.Rows.InsertAt(row, 0);
                            }
                        }

                        // The extra leading row is added only when the query returned rows.
                        ComboBoxData(cmb, mo_Tbl);
                    }
                    else
                    {
                        // Zero rows still rebind the control, which replaces any earlier list with
                        // an empty one and adds no leading item.
                        ComboBoxData(cmb,mo_Tbl);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Make_CombBox: " + ex.Message);
            }
            return;
        }

        /// <summary>
        /// 初期データベースが変わってコンボボックのリストが変更する場合の専用メソッド、
        /// UComの地域情報
        /// 引数が広めの理由はドロップダウンが軽いから変更しては倒すてないかを見やすいでの
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="ps_Para"></param>
        /// <returns></returns>
        public List<string> Make_CombBox2(ComboBox cmb, int pi_Kind, string[] ps_Para)
        {
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            int li_ret = 0;
            // One Uoption_LNo is added per row in row order, so entry i of the returned list
            // belongs to combo box item i.
            List<string> retList = new List<string>();
            try
            {
                cmb.DropDownHeight = 200; //コンボボックのドロップダウン表示数を10像（初期値）から200像に変更

                // ここにクエリ文作成処理
                switch (pi_Kind)
                {
                    /// 市コン
                    case 1:
                        // Middle options for the single L number in ps_Para[0], ordered by M
                        // number.
                        ls_Sql = " SELECT Uoption_LNo, Uoption_MNo As ValueMember, Option_MMsg As DisplayMember FROM M_Uoption_Middle WHERE Uoption_LNo = {0} ORDER BY Uoption_MNo";
                        ls_Sql = string.Format(ls_Sql,NumberAdd(ps_Para[0]));
                        break;
                    /// 地域コン
                    case 2:
                        // Options for either of two L numbers. Sorting by L number first groups
                        // each number's items together.
                        ls_Sql = " SELECT Uoption_LNo, Uoption_MNo As ValueMember, Option_MMsg As DisplayMember FROM M_Uoption_Middle WHERE (Uoption_LNo = {0} Or Uoption_LNo = {1}) ORDER BY Uoption_LNo, Uoption_MNo";
                        ls_Sql = string.Format(ls_Sql,NumberAdd(ps_Para[0]),NumberAdd(ps_Para[1]));
                        break;
                }


                /// クエリを実行して、ValueMemberに値(Series_ID)DisplayMemberに表示名(Name)として取得して、
                /// 処理を実行する
                if (ls_Sql != "")
                {
                    li_ret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                    // With no rows the combo box keeps its previous binding, and the returned list
                    // is empty.
                    if (li_ret > 0)
                    {
                        ComboBoxData(cmb,mo_Tbl);
                        foreach (DataRow row in mo_Tbl.Rows)
                        {
                            retList.Add(row["Uoption_LNo"].ToString());
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Make_CombBox2: " + ex.Message);
            }
            return retList;
        }
        // -----------------------------------------------------------------------------------
        /// -----------------------------------------------------------------------------------
        /// TitleOpen :Make_RCCombBox
        /// Return		
        /// Argument  : 
        ///         引数          ：ＩＮ・ＯＵＴ
        ///    cmb         ：IN (out)コンボボックス
        ///    ps_Para     ：IN      条件
        /// Creat     :
        /// Comment   : 使用していません 
        /// -----------------------------------------------------------------------------------
        public void Make_RCCombBox(ComboBox cmb, string[] ps_Para, bool pb_excFlg)
        {
            DataTable mo_Tbl = null;
            DataTable mo_Tbl2 = null;
            string ls_Sql = "";

            try
            {
                // ここにクエリ文作成処理
                if (ps_Para[2] == "0")
                {
                    // When ps_Para[2] is "0", only series and indoor type filter the list.
                    // Otherwise ps_Para[2] is also used as the INDR_Model value, and listed
                    // exclusions are removed afterwards.
                    ls_Sql = " SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember FROM "
                                        + "(M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) "
                                        + "LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No WHERE M_RCTypeCntrl.Series = {0} And "
                                        + "INDR_Type = {1} ORDER BY M_RCType.DispOrder";
                    // Series is text and is quoted by StringAdd. The indoor type is inserted as a
                    // number.
                    ls_Sql = string.Format(ls_Sql, StringAdd(ps_Para[0]), NumberAdd(ps_Para[1]));

                    this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                }
                else
                {
                    ls_Sql = "SELECT M_RCType.RC_Type As ValueMember, M_Language.Message As DisplayMember FROM ((M_Indr_Select "
                                        + "INNER JOIN M_RCTypeCntrl ON (M_Indr_Select.INDR_Type = M_RCTypeCntrl.INDR_Type) AND "
                                        + "(M_Indr_Select.Series = M_RCTypeCntrl.Series)) INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) "
                                        + "INNER JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No "
                                        + "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND M_Indr_Select.INDR_Model = {2} "
                                        + "ORDER BY M_RCType.DispOrder";
                    // The same three values feed both queries in this branch, with the model going
                    // through NumberAdd.
                    ls_Sql = string.Format(ls_Sql, StringAdd(ps_Para[0]), NumberAdd(ps_Para[1]), NumberAdd(ps_Para[2]));

                    this.executeSelectQuery(ls_Sql, ref mo_Tbl);

                    // A primary key on ValueMember lets Rows.Find look rows up by RC type. If the
                    // query returned repeated values, setting the key throws and the catch leaves
                    // the combo box unbound.
                    mo_Tbl.PrimaryKey = new[] { mo_Tbl.Columns["ValueMember"] };

                    ls_Sql = "SELECT RC_Type FROM M_RCNoCnctType WHERE Series = {0} AND INDR_Type = {1} AND INDR_Model = {2}";
                    ls_Sql = string.Format(ls_Sql, StringAdd(ps_Para[0]), NumberAdd(ps_Para[1]), NumberAdd(ps_Para[2]));
                    // Fetches the RC types that must not be offered for this series, type and
                    // model.
                    this.executeSelectQuery(ls_Sql, ref mo_Tbl2);
                    foreach (DataRow row in mo_Tbl2.Rows)
                    {
                        // Each excluded type is looked up by its text form. Types that are not in
                        // the list are skipped.
                        var tgtRow = mo_Tbl.Rows.Find(row["RC_Type"].ToString());
                        if (tgtRow != null)
                        {
                            mo_Tbl.Rows.Remove(tgtRow);
                        }
                    }
                }

                // Both branches bind the same way. An exception before this line leaves the
                // control with its old list.
                ComboBoxData(cmb, mo_Tbl);
                
            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Make_RCCombBox: " + ex.Message);
            }

        }
        // -----------------------------------------------------------------------------------

        /// -----------------------------------------------------------------------------------
        /// TitleOpen :Make_CurrencyCombBox
        /// Return		
        /// Argument  : 
        ///         引数          ：ＩＮ・ＯＵＴ
        ///    cmb         ：IN (out)コンボボックス
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        public void Make_CurrencyCombBox(ComboBox cmb)
        {
            CommonModule mcls_Com = new CommonModule();
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            int li_ret = 0;

            try
            {
                // '' As DisplayMember creates a text column that the loop below fills with
                // currency symbols. Rows with DispOrder 0 or less are left out.
                ls_Sql = "SELECT LCID As ValueMember, '' As DisplayMember FROM M_CultureInfo Where DispOrder > 0 ORDER BY DispOrder";
                li_ret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                if (li_ret > 0)
                {
                    for (int i = 0; i < mo_Tbl.Rows.Count; i++)
                    {
                        // The LCID text is parsed with STC_GLB.Cnvrt_int, with 0 passed as its
                        // first argument, and the number is handed to
                        // CommonModule.get_CurrencySymbol.
                        var currency = mcls_Com.get_CurrencySymbol(STC_GLB.Cnvrt_int(0,mo_Tbl.Rows[i]["ValueMember"].ToString()));
                        mo_Tbl.Rows[i]["DisplayMember"] = currency;
                    }


                    // The control is bound only when at least one row exists. Otherwise it keeps
                    // what it had.
                    ComboBoxData(cmb, mo_Tbl);
                }

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Make_RCCombBox: " + ex.Message);
            }

        }
        // -----------------------------------------------------------------------------------

        /// -----------------------------------------------------------------------------------
        /// TitleOpen :Make_MaterialCombBox
        /// Return		
        /// Argument  : 
        ///         引数          ：ＩＮ・ＯＵＴ
        ///    cmb         ：IN (out)コンボボックス
        /// Creat     :
        /// Comment   : 
        /// Remarks ：新規見積(使用可能な材料ID はM_MaterialListのEst_Enableが1の場合)
        /// -----------------------------------------------------------------------------------
        public void Make_MaterialCombBox(ComboBox cmb)
        {
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            int li_ret = 0;

            try
            {
                // Lists only materials whose Est_Enable is 1, in display order.
                ls_Sql = "SELECT "
                                + "M_MaterialList.Material_Kind AS ValueMember, M_Language.Message AS DisplayMember "
                                + "FROM M_MaterialList LEFT JOIN M_Language ON M_MaterialList.Msg_No = M_Language.Msg_No "
                                + "WHERE M_MaterialList.Est_Enable = 1 ORDER BY M_MaterialList.DispOrder";
                li_ret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                if (li_ret > 0)
                {
                    // 追加見積と変更見積に対しての材料選択をｺﾝﾎﾞｺﾝﾄﾛｰﾙ１に設定できるように
                    // 材料種別を「なし」を追加して、値は"０"とする

                    DataRow row;


                    row = mo_Tbl.NewRow();
                    row["ValueMember"] = 0;
                    // A leading row with value 0 and the text of message 255 is added. The text is
                    // fetched through STC_GLB.mgo_Dba rather than through this instance.
                    row["DisplayMember"] = STC_GLB.mgo_Dba.Get_Language(255);
                    mo_Tbl.Rows.InsertAt(row, 0);

                    // The leading row and the binding happen only when the query returned rows.
                    ComboBoxData(cmb, mo_Tbl);
                }

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Make_MaterialCombBox: " + ex.Message);
            }

        }
        public void Make_MaterialCombBox(ComboBox cmb, string[] ps_Para)
        {
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            int li_ret = 0;

            try
            {
                string ls_dat = "";
                for (int i = 0; i < ps_Para.Length; i++)
                {
                    // Builds the comma list for IN, running each element through NumberAdd. For
                    // example, {"3", "x", "7"} gives "3,NULL,7": 3 and 7 still match, and the NULL
                    // matches nothing.
                    if (i == 0) ls_dat = NumberAdd(ps_Para[0]);
                    else ls_dat = ls_dat + "," + NumberAdd(ps_Para[i]);
                }

                //Item情和Type情報を分離していたのを一緒に表示する
                ls_Sql = "SELECT M_MaterialList.Material_Kind As ValueMember, '' As DisplayMember, M_Language.Message As Item, M_Language_1.Message As Type "
                                + "FROM (M_MaterialList LEFT JOIN M_Language ON M_MaterialList.ItemMsg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 "
                                + "ON M_MaterialList.Msg_No = M_Language_1.Msg_No "
                                + "Where Material_Kind In ( {0} ) Order By M_MaterialList.Material_Kind";
                // The list replaces {0} inside IN ( ). M_Language is joined twice: through
                // ItemMsg_No for Item, and through Msg_No under the alias M_Language_1 for Type.
                ls_Sql = string.Format(ls_Sql, ls_dat);
                li_ret = this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                if (li_ret > 0)
                {
                    for (int i = 0; i < mo_Tbl.Rows.Count; i++)
                    {
                        var type = STC_GLB.Cnvrt_int(0,mo_Tbl.Rows[i]["ValueMember"].ToString());
                        // Kinds 6 to 8 show "Item (Type)"; for example, item text A and type text
                        // B give "A (B)". Other kinds show only the item text.
                        if (6 <= type && type <= 8)
                        {
                            mo_Tbl.Rows[i]["DisplayMember"] = mo_Tbl.Rows[i]["Item"].ToString() + " (" + mo_Tbl.Rows[i]["Type"].ToString() + ")";
                        }
                        else
                            mo_Tbl.Rows[i]["DisplayMember"] = mo_Tbl.Rows[i]["Item"];
                    }

                    // 追加見積と変更見積に対しての材料選択をｺﾝﾎﾞｺﾝﾄﾛｰﾙ１に設定できるように
                    // 材料種別を「なし」を追加して、値は"０"とする
                    DataRow row;
                    row = mo_Tbl.NewRow();
                    row["ValueMember"] = 0;
                    // A leading row with value 0 and the text of message 720 is added, again
                    // through STC_GLB.mgo_Dba.
                    row["DisplayMember"] = STC_GLB.mgo_Dba.Get_Language(720);
                    mo_Tbl.Rows.InsertAt(row, 0);

                    // Binding happens only when the query returned rows. Otherwise the control
                    // keeps its old list.
                    ComboBoxData(cmb, mo_Tbl);
                }

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Make_MaterialCombBox: " + ex.Message);
            }

        }
        // -----------------------------------------------------------------------------------

        /// -----------------------------------------------------------------------------------
        /// TitleOpen :Get_Default_Preference
        /// Return		
        /// Argument  : 
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        public DataTable Get_Default_Preference()
        {
            DataTable ret = null;
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // Reads the preference row stored under xIndex -1.
                ls_Sql = "SELECT * FROM Preference WHERE xIndex = -1";

                this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                // An empty copy comes back if no such row exists. null is returned only when an
                // exception is thrown.
                ret = mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Default_Preference: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }
        // -----------------------------------------------------------------------------------
        /// -----------------------------------------------------------------------------------
        /// TitleOpen :Get_Preference
        /// Return		
        /// Argument  : 
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        public DataTable Get_Preference()
        {
            DataTable mo_Tbl = null;
            DataTable mo_Tbl2 = null;

            string ls_Sql = "";
            try
            {
                // Reads the preference row stored under xIndex 1, with the same empty-copy
                // behaviour as Get_Default_Preference.
                ls_Sql = "SELECT * FROM Preference WHERE xIndex = 1";

                this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                mo_Tbl2 = mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);

            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Preference: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return mo_Tbl2;

        }
        // -----------------------------------------------------------------------------------
        /// -----------------------------------------------------------------------------------
        /// TitleOpen :Get_Pref_EnrgySources
        /// Return		
        /// Argument  : 
        /// Creat     :
        /// Comment   : 
        /// -----------------------------------------------------------------------------------
        public DataTable Get_Pref_EnrgySources(int pi_Kind)
        {
            DataTable ret = null;
            DataTable mo_Tbl = null;
            string ls_Sql = "";
            try
            {
                // The sign of pi_Kind selects the rows. 3 gives "Kind = 3", 0 gives all positive
                // kinds, and any negative value gives all negative kinds.
                if (pi_Kind > 0)
                {
                    ls_Sql = "SELECT * FROM Pref_EnrgySources WHERE Kind = {0}";
                    ls_Sql = string.Format(ls_Sql, pi_Kind);
                }
                else if (pi_Kind == 0)
                {
                    ls_Sql = "SELECT * FROM Pref_EnrgySources WHERE Kind > 0";
                }
                else
                {
                    ls_Sql = "SELECT * FROM Pref_EnrgySources WHERE Kind < 0";
                }
                this.executeSelectQuery(ls_Sql, ref mo_Tbl);
                ret = mo_Tbl.Copy();
                this.releaseDataTable(ref mo_Tbl);

                // Kind becomes the primary key so callers can Find rows by kind. The key is set
                // after ret is assigned, so if it throws, for example on repeated Kind values, the
                // catch reports it and the copy is still returned without a key.
                ret.PrimaryKey = new[] {
                         ret.Columns["Kind"]};
            }
            catch (Exception ex)
            {
                SubMessageOut((int)LTE_Message.Level.FatalError, "Get_Pref_EnrgySources: " + ex.Message);
            }
            //------------------------------------------------------
            // 処理結果返信
            //------------------------------------------------------
            return ret;

        }

    }
}
