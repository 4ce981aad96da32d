/*
 * Reads and writes maintenance-report rows through two stored procedures on the database given by
 * Configuracion.GetConnection. Each method builds a fresh SqlDatabase and command, so the methods
 * share no state and can be called in any order. Obtener returns the first result table. Registrar
 * sends every field of the entity and discards the affected-row count.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

using BE;

namespace DA
{
    public class daInforme_Mantenimiento
    {
        /// <summary>
        /// The report id comes from the entity, but the date range comes from the separate
        /// arguments; the procedure decides how the id and dates combine. If the procedure returns
        /// no result set, Tables[0] throws IndexOutOfRangeException.
        /// </summary>
        public static DataTable Obtener(beInforme_Mantenimiento oBE, DateTime datFechaInicio, DateTime datFechaFin)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_ConsultarInforme_Mantenimiento");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_informe_mantenimiento", DbType.Int32, oBE.Id_informe_mantenimiento);
            dbDatos.AddInParameter(dbComando, "@FechaInicio", DbType.DateTime, datFechaInicio);
            dbDatos.AddInParameter(dbComando, "@FechaFin", DbType.DateTime, datFechaFin);

            // Regresa la tabla como resultado
            return dbDatos.ExecuteDataSet(dbComando).Tables[0];
        }

        /// <summary>
        /// Sends the report id together with every data field to one procedure. The parameter names
        /// must match the procedure's declared names exactly, because SQL Server binds
        /// stored-procedure parameters by name, not by position.
        /// </summary>
        public static void Registrar(beInforme_Mantenimiento oBE)
        {
            // Configuracion
            #region Configuracion
            Database dbDatos = new SqlDatabase(Configuracion.GetConnection);

            // Define el procedimiento almacenado
            DbCommand dbComando = dbDatos.GetStoredProcCommand("sp_RegistrarInforme_Mantenimiento");
            #endregion

            // Mapea los parámetros del procedimiento
            dbDatos.AddInParameter(dbComando, "@id_informe_mantenimiento", DbType.Int32, oBE.Id_informe_mantenimiento);
            dbDatos.AddInParameter(dbComando, "@id_informe_tecnico", DbType.Int32, oBE.Id_informe_tecnico);
            dbDatos.AddInParameter(dbComando, "@fecha", DbType.DateTime, oBE.Fecha);
            dbDatos.AddInParameter(dbComando, "@descripcion", DbType.String, oBE.Descripcion);
            dbDatos.AddInParameter(dbComando, "@tipo_mantenimiento", DbType.String, oBE.Tipo_mantenimiento);
            dbDatos.AddInParameter(dbComando, "@accion", DbType.String, oBE.Accion);
            dbDatos.AddInParameter(dbComando, "@resultado", DbType.String, oBE.Resultado);
            dbDatos.AddInParameter(dbComando, "@recomendacion", DbType.String, oBE.Recomendacion);

            dbDatos.ExecuteNonQuery(dbComando);
        }


    }
}
