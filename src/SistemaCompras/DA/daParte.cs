/*
 * Queries parts over the date range held in the entity's FechaInicio and FechaFin and returns the
 * first table of sp_ConsultarParte's result. Each call builds its own SqlDatabase from
 * Configuracion.GetConnection.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

using BE;

namespace DA
{
    public class daParte
    {
        /// <summary>
        /// No id is sent, so the date pair is the only filter passed. The procedure decides whether
        /// the end date is inclusive.
        /// </summary>
        public static DataTable Obtener(beParte oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarParte");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@FechaInicio", DbType.DateTime, oBE.FechaInicio);
            dbDatos.AddInParameter(dbComando, "@FechaFin", DbType.DateTime, oBE.FechaFin);

            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }


    }
}
