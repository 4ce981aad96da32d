/*
 * Fetches model rows for the entity's IDModelo through one stored procedure and returns only the
 * first table of the resulting DataSet. Each call builds a new SqlDatabase and command. The
 * @IDModelo name must match the procedure's parameter exactly.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using BE;

namespace DA
{
    public class daModelo
    {
        public static DataTable Obtener(beModelo oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarModelo");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@IDModelo", DbType.Int32, oBE.IDModelo);
       
            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }
    }
}
