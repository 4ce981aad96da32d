/*
 * Looks up brand rows by id through one stored procedure and returns the first result table. Each
 * call opens its own SqlDatabase from Configuracion.GetConnection, so there is no shared state. A
 * procedure that returns no result set makes Tables[0] throw.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using BE;

namespace DA
{
    public class daMarca
    {
        public static DataTable Obtener(beMarca oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarMarca");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_marca", DbType.Int32, oBE.IDMarca);

            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }

    }
}
