// Stand-in of the MES client framework's DalsadexClass.ClientUtils: the signed-in user, the
// module's names, its images and the database. The MES database (Oracle) is stood in for by
// PostgreSQL; each statement is handed on through Npgsql after the few Oracle forms that the
// module's SQL uses are adapted.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace DalsadexClass
{
    public static class ClientUtils
    {
        public static string UserPara1 = "";
        public static string fLoginUser = "";
        public static string fFunctionName = "";
        public static string fProgramName = "";

        /// <summary>
        /// The connection string is the MES_DB environment variable; by default the stand-in
        /// database that stubs/startdb.sh starts on this machine.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return Environment.GetEnvironmentVariable("MES_DB")
                    ?? "Host=127.0.0.1;Port=55432;Username=postgres;Database=mes";
            }
        }

        public static Image LoadImage(string sName)
        {
            return Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", sName));
        }

        /// <summary>
        /// The privilege of a user on a function of a program; 0 where none is granted.
        /// </summary>
        public static int GetPrivilege(string sUserID, string sFunction, string sProgram)
        {
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "EMP_ID", sUserID }
                ,new object[] { ParameterDirection.Input, OracleType.VarChar, "FUNCTION_NAME", sFunction }
                ,new object[] { ParameterDirection.Input, OracleType.VarChar, "PROGRAM_NAME", sProgram }
            };
            DataSet ds = ExecuteSQL("select PRIVILEGE from DALSADEX.SYS_PRIVILEGE where EMP_ID = :EMP_ID "
                + "and FUNCTION_NAME = :FUNCTION_NAME and PROGRAM_NAME = :PROGRAM_NAME", Params);
            return ds.Tables[0].Rows.Count == 0 ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0][0]);
        }

        public static DateTime GetSysDate()
        {
            return Convert.ToDateTime(ExecuteSQL("select localtimestamp(0)").Tables[0].Rows[0][0]);
        }

        public static DataSet ExecuteSQL(string sSQL, object[][] Params = null)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(ToPostgres(sSQL), conn))
            {
                foreach (object[] p in Params ?? new object[0][])
                {
                    NpgsqlParameter par = cmd.Parameters.Add((string)p[2],
                        (OracleType)p[1] == OracleType.DateTime ? NpgsqlDbType.Timestamp : NpgsqlDbType.Unknown);
                    par.Value = p[3] ?? DBNull.Value;
                }
                DataSet ds = new DataSet();
                new NpgsqlDataAdapter(cmd).Fill(ds);
                if (ds.Tables.Count == 0)
                    ds.Tables.Add();
                foreach (DataColumn col in ds.Tables[0].Columns)
                    col.ColumnName = col.ColumnName.ToUpper();
                return ds;
            }
        }

        /// <summary>
        /// Calls a procedure; its OUT parameters come back as the one row of Tables[0].
        /// </summary>
        public static DataSet ExecuteProc(string sProcName, object[][] Params)
        {
            List<string> lNames = new List<string>();
            foreach (object[] p in Params)
                lNames.Add(":" + p[2]);
            return ExecuteSQL("CALL " + sProcName + "(" + string.Join(",", lNames) + ")", Params);
        }

        const string OuterJoin = @"\s+and\s+([\w.]+)\s*=\s*(\w+)\.(\w+)\s*\(\+\)";

        /// <summary>
        /// Adapts the Oracle forms of the module's SQL: "a.x = b.y(+)" outer joins in a comma
        /// FROM list, a trailing "AND ROWNUM = 1" and "Delete TABLE where".
        /// </summary>
        public static string ToPostgres(string sSQL)
        {
            sSQL = Regex.Replace(sSQL, @"^\s*Delete\s+(?!from\b)", "Delete from ", RegexOptions.IgnoreCase);
            sSQL = Regex.Replace(sSQL, @"\s+and\s+rownum\s*=\s*1\s*$", " LIMIT 1", RegexOptions.IgnoreCase);
            MatchCollection mOuter = Regex.Matches(sSQL, OuterJoin, RegexOptions.IgnoreCase);
            if (mOuter.Count == 0)
                return sSQL;
            Match mFrom = Regex.Match(sSQL, @"\bfrom\b(.*?)\bwhere\b", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            List<string> lTables = new List<string>(mFrom.Groups[1].Value.Split(','));
            string sJoins = "";
            foreach (Match m in mOuter)
            {
                string sTable = lTables.Find(t => Regex.IsMatch(t, @"\s" + m.Groups[2].Value + @"\s*$", RegexOptions.IgnoreCase));
                lTables.Remove(sTable);
                sJoins += " LEFT JOIN " + sTable.Trim() + " ON " + m.Groups[1].Value + " = " + m.Groups[2].Value + "." + m.Groups[3].Value;
            }
            string sFrom = string.Join(" CROSS JOIN ", lTables.ConvertAll(t => t.Trim())) + sJoins + " ";
            sSQL = sSQL.Substring(0, mFrom.Groups[1].Index) + " " + sFrom + sSQL.Substring(mFrom.Groups[1].Index + mFrom.Groups[1].Length);
            return Regex.Replace(sSQL, OuterJoin, " ", RegexOptions.IgnoreCase);
        }
    }
}
