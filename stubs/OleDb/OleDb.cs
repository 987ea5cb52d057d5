// Stand-in for System.Data.OleDb with the Jet 4.0 provider (Windows only): only the members
// MDB_Access uses, over Mono.Data.Sqlite. The database file named by the connection string's
// Data Source is an SQLite file built from src/ATW_System.sql. The password is not used.
// Parameters are positional ('?'), as with OLE DB; integer columns come back as Int32.
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public class OleDbConnection : IDisposable
    {
        private readonly SqliteConnection mo_Cnn;
        private readonly string ms_Path = "";

        public OleDbConnection(string ps_ConnectionString)
        {
            foreach (string ls_Part in ps_ConnectionString.Split(';'))
            {
                int li_Pos = ls_Part.IndexOf('=');
                if (li_Pos > 0 && ls_Part.Substring(0, li_Pos).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    ms_Path = ls_Part.Substring(li_Pos + 1).Trim();
            }
            mo_Cnn = new SqliteConnection("Data Source=" + ms_Path + ";Version=3;");
        }

        internal SqliteConnection Inner { get { return mo_Cnn; } }

        public ConnectionState State { get { return mo_Cnn.State; } }

        public void Open()
        {
            // Jet never creates a missing file; SQLite would.
            if (!File.Exists(ms_Path))
                throw new FileNotFoundException("Could not find file '" + ms_Path + "'.", ms_Path);
            mo_Cnn.Open();
            // Jet writes lazily; without this every statement would wait for the disk.
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA synchronous = OFF", mo_Cnn))
                cmd.ExecuteNonQuery();
        }

        public void Close() { mo_Cnn.Close(); }

        public void Dispose() { mo_Cnn.Dispose(); }

        /// <summary>Tables only (restriction 3 "TABLE"): TABLE_NAME and TABLE_TYPE.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable ldt = new DataTable("Tables");
            using (SqliteCommand cmd = new SqliteCommand(
                "SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE "
                + "FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name", mo_Cnn))
            using (SqliteDataAdapter adp = new SqliteDataAdapter(cmd))
            {
                adp.Fill(ldt);
            }
            return ldt;
        }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand mo_Cmd;

        internal OleDbParameterCollection(SqliteCommand po_Cmd) { mo_Cmd = po_Cmd; }

        /// <summary>The name is ignored: values bind to the '?' marks in the order they are added.</summary>
        public void AddWithValue(string ps_Name, object po_Value)
        {
            mo_Cmd.Parameters.Add(new SqliteParameter { Value = po_Value ?? DBNull.Value });
        }
    }

    public class OleDbCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;

        public OleDbCommand(string ps_Sql, OleDbConnection po_Cnn)
        {
            Inner = new SqliteCommand(ps_Sql, po_Cnn.Inner);
            Parameters = new OleDbParameterCollection(Inner);
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public class OleDbDataAdapter : IDisposable
    {
        private readonly SqliteDataAdapter mo_Adp;

        public OleDbDataAdapter(OleDbCommand po_Cmd) { mo_Adp = new SqliteDataAdapter(po_Cmd.Inner); }

        public int Fill(DataTable po_Tbl)
        {
            // SQLite gives Int64 for integers it cannot type from a declaration (sums, counts);
            // Jet's numbers are Long Integer (Int32). Such columns are filled as Int32.
            DataTable ldt = new DataTable();
            int li_Ret = mo_Adp.Fill(ldt);
            foreach (DataColumn col in ldt.Columns)
            {
                po_Tbl.Columns.Add(col.ColumnName, col.DataType == typeof(long) ? typeof(int) : col.DataType);
            }
            po_Tbl.BeginLoadData();
            foreach (DataRow row in ldt.Rows)
            {
                po_Tbl.LoadDataRow(row.ItemArray, true);
            }
            po_Tbl.EndLoadData();
            return li_Ret;
        }

        public void Dispose() { mo_Adp.Dispose(); }
    }

    /// <summary>Declared and released by MDB_Access; nothing else is used.</summary>
    public class OleDbCommandBuilder : IDisposable
    {
        public void Dispose() { }
    }
}
