// Stand-in de Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase: en lugar de SQL Server usa MariaDB por MySqlConnector.
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string strConexion) : base(strConexion, MySqlConnectorFactory.Instance)
        {
        }
    }
}
