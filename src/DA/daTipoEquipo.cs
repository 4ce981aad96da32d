/*
 * Fetches equipment types by id through one stored procedure and returns the first result table,
 * creating a new SqlDatabase on each call.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using BE;

namespace DA
{
    public class daTipoEquipo
    {
        /// <summary>
        /// The int argument is sent as DbType.Int16, so it must lie between -32768 and 32767. A
        /// value such as 40000 fails with an overflow error when the parameter is converted.
        /// </summary>
        public static DataTable Obtener(int intIDTipoEquipo)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarTipoEquipo");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@IDTipoEquipo", DbType.Int16, intIDTipoEquipo);

       
            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }
    }
}
