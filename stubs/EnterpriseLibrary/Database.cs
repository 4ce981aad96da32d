// Stand-in de Microsoft.Practices.EnterpriseLibrary.Data.Database: solo los miembros que usa DA.
// Cada comando es un procedimiento almacenado que se ejecuta con el proveedor que da la clase hija.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string strConexion;
        private readonly DbProviderFactory oFabrica;

        /// <summary>
        /// This stub accepts any connection string and factory, whereas Enterprise Library's
        /// Database throws on an empty connection string or a null factory.
        /// </summary>
        protected Database(string strConexion, DbProviderFactory oFabrica)
        {
            this.strConexion = strConexion;
            this.oFabrica = oFabrica;
        }

        /// <summary>
        /// The name is not checked here; Enterprise Library throws ArgumentException for a null or
        /// empty procedure name.
        /// </summary>
        public DbCommand GetStoredProcCommand(string strProcedimiento)
        {
            DbCommand dbComando = oFabrica.CreateCommand();
            dbComando.CommandText = strProcedimiento;
            dbComando.CommandType = CommandType.StoredProcedure;
            return dbComando;
        }

        public void AddInParameter(DbCommand dbComando, string strNombre, DbType tipo, object valor)
        {
            AgregarParametro(dbComando, strNombre, tipo, ParameterDirection.Input, valor ?? DBNull.Value);
        }

        public void AddOutParameter(DbCommand dbComando, string strNombre, DbType tipo, int intTamano)
        {
            AgregarParametro(dbComando, strNombre, tipo, ParameterDirection.Output, DBNull.Value).Size = intTamano;
        }

        public object GetParameterValue(DbCommand dbComando, string strNombre)
        {
            return dbComando.Parameters[strNombre].Value;
        }

        public DataSet ExecuteDataSet(DbCommand dbComando)
        {
            DataSet dsDatos = new DataSet();
            using (DbConnection dbConexion = Abrir(dbComando))
            using (DbDataAdapter dbAdaptador = oFabrica.CreateDataAdapter())
            {
                dbAdaptador.SelectCommand = dbComando;
                dbAdaptador.Fill(dsDatos);
            }
            return dsDatos;
        }

        public object ExecuteScalar(DbCommand dbComando)
        {
            using (Abrir(dbComando))
                return dbComando.ExecuteScalar();
        }

        public int ExecuteNonQuery(DbCommand dbComando)
        {
            using (Abrir(dbComando))
                return dbComando.ExecuteNonQuery();
        }

        private DbParameter AgregarParametro(DbCommand dbComando, string strNombre, DbType tipo, ParameterDirection direccion, object valor)
        {
            DbParameter dbParametro = dbComando.CreateParameter();
            dbParametro.ParameterName = strNombre;
            dbParametro.DbType = tipo;
            dbParametro.Direction = direccion;
            dbParametro.Value = valor;
            dbComando.Parameters.Add(dbParametro);
            return dbParametro;
        }

        // Cada ejecución abre su propia conexión y la cierra al terminar
        private DbConnection Abrir(DbCommand dbComando)
        {
            DbConnection dbConexion = oFabrica.CreateConnection();
            dbConexion.ConnectionString = strConexion;
            dbConexion.Open();
            dbComando.Connection = dbConexion;
            return dbConexion;
        }
    }
}
