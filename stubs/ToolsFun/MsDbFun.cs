// Stand-in for the maker's ToolsFun library, which can't be had: raises a yearly counter inside
// the caller's transaction.
using System;
using System.Data.SqlClient;

namespace ToolsFun
{
    public static class MsDbFun
    {
        /// <summary>
        /// 取得該年度下一個號碼: reads pTable's pNoField for pYear, adds pStep (a new year starts at
        /// pStep), writes it back and returns it.
        /// </summary>
        public static long GetDbTableYearInc(string pTable, string pYearField, int pYear, string pNoField, int pStep, bool pOption, ref SqlConnection pConnection, ref SqlTransaction pTransaction)
        {
            SqlCommand vCommand = new SqlCommand("SELECT " + pNoField + " FROM " + pTable + " WHERE " + pYearField + " = @pYear", pConnection, pTransaction);
            vCommand.Parameters.AddWithValue("@pYear", pYear);
            object vOld = vCommand.ExecuteScalar();
            long vNo = (vOld == null ? 0 : Convert.ToInt64(vOld)) + pStep;
            vCommand.CommandText = vOld == null
                ? "INSERT INTO " + pTable + " (" + pYearField + ", " + pNoField + ") VALUES (@pYear, @pNo)"
                : "UPDATE " + pTable + " SET " + pNoField + " = @pNo WHERE " + pYearField + " = @pYear";
            vCommand.Parameters.AddWithValue("@pNo", vNo);
            vCommand.ExecuteNonQuery();
            return vNo;
        }
    }
}
