// Stand-in for the maker's MyLibrary, which can't be had: merges a caller's SQL parts into a
// statement, and runs a statement on SQL Server with the connection string set in ConnectionString.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace MyLibrary
{
    public static class DataBaseExt
    {
        public static string ConnectionString;

        public static string SelectExtension(string pSQL, string pSELECT, string pWHERE, string pORDER)
        {
            string vSQL = pSQL;
            if (!string.IsNullOrEmpty(pSELECT))
                vSQL = vSQL.Substring(0, vSQL.IndexOf('*')) + pSELECT + vSQL.Substring(vSQL.IndexOf('*') + 1);
            int vOrder = vSQL.LastIndexOf("ORDER BY", StringComparison.OrdinalIgnoreCase);
            if (vOrder < 0) vOrder = vSQL.Length;
            string vTail = string.IsNullOrEmpty(pORDER) ? vSQL.Substring(vOrder) : "ORDER BY " + pORDER + "\n";
            return vSQL.Substring(0, vOrder) + Where(pWHERE) + vTail;
        }

        public static string DeleteSqlExtension(string pSQL, string pWHERE) => pSQL + Where(pWHERE);

        public static string UpdateSqlExtension(string pSQL, string pSET, string pWHERE)
        {
            string vSQL = pSQL;
            if (!string.IsNullOrEmpty(pSET))
                vSQL = Regex.Replace(vSQL, @"(?s)(?<=\bSET\b).*?(?=\bFROM\b)", m => " " + pSET + "\n    ");
            return vSQL + Where(pWHERE);
        }

        public static DataTable SelectQueryData(string pSQL, SqlParameter[] pParameters)
        {
            DataTable vTable = new DataTable();
            using SqlConnection vConnection = new SqlConnection(ConnectionString);
            SqlCommand vCommand = new SqlCommand(pSQL, vConnection);
            vCommand.Parameters.AddRange(pParameters);
            new SqlDataAdapter(vCommand).Fill(vTable);
            return vTable;
        }

        private static string Where(string pWHERE) => string.IsNullOrEmpty(pWHERE) ? "" : "AND (" + pWHERE + ")\n";
    }
}
