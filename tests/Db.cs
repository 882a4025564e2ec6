using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using MyLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The SQL Server stand-in in this process, with the shipped schema, joined as a caller joins it.</summary>
static class Db
{
    public const string Provider = "System.Data.SqlClient";
    public static readonly string Connection = $"Data Source=127.0.0.1,{new SqlServerStandIn(0).Port};User ID=sa;Password=x;Encrypt=false";

    static Db()
    {
        DbProviderFactories.RegisterFactory(Provider, SqlClientFactory.Instance);
        DataBaseExt.ConnectionString = Connection;
        Run(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "schema.sql")));
    }

    public static DataTable Run(string pSQL, params object[] pValues) =>
        DataBaseExt.SelectQueryData(pSQL, pValues.Select((v, i) => new SqlParameter("@p" + i, v)).ToArray());

    public static object One(string pSQL, params object[] pValues) => Run(pSQL, pValues).Rows[0][0];

    /// <summary>cysalinApplySeq of every detail row, ascending.</summary>
    public static string Seqs() => string.Join(",", Run("SELECT cysalinApplySeq FROM cysalinPayDtl ORDER BY cysalinApplySeq").Rows.Cast<DataRow>().Select(r => r[0]));
}
