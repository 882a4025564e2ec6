// Stand-in for the maker's Core.Repository library, which can't be had: runs the statements that
// a repository builds, with every public property of T bound as @Name, on a provider's connection.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Reflection;

namespace Core.Repository
{
    public abstract class GenericADORepository<T> : IDisposable where T : new()
    {
        private readonly DbConnection vConnection;

        protected GenericADORepository(string pConnectionString, string pProviderName)
        {
            vConnection = DbProviderFactories.GetFactory(pProviderName).CreateConnection();
            vConnection.ConnectionString = pConnectionString;
        }

        protected abstract string SelectSQL();
        protected abstract string SelectAnySQL(string pSELECT, string pWHERE, string pORDER);
        protected abstract string InsertSQL();
        protected abstract string UpdateSQL(string pSET, string pWHERE);
        protected abstract string DeleteSQL(string pWHERE);

        public List<T> Select(T pEntity) => Query(SelectSQL(), pEntity);

        public List<T> SelectAny(string pSELECT, string pWHERE, string pORDER) => Query(SelectAnySQL(pSELECT, pWHERE, pORDER), default);

        public int Insert(T pEntity) => Execute(InsertSQL(), pEntity);

        public int Update(T pEntity, string pSET, string pWHERE) => Execute(UpdateSQL(pSET, pWHERE), pEntity);

        public int Delete(T pEntity, string pWHERE) => Execute(DeleteSQL(pWHERE), pEntity);

        public void Dispose() => vConnection.Dispose();

        private DbCommand Command(string pSQL, T pEntity)
        {
            DbCommand vCommand = vConnection.CreateCommand();
            vCommand.CommandText = pSQL;
            if (pEntity != null)
                foreach (PropertyInfo vProperty in typeof(T).GetProperties())
                {
                    DbParameter vParameter = vCommand.CreateParameter();
                    vParameter.ParameterName = "@" + vProperty.Name;
                    vParameter.Value = vProperty.GetValue(pEntity) ?? DBNull.Value;
                    vCommand.Parameters.Add(vParameter);
                }
            return vCommand;
        }

        private int Execute(string pSQL, T pEntity)
        {
            vConnection.Open();
            try { return Command(pSQL, pEntity).ExecuteNonQuery(); }
            finally { vConnection.Close(); }
        }

        private List<T> Query(string pSQL, T pEntity)
        {
            List<T> vList = new List<T>();
            vConnection.Open();
            try
            {
                using DbDataReader vReader = Command(pSQL, pEntity).ExecuteReader();
                PropertyInfo[] vProperties = new PropertyInfo[vReader.FieldCount];
                for (int i = 0; i < vProperties.Length; i++)
                    vProperties[i] = typeof(T).GetProperty(vReader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                while (vReader.Read())
                {
                    T vItem = new T();
                    for (int i = 0; i < vProperties.Length; i++)
                        if (vProperties[i] != null && !vReader.IsDBNull(i))
                            vProperties[i].SetValue(vItem, Convert.ChangeType(vReader.GetValue(i), Nullable.GetUnderlyingType(vProperties[i].PropertyType) ?? vProperties[i].PropertyType, CultureInfo.InvariantCulture));
                    vList.Add(vItem);
                }
            }
            finally { vConnection.Close(); }
            return vList;
        }
    }
}
